public static class TextInfo
{
    public static string OK = "";
    public static string backMsg = "";
    public static string backTitle = "";
}
