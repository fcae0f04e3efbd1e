/*
 * Static helpers for a Unity UI app. They compare dotted version strings against
 * Application.version, check the format of passwords, account names, four-digit codes and
 * eleven-digit phone numbers, split and join strings, build display and error strings from
 * StringDecoder values, format times, load sprites from Resources and set up InputField keyboards.
 * The only shared state is CharacterSet, which the two split helpers read. No call order is
 * required. The password, username, account, code, phone and separator checks return false for
 * null, while several other helpers use their argument directly and throw on null.
 */
using UnityEngine;
using UnityEngine.UI;

using System;
using System.Linq;
using System.Collections.Generic;
using InterfaceClass;

/// <summary>
/// 工具类
/// </summary>
public static class CommonUtils
{
    /// <summary>
    /// The split helpers put any character found in this set on the digit side. The field is public
    /// and not readonly, so reassigning it changes their output for every caller.
    /// </summary>
    public static string CharacterSet = StringDecoder.ejq("LMOXLmFiYw==");

    /// <summary>
    /// 验证点号版本号，高于当前版本返回true，否则返回false
    /// </summary>
    public static bool IsUpdateRequired(string lastVersion)
    {

        // Split always returns at least one element, so index 0 is always present, but a null
        // lastVersion throws at the next line.
        string[] tempCurrentShuZhu = UnityEngine.Application.version.Split('.');
        string[] tempLastVersionShuZhu = lastVersion.Split('.');

        int tempCurrentNumber, tempNewNumber;
        // Parts are compared in order: major, then minor only on a major tie, then patch only on a
        // minor tie. For example, current "1.2.3" against "1.3.0" returns true at the minor step,
        // and "2.0" against "1.9.9" returns false at the major step.
        if (int.TryParse(tempCurrentShuZhu[0], out tempCurrentNumber) && int.TryParse(tempLastVersionShuZhu[0], out tempNewNumber))
        {
            if (tempNewNumber > tempCurrentNumber) { return true; }
            else if (tempNewNumber == tempCurrentNumber)
            {
                // ElementAtOrDefault yields null when a side has no such part, and
                // int.TryParse(null) fails, so "1.2" against "1.2.5" stops here and returns false.
                if (int.TryParse(tempCurrentShuZhu.ElementAtOrDefault(1), out tempCurrentNumber) && int.TryParse(tempLastVersionShuZhu.ElementAtOrDefault(1), out tempNewNumber))
                {
                    if (tempNewNumber > tempCurrentNumber) { return true; }
                    else if (tempNewNumber == tempCurrentNumber)
                    {
                        if (int.TryParse(tempCurrentShuZhu.ElementAtOrDefault(2), out tempCurrentNumber) && int.TryParse(tempLastVersionShuZhu.ElementAtOrDefault(2), out tempNewNumber) && tempNewNumber > tempCurrentNumber) { return true; }
                    }
                }
            }
        }
        // Reached for equal versions, older remote versions, and any part that does not parse as
        // an int.
        return false;
    }

    /// <summary>
    /// Same comparison as IsUpdateRequired. The given version must be strictly greater than
    /// Application.version for the result to be true.
    /// </summary>
    public static bool IsUpdateAvailable(string version)
    {
        string[] tempCurrentShuZhu = UnityEngine.Application.version.Split('.');
        string[] tempNewShuZhu = version.Split('.');

        int tempCurrentNumber, tempNewNumber;
        if (int.TryParse(tempCurrentShuZhu[0], out tempCurrentNumber) && int.TryParse(tempNewShuZhu[0], out tempNewNumber))
        {
            if (tempNewNumber > tempCurrentNumber) { return true; }
            else if (tempNewNumber == tempCurrentNumber)
            {
                if (int.TryParse(tempCurrentShuZhu.ElementAtOrDefault(1), out tempCurrentNumber) && int.TryParse(tempNewShuZhu.ElementAtOrDefault(1), out tempNewNumber))
                {
                    if (tempNewNumber > tempCurrentNumber) { return true; }
                    else if (tempNewNumber == tempCurrentNumber)
                    {
                        if (int.TryParse(tempCurrentShuZhu.ElementAtOrDefault(2), out tempCurrentNumber) && int.TryParse(tempNewShuZhu.ElementAtOrDefault(2), out tempNewNumber) && tempNewNumber > tempCurrentNumber) { return true; }
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 8到16位密码，必须同时含有数字和字母
    /// </summary>
    public static bool IsValidPassword(string password)
    {

        if (password == null) { return false; }
        // A length outside 8 to 16 characters fails before any character is inspected. For
        // example, a 7-character input is rejected whatever it contains.
        if (password.Length < 8 || password.Length > 16) { return false; }

        bool result_0 = false;
        bool result_1 = false;
        for (int i = 0; i < password.Length; i++)
        {
            // Each character can set at most one flag because the letter test runs first.
            // Characters that pass neither helper are neither counted nor rejected.
            if (RichTextHelper.IsAsciiLetterExt(password[i])) { result_0 = true; } else if (RichTextHelper.IsAsciiDigit(password[i])) { result_1 = true; }
        }
        // Both flags must be set. A string that passes only one helper for all its characters
        // fails even when its length is valid.
        if (result_0 && result_1) { return true; }
        return false;
    }

    /// <summary>
    /// 8到16位密码，必须同时含有数字和字母
    /// </summary>
    public static bool IsValidPasswordFormat(string password)
    {
        // Same checks as IsValidPassword.
        if (password == null) { return false; }
        if (password.Length < 8 || password.Length > 16) { return false; }

        bool result_0 = false;
        bool result_1 = false;
        for (int i = 0; i < password.Length; i++)
        {
            if (RichTextHelper.IsAsciiLetterExt(password[i])) { result_0 = true; } else if (RichTextHelper.IsAsciiDigit(password[i])) { result_1 = true; }
        }
        if (result_0 && result_1) { return true; }
        return false;
    }
    /// <summary>
    /// Returns a two-element array. Index 0 collects the other characters and index 1 collects
    /// digits and CharacterSet characters, each in input order. An element stays null when no
    /// character goes to it, because += on a null string starts from an empty value.
    /// </summary>
    public static string[] SplitAlphaNumericParts(string text)
    {
        string[] myResult = new string[2];

        for (int i = 0; i < text.Length; i++)
        {

            int n;
            // int.TryParse on a single character succeeds only for a digit, so n.ToString()
            // appends that same digit.
            if (int.TryParse(text[i].ToString(), out n)) { myResult[1] += n.ToString(); } else if (CommonUtils.CharacterSet.Contains(text[i])) { myResult[1] += text[i].ToString(); } else { myResult[0] += text[i].ToString(); }
        }
        return myResult;
    }

    /// <summary>
    /// A null list throws at the Count check.
    /// </summary>
    public static string JoinWithDelimiter(System.Collections.Generic.List<string> items)
    {
        // An empty list gives an empty string, and a single item is returned unchanged with no
        // separator.
        if (items.Count == 0)
        {
            return "";
        }
        System.Text.StringBuilder sb = new System.Text.StringBuilder(100);
        sb.Append(items[0]);
        // The separator goes only between items. For example, three items produce item0,
        // separator, item1, separator, item2, which is two separators.
        for (int i = 1; i < items.Count; i++)
        {
            sb.Append(StringDecoder.ejm("iQ=="));
            sb.Append(items[i]);
        }
        return sb.ToString();
    }
    /// <summary>
    /// 验证4位数字
    /// </summary>
    public static bool IsFourDigitPin(string pin)
    {

        // Requires exactly 4 characters, each passing char.IsDigit. IsDigit accepts any Unicode
        // decimal digit, not just '0' to '9'.
        if (pin == null) { return false; }
        if (pin.Length != 4) { return false; }
        for (int i = 0; i < pin.Length; i++)
        {
            if (!char.IsDigit(pin[i])) { return false; }
        }
        return true;
    }
    /// <summary>
    /// 验证数字
    /// </summary>
    public static double TryParseNumber(string text, ref bool isValid)
    {
        // double.TryParse uses the current culture and sets pNumber to 0 on failure, so an invalid
        // input returns 0.
        double pNumber = 0;
        if (double.TryParse(text, out pNumber))
        {
            // A successful parse leaves isValid as the caller passed it, and a failed parse forces
            // it to false. Several calls sharing one flag that starts true therefore end false if
            // any parse failed.
            if (isValid)
            {
                isValid = true;
            }
        }
        else { isValid = false; }
        return pNumber;
    }
    /// <summary>
    /// A null text throws at Length.
    /// </summary>
    public static bool ContainsMiddleDot(string text)
    {


        // The result depends on length. Length 3 or less gives false, length over 4 gives true
        // without inspecting characters, and only length exactly 4 is scanned for the middle dot
        // '·'.
        int tempLength = text.Length;
        if (tempLength > 4) { return true; }
        if (tempLength <= 3) { return false; }
        for (int i = 0; i < tempLength; i++)
        {
            if (text[i] == '·') { return true; }
        }

        return false;
    }
    /// <summary>
    /// Same behaviour as TryParseNumber, including leaving isValid unchanged on success.
    /// </summary>
    public static double TryParseAmount(string text, ref bool isValid)
    {

        double pNumber = 0;
        if (double.TryParse(text, out pNumber))
        {
            if (isValid)
            {
                isValid = true;
            }
        }
        else { isValid = false; }
        return pNumber;
    }
    /// <summary>
    /// Same splitting as SplitAlphaNumericParts.
    /// </summary>
    public static string[] SplitAlphaNumeric(string text)
    {
        string[] myResult = new string[2];

        for (int i = 0; i < text.Length; i++)
        {

            int n;
            if (int.TryParse(text[i].ToString(), out n)) { myResult[1] += n.ToString(); } else if (CommonUtils.CharacterSet.Contains(text[i])) { myResult[1] += text[i].ToString(); } else { myResult[0] += text[i].ToString(); }
        }
        return myResult;
    }

    /// <summary>
    /// 6到12位，只能含有数字和字母
    /// </summary>
    public static bool IsValidUsername(string userName)
    {
        // Requires 6 to 12 characters. A single character that passes neither helper fails the
        // whole name.
        if (userName == null) { return false; }
        if (userName.Length < 6 || userName.Length > 12) { return false; }

        for (int i = 0; i < userName.Length; i++)
        {
            if (!RichTextHelper.IsAsciiLetterExt(userName[i]) && !RichTextHelper.IsAsciiDigit(userName[i])) { return false; }
        }
        return true;
    }
    /// <summary>
    /// The asset is read as raw bytes from a TextAsset, so Resources.Load returning another type or
    /// nothing leaves ta null and ta.bytes throws.
    /// </summary>
    public static UnityEngine.Sprite LoadSpriteByKind(string path, AppResources kind)
    {
        TextAsset ta = Resources.Load(path) as TextAsset;
        Texture2D texture = null;
        switch (kind)
        {
            // These sizes are only the starting size. ImageConversion.LoadImage resizes the
            // texture to the decoded image's own dimensions.
            case AppResources.GameImage1: { texture = new Texture2D(1060, 869); break; }
            case AppResources.GameImage2: { texture = new Texture2D(1060, 1304); break; }
            case AppResources.GameImage3: { texture = new Texture2D(1060, 1736); break; }
            case AppResources.HelpImage: { texture = new Texture2D(635, 700); break; }
            case AppResources.SectionImage: { texture = new Texture2D(866, 980); break; }
        }
        ImageConversion.LoadImage(texture, ta.bytes);
        // The rect is built from the texture after decoding, so it covers the whole loaded image,
        // and the pivot is its centre.
        return Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
    }
    /// <summary>
    /// Same checks as IsFourDigitPin.
    /// </summary>
    public static bool IsFourDigitCode(string code)
    {
        if (code == null) { return false; }
        if (code.Length != 4) { return false; }
        for (int i = 0; i < code.Length; i++)
        {
            if (!char.IsDigit(code[i])) { return false; }
        }
        return true;
    }
    public static bool IsValidMobileNumber(string number)
    {
        if (number == null) { return false; }
        if (number.Length != 11) { return false; }
        // 49 is the character code of '1', so this matches the check in IsValidPhoneNumber.
        if (number[0] != 49) { return false; }
        for (int i = 0; i < number.Length; i++)
        {
            if (!char.IsDigit(number[i])) { return false; }
        }
        return true;
    }
    /// <summary>
    /// Requires exactly 11 characters that all pass char.IsDigit, the first being '1'.
    /// </summary>
    public static bool IsValidPhoneNumber(string number)
    {
        if (number == null) { return false; }
        if (number.Length != 11) { return false; }
        if (number[0] != '1') { return false; }
        for (int i = 0; i < number.Length; i++)
        {
            if (!char.IsDigit(number[i])) { return false; }
        }
        return true;
    }
    /// <summary>
    /// The float is concatenated with the current culture's formatting. The default 30 becomes
    /// "30", but 30.5 may become "30,5" in some cultures.
    /// </summary>
    public static string BuildTimeoutText(string text, float size = 30)
    {
        return StringDecoder.ejo("onNpemU9") + size + StringDecoder.ejo("oCA=") + text + StringDecoder.ejo("");
    }

    /// <summary>
    /// Same result as BuildTimeoutText.
    /// </summary>
    public static string BuildTimeoutMessage(string text, float size = 30)
    {
        return StringDecoder.ejo("onNpemU9") + size + StringDecoder.ejo("oCA=") + text + StringDecoder.ejo("");
    }

    public static string WrapWithMarkers(string text)
    {
        // For example, "abc" becomes "* abc\n", so consecutive results stack as separate lines.
        return "* " + text + "\n";
    }

    public static string WrapWithDelimiters(string text)
    {
        // Places text between two StringDecoder.ejn results and does not alter text itself.
        return StringDecoder.ejn("") + text + StringDecoder.ejn("");
    }

    public static string GetErrorMessage(long code)
    {
        // Each known code returns its own StringDecoder.ejp result. Codes 1003, 1004, 1005 and
        // 1013 share one branch, and any unlisted code falls to the default branch.
        switch (code)
        {
            case 400:
                return StringDecoder.ejp("");
            case 401:
                return StringDecoder.ejp("");
            case 404:
                return StringDecoder.ejp("");
            case 429:
                return StringDecoder.ejp("");
            case 1001:
                return StringDecoder.ejp("");
            case 1002:
                return StringDecoder.ejp("");
            case 1003:
            case 1004:
            case 1005:
            case 1013:
                return StringDecoder.ejp("");
            case 1006:
                return StringDecoder.ejp("");
            case 1007:
                return StringDecoder.ejp("");
            case 1008:
                return StringDecoder.ejp("");
            case 1010:
                return StringDecoder.ejp("");
            case 1011:
                return StringDecoder.ejp("");
            case 1014:
                return StringDecoder.ejp("");
            case 1015:
                return StringDecoder.ejp("");
            case 1016:
                return StringDecoder.ejp("");
            case 2001:
                return StringDecoder.ejp("");
            case 2002:
                return StringDecoder.ejp("");
            case 2003:
                return StringDecoder.ejp("");
            case 2004:
                return StringDecoder.ejp("");
            case 2005:
                return StringDecoder.ejp("");
            case 3001:
                return StringDecoder.ejp("");
            case 3002:
                return StringDecoder.ejp("");
            case 3003:
                return StringDecoder.ejp("");
            default:
                return StringDecoder.ejp("");
        }
    }

    public static string GetErrorText(long code)
    {
        // Same mapping as GetErrorMessage, including the shared branch and the default.
        switch (code)
        {
            case 400:
                return StringDecoder.ejp("");
            case 401:
                return StringDecoder.ejp("");
            case 404:
                return StringDecoder.ejp("");
            case 429:
                return StringDecoder.ejp("");
            case 1001:
                return StringDecoder.ejp("");
            case 1002:
                return StringDecoder.ejp("");
            case 1003:
            case 1004:
            case 1005:
            case 1013:
                return StringDecoder.ejp("");
            case 1006:
                return StringDecoder.ejp("");
            case 1007:
                return StringDecoder.ejp("");
            case 1008:
                return StringDecoder.ejp("");
            case 1010:
                return StringDecoder.ejp("");
            case 1011:
                return StringDecoder.ejp("");
            case 1014:
                return StringDecoder.ejp("");
            case 1015:
                return StringDecoder.ejp("");
            case 1016:
                return StringDecoder.ejp("");
            case 2001:
                return StringDecoder.ejp("");
            case 2002:
                return StringDecoder.ejp("");
            case 2003:
                return StringDecoder.ejp("");
            case 2004:
                return StringDecoder.ejp("");
            case 2005:
                return StringDecoder.ejp("");
            case 3001:
                return StringDecoder.ejp("");
            case 3002:
                return StringDecoder.ejp("");
            case 3003:
                return StringDecoder.ejp("");
            default:
                return StringDecoder.ejp("");
        }
    }

    /// <summary>
    /// 返回两个时间相差的分钟数
    /// </summary>
    public static double GetMinutesDifference(System.DateTime start, System.DateTime end)
    {
        // The raw tick difference ignores DateTimeKind, so mixing a local and a UTC value is not
        // converted. The result is negative when end is before start, and 90 seconds gives 1.5.
        System.TimeSpan currentTimeToUnity = new System.TimeSpan(end.Ticks - start.Ticks);
        return currentTimeToUnity.TotalMinutes;
    }
    public static double GetMinutesBetween(System.DateTime start, System.DateTime end)
    {
        // Same calculation as GetMinutesDifference.
        System.TimeSpan currentTimeToUnity = new System.TimeSpan(end.Ticks - start.Ticks);
        return currentTimeToUnity.TotalMinutes;
    }

    public static string FormatFileTime(string fileTime)
    {
        // long.Parse throws on non-numeric or out-of-range text. FromFileTime reads a Windows file
        // time and returns it as local time.
        System.DateTime dateTimeToRead = System.DateTime.FromFileTime(long.Parse(fileTime));
        // Month, day, hour and minute are not zero-padded. For example, minute 5 appears as "5",
        // and seconds are dropped.
        return dateTimeToRead.Year + StringDecoder.ejk("TA==") + dateTimeToRead.Month + StringDecoder.ejk("TA==") + dateTimeToRead.Day + StringDecoder.ejk("Qg==") + dateTimeToRead.Hour + StringDecoder.ejk("WA==") + dateTimeToRead.Minute;
    }

    public static string FormatTimestamp(string fileTime)
    {
        // Same conversion and format as FormatFileTime.
        System.DateTime dateTimeToRead = System.DateTime.FromFileTime(long.Parse(fileTime));
        return dateTimeToRead.Year + StringDecoder.ejk("TA==") + dateTimeToRead.Month + StringDecoder.ejk("TA==") + dateTimeToRead.Day + StringDecoder.ejk("Qg==") + dateTimeToRead.Hour + StringDecoder.ejk("WA==") + dateTimeToRead.Minute;
    }
    /// <summary>
    /// Same loading as LoadSpriteByKind. The size table must change in both methods to stay in
    /// step.
    /// </summary>
    public static UnityEngine.Sprite LoadSpriteByType(string path, AppResources type)
    {
        TextAsset ta = Resources.Load(path) as TextAsset;
        Texture2D texture = null;
        switch (type)
        {
            case AppResources.GameImage1: { texture = new Texture2D(1060, 869); break; }
            case AppResources.GameImage2: { texture = new Texture2D(1060, 1304); break; }
            case AppResources.GameImage3: { texture = new Texture2D(1060, 1736); break; }
            case AppResources.HelpImage: { texture = new Texture2D(635, 700); break; }
            case AppResources.SectionImage: { texture = new Texture2D(866, 980); break; }
        }
        ImageConversion.LoadImage(texture, ta.bytes);
        return Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
    }
    public static bool HasMiddleDot(string text)
    {
        // Same length rules and dot scan as ContainsMiddleDot.
        int results = text.Length;
        if (results > 4) { return true; }
        if (results <= 3) { return false; }
        for (int i = 0; i < results; i++)
        {
            if (text[i] == '·') { return true; }
        }
        return false;
    }
    public static bool IsValidAccountName(string accountName)
    {
        // Same 6 to 12 character rule as IsValidUsername.
        if (accountName == null) { return false; }
        if (accountName.Length < 6 || accountName.Length > 12) { return false; }
        for (int i = 0; i < accountName.Length; i++)
        {
            if (!RichTextHelper.IsAsciiLetterExt(accountName[i]) && !RichTextHelper.IsAsciiDigit(accountName[i])) { return false; }
        }
        return true;
    }
    /// <summary>
    /// Returns true as soon as a '|', '?' or ',' is found. An empty string returns false.
    /// </summary>
    public static bool ContainsSeparatorChars(string text)
    {
        if (text == null) { return false; }
        for (int i = 0; i < text.Length; i++)
        {
            if (text[i] == '|' || text[i] == '?' || text[i] == ',') { return true; }
        }
        return false;
    }
    /// <summary>
    /// Same joining as JoinWithDelimiter, using the same separator.
    /// </summary>
    public static string JoinWithSeparator(System.Collections.Generic.List<string> items)
    {
        if (items.Count == 0)
        {
            return "";
        }
        System.Text.StringBuilder sb = new System.Text.StringBuilder(100);
        sb.Append(items[0]);
        for (int index = 1; index < items.Count; index++)
        {
            sb.Append(StringDecoder.ejm("iQ=="));
            sb.Append(items[index]);
        }
        return sb.ToString();
    }
    /// <summary>
    /// Same check as ContainsSeparatorChars.
    /// </summary>
    public static bool HasSpecialSeparators(string text)
    {
        if (text == null) { return false; }
        for (int i = 0; i < text.Length; i++)
        {
            if (text[i] == '|' || text[i] == '?' || text[i] == ',') { return true; }
        }
        return false;
    }

    /// <summary>
    /// 更改键盘输入属性
    /// </summary>
    public static void SetInputFieldMode(InputField inputField, string mode)
    {
        // Looks among the input field's siblings under its parent for a child with the decoded
        // name. The KeyboardInputField on that child, if any, is kept in step with the mode.
        Transform tempTransform = inputField.transform.parent.Find(StringDecoder.ejl(""));
        KeyboardInputField tempInputfield = tempTransform != null ? tempTransform.GetComponent<KeyboardInputField>() : null;
        // Matching is exact and case-sensitive. A null or unrecognized mode takes the default
        // branch.
        switch (mode)
        {
            // "数字" (number) allows decimals, "金额" (amount) maps the companion to positive
            // decimals, "整数" (integer) allows integers, and "大于0的整数" (integer above zero) maps the
            // companion to positive integers.
            case "数字":
                inputField.contentType = InputField.ContentType.DecimalNumber;
                inputField.keyboardType = TouchScreenKeyboardType.NumbersAndPunctuation;
                if (tempInputfield != null)
                    tempInputfield.contentType = KeyboardInputField.ContentType.DecimalNumber;
                break;
            case "金额":
                inputField.contentType = InputField.ContentType.DecimalNumber;
                inputField.keyboardType = TouchScreenKeyboardType.NumbersAndPunctuation;
                if (tempInputfield != null)
                    tempInputfield.contentType = KeyboardInputField.ContentType.PositiveDecimalNumber;
                break;
            case "整数":
                inputField.contentType = InputField.ContentType.IntegerNumber;
                inputField.keyboardType = TouchScreenKeyboardType.NumberPad;
                if (tempInputfield != null)
                    tempInputfield.contentType = KeyboardInputField.ContentType.IntegerNumber;
                break;
            case "大于0的整数":
                inputField.contentType = InputField.ContentType.IntegerNumber;
                inputField.keyboardType = TouchScreenKeyboardType.NumberPad;
                if (tempInputfield != null)
                    tempInputfield.contentType = KeyboardInputField.ContentType.PositiveIntegerNumber;
                break;
            // "文字列表" (text list) leaves keyboardType and the companion field as they were and
            // hides the mobile input. No branch sets shouldHideMobileInput back to false.
            case "文字列表":
                inputField.contentType = InputField.ContentType.Standard;

                inputField.shouldHideMobileInput = true;
                break;
            default:
                inputField.contentType = InputField.ContentType.Standard;
                inputField.keyboardType = TouchScreenKeyboardType.Default;
                if (tempInputfield != null)
                    tempInputfield.contentType = KeyboardInputField.ContentType.Standard;
                break;
        }
    }

    /// <summary>
    /// 从Resources中读取图片
    /// </summary>
    public static UnityEngine.Sprite LoadSpriteFromResources(string path)
    {
        // The cast throws if the asset is not a Texture2D, and a missing asset gives null, which
        // then throws at temTexture.width.
        Texture2D temTexture = (Texture2D)Resources.Load(path);
        return Sprite.Create(temTexture, new Rect(0, 0, temTexture.width, temTexture.height), new Vector2(0.5f, 0.5f));
    }

    public static Sprite LoadSpriteFromPath(string path)
    {
        // Same loading as LoadSpriteFromResources.
        Texture2D temTexture = (Texture2D)Resources.Load(path);
        return Sprite.Create(temTexture, new Rect(0, 0, temTexture.width, temTexture.height), new Vector2(0.5f, 0.5f));
    }

    /// <summary>
    /// 更改键盘输入属性
    /// </summary>
    public static void ApplyInputMode(InputField inputField, string mode)
    {
        // Same sibling lookup and mode table as SetInputFieldMode, so both must be changed
        // together to behave alike.
        Transform tempTransform = inputField.transform.parent.Find(StringDecoder.ejl(""));
        KeyboardInputField tempInputfield = tempTransform != null ? tempTransform.GetComponent<KeyboardInputField>() : null;
        switch (mode)
        {
            case "数字":
                inputField.contentType = InputField.ContentType.DecimalNumber;
                inputField.keyboardType = TouchScreenKeyboardType.NumbersAndPunctuation;
                if (tempInputfield != null)
                    tempInputfield.contentType = KeyboardInputField.ContentType.DecimalNumber;
                break;
            case "金额":
                inputField.contentType = InputField.ContentType.DecimalNumber;
                inputField.keyboardType = TouchScreenKeyboardType.NumbersAndPunctuation;
                if (tempInputfield != null)
                    tempInputfield.contentType = KeyboardInputField.ContentType.PositiveDecimalNumber;
                break;
            case "整数":
                inputField.contentType = InputField.ContentType.IntegerNumber;
                inputField.keyboardType = TouchScreenKeyboardType.NumberPad;
                if (tempInputfield != null)
                    tempInputfield.contentType = KeyboardInputField.ContentType.IntegerNumber;
                break;
            case "大于0的整数":
                inputField.contentType = InputField.ContentType.IntegerNumber;
                inputField.keyboardType = TouchScreenKeyboardType.NumberPad;
                if (tempInputfield != null)
                    tempInputfield.contentType = KeyboardInputField.ContentType.PositiveIntegerNumber;
                break;
            case "文字列表":
                inputField.contentType = InputField.ContentType.Standard;

                inputField.shouldHideMobileInput = true;
                break;
            default:
                inputField.contentType = InputField.ContentType.Standard;
                inputField.keyboardType = TouchScreenKeyboardType.Default;
                if (tempInputfield != null)
                    tempInputfield.contentType = KeyboardInputField.ContentType.Standard;
                break;
        }
    }
}
