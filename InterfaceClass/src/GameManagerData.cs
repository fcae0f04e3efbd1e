public static class GameManagerData
{
    public static string obj1audio105 = "";
    public static string text106 = "";
    public static string bvc1 = "";
    public static string bvc2 = "";
    public static string bvc3 = "";
    public static string bvc4 = "";
    public static string str9 = "";
    public static string str10 = "";
    public static string Str10 = "";
    public static string str11 = "";
    public static string str50 = "";
    public static string str68 = "";
    public static string fw87 = "";
    public static string fw89 = "";
    public static string fw90 = "";
    public static string viewButtonClick1success = "";
    public static string viewButtonClick1message = "";
    public static string saveButtonClick1success = "";
    public static string saveButtonClick1message = "";
    public static string ConfigAudio84 = "";
    public static string obj1111 = "";
    public static string HasKey = "";
    public static string RegistrationCodePattern = "";
    public static string RegistrationCodeName = "";
    public static string cb1 = "";
    public static string beChange1 = "";
    public static string fileName = "";
    public static string userkeysLib = "";
    public static string fromIdStr = "";
    public static string typeStr = "";
}
