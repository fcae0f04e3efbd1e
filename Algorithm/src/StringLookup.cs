/*
 * Collects 52 internal static wrappers. Each one passes its string argument unchanged to
 * DecryptReferenceType.DecryptStringFromBytesReferenceMethod, together with the constant false and
 * the integer in its own name. No wrapper keeps state or checks its input, so the result for any
 * input, including null or empty, depends entirely on that method. In the shown code,
 * CableCalculator calls only DecryptWithKey426, to get the text fragments placed around its
 * rounded mass and tension.
 */
using OPS.Obfuscator;

/// <summary>
/// The class has no fields, so the wrappers can be called in any order from anywhere in the
/// assembly without affecting one another.
/// </summary>
internal static class StringLookup
{
    /// <summary>
    /// Passes 453 as the integer; the false second argument is the same in every wrapper here.
    /// </summary>
    internal static string DecryptWithKey453(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 453);
    }
    internal static string DecryptWithKey306(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 306);
    }
    /// <summary>
    /// The integers in this class are not sorted, and a wrapper's position in the class plays no
    /// part in its call.
    /// </summary>
    internal static string DecryptWithKey30(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 30);
    }
    internal static string DecryptWithKey355(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 355);
    }
    internal static string DecryptWithKey375(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 375);
    }
    internal static string DecryptWithKey110(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 110);
    }
    internal static string DecryptWithKey334(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 334);
    }
    internal static string DecryptWithKey241(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 241);
    }
    internal static string DecryptWithKey63(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 63);
    }
    /// <summary>
    /// The B suffix marks a second wrapper that passes the same arguments as DecryptWithKey334, so
    /// either name makes an identical call.
    /// </summary>
    internal static string DecryptWithKey334B(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 334);
    }
    /// <summary>
    /// Like every wrapper, it returns the called method's value directly without caching, so each
    /// call invokes it again.
    /// </summary>
    internal static string DecryptWithKey116(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 116);
    }
    internal static string DecryptWithKey438(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 438);
    }
    internal static string DecryptWithKey72(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 72);
    }
    internal static string DecryptWithKey397(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 397);
    }
    internal static string DecryptWithKey159(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 159);
    }
    internal static string DecryptWithKey55(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 55);
    }
    internal static string DecryptWithKey120(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 120);
    }
    internal static string DecryptWithKey29(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 29);
    }
    internal static string DecryptWithKey109(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 109);
    }
    internal static string DecryptWithKey461(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 461);
    }
    internal static string DecryptWithKey67(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 67);
    }
    internal static string DecryptWithKey139(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 139);
    }
    internal static string DecryptWithKey59(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 59);
    }
    internal static string DecryptWithKey119(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 119);
    }
    internal static string DecryptWithKey187(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 187);
    }
    /// <summary>
    /// Makes the same call as DecryptWithKey29, with 29 and false.
    /// </summary>
    internal static string DecryptWithKey29B(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 29);
    }
    internal static string DecryptWithKey141(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 141);
    }
    /// <summary>
    /// Passes 8, the smallest integer used by any wrapper in this class.
    /// </summary>
    internal static string DecryptWithKey8(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 8);
    }
    internal static string DecryptWithKey76(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 76);
    }
    internal static string DecryptWithKey186(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 186);
    }
    internal static string DecryptWithKey51(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 51);
    }
    internal static string DecryptWithKey360(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 360);
    }
    internal static string DecryptWithKey395(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 395);
    }
    internal static string DecryptWithKey77(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 77);
    }
    internal static string DecryptWithKey220(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 220);
    }
    internal static string DecryptWithKey392(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 392);
    }
    internal static string DecryptWithKey348(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 348);
    }
    internal static string DecryptWithKey134(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 134);
    }
    internal static string DecryptWithKey83(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 83);
    }
    internal static string DecryptWithKey155(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 155);
    }
    /// <summary>
    /// Makes the same call as DecryptWithKey76, with 76 and false.
    /// </summary>
    internal static string DecryptWithKey76B(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 76);
    }
    internal static string DecryptWithKey268(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 268);
    }
    internal static string DecryptWithKey250(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 250);
    }
    internal static string DecryptWithKey70(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 70);
    }
    /// <summary>
    /// Makes the same call as DecryptWithKey438, with 438 and false.
    /// </summary>
    internal static string DecryptWithKey438B(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 438);
    }
    internal static string DecryptWithKey404(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 404);
    }
    internal static string DecryptWithKey301(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 301);
    }
    internal static string DecryptWithKey476(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 476);
    }
    /// <summary>
    /// Makes the same call as DecryptWithKey250, with 250 and false.
    /// </summary>
    internal static string DecryptWithKey250B(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 250);
    }
    internal static string DecryptWithKey106(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 106);
    }
    /// <summary>
    /// Passes 507, the largest integer used by any wrapper in this class.
    /// </summary>
    internal static string DecryptWithKey507(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 507);
    }
    /// <summary>
    /// This is the wrapper both CableCalculator formatting methods use, passing an empty string for
    /// every fragment. Changing its integer or its second argument changes every fragment of their
    /// output at once.
    /// </summary>
    internal static string DecryptWithKey426(string value)
    {
        return DecryptReferenceType.DecryptStringFromBytesReferenceMethod(value, false, 426);
    }
}
