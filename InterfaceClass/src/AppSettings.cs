/*
 * Holds the app's preferences and licensing data as static state and writes each change straight
 * to UnityEngine.PlayerPrefs or to the ObscuredPrefs store, using keys returned by StringDecoder
 * methods. Most settings come as a property plus Get/Set methods that do the same work: the setter
 * updates a private field, or a static on Algorithm.UnitConversion, Algorithm.AngleFormatter or
 * KeyboardInputField, and then persists the value. LoadSettings or ReloadSettings copies stored
 * values into that static state, records a first-run date when none is complete, and then calls
 * CheckAccountState, which may build a registration code from the device identifier and stored
 * entries. The remaining members return fixed strings, default prices and a constant platform
 * code.
 */
using System;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using System.Runtime;
using System.Runtime.Versioning;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using System.Xml.Serialization;
using System.Linq;

/// <summary>
/// Being static, every member is shared across the process, and the private fields keep their
/// initializer values until LoadSettings, ReloadSettings or a setter changes them.
/// </summary>
public static class AppSettings
{
	/// <summary>
	/// The getter returns null rather than an empty string when nothing is stored, so callers can
	/// tell an unset token from an empty one. The setter only calls PlayerPrefs.SetString, so the
	/// value reaches disk at Unity's own save points.
	/// </summary>
	public static string TokenStr
	{
		get
		{
			// HasKey is checked first because PlayerPrefs.GetString returns an empty string for a
			// missing key, which would hide the null case.
			if (UnityEngine.PlayerPrefs.HasKey(StringDecoder.dpn("kW9rZW4=")))
			{
				return UnityEngine.PlayerPrefs.GetString(StringDecoder.dpn("kW9rZW4="));
			}
			return null;
		}
		set
		{
			UnityEngine.PlayerPrefs.SetString(StringDecoder.dpo("qm9rZW4="), value);
		}
	}

	public static void ClearLegacyState()
	{
	}

	public static void ClearPlaceholder()
	{
	}

	/// <summary>
	/// Runs three steps in order: seed the device entries when they are absent, build a
	/// registration code and stop if a required entry is still missing, and otherwise build a code
	/// once for a non-senior account. CheckAccountState makes the same decisions.
	/// </summary>
	public static void CheckAccountStatus()
	{
		if (!CodeStage.AntiCheat.Storage.ObscuredPrefs.HasKey(StringDecoder.doz("")))
		{
			// Stores the device identifier alongside a second decoded value, so later calls see
			// the key and skip this seeding.
			CodeStage.AntiCheat.Storage.ObscuredPrefs.SetString(StringDecoder.doz(""), UnityEngine.SystemInfo.deviceUniqueIdentifier);
			CodeStage.AntiCheat.Storage.ObscuredPrefs.SetString(StringDecoder.doz(""), StringDecoder.doz(""));
		}
		// The early return below means the one-time PlayerPrefs marker is not written on this
		// path, so a later call can build the code again.
		if (!CodeStage.AntiCheat.Storage.ObscuredPrefs.HasKey(StringDecoder.doz("")))
		{
			AppSettings.RegenerateRegistrationCode();
			return;
		}
		// isSeniorAccount reads the in-memory field, so this needs LoadSettings or ReloadSettings
		// to have run first. Setting the marker to 1 makes regeneration happen once per install
		// unless the marker is deleted.
		if (!AppSettings.isSeniorAccount && !UnityEngine.PlayerPrefs.HasKey(StringDecoder.doz("")))
		{
			AppSettings.RegenerateRegistrationCode();
			UnityEngine.PlayerPrefs.SetInt(StringDecoder.doz(""), 1);
		}
	}

	/// <summary>
	/// Same logic as CheckAccountStatus, written as if/else instead of an early return. This is the
	/// variant that LoadSettings and ReloadSettings call.
	/// </summary>
	public static void CheckAccountState()
	{
		bool hasDeviceKey = CodeStage.AntiCheat.Storage.ObscuredPrefs.HasKey(StringDecoder.doz(""));
		if (!hasDeviceKey)
		{
			CodeStage.AntiCheat.Storage.ObscuredPrefs.SetString(StringDecoder.doz(""), UnityEngine.SystemInfo.deviceUniqueIdentifier);
			CodeStage.AntiCheat.Storage.ObscuredPrefs.SetString(StringDecoder.doz(""), StringDecoder.doz(""));
		}
		if (CodeStage.AntiCheat.Storage.ObscuredPrefs.HasKey(StringDecoder.doz("")))
		{
			if (!AppSettings.isSeniorAccount && !UnityEngine.PlayerPrefs.HasKey(StringDecoder.doz("")))
			{
				AppSettings.RegenerateRegistrationCode();
				UnityEngine.PlayerPrefs.SetInt(StringDecoder.doz(""), 1);
			}
		}
		else
		{
			AppSettings.RegenerateRegistrationCode();
		}
	}

	/// <summary>
	/// Each stored value is applied only if its key exists, so unset preferences keep their field
	/// initializers or the current Algorithm statics. Boolean flags are stored as text and compared
	/// exactly, case-sensitively, with trueText, and any other stored text reads as false.
	/// </summary>
	public static void LoadSettings()
	{
		string trueText = StringDecoder.doy("FHJ1ZQ==");
		if (UnityEngine.PlayerPrefs.HasKey(StringDecoder.doy("")))
		{
			AppSettings.seniorAccount = UnityEngine.PlayerPrefs.GetString(StringDecoder.doy("")) == trueText;
		}
		if (UnityEngine.PlayerPrefs.HasKey(StringDecoder.doy("")))
		{
			AppSettings.autoSave = UnityEngine.PlayerPrefs.GetString(StringDecoder.doy("")) == trueText;
		}
		if (UnityEngine.PlayerPrefs.HasKey(StringDecoder.doy("KXNTaG93VW5pdA==")))
		{
			AppSettings.showUnit = UnityEngine.PlayerPrefs.GetString(StringDecoder.doy("KXNTaG93VW5pdA==")) == trueText;
		}
		if (UnityEngine.PlayerPrefs.HasKey(StringDecoder.doy("BGVjaW1hbA==")))
		{
			// The stored int becomes the decimal count with no range check.
			Algorithm.AngleFormatter.Decimal = UnityEngine.PlayerPrefs.GetInt(StringDecoder.doy("BGVjaW1hbA=="));
		}
		if (UnityEngine.PlayerPrefs.HasKey(StringDecoder.doy("")))
		{
			// The stored int is cast straight to the enum. C# allows enum values that match no
			// named member, so an out-of-range number passes through unchanged.
			Algorithm.UnitConversion.SectionPropertyUnit = (Algorithm.LengthUnit)UnityEngine.PlayerPrefs.GetInt(StringDecoder.doy(""));
		}
		if (UnityEngine.PlayerPrefs.HasKey(StringDecoder.doy("")))
		{
			Algorithm.UnitConversion.SectionAreaUnit = (Algorithm.LengthUnit)UnityEngine.PlayerPrefs.GetInt(StringDecoder.doy(""));
		}
		if (UnityEngine.PlayerPrefs.HasKey(StringDecoder.doy("")))
		{
			Algorithm.UnitConversion.SectionSizeUnit = (Algorithm.LengthUnit)UnityEngine.PlayerPrefs.GetInt(StringDecoder.doy(""));
		}
		if (UnityEngine.PlayerPrefs.HasKey(StringDecoder.doy("DWFzc1VuaXQ=")))
		{
			Algorithm.UnitConversion.MassUnit = (Algorithm.MassUnit)UnityEngine.PlayerPrefs.GetInt(StringDecoder.doy("DWFzc1VuaXQ="));
		}
		if (UnityEngine.PlayerPrefs.HasKey(StringDecoder.doy("")))
		{
			Algorithm.UnitConversion.SectionSurfaceUnit = (Algorithm.LengthUnit)UnityEngine.PlayerPrefs.GetInt(StringDecoder.doy(""));
		}
		// All three entries must exist. If any one is missing, all four are rewritten from the
		// current time, so a partly stored date is replaced as a whole rather than completed.
		bool hasInstallDate = CodeStage.AntiCheat.Storage.ObscuredPrefs.HasKey(StringDecoder.doy(""))
			&& CodeStage.AntiCheat.Storage.ObscuredPrefs.HasKey(StringDecoder.doy("DW9udGg="))
			&& CodeStage.AntiCheat.Storage.ObscuredPrefs.HasKey(StringDecoder.doy(""));
		if (!hasInstallDate)
		{
			DateTime now = DateTime.Now;
			// The year is stored as a string while month, second and day are stored as ints, so
			// each must be read back with the matching ObscuredPrefs getter type.
			CodeStage.AntiCheat.Storage.ObscuredPrefs.SetString(StringDecoder.doy(""), now.Year.ToString());
			CodeStage.AntiCheat.Storage.ObscuredPrefs.SetInt(StringDecoder.doy("DW9udGg="), now.Month);
			// now.Second is in the range 0 to 59.
			CodeStage.AntiCheat.Storage.ObscuredPrefs.SetInt(StringDecoder.doy(""), now.Second);
			CodeStage.AntiCheat.Storage.ObscuredPrefs.SetInt(StringDecoder.doy("BGF5"), now.Day);
		}
		// This must come after the flags are loaded, because its non-senior branch reads
		// isSeniorAccount.
		AppSettings.CheckAccountState();
	}

	/// <summary>
	/// Performs the same reads, date seeding and account check as LoadSettings, holding each stored
	/// value in a local first. Keep the two methods in step when adding a setting.
	/// </summary>
	public static void ReloadSettings()
	{
		string expected = StringDecoder.doy("FHJ1ZQ==");
		if (UnityEngine.PlayerPrefs.HasKey(StringDecoder.doy("")))
		{
			string stored = UnityEngine.PlayerPrefs.GetString(StringDecoder.doy(""));
			AppSettings.seniorAccount = stored == expected;
		}
		if (UnityEngine.PlayerPrefs.HasKey(StringDecoder.doy("")))
		{
			string stored = UnityEngine.PlayerPrefs.GetString(StringDecoder.doy(""));
			AppSettings.autoSave = stored == expected;
		}
		if (UnityEngine.PlayerPrefs.HasKey(StringDecoder.doy("KXNTaG93VW5pdA==")))
		{
			string stored = UnityEngine.PlayerPrefs.GetString(StringDecoder.doy("KXNTaG93VW5pdA=="));
			AppSettings.showUnit = stored == expected;
		}
		if (UnityEngine.PlayerPrefs.HasKey(StringDecoder.doy("BGVjaW1hbA==")))
		{
			int decimals = UnityEngine.PlayerPrefs.GetInt(StringDecoder.doy("BGVjaW1hbA=="));
			Algorithm.AngleFormatter.Decimal = decimals;
		}
		if (UnityEngine.PlayerPrefs.HasKey(StringDecoder.doy("")))
		{
			int unit = UnityEngine.PlayerPrefs.GetInt(StringDecoder.doy(""));
			Algorithm.UnitConversion.SectionPropertyUnit = (Algorithm.LengthUnit)unit;
		}
		if (UnityEngine.PlayerPrefs.HasKey(StringDecoder.doy("")))
		{
			int unit = UnityEngine.PlayerPrefs.GetInt(StringDecoder.doy(""));
			Algorithm.UnitConversion.SectionAreaUnit = (Algorithm.LengthUnit)unit;
		}
		if (UnityEngine.PlayerPrefs.HasKey(StringDecoder.doy("")))
		{
			int unit = UnityEngine.PlayerPrefs.GetInt(StringDecoder.doy(""));
			Algorithm.UnitConversion.SectionSizeUnit = (Algorithm.LengthUnit)unit;
		}
		if (UnityEngine.PlayerPrefs.HasKey(StringDecoder.doy("DWFzc1VuaXQ=")))
		{
			int unit = UnityEngine.PlayerPrefs.GetInt(StringDecoder.doy("DWFzc1VuaXQ="));
			Algorithm.UnitConversion.MassUnit = (Algorithm.MassUnit)unit;
		}
		if (UnityEngine.PlayerPrefs.HasKey(StringDecoder.doy("")))
		{
			int unit = UnityEngine.PlayerPrefs.GetInt(StringDecoder.doy(""));
			Algorithm.UnitConversion.SectionSurfaceUnit = (Algorithm.LengthUnit)unit;
		}
		// This is the De Morgan form of the and-check in LoadSettings: it is true when any of the
		// three entries is missing.
		if (!CodeStage.AntiCheat.Storage.ObscuredPrefs.HasKey(StringDecoder.doy(""))
			|| !CodeStage.AntiCheat.Storage.ObscuredPrefs.HasKey(StringDecoder.doy("DW9udGg="))
			|| !CodeStage.AntiCheat.Storage.ObscuredPrefs.HasKey(StringDecoder.doy("")))
		{
			DateTime current = DateTime.Now;
			CodeStage.AntiCheat.Storage.ObscuredPrefs.SetString(StringDecoder.doy(""), current.Year.ToString());
			CodeStage.AntiCheat.Storage.ObscuredPrefs.SetInt(StringDecoder.doy("DW9udGg="), current.Month);
			CodeStage.AntiCheat.Storage.ObscuredPrefs.SetInt(StringDecoder.doy(""), current.Second);
			CodeStage.AntiCheat.Storage.ObscuredPrefs.SetInt(StringDecoder.doy("BGF5"), current.Day);
		}
		AppSettings.CheckAccountState();
	}

	/// <summary>
	/// Builds the code from seven pieces and assigns it through the registrationCode setter, which
	/// writes it to both stores. Example: a random prefix of 42, device-id characters 'a' at index
	/// 8 and 'b' at index 0 (lowercased) and 'C' at index 3 (uppercased), stored string character
	/// [3] 'x', and int reads giving leading digit 1 and last digit 5 produce "42axC15b".
	/// </summary>
	public static void RegenerateRegistrationCode()
	{
		// ToString of a stored 0 gives "0", so the last-digit Substring still has one character to
		// take.
		string storedNumber = CodeStage.AntiCheat.Storage.ObscuredPrefs.GetInt(StringDecoder.dpa(""), 0).ToString();
		string deviceId = UnityEngine.SystemInfo.deviceUniqueIdentifier;
		// Random.Next(10, 99) excludes its upper bound, so the prefix is always two digits, 10 to
		// 98. The device identifier must have at least nine characters for Substring(8, 1). The
		// stored string needs at least four characters, and with the empty-string default the [3]
		// indexer throws IndexOutOfRangeException. A negative stored int gives "-" as its leading
		// character.
		AppSettings.registrationCode = string.Concat(new object[]
		{
			new System.Random().Next(10, 99),
			deviceId.ToLower().Substring(8, 1),
			CodeStage.AntiCheat.Storage.ObscuredPrefs.GetString(StringDecoder.dpa(""), "")[3].ToString(),
			deviceId.ToUpper().Substring(3, 1),
			CodeStage.AntiCheat.Storage.ObscuredPrefs.GetInt(StringDecoder.dpa(""), 0).ToString().Substring(0, 1),
			storedNumber.Substring(storedNumber.Length - 1, 1),
			deviceId.ToLower().Substring(0, 1)
		});
	}

	/// <summary>
	/// Produces the same seven-piece format and has the same length preconditions as
	/// RegenerateRegistrationCode. The only difference is that each piece is read into a local
	/// before concatenation, which has no effect because the reads change nothing.
	/// </summary>
	public static void RebuildRegistrationCode()
	{
		string lastDigits = CodeStage.AntiCheat.Storage.ObscuredPrefs.GetInt(StringDecoder.dpa(""), 0).ToString();
		string device = UnityEngine.SystemInfo.deviceUniqueIdentifier;
		int prefix = new System.Random().Next(10, 99);
		string firstStored = CodeStage.AntiCheat.Storage.ObscuredPrefs.GetString(StringDecoder.dpa(""), "")[3].ToString();
		string leadingDigit = CodeStage.AntiCheat.Storage.ObscuredPrefs.GetInt(StringDecoder.dpa(""), 0).ToString().Substring(0, 1);
		AppSettings.registrationCode = string.Concat(new object[]
		{
			prefix,
			device.ToLower().Substring(8, 1),
			firstStored,
			device.ToUpper().Substring(3, 1),
			leadingDigit,
			lastDigits.Substring(lastDigits.Length - 1, 1),
			device.ToLower().Substring(0, 1)
		});
	}

	/// <summary>
	/// The setter stores value.ToString(), which is "True" or "False". LoadSettings restores the
	/// flag only when that text equals its decoded comparison string exactly.
	/// </summary>
	public static bool isSeniorAccount
	{
		get
		{
			return AppSettings.seniorAccount;
		}
		set
		{
			AppSettings.seniorAccount = value;
			UnityEngine.PlayerPrefs.SetString(StringDecoder.doi(""), value.ToString());
		}
	}

	public static bool GetSeniorAccount()
	{
		return AppSettings.seniorAccount;
	}

	public static void SetSeniorAccount(bool value)
	{
		AppSettings.seniorAccount = value;
		UnityEngine.PlayerPrefs.SetString(StringDecoder.doi(""), value.ToString());
	}

	/// <summary>
	/// When false, sizeUnitStr and propertyUnitStr return empty strings instead of unit names.
	/// </summary>
	public static bool isShowUnit
	{
		get
		{
			return AppSettings.showUnit;
		}
		set
		{
			AppSettings.showUnit = value;
			UnityEngine.PlayerPrefs.SetString(StringDecoder.dok(""), value.ToString());
		}
	}

	public static bool GetShowUnit()
	{
		return AppSettings.showUnit;
	}

	public static void SetShowUnit(bool value)
	{
		AppSettings.showUnit = value;
		UnityEngine.PlayerPrefs.SetString(StringDecoder.dok(""), value.ToString());
	}

	/// <summary>
	/// The field starts as true. LoadSettings and ReloadSettings do not read this key, so after a
	/// restart the getter returns the initializer until the setter is used again.
	/// </summary>
	public static bool isShowPCAd
	{
		get
		{
			return AppSettings.showPCAd;
		}
		set
		{
			AppSettings.showPCAd = value;
			UnityEngine.PlayerPrefs.SetString(StringDecoder.dox("wHNTaG93UENBZA=="), value.ToString());
		}
	}

	public static bool GetShowPCAd()
	{
		return AppSettings.showPCAd;
	}

	public static void SetShowPCAd(bool value)
	{
		AppSettings.showPCAd = value;
		UnityEngine.PlayerPrefs.SetString(StringDecoder.dox("wHNTaG93UENBZA=="), value.ToString());
	}

	/// <summary>
	/// There is no private field here: the value lives in Algorithm.UnitConversion.SectionAreaUnit
	/// and is persisted as the enum's int value.
	/// </summary>
	public static Algorithm.LengthUnit areaUnit
	{
		get
		{
			return Algorithm.UnitConversion.SectionAreaUnit;
		}
		set
		{
			Algorithm.UnitConversion.SectionAreaUnit = value;
			UnityEngine.PlayerPrefs.SetInt(StringDecoder.don(""), (int)value);
		}
	}

	public static Algorithm.LengthUnit GetSectionAreaUnit()
	{
		return Algorithm.UnitConversion.SectionAreaUnit;
	}

	public static void SetSectionAreaUnit(Algorithm.LengthUnit unit)
	{
		Algorithm.UnitConversion.SectionAreaUnit = unit;
		UnityEngine.PlayerPrefs.SetInt(StringDecoder.don(""), (int)unit);
	}

	/// <summary>
	/// Decodes the string again on every call; nothing is cached.
	/// </summary>
	public static string biliUrl
	{
		get
		{
			return StringDecoder.dpl("");
		}
	}

	public static string GetBiliUrl()
	{
		return StringDecoder.dpl("");
	}

	/// <summary>
	/// Starts at 0 and, like showPCAd, is not reloaded by LoadSettings, so a persisted count is
	/// only written, not read back, by the code in this class.
	/// </summary>
	public static int countForPCAd
	{
		get
		{
			return AppSettings.pcAdCount;
		}
		set
		{
			AppSettings.pcAdCount = value;
			UnityEngine.PlayerPrefs.SetInt(StringDecoder.dow(""), value);
		}
	}

	public static int GetCountForPCAd()
	{
		return AppSettings.pcAdCount;
	}

	public static void SetPcAdCount(int count)
	{
		AppSettings.pcAdCount = count;
		UnityEngine.PlayerPrefs.SetInt(StringDecoder.dow(""), count);
	}

	/// <summary>
	/// Returns 45 when no value is stored. Because HasKey decides, a stored 0 reads back as 0, not
	/// as the default.
	/// </summary>
	public static int fullPrice
	{
		get
		{
			if (UnityEngine.PlayerPrefs.HasKey(StringDecoder.dpx("")))
			{
				return UnityEngine.PlayerPrefs.GetInt(StringDecoder.dpx(""));
			}
			return 45;
		}
		set
		{
			UnityEngine.PlayerPrefs.SetInt(StringDecoder.dpy(""), value);
		}
	}

	public static int GetFullPrice()
	{
		return UnityEngine.PlayerPrefs.HasKey(StringDecoder.dpx("")) ? UnityEngine.PlayerPrefs.GetInt(StringDecoder.dpx("")) : 45;
	}

	public static void SetFullPrice(int price)
	{
		UnityEngine.PlayerPrefs.SetInt(StringDecoder.dpy(""), price);
	}

	/// <summary>
	/// Same scheme as fullPrice, with a default of 30.
	/// </summary>
	public static int singlePrice
	{
		get
		{
			if (UnityEngine.PlayerPrefs.HasKey(StringDecoder.dpv("")))
			{
				return UnityEngine.PlayerPrefs.GetInt(StringDecoder.dpv(""));
			}
			return 30;
		}
		set
		{
			UnityEngine.PlayerPrefs.SetInt(StringDecoder.dpw(""), value);
		}
	}

	public static int GetSinglePrice()
	{
		return UnityEngine.PlayerPrefs.HasKey(StringDecoder.dpv("")) ? UnityEngine.PlayerPrefs.GetInt(StringDecoder.dpv("")) : 30;
	}

	public static void SetSinglePrice(int price)
	{
		UnityEngine.PlayerPrefs.SetInt(StringDecoder.dpw(""), price);
	}

	/// <summary>
	/// Reads true only when the account is senior and the flag is set, so a non-senior account
	/// reads false even after setting true. The setter stores the raw value regardless, so it takes
	/// effect if the account later becomes senior.
	/// </summary>
	public static bool isAutoSave
	{
		get
		{
			return AppSettings.isSeniorAccount && AppSettings.autoSave;
		}
		set
		{
			AppSettings.autoSave = value;
			UnityEngine.PlayerPrefs.SetString(StringDecoder.doj(""), value.ToString());
		}
	}

	public static bool GetAutoSave()
	{
		return AppSettings.isSeniorAccount && AppSettings.autoSave;
	}

	public static void SetAutoSave(bool value)
	{
		AppSettings.autoSave = value;
		UnityEngine.PlayerPrefs.SetString(StringDecoder.doj(""), value.ToString());
	}

	/// <summary>
	/// A missing key reads as false; otherwise the stored text must equal the decoded string
	/// exactly. The setter writes bool.ToString().
	/// </summary>
	public static bool isAgreePrivacyPolicy
	{
		get
		{
			return UnityEngine.PlayerPrefs.HasKey(StringDecoder.dot("")) && UnityEngine.PlayerPrefs.GetString(StringDecoder.dot("")) == StringDecoder.dot("cXJ1ZQ==");
		}
		set
		{
			UnityEngine.PlayerPrefs.SetString(StringDecoder.dou(""), value.ToString());
		}
	}

	public static bool GetAgreePrivacyPolicy()
	{
		if (!UnityEngine.PlayerPrefs.HasKey(StringDecoder.dot("")))
		{
			return false;
		}
		return UnityEngine.PlayerPrefs.GetString(StringDecoder.dot("")) == StringDecoder.dot("cXJ1ZQ==");
	}

	public static void SetPrivacyPolicyFlag(bool agreed)
	{
		UnityEngine.PlayerPrefs.SetString(StringDecoder.dou(""), agreed.ToString());
	}

	/// <summary>
	/// The state lives in KeyboardInputField.isEnabled. The persisted text is not read back by
	/// LoadSettings or ReloadSettings.
	/// </summary>
	public static bool isBuiltInKeyboardEnabled
	{
		get
		{
			return KeyboardInputField.isEnabled;
		}
		set
		{
			KeyboardInputField.isEnabled = value;
			UnityEngine.PlayerPrefs.SetString(StringDecoder.dov(""), value.ToString());
		}
	}

	public static bool GetBuiltInKeyboardEnabled()
	{
		return KeyboardInputField.isEnabled;
	}

	public static void SetBuiltInKeyboardEnabled(bool enabled)
	{
		KeyboardInputField.isEnabled = enabled;
		UnityEngine.PlayerPrefs.SetString(StringDecoder.dov(""), enabled.ToString());
	}

	/// <summary>
	/// The getter reads ObscuredPrefs only and returns an empty string when nothing is stored. The
	/// setter keeps a copy in registrationCodeValue and writes the same text to both PlayerPrefs
	/// and ObscuredPrefs. A null value throws NullReferenceException at value.ToString().
	/// </summary>
	public static string registrationCode
	{
		get
		{
			return CodeStage.AntiCheat.Storage.ObscuredPrefs.GetString(StringDecoder.dor(""), "");
		}
		set
		{
			AppSettings.registrationCodeValue = value;
			UnityEngine.PlayerPrefs.SetString(StringDecoder.dos(""), value.ToString());
			CodeStage.AntiCheat.Storage.ObscuredPrefs.SetString(StringDecoder.dos(""), value.ToString());
		}
	}

	public static string GetRegistrationCode()
	{
		return CodeStage.AntiCheat.Storage.ObscuredPrefs.GetString(StringDecoder.dor(""), "");
	}

	public static void SetRegistrationCode(string code)
	{
		AppSettings.registrationCodeValue = code;
		UnityEngine.PlayerPrefs.SetString(StringDecoder.dos(""), code.ToString());
		CodeStage.AntiCheat.Storage.ObscuredPrefs.SetString(StringDecoder.dos(""), code.ToString());
	}

	/// <summary>
	/// Returns the enum member's name from ToString(), or an empty string when units are hidden, so
	/// it can be appended to displayed numbers directly.
	/// </summary>
	public static string sizeUnitStr
	{
		get
		{
			if (AppSettings.isShowUnit)
			{
				return Algorithm.UnitConversion.SectionSizeUnit.ToString();
			}
			return "";
		}
	}

	public static string GetSizeUnitStr()
	{
		return AppSettings.isShowUnit ? Algorithm.UnitConversion.SectionSizeUnit.ToString() : "";
	}

	/// <summary>
	/// Computes DateTime.Now minus the stored date, so the result is the days elapsed since that
	/// date, fractional and positive when it lies in the past. For example, a date stored 36 hours
	/// ago gives 1.5. A missing or unparsable entry yields the fixed fallback date from
	/// ReadDateTime and so a very large number.
	/// </summary>
	public static double remainingDaysOfUpdate
	{
		get
		{
			return (DateTime.Now - AppSettings.ReadDateTime(StringDecoder.dpk("KWF0ZVRpbWU="))).TotalDays;
		}
	}

	public static double GetRemainingDays()
	{
		DateTime stored = AppSettings.ReadDateTime(StringDecoder.dpk("KWF0ZVRpbWU="));
		return (DateTime.Now - stored).TotalDays;
	}

	public static string propertyUnitStr
	{
		get
		{
			if (AppSettings.isShowUnit)
			{
				return Algorithm.UnitConversion.SectionPropertyUnit.ToString();
			}
			return "";
		}
	}

	public static string GetPropertyUnitStr()
	{
		return AppSettings.isShowUnit ? Algorithm.UnitConversion.SectionPropertyUnit.ToString() : "";
	}

	public static string productAbbr
	{
		get
		{
			return StringDecoder.dpg("6kVN");
		}
	}

	public static string GetProductAbbr()
	{
		return StringDecoder.dpg("6kVN");
	}

	/// <summary>
	/// The nested ifs map platformCode 1, then 2 or 4, then 6, then 3 or 5 to four different
	/// suffixes, and any other code gets none. Since platformCode returns 1, the first suffix is
	/// the one used.
	/// </summary>
	public static string productDetailStr
	{
		get
		{
			string text = AppSettings.productAbbr + StringDecoder.dph("dA==");
			int plafromCode = AppSettings.platformCode;
			if (plafromCode != 1)
			{
				if (plafromCode != 2 && plafromCode != 4)
				{
					if (plafromCode != 6)
					{
						if (plafromCode != 3 && plafromCode != 5)
						{
							return text;
						}
						return text + StringDecoder.dph("Yg==");
					}
					else
					{
						return text + StringDecoder.dph("Zg==");
					}
				}
				return text + StringDecoder.dph("ag==");
			}
			return text + StringDecoder.dph("fA==");
		}
	}

	/// <summary>
	/// Same mapping as productDetailStr, written as a switch; the two must change together.
	/// </summary>
	public static string GetProductDetailStr()
	{
		string detail = AppSettings.productAbbr + StringDecoder.dph("dA==");
		switch (AppSettings.platformCode)
		{
			case 1:
				return detail + StringDecoder.dph("fA==");
			case 2:
			case 4:
				return detail + StringDecoder.dph("ag==");
			case 3:
			case 5:
				return detail + StringDecoder.dph("Yg==");
			case 6:
				return detail + StringDecoder.dph("Zg==");
			default:
				return detail;
		}
	}

	/// <summary>
	/// The three product codes are fixed decoded strings, recomputed on each call.
	/// </summary>
	public static string productCode1
	{
		get
		{
			return StringDecoder.dpd("5DEwMQ==");
		}
	}

	public static string GetProductCode1()
	{
		return StringDecoder.dpd("5DEwMQ==");
	}

	public static string productCode2
	{
		get
		{
			return StringDecoder.dpe("");
		}
	}

	public static string ReadProductCode2()
	{
		return StringDecoder.dpe("");
	}

	public static string productCode3
	{
		get
		{
			return StringDecoder.dpf("IDE4OA==");
		}
	}

	public static string ReadProductCode3()
	{
		return StringDecoder.dpf("IDE4OA==");
	}

	/// <summary>
	/// A missing key and unparsable text both return the same fixed fallback date, so callers
	/// cannot tell the two apart. TryParse uses the current culture, as does DateTime.ToString() in
	/// the setters, so written and read text agree only under the same culture.
	/// </summary>
	public static DateTime ReadDateTime(string a)
	{
		if (!UnityEngine.PlayerPrefs.HasKey(a))
		{
			return new DateTime(1900, 1, 1);
		}
		DateTime result;
		if (DateTime.TryParse(UnityEngine.PlayerPrefs.GetString(a), out result))
		{
			return result;
		}
		return new DateTime(1900, 1, 1);
	}

	/// <summary>
	/// Gives the same result as ReadDateTime, with the fallback held in a local.
	/// </summary>
	public static DateTime ReadDateOrDefault(string key)
	{
		DateTime fallback = new DateTime(1900, 1, 1);
		if (!UnityEngine.PlayerPrefs.HasKey(key))
		{
			return fallback;
		}
		DateTime parsed;
		return DateTime.TryParse(UnityEngine.PlayerPrefs.GetString(key), out parsed) ? parsed : fallback;
	}

	/// <summary>
	/// The setter stores ToString(), whose default pattern drops fractions of a second, so a round
	/// trip returns the time truncated to whole seconds.
	/// </summary>
	public static DateTime code1Time
	{
		get
		{
			return AppSettings.ReadDateTime(StringDecoder.dpr("wG9kZTFUaW1l"));
		}
		set
		{
			UnityEngine.PlayerPrefs.SetString(StringDecoder.dps("b29kZTFUaW1l"), value.ToString());
		}
	}

	public static DateTime GetCode1Time()
	{
		return AppSettings.ReadDateTime(StringDecoder.dpr("wG9kZTFUaW1l"));
	}

	public static void SetCode1Time(DateTime time)
	{
		UnityEngine.PlayerPrefs.SetString(StringDecoder.dps("b29kZTFUaW1l"), time.ToString());
	}

	/// <summary>
	/// Same storage scheme and precision as code1Time, under its own keys.
	/// </summary>
	public static DateTime code2Time
	{
		get
		{
			return AppSettings.ReadDateTime(StringDecoder.dpt("A29kZTJUaW1l"));
		}
		set
		{
			UnityEngine.PlayerPrefs.SetString(StringDecoder.dpu("eW9kZTJUaW1l"), value.ToString());
		}
	}

	public static DateTime GetCode2Time()
	{
		return AppSettings.ReadDateTime(StringDecoder.dpt("A29kZTJUaW1l"));
	}

	public static void SetCode2Time(DateTime time)
	{
		UnityEngine.PlayerPrefs.SetString(StringDecoder.dpu("eW9kZTJUaW1l"), time.ToString());
	}

	public static string softwareName
	{
		get
		{
			return StringDecoder.dpi("bJS16ISR54mI");
		}
	}

	public static string GetSoftwareName()
	{
		return StringDecoder.dpi("bJS16ISR54mI");
	}

	public static string platformName
	{
		get
		{
			return StringDecoder.dpj("mmluZG93c+errw==");
		}
	}

	public static string GetPlatformName()
	{
		return StringDecoder.dpj("mmluZG93c+errw==");
	}

	/// <summary>
	/// The two strings are joined with no separator between them.
	/// </summary>
	public static string softwareVersionName
	{
		get
		{
			return AppSettings.softwareName + AppSettings.platformName;
		}
	}

	public static string GetSoftwareVersionName()
	{
		return AppSettings.softwareName + AppSettings.platformName;
	}

	public static string serverResHttp
	{
		get
		{
			return StringDecoder.dpc("");
		}
	}

	public static string GetServerResPath()
	{
		return StringDecoder.dpc("");
	}

	/// <summary>
	/// Same string round trip as code1Time. remainingDaysOfUpdate reads a different key through
	/// dpk.
	/// </summary>
	public static DateTime dateTime
	{
		get
		{
			return AppSettings.ReadDateTime(StringDecoder.dpp("T2F0ZVRpbWU="));
		}
		set
		{
			UnityEngine.PlayerPrefs.SetString(StringDecoder.dpq("/WF0ZVRpbWU="), value.ToString());
		}
	}

	public static DateTime GetDateTimeValue()
	{
		return AppSettings.ReadDateTime(StringDecoder.dpp("T2F0ZVRpbWU="));
	}

	public static void SetDateTime(DateTime time)
	{
		UnityEngine.PlayerPrefs.SetString(StringDecoder.dpq("/WF0ZVRpbWU="), time.ToString());
	}

	/// <summary>
	/// The value lives in Algorithm.AngleFormatter.Decimal and is stored as an int that
	/// LoadSettings restores without a range check.
	/// </summary>
	public static int Decimal
	{
		get
		{
			return Algorithm.AngleFormatter.Decimal;
		}
		set
		{
			Algorithm.AngleFormatter.Decimal = value;
			UnityEngine.PlayerPrefs.SetInt(StringDecoder.dol("b2VjaW1hbA=="), value);
		}
	}

	public static int GetDecimal()
	{
		return Algorithm.AngleFormatter.Decimal;
	}

	public static void SetDecimal(int decimals)
	{
		Algorithm.AngleFormatter.Decimal = decimals;
		UnityEngine.PlayerPrefs.SetInt(StringDecoder.dol("b2VjaW1hbA=="), decimals);
	}

	/// <summary>
	/// propertyUnit, sizeUnit, massUnit and sAreaUnit follow the same pattern: set the
	/// Algorithm.UnitConversion static, then persist its int value.
	/// </summary>
	public static Algorithm.LengthUnit propertyUnit
	{
		get
		{
			return Algorithm.UnitConversion.SectionPropertyUnit;
		}
		set
		{
			Algorithm.UnitConversion.SectionPropertyUnit = value;
			UnityEngine.PlayerPrefs.SetInt(StringDecoder.doo(""), (int)value);
		}
	}

	public static Algorithm.LengthUnit GetSectionPropertyUnit()
	{
		return Algorithm.UnitConversion.SectionPropertyUnit;
	}

	public static void SetSectionPropertyUnit(Algorithm.LengthUnit unit)
	{
		Algorithm.UnitConversion.SectionPropertyUnit = unit;
		UnityEngine.PlayerPrefs.SetInt(StringDecoder.doo(""), (int)unit);
	}

	public static Algorithm.LengthUnit sizeUnit
	{
		get
		{
			return Algorithm.UnitConversion.SectionSizeUnit;
		}
		set
		{
			Algorithm.UnitConversion.SectionSizeUnit = value;
			UnityEngine.PlayerPrefs.SetInt(StringDecoder.dom(""), (int)value);
		}
	}

	public static Algorithm.LengthUnit GetSectionSizeUnit()
	{
		return Algorithm.UnitConversion.SectionSizeUnit;
	}

	public static void SetSectionSizeUnit(Algorithm.LengthUnit unit)
	{
		Algorithm.UnitConversion.SectionSizeUnit = unit;
		UnityEngine.PlayerPrefs.SetInt(StringDecoder.dom(""), (int)unit);
	}

	public static Algorithm.MassUnit massUnit
	{
		get
		{
			return Algorithm.UnitConversion.MassUnit;
		}
		set
		{
			Algorithm.UnitConversion.MassUnit = value;
			UnityEngine.PlayerPrefs.SetInt(StringDecoder.dop("IWFzc1VuaXQ="), (int)value);
		}
	}

	public static Algorithm.MassUnit GetMassUnit()
	{
		return Algorithm.UnitConversion.MassUnit;
	}

	public static void SetMassUnit(Algorithm.MassUnit unit)
	{
		Algorithm.UnitConversion.MassUnit = unit;
		UnityEngine.PlayerPrefs.SetInt(StringDecoder.dop("IWFzc1VuaXQ="), (int)unit);
	}

	public static Algorithm.LengthUnit sAreaUnit
	{
		get
		{
			return Algorithm.UnitConversion.SectionSurfaceUnit;
		}
		set
		{
			Algorithm.UnitConversion.SectionSurfaceUnit = value;
			UnityEngine.PlayerPrefs.SetInt(StringDecoder.doq(""), (int)value);
		}
	}

	public static Algorithm.LengthUnit GetSAreaUnit()
	{
		return Algorithm.UnitConversion.SectionSurfaceUnit;
	}

	public static void SetSAreaUnit(Algorithm.LengthUnit unit)
	{
		Algorithm.UnitConversion.SectionSurfaceUnit = unit;
		UnityEngine.PlayerPrefs.SetInt(StringDecoder.doq(""), (int)unit);
	}

	/// <summary>
	/// Decoded on every call, like the other fixed strings here.
	/// </summary>
	public static string WxAppID
	{
		get
		{
			return StringDecoder.dpm("");
		}
	}

	public static string GetWxAppId()
	{
		return StringDecoder.dpm("");
	}

	public static string GetToken()
	{
		return UnityEngine.PlayerPrefs.HasKey(StringDecoder.dpn("kW9rZW4=")) ? UnityEngine.PlayerPrefs.GetString(StringDecoder.dpn("kW9rZW4=")) : null;
	}

	public static void SetToken(string token)
	{
		UnityEngine.PlayerPrefs.SetString(StringDecoder.dpo("qm9rZW4="), token);
	}

	public static string serverHttp
	{
		get
		{
			return StringDecoder.dpb("");
		}
	}

	public static string GetServerHttp()
	{
		return StringDecoder.dpb("");
	}

	/// <summary>
	/// A constant 1, which is what selects the suffix in productDetailStr and GetProductDetailStr.
	/// </summary>
	public static int platformCode
	{
		get
		{
			return 1;
		}
	}

	public static int GetPlatformCode()
	{
		return 1;
	}

	/// <summary>
	/// seniorAccount, autoSave and showUnit hold defaults until LoadSettings or ReloadSettings
	/// overwrites them from stored keys.
	/// </summary>
	private static bool seniorAccount = false;

	private static bool autoSave = false;

	private static bool showUnit = true;

	/// <summary>
	/// Static initializers run before the class is first used, so StringDecoder.dpz is called at
	/// that moment.
	/// </summary>
	public static string productKeyText = StringDecoder.dpz("");

	/// <summary>
	/// These public statics can be changed by any code, and nothing in this class persists them.
	/// </summary>
	public static float baseScale = 0f;

	public static float halfScale = 0.5f;

	public static float maxRatio = 20f;

	public static string extraInfo = "";

	/// <summary>
	/// Receives a copy of each registration code set; the registrationCode getter reads storage
	/// instead of this field.
	/// </summary>
	private static string registrationCodeValue;

	private static int pcAdCount = 0;

	private static bool showPCAd = true;

	public static int startLevel = 1;

	public static int retryLimit = 5;

	public static float delayRate = 8f;
}
