namespace Algorithm
{
    public static class MaterialDensity
    {
        /// <summary>
        /// 材料密度 (kg/m³)
        /// </summary>
        public static double GetMaterialDensity(MaterialType material)
        {
            switch (material)
            {
                case MaterialType.StainlessSteel:
                    return 7930;
                case MaterialType.Aluminium:
                    return 2700;
                case MaterialType.Copper:
                    return 8960;
                case MaterialType.Zinc:
                    return 7140;
                default:
                    return 7850;
            }
        }
    }
}
