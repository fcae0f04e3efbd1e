namespace InterfaceClass
{
    public partial class Toast
    {
        private static string _0g116dB(long value)
        {
            return value.ToString();
        }
    }
}
