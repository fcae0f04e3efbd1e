public static class Consts
{
    public static string Calculate = "";
    public static string valueTex = "";
    public static string XXX = "";
    public static string ItemList = "";
    public static string MusicManager = "";
    public static string RegistrationKey = "";
    public static string UserKey = "";
    public static string ValidatorKey = "";
    public static string EncryptionKey = "";
    public static string BendLabel = "";
    public static string ShearLabel = "";
    public static string ShearBendLabel = "";
    public static string NodeScene = "";
}
