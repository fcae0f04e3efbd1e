using System;
using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    /// 焊接工字形截面（上下翼缘可不等），输入 mm，结果 cm / cm² / cm³ / cm⁴、kg/m、m²/m
    /// </summary>
    public class HSectionProperties : BasicClass
    {
        public double FlangeWidthTop;
        public double FlangeWidthBottom;
        public double SectionHeight;
        public double TopFlangeThickness;
        public double BottomFlangeThickness;
        public double WebThickness;
        public double RootRadius;
        public MaterialType Material = MaterialType.Steel;
        public double Density = 7850;

        public double Area;
        public double Mass;
        public double SurfaceArea;

        public double TopCentroidDistance;
        public double CentroidX;
        public double InertiaX;
        public double SectionModulusX1;
        public double RadiusOfGyrationX;
        public double InertiaY;
        public double SectionModulusY;
        public double RadiusOfGyrationY;

        public override void parameterCalculate()
        {
            if (this.Material != MaterialType.UserDefine)
            {
                this.Density = MaterialDensity.GetMaterialDensity(this.Material);
            }
        }

        public override void calculation()
        {
            this.parameterCalculate();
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
            this.Area = (area + (4 - Math.PI) * this.RootRadius * this.RootRadius) / 100;
            this.Mass = this.Density / 10000 * this.Area;
            this.SurfaceArea = (2 * (this.FlangeWidthTop + this.FlangeWidthBottom + this.SectionHeight - this.WebThickness) + (2 * Math.PI - 8) * this.RootRadius) / 1000;
        }

        public override List<string> simpleResultOutput()
        {
            List<string> lines = new List<string>();
            lines.Add(AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.Area, LengthUnit.cm), false) + UnitConversion.SectionAreaUnitStr + "²");
            lines.Add(AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + UnitConversion.MassUnitStr + "/m");
            lines.Add(AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + UnitConversion.SectionSurfaceAreaUnitStr + "²/m");
            return lines;
        }

        public override List<string> resultOutput()
        {
            List<string> lines = this.simpleResultOutput();
            string propertyUnit = UnitConversion.SectionPropertyUnitStr;
            lines.Add(AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.TopCentroidDistance, LengthUnit.cm), false) + propertyUnit);
            lines.Add(AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(this.InertiaX, LengthUnit.cm), false) + propertyUnit + "⁴");
            lines.Add(AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(this.SectionModulusX1, LengthUnit.cm), false) + propertyUnit + "³");
            lines.Add(AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.RadiusOfGyrationX, LengthUnit.cm), false) + propertyUnit);
            lines.Add(AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(this.InertiaY, LengthUnit.cm), false) + propertyUnit + "⁴");
            lines.Add(AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(this.SectionModulusY, LengthUnit.cm), false) + propertyUnit + "³");
            lines.Add(AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.RadiusOfGyrationY, LengthUnit.cm), false) + propertyUnit);
            return lines;
        }
    }
}
