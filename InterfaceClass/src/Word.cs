public static class Word
{
    public static string NOTIFY = "";
    public static string PAID_MSG = "";
    public static string DAN_WEI = "";
}
