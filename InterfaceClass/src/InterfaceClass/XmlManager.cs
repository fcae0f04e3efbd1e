namespace InterfaceClass
{
    public static class XmlManager
    {
        public static string pathUrl = "";
    }
}
