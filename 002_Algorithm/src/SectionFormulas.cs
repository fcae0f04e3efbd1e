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
        /// T形截面（翼缘在上）：{截面积 mm², 形心到顶边距离 mm, 形心轴惯性矩 mm⁴}
        /// </summary>
        public static double[] SkewedSectionProperties(double width, double height, double webThickness, double flangeThickness)
        {
            double flangeArea = width * flangeThickness;
            double webHeight = height - flangeThickness;
            double webArea = webThickness * webHeight;
            double area = flangeArea + webArea;
            double flangeCentre = flangeThickness / 2;
            double webCentre = flangeThickness + webHeight / 2;
            double centroid = (flangeArea * flangeCentre + webArea * webCentre) / area;
            double inertia = width * Math.Pow(flangeThickness, 3) / 12 + flangeArea * Math.Pow(centroid - flangeCentre, 2)
                + webThickness * Math.Pow(webHeight, 3) / 12 + webArea * Math.Pow(webCentre - centroid, 2);
            return new double[] { area, centroid, inertia };
        }
    }
}
