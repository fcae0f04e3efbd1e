namespace Algorithm
{
    using System;
    using System.Collections.Generic;

    public class WeldedISection : BasicClass
    {
        public double SectionArea;
        public double Mass;
        public double SurfaceArea;
        public double CentroidY;
        public double InertiaX;
        public double ModulusX;
        public double RadiusGyrationX;
        public double CentroidX;
        public double InertiaY;
        public double ModulusY;
        public double RadiusGyrationY;
        public double Height = 600;
        public double Width = 500;
        public double WebThickness = 30;
        public double FilletSize = 20;
        public double TopFlangeThickness = 10;
        public double BottomFlangeThickness = 15;
        public double TopFlangeWidth = 300;
        public double BottomFlangeWidth = 400;
        public MaterialType Material = MaterialType.Steel;
        public double Density = 7850.0;
        public WeldedISection()
        {
        }

        public override void calculation()
        {
            this.parameterCalculate();
            this.SectionArea = ((((this.TopFlangeWidth * this.TopFlangeThickness) * 2) + ((this.BottomFlangeWidth * this.BottomFlangeThickness) * 2)) + (this.WebThickness * (this.Height - (2 * this.TopFlangeThickness)))) + (this.FilletSize * (this.Width - (2 * this.BottomFlangeThickness))) - (this.WebThickness * this.FilletSize);
            this.SectionArea /= 100;
            this.Mass = (this.Density / 10000) * this.SectionArea;
            this.SurfaceArea = ((4 * (this.TopFlangeWidth + this.BottomFlangeWidth)) - (2 * (this.WebThickness + this.FilletSize))) + (((this.Height - this.FilletSize) + (this.Width - this.WebThickness)) * 2);
            this.SurfaceArea /= 1000;
            this.CentroidY = (this.Height / 2) / 10;
            this.CentroidX = (this.Width / 2) / 10;
            this.InertiaX = ((((this.BottomFlangeThickness * this.BottomFlangeWidth) * this.BottomFlangeWidth) * this.BottomFlangeWidth) / 6) + (((((this.Width - (2 * this.BottomFlangeThickness)) * this.FilletSize) * this.FilletSize) * this.FilletSize) / 12) + ((((this.WebThickness * (this.Height - (2 * this.TopFlangeThickness))) * (this.Height - (2 * this.TopFlangeThickness))) * (this.Height - (2 * this.TopFlangeThickness))) / 12)
            - ((((this.WebThickness * this.FilletSize) * this.FilletSize) * this.FilletSize) / 12) + ((((this.TopFlangeWidth * this.TopFlangeThickness) * this.TopFlangeThickness) * this.TopFlangeThickness) / 6)
            + ((((this.TopFlangeWidth * this.TopFlangeThickness) * (this.Height - this.TopFlangeThickness)) * (this.Height - this.TopFlangeThickness)) / 2);
            this.InertiaX /= 10000;
            this.InertiaY = ((((this.TopFlangeThickness * this.TopFlangeWidth) * this.TopFlangeWidth) * this.TopFlangeWidth) / 6) + (((((this.Height - (2 * this.TopFlangeThickness)) * this.WebThickness) * this.WebThickness) * this.WebThickness) / 12) + ((((this.FilletSize * (this.Width - (2 * this.BottomFlangeThickness))) * (this.Width - (2 * this.BottomFlangeThickness))) * (this.Width - (2 * this.BottomFlangeThickness))) / 12)
            - ((((this.FilletSize * this.WebThickness) * this.WebThickness) * this.WebThickness) / 12) + ((((this.BottomFlangeWidth * this.BottomFlangeThickness) * this.BottomFlangeThickness) * this.BottomFlangeThickness) / 6)
            + ((((this.BottomFlangeWidth * this.BottomFlangeThickness) * (this.Width - this.BottomFlangeThickness)) * (this.Width - this.BottomFlangeThickness)) / 2);
            this.InertiaY /= 10000;
            this.ModulusX = this.InertiaX / this.CentroidY;
            this.ModulusY = this.InertiaY / this.CentroidX;
            this.RadiusGyrationX = System.Math.Sqrt(this.InertiaX / this.SectionArea);
            this.RadiusGyrationY = System.Math.Sqrt(this.InertiaY / this.SectionArea);
        }

        public override List<string> simpleResultOutput()
        {
            List<string> list = new List<string>();
            string areaUnit = UnitConversion.SectionAreaUnitStr;
            string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;
            string massUnit = UnitConversion.MassUnitStr;
            list.Add(StringLookup.DecryptWithKey139("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.SectionArea, LengthUnit.cm), false) + areaUnit + StringLookup.DecryptWithKey139("ZbI="));
            list.Add(StringLookup.DecryptWithKey139("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey139("iG0="));
            list.Add(StringLookup.DecryptWithKey139("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey139("ZbIvbQ=="));
            return list;
        }

        public virtual void RecalculateProperties()
        {
            this.parameterCalculate();
            this.SectionArea = ((((this.TopFlangeWidth * this.TopFlangeThickness) * 2) + ((this.BottomFlangeWidth * this.BottomFlangeThickness) * 2)) + (this.WebThickness * (this.Height - (2 * this.TopFlangeThickness)))) + (this.FilletSize * (this.Width - (2 * this.BottomFlangeThickness))) - (this.WebThickness * this.FilletSize);
            this.SectionArea /= 100;
            this.Mass = (this.Density / 10000) * this.SectionArea;
            this.SurfaceArea = ((4 * (this.TopFlangeWidth + this.BottomFlangeWidth)) - (2 * (this.WebThickness + this.FilletSize))) + (((this.Height - this.FilletSize) + (this.Width - this.WebThickness)) * 2);
            this.SurfaceArea /= 1000;
            this.CentroidY = (this.Height / 2) / 10;
            this.CentroidX = (this.Width / 2) / 10;
            this.InertiaX = ((((this.BottomFlangeThickness * this.BottomFlangeWidth) * this.BottomFlangeWidth) * this.BottomFlangeWidth) / 6) + (((((this.Width - (2 * this.BottomFlangeThickness)) * this.FilletSize) * this.FilletSize) * this.FilletSize) / 12) + ((((this.WebThickness * (this.Height - (2 * this.TopFlangeThickness))) * (this.Height - (2 * this.TopFlangeThickness))) * (this.Height - (2 * this.TopFlangeThickness))) / 12)
            - ((((this.WebThickness * this.FilletSize) * this.FilletSize) * this.FilletSize) / 12) + ((((this.TopFlangeWidth * this.TopFlangeThickness) * this.TopFlangeThickness) * this.TopFlangeThickness) / 6)
            + ((((this.TopFlangeWidth * this.TopFlangeThickness) * (this.Height - this.TopFlangeThickness)) * (this.Height - this.TopFlangeThickness)) / 2);
            this.InertiaX /= 10000;
            this.InertiaY = ((((this.TopFlangeThickness * this.TopFlangeWidth) * this.TopFlangeWidth) * this.TopFlangeWidth) / 6) + (((((this.Height - (2 * this.TopFlangeThickness)) * this.WebThickness) * this.WebThickness) * this.WebThickness) / 12) + ((((this.FilletSize * (this.Width - (2 * this.BottomFlangeThickness))) * (this.Width - (2 * this.BottomFlangeThickness))) * (this.Width - (2 * this.BottomFlangeThickness))) / 12)
            - ((((this.FilletSize * this.WebThickness) * this.WebThickness) * this.WebThickness) / 12) + ((((this.BottomFlangeWidth * this.BottomFlangeThickness) * this.BottomFlangeThickness) * this.BottomFlangeThickness) / 6)
            + ((((this.BottomFlangeWidth * this.BottomFlangeThickness) * (this.Width - this.BottomFlangeThickness)) * (this.Width - this.BottomFlangeThickness)) / 2);
            this.InertiaY /= 10000;
            this.ModulusX = this.InertiaX / this.CentroidY;
            this.ModulusY = this.InertiaY / this.CentroidX;
            this.RadiusGyrationX = System.Math.Sqrt(this.InertiaX / this.SectionArea);
            this.RadiusGyrationY = System.Math.Sqrt(this.InertiaY / this.SectionArea);
        }

        public override void parameterCalculate()
        {
            if (!(this.Material == MaterialType.UserDefine))
            {
                this.Density = MaterialDensity.GetMaterialDensity(this.Material);
            }
        }

        public virtual void ApplyMaterialDensity()
        {
            if (!(this.Material == MaterialType.UserDefine))
            {
                this.Density = MaterialDensity.GetMaterialDensity(this.Material);
            }
        }

        public override List<string> resultOutput()
        {
            List<string> list = new List<string>();
            string areaUnit = UnitConversion.SectionAreaUnitStr;
            string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;
            string massUnit = UnitConversion.MassUnitStr;
            list.Add(StringLookup.DecryptWithKey59(""));
            list.Add(StringLookup.DecryptWithKey59("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.SectionArea, LengthUnit.cm), false) + areaUnit + StringLookup.DecryptWithKey59("PLI="));
            list.Add(StringLookup.DecryptWithKey59("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey59("0W0="));
            list.Add(StringLookup.DecryptWithKey59("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey59("PLIvbQ=="));
            list.Add(StringLookup.DecryptWithKey59("9OKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlA=="));
            list.Add(StringLookup.DecryptWithKey59(""));
            string propertyUnit = UnitConversion.SectionPropertyUnitStr;
            list.Add(StringLookup.DecryptWithKey59("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.CentroidY, LengthUnit.cm), false) + propertyUnit);
            list.Add(StringLookup.DecryptWithKey59("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(this.InertiaX, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey59("oDQ="));
            list.Add(StringLookup.DecryptWithKey59("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(this.ModulusX, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey59("PLM="));
            list.Add(StringLookup.DecryptWithKey59("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.RadiusGyrationX, LengthUnit.cm), false) + propertyUnit);
            list.Add(StringLookup.DecryptWithKey59("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.CentroidX, LengthUnit.cm), false) + propertyUnit);
            list.Add(StringLookup.DecryptWithKey59("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(this.InertiaY, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey59("oDQ="));
            list.Add(StringLookup.DecryptWithKey59("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(this.ModulusY, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey59("PLM="));
            list.Add(StringLookup.DecryptWithKey59("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.RadiusGyrationY, LengthUnit.cm), false) + propertyUnit);
            list.Add(StringLookup.DecryptWithKey59("9OWKm+WtpueJueaAp+WQq+S5ieWPr+eCueWHu+W4ruWKqeWbvueJh+afpeeciw=="));
            return list;
        }

        public virtual List<string> BuildBasicReport()
        {
            List<string> list = new List<string>();
            string areaUnit = UnitConversion.SectionAreaUnitStr;
            string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;
            string massUnit = UnitConversion.MassUnitStr;
            list.Add(StringLookup.DecryptWithKey139("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.SectionArea, LengthUnit.cm), false) + areaUnit + StringLookup.DecryptWithKey139("ZbI="));
            list.Add(StringLookup.DecryptWithKey139("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey139("iG0="));
            list.Add(StringLookup.DecryptWithKey139("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey139("ZbIvbQ=="));
            return list;
        }

        public virtual List<string> BuildDetailedReport()
        {
            List<string> list = new List<string>();
            string areaUnit = UnitConversion.SectionAreaUnitStr;
            string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;
            string massUnit = UnitConversion.MassUnitStr;
            list.Add(StringLookup.DecryptWithKey59(""));
            list.Add(StringLookup.DecryptWithKey59("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.SectionArea, LengthUnit.cm), false) + areaUnit + StringLookup.DecryptWithKey59("PLI="));
            list.Add(StringLookup.DecryptWithKey59("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey59("0W0="));
            list.Add(StringLookup.DecryptWithKey59("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey59("PLIvbQ=="));
            list.Add(StringLookup.DecryptWithKey59("9OKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlA=="));
            list.Add(StringLookup.DecryptWithKey59(""));
            string propertyUnit = UnitConversion.SectionPropertyUnitStr;
            list.Add(StringLookup.DecryptWithKey59("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.CentroidY, LengthUnit.cm), false) + propertyUnit);
            list.Add(StringLookup.DecryptWithKey59("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(this.InertiaX, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey59("oDQ="));
            list.Add(StringLookup.DecryptWithKey59("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(this.ModulusX, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey59("PLM="));
            list.Add(StringLookup.DecryptWithKey59("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.RadiusGyrationX, LengthUnit.cm), false) + propertyUnit);
            list.Add(StringLookup.DecryptWithKey59("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.CentroidX, LengthUnit.cm), false) + propertyUnit);
            list.Add(StringLookup.DecryptWithKey59("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(this.InertiaY, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey59("oDQ="));
            list.Add(StringLookup.DecryptWithKey59("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(this.ModulusY, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey59("PLM="));
            list.Add(StringLookup.DecryptWithKey59("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.RadiusGyrationY, LengthUnit.cm), false) + propertyUnit);
            list.Add(StringLookup.DecryptWithKey59("9OWKm+WtpueJueaAp+WQq+S5ieWPr+eCueWHu+W4ruWKqeWbvueJh+afpeeciw=="));
            return list;
        }
    }
}
