// Stand-in for the obfuscator's runtime (OPS.Obfuscator). The project's hidden strings stay as
// they are written: nothing here decodes them.
namespace OPS.Obfuscator
{
    public static class DecryptReferenceType
    {
        public static string DecryptStringFromBytesReferenceMethod(string value, bool flag, int key)
        {
            return value;
        }
    }
}
