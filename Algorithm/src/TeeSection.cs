namespace Algorithm
{
    using System;
    using System.Collections.Generic;

    public class TeeSection : BasicClass
    {
        public double SectionArea;
        public double Mass;
        public double SurfaceArea;
        public double CentroidYTop;
        public double CentroidYBottom;
        public double InertiaX;
        public double ModulusXTop;
        public double ModulusXBottom;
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

        public virtual void ApplyMaterialDensity()
        {
            if (!(this.Material == MaterialType.UserDefine))
            {
                this.Density = MaterialDensity.GetMaterialDensity(this.Material);
            }
        }

        public double Height = 600;
        public double Width = 400;
        public double WebThickness = 100;
        public double FlangeThickness = 50;
        public MaterialType Material = MaterialType.Steel;
        public double Density = 7850.0;
        public TeeSection()
        {
        }

        public override List<string> resultOutput()
        {
            List<string> list = new List<string>();
            string areaUnit = UnitConversion.SectionAreaUnitStr;
            string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;
            string massUnit = UnitConversion.MassUnitStr;
            list.Add(StringLookup.DecryptWithKey67(""));
            list.Add(StringLookup.DecryptWithKey67("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.SectionArea, LengthUnit.cm), false) + areaUnit + StringLookup.DecryptWithKey67("A7I="));
            list.Add(StringLookup.DecryptWithKey67("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey67("7m0="));
            list.Add(StringLookup.DecryptWithKey67("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey67("A7IvbQ=="));
            list.Add(StringLookup.DecryptWithKey67("y+KAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlA=="));
            list.Add(StringLookup.DecryptWithKey67(""));
            string propertyUnit = UnitConversion.SectionPropertyUnitStr;
            list.Add(StringLookup.DecryptWithKey67("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.CentroidYTop, LengthUnit.cm), false) + propertyUnit);
            list.Add(StringLookup.DecryptWithKey67("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.CentroidYBottom, LengthUnit.cm), false) + propertyUnit);
            list.Add(StringLookup.DecryptWithKey67("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(this.InertiaX, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey67("nzQ="));
            list.Add(StringLookup.DecryptWithKey67("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(this.ModulusXTop, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey67("A7M="));
            list.Add(StringLookup.DecryptWithKey67("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(this.ModulusXBottom, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey67("A7M="));
            list.Add(StringLookup.DecryptWithKey67("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.RadiusGyrationX, LengthUnit.cm), false) + propertyUnit);
            list.Add(StringLookup.DecryptWithKey67("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.CentroidX, LengthUnit.cm), false) + propertyUnit);
            list.Add(StringLookup.DecryptWithKey67("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(this.InertiaY, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey67("nzQ="));
            list.Add(StringLookup.DecryptWithKey67("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(this.ModulusY, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey67("A7M="));
            list.Add(StringLookup.DecryptWithKey67("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.RadiusGyrationY, LengthUnit.cm), false) + propertyUnit);
            list.Add(StringLookup.DecryptWithKey67(""));
            return list;
        }

        public virtual List<string> BuildBasicReport()
        {
            List<string> list = new List<string>();
            string areaUnit = UnitConversion.SectionAreaUnitStr;
            string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;
            string massUnit = UnitConversion.MassUnitStr;
            list.Add(StringLookup.DecryptWithKey461("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.SectionArea, LengthUnit.cm), false) + areaUnit + StringLookup.DecryptWithKey461("QLI="));
            list.Add(StringLookup.DecryptWithKey461("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey461("rW0="));
            list.Add(StringLookup.DecryptWithKey461("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey461("QLIvbQ=="));
            return list;
        }

        public virtual List<string> BuildDetailedReport()
        {
            List<string> list = new List<string>();
            string areaUnit = UnitConversion.SectionAreaUnitStr;
            string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;
            string massUnit = UnitConversion.MassUnitStr;
            list.Add(StringLookup.DecryptWithKey67(""));
            list.Add(StringLookup.DecryptWithKey67("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.SectionArea, LengthUnit.cm), false) + areaUnit + StringLookup.DecryptWithKey67("A7I="));
            list.Add(StringLookup.DecryptWithKey67("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey67("7m0="));
            list.Add(StringLookup.DecryptWithKey67("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey67("A7IvbQ=="));
            list.Add(StringLookup.DecryptWithKey67("y+KAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlA=="));
            list.Add(StringLookup.DecryptWithKey67(""));
            string propertyUnit = UnitConversion.SectionPropertyUnitStr;
            list.Add(StringLookup.DecryptWithKey67("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.CentroidYTop, LengthUnit.cm), false) + propertyUnit);
            list.Add(StringLookup.DecryptWithKey67("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.CentroidYBottom, LengthUnit.cm), false) + propertyUnit);
            list.Add(StringLookup.DecryptWithKey67("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(this.InertiaX, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey67("nzQ="));
            list.Add(StringLookup.DecryptWithKey67("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(this.ModulusXTop, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey67("A7M="));
            list.Add(StringLookup.DecryptWithKey67("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(this.ModulusXBottom, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey67("A7M="));
            list.Add(StringLookup.DecryptWithKey67("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.RadiusGyrationX, LengthUnit.cm), false) + propertyUnit);
            list.Add(StringLookup.DecryptWithKey67("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.CentroidX, LengthUnit.cm), false) + propertyUnit);
            list.Add(StringLookup.DecryptWithKey67("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(this.InertiaY, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey67("nzQ="));
            list.Add(StringLookup.DecryptWithKey67("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(this.ModulusY, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey67("A7M="));
            list.Add(StringLookup.DecryptWithKey67("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.RadiusGyrationY, LengthUnit.cm), false) + propertyUnit);
            list.Add(StringLookup.DecryptWithKey67(""));
            return list;
        }

        public override List<string> simpleResultOutput()
        {
            List<string> list = new List<string>();
            string areaUnit = UnitConversion.SectionAreaUnitStr;
            string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;
            string massUnit = UnitConversion.MassUnitStr;
            list.Add(StringLookup.DecryptWithKey461("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.SectionArea, LengthUnit.cm), false) + areaUnit + StringLookup.DecryptWithKey461("QLI="));
            list.Add(StringLookup.DecryptWithKey461("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey461("rW0="));
            list.Add(StringLookup.DecryptWithKey461("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey461("QLIvbQ=="));
            return list;
        }

        public virtual void RecalculateProperties()
        {
            this.parameterCalculate();
            double[] arr = SectionFormulas.TeeProperties(this.Width, this.Height, this.WebThickness, this.FlangeThickness);
            this.SectionArea = arr[0] / 100;
            this.Mass = (this.Density / 10000) * this.SectionArea;
            this.SurfaceArea = 2 * (this.Width + this.Height);
            this.SurfaceArea /= 1000;
            this.CentroidYTop = arr[1];
            this.CentroidYBottom = this.Height - this.CentroidYTop;
            this.CentroidYTop /= 10;
            this.CentroidYBottom /= 10;
            this.CentroidX = (this.Width / 2) / 10;
            this.InertiaX = arr[2] / 10000;
            this.ModulusXTop = this.InertiaX / this.CentroidYTop;
            this.ModulusXBottom = this.InertiaX / this.CentroidYBottom;
            this.InertiaY = ((((this.FlangeThickness * this.Width) * this.Width) * this.Width) / 12) + ((((this.Height - this.FlangeThickness) * this.WebThickness) * this.WebThickness) * this.WebThickness) / 12;
            this.InertiaY /= 10000;
            this.ModulusY = this.InertiaY / this.CentroidX;
            this.RadiusGyrationX = System.Math.Sqrt(this.InertiaX / this.SectionArea);
            this.RadiusGyrationY = System.Math.Sqrt(this.InertiaY / this.SectionArea);
        }

        public override void calculation()
        {
            this.parameterCalculate();
            double[] arr = SectionFormulas.TeeProperties(this.Width, this.Height, this.WebThickness, this.FlangeThickness);
            this.SectionArea = arr[0] / 100;
            this.Mass = (this.Density / 10000) * this.SectionArea;
            this.SurfaceArea = 2 * (this.Width + this.Height);
            this.SurfaceArea /= 1000;
            this.CentroidYTop = arr[1];
            this.CentroidYBottom = this.Height - this.CentroidYTop;
            this.CentroidYTop /= 10;
            this.CentroidYBottom /= 10;
            this.CentroidX = (this.Width / 2) / 10;
            this.InertiaX = arr[2] / 10000;
            this.ModulusXTop = this.InertiaX / this.CentroidYTop;
            this.ModulusXBottom = this.InertiaX / this.CentroidYBottom;
            this.InertiaY = ((((this.FlangeThickness * this.Width) * this.Width) * this.Width) / 12) + ((((this.Height - this.FlangeThickness) * this.WebThickness) * this.WebThickness) * this.WebThickness) / 12;
            this.InertiaY /= 10000;
            this.ModulusY = this.InertiaY / this.CentroidX;
            this.RadiusGyrationX = System.Math.Sqrt(this.InertiaX / this.SectionArea);
            this.RadiusGyrationY = System.Math.Sqrt(this.InertiaY / this.SectionArea);
        }
    }
}
