namespace Algorithm
{
    using System;
    using System.Collections.Generic;

    public class IBeamSection : BasicClass
    {
        public double SectionArea;
        public double Mass;
        public double SurfaceArea;
        public double InnerSurfaceArea;
        public double CentroidY;
        public double InertiaX;
        public double ModulusX;
        public double RadiusGyrationX;
        public double CentroidX;
        public double InertiaY;
        public double ModulusY;
        public double RadiusGyrationY;
        public override void parameterCalculate()
        {
            if (!(this.Material == MaterialType.UserDefine))
            {
                this.Density = MaterialDensity.GetMaterialDensity(this.Material);
            }
        }

        public virtual List<string> BuildBasicReport()
        {
            List<string> list = new List<string>();
            string areaUnit = UnitConversion.SectionAreaUnitStr;
            string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;
            string massUnit = UnitConversion.MassUnitStr;
            list.Add(StringLookup.DecryptWithKey29("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.SectionArea, LengthUnit.cm), false) + areaUnit + StringLookup.DecryptWithKey29("xLI="));
            list.Add(StringLookup.DecryptWithKey29("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey29("KW0="));
            list.Add(StringLookup.DecryptWithKey29("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey29("xLIvbQ=="));
            return list;
        }

        public double Height = 500;
        public double Width = 600;
        public double FlangeThickness = 30;
        public double WebThickness = 20;
        public double RootRadius = 200;
        public MaterialType Material = MaterialType.Steel;
        public double Density = 7850.0;
        public IBeamSection()
        {
        }

        public virtual void RecalculateProperties()
        {
            this.parameterCalculate();
            this.SectionArea = ((2 * this.Width) * this.FlangeThickness) + ((2 * (this.Height - (this.FlangeThickness * 2))) * this.WebThickness);
            this.SectionArea /= 100;
            this.Mass = (this.Density / 10000) * this.SectionArea;
            this.SurfaceArea = (((2 * this.Width) + (4 * this.FlangeThickness)) + (2 * (this.Height - (2 * this.FlangeThickness)))) + (4 * this.RootRadius);
            this.SurfaceArea /= 1000;
            this.InnerSurfaceArea = 2 * ((this.Height - (2 * this.FlangeThickness)) + (this.Width - (2 * (this.RootRadius + this.WebThickness))));
            this.InnerSurfaceArea /= 1000;
            this.CentroidY = (this.Height / 2) / 10;
            this.CentroidX = (this.Width / 2) / 10;
            this.InertiaX = (((((this.WebThickness * (this.Height - (2 * this.FlangeThickness))) * (this.Height - (2 * this.FlangeThickness))) * (this.Height - (2 * this.FlangeThickness))) / 6) + ((((this.Width * this.FlangeThickness) * this.FlangeThickness) * this.FlangeThickness) / 6)) + ((((this.Width * this.FlangeThickness) * (this.Height - this.FlangeThickness)) * (this.Height - this.FlangeThickness)) / 2);
            this.InertiaX /= 10000;
            double num = ((this.Width - this.WebThickness) / 2) - this.RootRadius;
            this.InertiaY = ((((((this.FlangeThickness * this.Width) * this.Width) * this.Width) / 6) + (((((this.Height - (2 * this.FlangeThickness)) * this.WebThickness) * this.WebThickness) * this.WebThickness) / 6)) + (((((2 * (this.Height - (2 * this.FlangeThickness))) * this.WebThickness) * num) * num)));
            this.InertiaY /= 10000;
            this.ModulusX = this.InertiaX / this.CentroidY;
            this.ModulusY = this.InertiaY / this.CentroidX;
            this.RadiusGyrationX = System.Math.Sqrt(this.InertiaX / this.SectionArea);
            this.RadiusGyrationY = System.Math.Sqrt(this.InertiaY / this.SectionArea);
        }

        public virtual List<string> BuildDetailedReport()
        {
            List<string> list = new List<string>();
            string areaUnit = UnitConversion.SectionAreaUnitStr;
            string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;
            string massUnit = UnitConversion.MassUnitStr;
            list.Add(StringLookup.DecryptWithKey109(""));
            list.Add(StringLookup.DecryptWithKey109("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.SectionArea, LengthUnit.cm), false) + areaUnit + StringLookup.DecryptWithKey109("M7I="));
            list.Add(StringLookup.DecryptWithKey109("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey109("3m0="));
            list.Add(StringLookup.DecryptWithKey109("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey109("M7IvbQ=="));
            list.Add(StringLookup.DecryptWithKey109("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.InnerSurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey109("M7IvbQ=="));
            list.Add(StringLookup.DecryptWithKey109("++KAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlA=="));
            list.Add(StringLookup.DecryptWithKey109(""));
            string propertyUnit = UnitConversion.SectionPropertyUnitStr;
            list.Add(StringLookup.DecryptWithKey109("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.CentroidY, LengthUnit.cm), false) + propertyUnit);
            list.Add(StringLookup.DecryptWithKey109("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(this.InertiaX, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey109("rzQ="));
            list.Add(StringLookup.DecryptWithKey109("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(this.ModulusX, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey109("M7M="));
            list.Add(StringLookup.DecryptWithKey109("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.RadiusGyrationX, LengthUnit.cm), false) + propertyUnit);
            list.Add(StringLookup.DecryptWithKey109("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.CentroidX, LengthUnit.cm), false) + propertyUnit);
            list.Add(StringLookup.DecryptWithKey109("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(this.InertiaY, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey109("rzQ="));
            list.Add(StringLookup.DecryptWithKey109("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(this.ModulusY, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey109("M7M="));
            list.Add(StringLookup.DecryptWithKey109("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.RadiusGyrationY, LengthUnit.cm), false) + propertyUnit);
            list.Add(StringLookup.DecryptWithKey109("++WKm+WtpueJueaAp+WQq+S5ieWPr+eCueWHu+W4ruWKqeWbvueJh+afpeeciw=="));
            return list;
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
            list.Add(StringLookup.DecryptWithKey109(""));
            list.Add(StringLookup.DecryptWithKey109("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.SectionArea, LengthUnit.cm), false) + areaUnit + StringLookup.DecryptWithKey109("M7I="));
            list.Add(StringLookup.DecryptWithKey109("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey109("3m0="));
            list.Add(StringLookup.DecryptWithKey109("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey109("M7IvbQ=="));
            list.Add(StringLookup.DecryptWithKey109("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.InnerSurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey109("M7IvbQ=="));
            list.Add(StringLookup.DecryptWithKey109("++KAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlA=="));
            list.Add(StringLookup.DecryptWithKey109(""));
            string propertyUnit = UnitConversion.SectionPropertyUnitStr;
            list.Add(StringLookup.DecryptWithKey109("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.CentroidY, LengthUnit.cm), false) + propertyUnit);
            list.Add(StringLookup.DecryptWithKey109("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(this.InertiaX, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey109("rzQ="));
            list.Add(StringLookup.DecryptWithKey109("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(this.ModulusX, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey109("M7M="));
            list.Add(StringLookup.DecryptWithKey109("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.RadiusGyrationX, LengthUnit.cm), false) + propertyUnit);
            list.Add(StringLookup.DecryptWithKey109("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.CentroidX, LengthUnit.cm), false) + propertyUnit);
            list.Add(StringLookup.DecryptWithKey109("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(this.InertiaY, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey109("rzQ="));
            list.Add(StringLookup.DecryptWithKey109("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(this.ModulusY, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey109("M7M="));
            list.Add(StringLookup.DecryptWithKey109("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.RadiusGyrationY, LengthUnit.cm), false) + propertyUnit);
            list.Add(StringLookup.DecryptWithKey109("++WKm+WtpueJueaAp+WQq+S5ieWPr+eCueWHu+W4ruWKqeWbvueJh+afpeeciw=="));
            return list;
        }

        public override void calculation()
        {
            this.parameterCalculate();
            this.SectionArea = ((2 * this.Width) * this.FlangeThickness) + ((2 * (this.Height - (this.FlangeThickness * 2))) * this.WebThickness);
            this.SectionArea /= 100;
            this.Mass = (this.Density / 10000) * this.SectionArea;
            this.SurfaceArea = (((2 * this.Width) + (4 * this.FlangeThickness)) + (2 * (this.Height - (2 * this.FlangeThickness)))) + (4 * this.RootRadius);
            this.SurfaceArea /= 1000;
            this.InnerSurfaceArea = 2 * ((this.Height - (2 * this.FlangeThickness)) + (this.Width - (2 * (this.RootRadius + this.WebThickness))));
            this.InnerSurfaceArea /= 1000;
            this.CentroidY = (this.Height / 2) / 10;
            this.CentroidX = (this.Width / 2) / 10;
            this.InertiaX = (((((this.WebThickness * (this.Height - (2 * this.FlangeThickness))) * (this.Height - (2 * this.FlangeThickness))) * (this.Height - (2 * this.FlangeThickness))) / 6) + ((((this.Width * this.FlangeThickness) * this.FlangeThickness) * this.FlangeThickness) / 6)) + ((((this.Width * this.FlangeThickness) * (this.Height - this.FlangeThickness)) * (this.Height - this.FlangeThickness)) / 2);
            this.InertiaX /= 10000;
            double num = ((this.Width - this.WebThickness) / 2) - this.RootRadius;
            this.InertiaY = ((((((this.FlangeThickness * this.Width) * this.Width) * this.Width) / 6) + (((((this.Height - (2 * this.FlangeThickness)) * this.WebThickness) * this.WebThickness) * this.WebThickness) / 6)) + (((((2 * (this.Height - (2 * this.FlangeThickness))) * this.WebThickness) * num) * num)));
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
            list.Add(StringLookup.DecryptWithKey29("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.SectionArea, LengthUnit.cm), false) + areaUnit + StringLookup.DecryptWithKey29("xLI="));
            list.Add(StringLookup.DecryptWithKey29("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey29("KW0="));
            list.Add(StringLookup.DecryptWithKey29("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey29("xLIvbQ=="));
            return list;
        }
    }
}
