using System;

namespace Algorithm
{
    /// <summary>
    /// 焊接工字形截面（上下翼缘可不等），输入 mm，结果 cm / cm³ / cm⁴
    /// </summary>
    public class HSectionProperties
    {
        public double FlangeWidthTop;
        public double FlangeWidthBottom;
        public double SectionHeight;
        public double TopFlangeThickness;
        public double BottomFlangeThickness;
        public double WebThickness;

        public double TopCentroidDistance;
        public double CentroidX;
        public double InertiaX;
        public double SectionModulusX1;
        public double RadiusOfGyrationX;
        public double InertiaY;
        public double SectionModulusY;
        public double RadiusOfGyrationY;

        public void calculation()
        {
            double topArea = this.FlangeWidthTop * this.TopFlangeThickness;
            double bottomArea = this.FlangeWidthBottom * this.BottomFlangeThickness;
            double webHeight = this.SectionHeight - this.TopFlangeThickness - this.BottomFlangeThickness;
            double webArea = this.WebThickness * webHeight;
            double area = topArea + bottomArea + webArea;
            double topCentre = this.TopFlangeThickness / 2;
            double webCentre = this.TopFlangeThickness + webHeight / 2;
            double bottomCentre = this.SectionHeight - this.BottomFlangeThickness / 2;
            double yTop = (topArea * topCentre + webArea * webCentre + bottomArea * bottomCentre) / area;
            double ix = this.FlangeWidthTop * Math.Pow(this.TopFlangeThickness, 3) / 12 + topArea * Math.Pow(yTop - topCentre, 2)
                + this.WebThickness * Math.Pow(webHeight, 3) / 12 + webArea * Math.Pow(webCentre - yTop, 2)
                + this.FlangeWidthBottom * Math.Pow(this.BottomFlangeThickness, 3) / 12 + bottomArea * Math.Pow(bottomCentre - yTop, 2);
            double iy = this.TopFlangeThickness * Math.Pow(this.FlangeWidthTop, 3) / 12
                + webHeight * Math.Pow(this.WebThickness, 3) / 12
                + this.BottomFlangeThickness * Math.Pow(this.FlangeWidthBottom, 3) / 12;
            double halfWidth = Math.Max(this.FlangeWidthTop, this.FlangeWidthBottom) / 2;
            this.TopCentroidDistance = yTop / 10;
            this.CentroidX = halfWidth / 10;
            this.InertiaX = ix / 10000;
            this.InertiaY = iy / 10000;
            this.SectionModulusX1 = this.InertiaX / this.TopCentroidDistance;
            this.SectionModulusY = this.InertiaY / this.CentroidX;
            this.RadiusOfGyrationX = Math.Sqrt(ix / area) / 10;
            this.RadiusOfGyrationY = Math.Sqrt(iy / area) / 10;
        }
    }
}
