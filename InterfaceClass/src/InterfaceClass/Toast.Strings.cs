namespace InterfaceClass
{
    public partial class Toast
    {
        public static string no_data = "";
        public static string total_title = "";

        private static string _0g116dB(long value)
        {
            return value.ToString();
        }
    }
}
