using System;

namespace Algorithm
{
    /// <summary>
    /// 截面特性与验算（长度 cm，面积 cm²，惯性矩 cm⁴）
    /// </summary>
    public static class SectionCalculator
    {
        /// <summary>
        /// 钢材弹性模量 E (N/mm²)
        /// </summary>
        public const double ElasticModulus = 206000;

        /// <summary>
        /// 回转半径 i = √(I/A)
        /// </summary>
        public static double RadiusOfGyration(double inertia, double area)
        {
            return Math.Sqrt(inertia / area);
        }

        /// <summary>
        /// 圆钢惯性矩 I = πd⁴/64
        /// </summary>
        public static double RoundBarInertia(double diameter)
        {
            return Math.PI * Math.Pow(diameter, 4) / 64;
        }

        /// <summary>
        /// 方钢惯性矩 I = a⁴/12
        /// </summary>
        public static double SquareBarInertia(double side)
        {
            return Math.Pow(side, 4) / 12;
        }

        /// <summary>
        /// 六角钢（对边距 s）绕对角线轴的惯性矩 Ix = 5√3/144·s⁴
        /// </summary>
        public static double HexagonBarInertia(double flats)
        {
            return 5 * Math.Sqrt(3) / 144 * Math.Pow(flats, 4);
        }

        /// <summary>
        /// 长细比 λ = l0 / i（计算长度 l0 单位 m，回转半径 i 单位 cm）
        /// </summary>
        public static string Slenderness(int axis, double length, double radius)
        {
            return AngleFormatter.FormatNumber(length * 100 / radius, true);
        }

        /// <summary>
        /// 欧拉临界应力 σcr = π²E / λ²，λ = l0 / √(I/A)（l0 单位 m，结果 N/mm²）
        /// </summary>
        public static string EulerCriticalStress(int axis, double inertia, double area, double length)
        {
            double slenderness = length * 100 / RadiusOfGyration(inertia, area);
            return AngleFormatter.FormatNumber(Math.PI * Math.PI * ElasticModulus / (slenderness * slenderness), true);
        }

        /// <summary>
        /// 圆管截面积 (cm²)，外径 D 与壁厚 t 单位 mm
        /// </summary>
        public static double getSectionArea(double diameter, double thickness)
        {
            return SectionFormulas.TubeProperties(diameter, diameter - 2 * thickness)[0] / 100;
        }

        /// <summary>
        /// 圆管惯性矩 (cm⁴)
        /// </summary>
        public static double TubeInertia(double diameter, double thickness)
        {
            return SectionFormulas.TubeProperties(diameter, diameter - 2 * thickness)[2] / 10000;
        }

        /// <summary>
        /// 圆管截面模量 (cm³)
        /// </summary>
        public static double TubeSectionModulus(double diameter, double thickness)
        {
            return TubeInertia(diameter, thickness) / (diameter / 20);
        }
    }
}
