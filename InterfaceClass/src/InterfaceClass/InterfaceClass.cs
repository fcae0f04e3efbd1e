/*
 * Builds list-row buttons from XML nodes, opens and closes one prefab window at a time, converts
 * input values by length unit, and wraps or formats strings with markers decoded by StringDecoder.
 * SceneLinkButton and NodeInfoButton fill child Text labels from XmlNode attributes. On click,
 * they store a script name and the node in GameManagerHelper statics before loading a scene, so
 * the next scene reads its input from those statics. WindowManager keeps the shown window in one
 * static field that its close methods destroy. RichTextHelper holds pure string helpers, and
 * several come in pairs of an extension method and a static method with identical bodies.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine.Networking;
using DG.Tweening;
using Algorithm;

namespace InterfaceClass
{
	/// <summary>
	///  GetWorkPiece、GetProject 互動畫面中的 組件類別、子項目類別（編號內容欄位）
	/// </summary>
	public class SceneLinkButton
	{
		/// <summary>
		/// Button whose onClick gets the scene-loading listener added in the constructor.
		/// </summary>
		public Button ActionButton;
		public Text[] LabelTexts;
		/// <summary>
		/// Shared by every SceneLinkButton and read at click time rather than at construction, so
		/// setting it after the buttons are built still changes where all of them lead.
		/// </summary>
		public static string TargetScript;

		/// <param name="atts">屬性名稱字串陣列，陣列長度與LabelTexts.Length相同</param>
		public SceneLinkButton(GameObject in_go, XmlNode in_node, int index, string[] atts)
		{
			// Fills six labels from the in_node attributes named in atts, then wires the click.
			// atts is indexed 0..5, so it needs at least six entries, and an empty name leaves
			// that label's prefab text in place.
			ActionButton = in_go.GetComponent<Button>();
			LabelTexts = new Text[6] { null, null, null, null, null, null, };
			for (int i = 1; i <= 6; i++)
			{
				// Labels are children named by a decoded prefix plus 1..6. Find returns null for a
				// missing child, so GetComponent then throws.
				LabelTexts[i - 1] = in_go.transform.Find(StringDecoder.ejs("") + i).GetComponent<Text>();
				if (atts[i - 1].Length > 0)
				{
					// Fallback for when the named attribute is absent: the label is derived from
					// another attribute divided by 0.785. For example, a value of 1.57 gives 2.0
					// before FormatRounded(…, 3, false).
					if (atts[i - 1] == StringDecoder.ejs("Gw==") && in_node.Attributes[atts[i - 1]] == null)
					{
						//零件組合件工作中，因工件資訊參數沒有L
						LabelTexts[i - 1].text = AngleFormatter.FormatRounded(double.Parse(in_node.Attributes[StringDecoder.ejs("Nw==")].Value) / 0.785, 3, false);
					}
					else
					{
						Text str = LabelTexts[i - 1];
						// Only the special case above checks for a missing attribute, so an absent
						// attribute here throws a NullReferenceException.
						str.text = in_node.Attributes[atts[i - 1]].Value;
						// Values over 8 characters, such as a 9-character code, get overflow
						// wrapping and a fixed size of 25. Only column 1 is also left-aligned.
						if (str.text.Length > 8)
						{
							if (i == 1)
							{
								//長編號靠左
								str.alignment = TextAnchor.MiddleLeft;
							}
							str.horizontalOverflow = HorizontalWrapMode.Overflow;
							//最大字級一抓出來 會有多抓的情形，所以自行設置固定大小
							str.fontSize = 25;
							// Matching resizeTextMaxSize to fontSize keeps any Best Fit resizing
							// from growing past 25.
							str.resizeTextMaxSize = 25;
						}
					}
				}
			}
			// The delegate captures in_node and index, so each button loads its own row.
			ActionButton.onClick.AddListener(
				delegate ()
				{
					if (SceneLinkButton.TargetScript != "")
					{
						//專案階層畫面
						GameManagerHelper.ScriptName = StringDecoder.ejr("") + SceneLinkButton.TargetScript;
						// These statics are set before LoadScene so the loaded scene can read the
						// script name, node and row index.
						GameManagerHelper.node = in_node;
						GameManagerHelper.NodeIndex = index;
						SceneManager.LoadScene(StringDecoder.ejr("RGFtZVNjZW5l"));
					}
					else
					{
						// With no TargetScript, a Toast is shown and no scene loads.
						new Toast(StringDecoder.ejr(""), false);
					}
				}
			);
		}
	}

	/// <summary>
	/// 項目、專案、工件、工具註 畫面中的 組件類別、子項目類別（編號內容欄位）
	/// </summary>
	public class NodeInfoButton
	{
		public Button ActionButton;
		public Text[] LabelTexts;
		public static string TargetScript;

		public NodeInfoButton(GameObject in_go, XmlNode in_node)
		{
			// Fills three labels: one from a parent-node attribute, one from the node's first
			// attribute by position, and a third built from whichever attribute group the node
			// has.
			ActionButton = in_go.GetComponent<Button>();
			LabelTexts = new Text[3] { null, null, null };
			for (int i = 1; i <= 3; i++)
			{
				// Child names are a decoded prefix plus 1..3.
				LabelTexts[i - 1] = in_go.transform.Find(StringDecoder.eju("") + i).GetComponent<Text>();
			}
			LabelTexts[0].text = in_node.ParentNode.Attributes[StringDecoder.eju("")].Value;
			// Attributes[0] is chosen by position, so the result depends on attribute order in the
			// XML.
			LabelTexts[1].text = in_node.Attributes[0].Value;

			//項目列
			if (in_node.Attributes[StringDecoder.eju("Bg==")] != null)
			{
				// The first branch wins when both attributes exist. If neither exists, the third
				// label keeps its prefab text.
				LabelTexts[2].text = in_node.Attributes[StringDecoder.eju("Bg==")].Value;
			}
			//專案列
			else if (in_node.Attributes[StringDecoder.eju("BjE=")] != null)
			{
				// Joins three attribute values with the same decoded separator. All three must
				// exist, or this throws.
				LabelTexts[2].text = in_node.Attributes[StringDecoder.eju("BjE=")].Value + StringDecoder.eju("UA==") + in_node.Attributes[StringDecoder.eju("BjI=")].Value + StringDecoder.eju("UA==") + in_node.Attributes[StringDecoder.eju("BjM=")].Value;
			}

			ActionButton.onClick.AddListener(
				delegate ()
				{
					// The script name comes from the parent node, not from TargetScript. NodeIndex
					// is not set here, so it keeps its last value.
					if (in_node.ParentNode.Attributes[StringDecoder.ejt("H2NyaXB0")] != null)
					{
						GameManagerHelper.ScriptName = StringDecoder.ejt("") + in_node.ParentNode.Attributes[StringDecoder.ejt("H2NyaXB0")].Value;
						GameManagerHelper.node = in_node;
						// The statics are written first so the loaded scene can read them.
						SceneManager.LoadScene(StringDecoder.ejt("C2FtZVNjZW5l"));
					}
					else
					{
						new Toast(StringDecoder.ejt(""), false);
					}
				}
			);
		}
	}

	/// <summary>
	/// 單位換算方法集
	/// </summary>
	public static class ValueAdjuster
	{
		/// <summary>
		/// 計算字串(原單位)並寫回計算值
		/// </summary>
		public static void ApplyAdjustment(InputItem text, LengthUnit unit)
		{
			// Text that fails double.TryParse is left unchanged. Otherwise it is replaced by the
			// converted value, formatted by AngleFormatter.FormatNumber.
			double dbl = 0;
			if (double.TryParse(text.value, out dbl))
			{
				dbl = UnitConversion.ConvertLengthToSizeValue(dbl, unit);
				text.value = AngleFormatter.FormatNumber(dbl, true);
			}
		}

		/// <summary>
		/// 計算字串(原單位)並寫回計算值
		/// </summary>
		public static void AdjustValue(InputItem text, LengthUnit unit)
		{
			// Same steps and result as ApplyAdjustment.
			double dbl = 0;
			if (double.TryParse(text.value, out dbl))
			{
				dbl = UnitConversion.ConvertLengthToSizeValue(dbl, unit);
				text.value = AngleFormatter.FormatNumber(dbl, true);
			}
		}
	}

	/// <summary>
	/// 視窗管理
	/// </summary>
	public static class WindowManager
	{
		/// <summary>
		/// 現在顯示中的視窗
		/// </summary>
		public static GameObject currentWindow;

		/// <summary>
		/// 顯示在畫面中宮格
		/// </summary>
		public static void ShowWindow(string windowType)
		{
			// The prefab path is a decoded prefix plus windowType plus a decoded suffix.
			// Resources.Load returns null for an unknown path, so Instantiate then throws. Only
			// one window is tracked: calling this again replaces currentWindow, and a later close
			// destroys only the newer window.
			currentWindow = GameObject.Instantiate(Resources.Load<GameObject>(StringDecoder.ejv("") + windowType + StringDecoder.ejv("t2luZG93")));
			Transform _can = GameObject.Find(StringDecoder.ejv("o2FudmFz")).transform;
			// Passing worldPositionStays false keeps the prefab's local layout under the found
			// object. The child enabled next is switched off again by the close methods.
			currentWindow.transform.SetParent(_can, false);
			_can.Find(StringDecoder.ejv("o292ZXI=")).gameObject.SetActive(true);

			// Each branch runs the setup method of one controller component. A windowType that
			// matches none of them gets no setup call.
			if (windowType == StringDecoder.ejv("rG9naW4="))
			{
				currentWindow.GetComponent<LoginWindowCtrl>().InitializeLoginWindow();
			}
			else if (windowType == StringDecoder.ejv(""))
			{
				currentWindow.GetComponent<AccountWindowCtrl>().OpenAccountWindow();
			}
			else if (windowType == StringDecoder.ejv(""))
			{
				currentWindow.GetComponent<ActivateWindowCtrl>().HandleConfirm();
			}
			else if (windowType == StringDecoder.ejv(""))
			{
				currentWindow.GetComponent<UpdateWindowCtrl>().InitializeUpdateWindow();
			}
			else if (windowType == StringDecoder.ejv(""))
			{
				currentWindow.GetComponent<PrivacyPolicyWindowCtrl>().InitializePolicyWindow();
			}
		}

		/// <summary>
		/// 關閉現在畫面中的視窗
		/// </summary>
		public static void CloseWindow()
		{
			// Hides the child enabled at show time, then destroys the tracked window. Destroy
			// takes effect at the end of the frame, and clearing the field lets a later show start
			// fresh.
			GameObject.Find(StringDecoder.ejw("EGFudmFz")).transform.Find(StringDecoder.ejw("EG92ZXI=")).gameObject.SetActive(false);

			UnityEngine.Object.Destroy(currentWindow);
			currentWindow = null;
		}

		/// <summary>
		/// 顯示在畫面中宮格
		/// </summary>
		public static void OpenWindow(string windowType)
		{
			// Same steps as ShowWindow. Because it shares currentWindow, either close method can
			// end a window opened by either show method.
			currentWindow = GameObject.Instantiate(Resources.Load<GameObject>(StringDecoder.ejv("") + windowType + StringDecoder.ejv("t2luZG93")));
			Transform _can = GameObject.Find(StringDecoder.ejv("o2FudmFz")).transform;
			currentWindow.transform.SetParent(_can, false);
			_can.Find(StringDecoder.ejv("o292ZXI=")).gameObject.SetActive(true);

			if (windowType == StringDecoder.ejv("rG9naW4="))
			{
				currentWindow.GetComponent<LoginWindowCtrl>().InitializeLoginWindow();
			}
			else if (windowType == StringDecoder.ejv(""))
			{
				currentWindow.GetComponent<AccountWindowCtrl>().OpenAccountWindow();
			}
			else if (windowType == StringDecoder.ejv(""))
			{
				currentWindow.GetComponent<ActivateWindowCtrl>().HandleConfirm();
			}
			else if (windowType == StringDecoder.ejv(""))
			{
				currentWindow.GetComponent<UpdateWindowCtrl>().InitializeUpdateWindow();
			}
			else if (windowType == StringDecoder.ejv(""))
			{
				currentWindow.GetComponent<PrivacyPolicyWindowCtrl>().InitializePolicyWindow();
			}
		}

		/// <summary>
		/// 關閉現在畫面中的視窗
		/// </summary>
		public static void DismissWindow()
		{
			// Same steps as CloseWindow.
			GameObject.Find(StringDecoder.ejw("EGFudmFz")).transform.Find(StringDecoder.ejw("EG92ZXI=")).gameObject.SetActive(false);

			UnityEngine.Object.Destroy(currentWindow);
			currentWindow = null;
		}
	}

	/// <summary>
	/// 字串輔助方法集
	/// </summary>
	public static class RichTextHelper
	{
		public static string IntToFormattedString(this int _in_nInt)
		{
			// The int is the only format argument, so the decoded format may reference only index
			// 0.
			return string.Format(StringDecoder.eke(""), _in_nInt);
		}

		public static string FormatIntWithPattern(int _in_nInt)
		{
			return string.Format(StringDecoder.ekd(""), _in_nInt);
		}

		public static string WrapTextPlain(string _in_s)
		{
			// Places the text between a decoded prefix and suffix. The Wrap methods below follow
			// the same pattern, each with its own StringDecoder call.
			return StringDecoder.ekf("") + _in_s + StringDecoder.ekf("");
		}

		public static string WrapInParagraph(this string _in_sString)
		{
			return StringDecoder.eka("UGk+") + _in_sString + StringDecoder.eka("UC9pPg==");
		}

		public static string WrapInSuperscript(this string _in_sString)
		{
			return StringDecoder.ekb("KHN1cD4=") + _in_sString + StringDecoder.ekb("KC9zdXA+");
		}

		public static string FormatIntHex(int _in_nInt)
		{
			return string.Format(StringDecoder.ekj(""), _in_nInt);
		}

		/// <summary>
		/// Pads every cell to its column's widest length and joins columns with the separator, with
		/// none after the last column. Each row ends with a line break. For example, rows
		/// {"a","bbb"},{"cc","d"} give widths 2 and 3, so "a" gets one pad unit and "d" gets two. A
		/// null cell throws, and a zero-row array returns an empty string.
		/// </summary>
		public static string FormatTable(this string[,] _in_sStringArray, string _in_sSeparator = "  ")
		{
			StringBuilder sb = new StringBuilder();
			int rows = _in_sStringArray.GetLength(0);
			int cols = _in_sStringArray.GetLength(1);
			int[] colWidth = new int[cols];
			// The first pass finds widths column by column. The second pass writes the output row
			// by row.
			for (int j = 0; j < cols; j++)
			{
				for (int i = 0; i < rows; i++)
				{
					if (_in_sStringArray[i, j].Length > colWidth[j])
					{
						colWidth[j] = _in_sStringArray[i, j].Length;
					}
				}
			}
			for (int i = 0; i < rows; i++)
			{
				for (int j = 0; j < cols; j++)
				{
					if (j == cols - 1)
					{
						// This PadRight resolves to the helper in this class, which appends
						// decoded pad units, not to string.PadRight.
						sb.Append(PadRight(_in_sStringArray[i, j], colWidth[j]));
					}
					else
					{
						sb.Append(PadRight(_in_sStringArray[i, j], colWidth[j]) + _in_sSeparator);
					}
				}
				sb.AppendLine();
			}
			return sb.ToString();
		}

		public static string WrapInParagraphText(string _in_s)
		{
			return StringDecoder.eka("UGk+") + _in_s + StringDecoder.eka("UC9pPg==");
		}

		public static string FormatIntPaddedText(int _in_nInt)
		{
			return string.Format(StringDecoder.ekh(""), _in_nInt);
		}

		public static string WrapInColor(this string _in_sString, Color _in_color)
		{
			// Builds the decoded prefix, then ColorToHex of the color, a decoded middle marker,
			// the text and a decoded suffix.
			return StringDecoder.ekl("") + _in_color.ColorToHex() + StringDecoder.ekl("EQ==") + _in_sString + StringDecoder.ekl("");
		}

		public static string FormatIntPadded(this int _in_nInt)
		{
			return string.Format(StringDecoder.ekh(""), _in_nInt);
		}

		public static string ReplaceCaretSuperscript(string _in_s)
		{
			// Handles only the first caret: the caret and the character after it are replaced by
			// that character passed through WrapInSuperscript. For example, "x^2y^3" becomes "x" +
			// WrapInSuperscript("2") + "y^3". A missing caret, or one at the end, returns the
			// input unchanged.
			int indexOfHat = -1;
			for (int i = 0; i < _in_s.Length; i++)
			{
				if (_in_s[i] == '^')
				{
					indexOfHat = i;
					break;
				}
			}
			if (indexOfHat == -1 || indexOfHat == _in_s.Length - 1)
			{
				return _in_s;
			}

			char c = _in_s[indexOfHat + 1];
			// Remove(…, 2) drops both the caret and the character after it before the wrapped
			// character is inserted at the same index.
			return _in_s.Remove(indexOfHat, 2).Insert(indexOfHat, c.ToString().WrapInSuperscript());
		}

		public static string FormatIntCompact(this int _in_nInt)
		{
			return string.Format(StringDecoder.ekd(""), _in_nInt);
		}

		public static bool IsAsciiDigit(this char _in_c)
		{
			// Accepts only '0' to '9', unlike char.IsDigit, which also accepts other Unicode
			// digits.
			if (_in_c >= '0' && _in_c <= '9')
			{
				return true;
			}
			return false;
		}

		public static string WrapInUrlScheme(string _in_s)
		{
			return StringDecoder.eko("UXR0cDovLw==") + _in_s + StringDecoder.eko("Fg==");
		}

		public static string WrapWithAttributeValue(this string _in_sString, string _in_sUrl)
		{
			// Output order is the decoded prefix, URL, decoded middle, text, then decoded suffix.
			return StringDecoder.ejx("") + _in_sUrl + StringDecoder.ejx("RT4=") + _in_sString + StringDecoder.ejx("");
		}

		public static string WrapTextExtension(this string _in_sString)
		{
			return StringDecoder.ekf("") + _in_sString + StringDecoder.ekf("");
		}

		public static string WrapInSize(this string _in_sString)
		{
			return StringDecoder.ekg("") + _in_sString + StringDecoder.ekg("DC9zaXplPg==");
		}

		public static string WrapInUrl(string _in_s)
		{
			return StringDecoder.ekp("anR0cHM6Ly8=") + _in_s + StringDecoder.ekp("LQ==");
		}

		public static string WrapInUrlSchemeExt(this string _in_sString)
		{
			return StringDecoder.eko("UXR0cDovLw==") + _in_sString + StringDecoder.eko("Fg==");
		}

		public static string WrapWithAttributeValueText(string _do_text, string _url)
		{
			return StringDecoder.ejx("") + _url + StringDecoder.ejx("RT4=") + _do_text + StringDecoder.ejx("");
		}

		public static string WrapInUrlExt(this string _in_sString)
		{
			return StringDecoder.ekp("anR0cHM6Ly8=") + _in_sString + StringDecoder.ekp("LQ==");
		}

		public static string WrapInSuperscriptText(string _in_s)
		{
			return StringDecoder.ekb("KHN1cD4=") + _in_s + StringDecoder.ekb("KC9zdXA+");
		}

		public static string WrapInColorText(string _do_text, Color _col)
		{
			return StringDecoder.ekl("") + _col.ColorToHex() + StringDecoder.ekl("EQ==") + _do_text + StringDecoder.ekl("");
		}

		public static string PadRightText(string s, int target_len)
		{
			// A zero or negative shortfall adds nothing, so longer strings are returned whole, not
			// cut.
			int lose = target_len - s.Length;
			string filled_spaces = "";

			for (int i = 0; i < lose; i++)
			{
				filled_spaces = filled_spaces + StringDecoder.ekn("RiA=");
			}

			return s + filled_spaces;
		}

		public static string WrapInSubscript(this string _in_sString)
		{
			return StringDecoder.ekc("rnN1Yj4=") + _in_sString + StringDecoder.ekc("ri9zdWI+");
		}

		public static string WrapInBoldText(string _in_s)
		{
			return StringDecoder.ejz("emI+") + _in_s + StringDecoder.ejz("ei9iPg==");
		}

		public static string WrapInSizePercentText(string _in_s)
		{
			return StringDecoder.eki("2HNpemU9ODAlPg==") + _in_s + StringDecoder.eki("");
		}

		public static string WrapInLargeSizeText(string timeStr)
		{
			return StringDecoder.ekk("vnNpemU9MTIwJT4=") + timeStr + StringDecoder.ekk("vi9zaXplPg==");
		}

		public static string WrapInLinkTag(this string _in_sString, string _in_sUrl, string _in_text)
		{
			// _in_text comes before the URL, and the string being extended comes last.
			return StringDecoder.ejy("") + _in_text + StringDecoder.ejy("2jxsaW5rPSI=") + _in_sUrl + StringDecoder.ejy("xj4=") + _in_sString + StringDecoder.ejy("");
		}

		public static string FormatIntPlainText(int _in_nInt)
		{
			return string.Format(StringDecoder.eke(""), _in_nInt);
		}

		/// <summary>
		/// Reads the first six characters as RGB hex pairs and characters 7–8, if present, as
		/// alpha. A string shorter than 8 gets alpha 1, so a 7-character string's last character is
		/// ignored. For example, "FF8000" gives (1, 0.502, 0, 1). Any parse failure, including a
		/// short string, a leading '#' or null, is rethrown as a new Exception.
		/// </summary>
		public static Color ParseColorHex(this string _in_colorString)
		{
			try
			{
				byte r = byte.Parse(_in_colorString.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
				byte g = byte.Parse(_in_colorString.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
				byte b = byte.Parse(_in_colorString.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
				float a = 0;
				if (_in_colorString.Length >= 8)
				{
					a = byte.Parse(_in_colorString.Substring(6, 2), System.Globalization.NumberStyles.HexNumber) / 255f;
				}
				else
				{
					a = 1;
				}
				float R = r / 255f;
				float G = g / 255f;
				float B = b / 255f;
				return new Color(R, G, B, a);
			}
			catch (Exception e)
			{
				// The caught exception is a format argument in the message, not the
				// InnerException.
				throw new Exception(string.Format(StringDecoder.ekm(""), _in_colorString, e));
			}
		}

		public static string WrapInSizePercent(this string _in_sString)
		{
			return StringDecoder.eki("2HNpemU9ODAlPg==") + _in_sString + StringDecoder.eki("");
		}

		public static string ReplaceCaretSuperscriptExt(this string _in_sString)
		{
			int indexOfHat = -1;
			for (int i = 0; i < _in_sString.Length; i++)
			{
				if (_in_sString[i] == '^')
				{
					indexOfHat = i;
					break;
				}
			}
			if (indexOfHat == -1 || indexOfHat == _in_sString.Length - 1)
			{
				return _in_sString;
			}

			char c = _in_sString[indexOfHat + 1];
			return _in_sString.Remove(indexOfHat, 2).Insert(indexOfHat, c.ToString().WrapInSuperscript());
		}

		public static string WrapInSubscriptText(string _in_s)
		{
			return StringDecoder.ekc("rnN1Yj4=") + _in_s + StringDecoder.ekc("ri9zdWI+");
		}

		public static string WrapInLinkTagText(string _do_text, string _url, string _do_attr)
		{
			return StringDecoder.ejy("") + _do_attr + StringDecoder.ejy("2jxsaW5rPSI=") + _url + StringDecoder.ejy("xj4=") + _do_text + StringDecoder.ejy("");
		}

		public static string ColorToHex(this Color _in_color)
		{
			// Each channel is scaled to 0–255 and rounded. For example, Color(1, 0.5, 0, 1) gives
			// 255, 128, 0, 255, since 127.5 rounds to the even 128. The decoded format decides how
			// the four numbers are written.
			int r = Mathf.RoundToInt(_in_color.r * 255);
			int g = Mathf.RoundToInt(_in_color.g * 255);
			int b = Mathf.RoundToInt(_in_color.b * 255);
			int a = Mathf.RoundToInt(_in_color.a * 255);
			return string.Format(StringDecoder.ekq(""), r, g, b, a);
		}

		public static string WrapInLargeSize(this string _in_sString)
		{
			return StringDecoder.ekk("vnNpemU9MTIwJT4=") + _in_sString + StringDecoder.ekk("vi9zaXplPg==");
		}

		public static string WrapInSizeText(string _in_s)
		{
			return StringDecoder.ekg("") + _in_s + StringDecoder.ekg("DC9zaXplPg==");
		}

		/// <summary>
		/// Same test as IsAsciiDigit, in non-extension form.
		/// </summary>
		public static bool IsAsciiDigitFast(char _in_c)
		{
			return _in_c >= '0' && _in_c <= '9' ? true : false;
		}

		/// <summary>
		/// Same algorithm and edge cases as FormatTable.
		/// </summary>
		public static string FormatTableText(string[,] _in_sStringArray, string _in_sSeparator = "  ")
		{
			StringBuilder sb = new StringBuilder();
			int rows = _in_sStringArray.GetLength(0);
			int cols = _in_sStringArray.GetLength(1);
			int[] colWidth = new int[cols];
			for (int j = 0; j < cols; j++)
			{
				for (int i = 0; i < rows; i++)
				{
					if (_in_sStringArray[i, j].Length > colWidth[j])
					{
						colWidth[j] = _in_sStringArray[i, j].Length;
					}
				}
			}
			for (int i = 0; i < rows; i++)
			{
				for (int j = 0; j < cols; j++)
				{
					if (j == cols - 1)
					{
						sb.Append(PadRight(_in_sStringArray[i, j], colWidth[j]));
					}
					else
					{
						sb.Append(PadRight(_in_sStringArray[i, j], colWidth[j]) + _in_sSeparator);
					}
				}
				sb.AppendLine();
			}
			return sb.ToString();
		}

		public static bool IsAsciiLetterExt(this char _in_c)
		{
			// Accepts only ASCII A–Z and a–z; accented and other Unicode letters return false.
			if (_in_c >= 'A' && _in_c <= 'Z' || _in_c >= 'a' && _in_c <= 'z')
			{
				return true;
			}
			return false;
		}

		public static string FormatIntAlt(this int _in_nInt)
		{
			return string.Format(StringDecoder.ekj(""), _in_nInt);
		}

		public static string PadRight(this string _in_sString, int _in_nTargetLen)
		{
			// Appends one decoded pad unit per missing character, so padding "ab" to 5 appends
			// three units. A target at or below the current length returns the string unchanged.
			int padNum = _in_nTargetLen - _in_sString.Length;
			string sPad = "";

			for (int i = 0; i < padNum; i++)
			{
				sPad = sPad + StringDecoder.ekn("RiA=");
			}

			return _in_sString + sPad;
		}

		public static string WrapInBold(this string _in_sString)
		{
			return StringDecoder.ejz("emI+") + _in_sString + StringDecoder.ejz("ei9iPg==");
		}

		public static string ColorToHexText(Color _col)
		{
			int r = Mathf.RoundToInt(_col.r * 255);
			int g = Mathf.RoundToInt(_col.g * 255);
			int b = Mathf.RoundToInt(_col.b * 255);
			int a = Mathf.RoundToInt(_col.a * 255);
			return string.Format(StringDecoder.ekq(""), r, g, b, a);
		}

		public static bool IsAsciiLetter(char _in_c)
		{
			return _in_c >= 'A' && _in_c <= 'Z' || _in_c >= 'a' && _in_c <= 'z' ? true : false;
		}

		public static Color ParseColorHexText(string _in_colorString)
		{
			// Same parsing, alpha default and error handling as ParseColorHex.
			try
			{
				byte r = byte.Parse(_in_colorString.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
				byte g = byte.Parse(_in_colorString.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
				byte b = byte.Parse(_in_colorString.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
				float a = 0;
				if (_in_colorString.Length >= 8)
				{
					a = byte.Parse(_in_colorString.Substring(6, 2), System.Globalization.NumberStyles.HexNumber) / 255f;
				}
				else
				{
					a = 1;
				}
				float R = r / 255f;
				float G = g / 255f;
				float B = b / 255f;
				return new Color(R, G, B, a);
			}
			catch (Exception e)
			{
				throw new Exception(string.Format(StringDecoder.ekm(""), _in_colorString, e));
			}
		}
	}
}
