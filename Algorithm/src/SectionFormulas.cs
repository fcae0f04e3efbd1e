using System;

namespace Algorithm
{
    public static class SectionFormulas
    {
        /// <summary>
        /// 圆管：{截面积 mm², 形心距 mm, 惯性矩 mm⁴}
        /// </summary>
        public static double[] TubeProperties(double outerDiameter, double innerDiameter)
        {
            double area = Math.PI * (outerDiameter * outerDiameter - innerDiameter * innerDiameter) / 4;
            double inertia = Math.PI * (Math.Pow(outerDiameter, 4) - Math.Pow(innerDiameter, 4)) / 64;
            return new double[] { area, outerDiameter / 2, inertia };
        }

        /// <summary>
        /// T形截面（翼缘在上，即无下翼缘的工字形截面）：{截面积 mm², 形心到顶边距离 mm, 形心轴惯性矩 mm⁴}
        /// </summary>
        public static double[] TeeProperties(double width, double height, double webThickness, double flangeThickness)
        {
            HSectionProperties tee = new HSectionProperties();
            tee.FlangeWidthTop = width;
            tee.TopFlangeThickness = flangeThickness;
            tee.SectionHeight = height;
            tee.WebThickness = webThickness;
            tee.calculation();
            return new double[] { tee.Area * 100, tee.TopCentroidDistance * 10, tee.InertiaX * 10000 };
        }
    }
}
