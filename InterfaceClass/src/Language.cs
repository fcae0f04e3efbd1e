public static class Language
{
    public static string AccountPwd = "";
    public static string as_hode = "";
    public static string display_unit_switch = "";
    public static string Decimal_places_set_to = "";
    public static string plach = "";
    public static string Decimal_places_range = "";
    public static string Section_unit_conversion = "";
    public static string System_unit_conversion = "";
}
