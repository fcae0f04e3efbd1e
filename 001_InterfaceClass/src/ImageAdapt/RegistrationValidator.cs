namespace ImageAdapt
{
    public static class RegistrationValidator
    {
        public static bool cce(string key, string code, string signature)
        {
            return false;
        }
    }
}
