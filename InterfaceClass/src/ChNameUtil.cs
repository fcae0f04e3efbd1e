public static class ChNameUtil
{
    public static string CLEVERWORD_PARSE = "";
    public static string YZSH = "";
}
