namespace ImageAdapt
{
    public static class RegistrationValidator
    {
        /// <summary>
        /// The project holds no key material, so no registration code is valid.
        /// </summary>
        public static bool cce(string key, string code, string signature)
        {
            return false;
        }
    }
}
