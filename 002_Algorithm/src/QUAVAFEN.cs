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
            string str = UnitConversion.SectionAreaUnitStr.ToString();
            string str2 = UnitConversion.SectionSurfaceAreaUnitStr.ToString();
            string str3 = UnitConversion.MassUnitStr.ToString();
            list.Add(StringLookup.DecryptWithKey29("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.SectionArea, LengthUnit.cm), false) + str + StringLookup.DecryptWithKey29("xLI="));
            list.Add(StringLookup.DecryptWithKey29("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + str3 + StringLookup.DecryptWithKey29("KW0="));
            list.Add(StringLookup.DecryptWithKey29("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + str2 + StringLookup.DecryptWithKey29("xLIvbQ=="));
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
            string str = UnitConversion.SectionAreaUnitStr.ToString();
            string str2 = UnitConversion.SectionSurfaceAreaUnitStr.ToString();
            string str3 = UnitConversion.MassUnitStr.ToString();
            list.Add(StringLookup.DecryptWithKey109(""));
            list.Add(StringLookup.DecryptWithKey109("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.SectionArea, LengthUnit.cm), false) + str + StringLookup.DecryptWithKey109("M7I="));
            list.Add(StringLookup.DecryptWithKey109("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + str3 + StringLookup.DecryptWithKey109("3m0="));
            list.Add(StringLookup.DecryptWithKey109("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + str2 + StringLookup.DecryptWithKey109("M7IvbQ=="));
            list.Add(StringLookup.DecryptWithKey109("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.InnerSurfaceArea, LengthUnit.m), false) + str2 + StringLookup.DecryptWithKey109("M7IvbQ=="));
            list.Add(StringLookup.DecryptWithKey109("++KAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlA=="));
            list.Add(StringLookup.DecryptWithKey109(""));
            string propertyUnit = UnitConversion.SectionPropertyUnitStr.ToString();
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
            string str = UnitConversion.SectionAreaUnitStr.ToString();
            string str2 = UnitConversion.SectionSurfaceAreaUnitStr.ToString();
            string str3 = UnitConversion.MassUnitStr.ToString();
            list.Add(StringLookup.DecryptWithKey109(""));
            list.Add(StringLookup.DecryptWithKey109("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.SectionArea, LengthUnit.cm), false) + str + StringLookup.DecryptWithKey109("M7I="));
            list.Add(StringLookup.DecryptWithKey109("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + str3 + StringLookup.DecryptWithKey109("3m0="));
            list.Add(StringLookup.DecryptWithKey109("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + str2 + StringLookup.DecryptWithKey109("M7IvbQ=="));
            list.Add(StringLookup.DecryptWithKey109("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.InnerSurfaceArea, LengthUnit.m), false) + str2 + StringLookup.DecryptWithKey109("M7IvbQ=="));
            list.Add(StringLookup.DecryptWithKey109("++KAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlA=="));
            list.Add(StringLookup.DecryptWithKey109(""));
            string propertyUnit = UnitConversion.SectionPropertyUnitStr.ToString();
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
            string str = UnitConversion.SectionAreaUnitStr.ToString();
            string str2 = UnitConversion.SectionSurfaceAreaUnitStr.ToString();
            string str3 = UnitConversion.MassUnitStr.ToString();
            list.Add(StringLookup.DecryptWithKey29("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.SectionArea, LengthUnit.cm), false) + str + StringLookup.DecryptWithKey29("xLI="));
            list.Add(StringLookup.DecryptWithKey29("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + str3 + StringLookup.DecryptWithKey29("KW0="));
            list.Add(StringLookup.DecryptWithKey29("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + str2 + StringLookup.DecryptWithKey29("xLIvbQ=="));
            return list;
        }
    }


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
            string str = UnitConversion.SectionAreaUnitStr.ToString();
            string str2 = UnitConversion.SectionSurfaceAreaUnitStr.ToString();
            string str3 = UnitConversion.MassUnitStr.ToString();
            list.Add(StringLookup.DecryptWithKey67(""));
            list.Add(StringLookup.DecryptWithKey67("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.SectionArea, LengthUnit.cm), false) + str + StringLookup.DecryptWithKey67("A7I="));
            list.Add(StringLookup.DecryptWithKey67("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + str3 + StringLookup.DecryptWithKey67("7m0="));
            list.Add(StringLookup.DecryptWithKey67("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + str2 + StringLookup.DecryptWithKey67("A7IvbQ=="));
            list.Add(StringLookup.DecryptWithKey67("y+KAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlA=="));
            list.Add(StringLookup.DecryptWithKey67(""));
            string propertyUnit = UnitConversion.SectionPropertyUnitStr.ToString();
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
            string str = UnitConversion.SectionAreaUnitStr.ToString();
            string str2 = UnitConversion.SectionSurfaceAreaUnitStr.ToString();
            string str3 = UnitConversion.MassUnitStr.ToString();
            list.Add(StringLookup.DecryptWithKey461("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.SectionArea, LengthUnit.cm), false) + str + StringLookup.DecryptWithKey461("QLI="));
            list.Add(StringLookup.DecryptWithKey461("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + str3 + StringLookup.DecryptWithKey461("rW0="));
            list.Add(StringLookup.DecryptWithKey461("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + str2 + StringLookup.DecryptWithKey461("QLIvbQ=="));
            return list;
        }

        public virtual List<string> BuildDetailedReport()
        {
            List<string> list = new List<string>();
            string str = UnitConversion.SectionAreaUnitStr.ToString();
            string str2 = UnitConversion.SectionSurfaceAreaUnitStr.ToString();
            string str3 = UnitConversion.MassUnitStr.ToString();
            list.Add(StringLookup.DecryptWithKey67(""));
            list.Add(StringLookup.DecryptWithKey67("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.SectionArea, LengthUnit.cm), false) + str + StringLookup.DecryptWithKey67("A7I="));
            list.Add(StringLookup.DecryptWithKey67("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + str3 + StringLookup.DecryptWithKey67("7m0="));
            list.Add(StringLookup.DecryptWithKey67("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + str2 + StringLookup.DecryptWithKey67("A7IvbQ=="));
            list.Add(StringLookup.DecryptWithKey67("y+KAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlA=="));
            list.Add(StringLookup.DecryptWithKey67(""));
            string propertyUnit = UnitConversion.SectionPropertyUnitStr.ToString();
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
            string str = UnitConversion.SectionAreaUnitStr.ToString();
            string str2 = UnitConversion.SectionSurfaceAreaUnitStr.ToString();
            string str3 = UnitConversion.MassUnitStr.ToString();
            list.Add(StringLookup.DecryptWithKey461("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.SectionArea, LengthUnit.cm), false) + str + StringLookup.DecryptWithKey461("QLI="));
            list.Add(StringLookup.DecryptWithKey461("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + str3 + StringLookup.DecryptWithKey461("rW0="));
            list.Add(StringLookup.DecryptWithKey461("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + str2 + StringLookup.DecryptWithKey461("QLIvbQ=="));
            return list;
        }

        public virtual void RecalculateProperties()
        {
            this.parameterCalculate();
            double[] arr = SectionFormulas.SkewedSectionProperties(this.Width, this.Height, this.WebThickness, this.FlangeThickness);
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
            double[] arr = SectionFormulas.SkewedSectionProperties(this.Width, this.Height, this.WebThickness, this.FlangeThickness);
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
            string str = UnitConversion.SectionAreaUnitStr.ToString();
            string str2 = UnitConversion.SectionSurfaceAreaUnitStr.ToString();
            string str3 = UnitConversion.MassUnitStr.ToString();
            list.Add(StringLookup.DecryptWithKey139("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.SectionArea, LengthUnit.cm), false) + str + StringLookup.DecryptWithKey139("ZbI="));
            list.Add(StringLookup.DecryptWithKey139("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + str3 + StringLookup.DecryptWithKey139("iG0="));
            list.Add(StringLookup.DecryptWithKey139("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + str2 + StringLookup.DecryptWithKey139("ZbIvbQ=="));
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
            string str = UnitConversion.SectionAreaUnitStr.ToString();
            string str2 = UnitConversion.SectionSurfaceAreaUnitStr.ToString();
            string str3 = UnitConversion.MassUnitStr.ToString();
            list.Add(StringLookup.DecryptWithKey59(""));
            list.Add(StringLookup.DecryptWithKey59("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.SectionArea, LengthUnit.cm), false) + str + StringLookup.DecryptWithKey59("PLI="));
            list.Add(StringLookup.DecryptWithKey59("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + str3 + StringLookup.DecryptWithKey59("0W0="));
            list.Add(StringLookup.DecryptWithKey59("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + str2 + StringLookup.DecryptWithKey59("PLIvbQ=="));
            list.Add(StringLookup.DecryptWithKey59("9OKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlA=="));
            list.Add(StringLookup.DecryptWithKey59(""));
            string propertyUnit = UnitConversion.SectionPropertyUnitStr.ToString();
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
            string str = UnitConversion.SectionAreaUnitStr.ToString();
            string str2 = UnitConversion.SectionSurfaceAreaUnitStr.ToString();
            string str3 = UnitConversion.MassUnitStr.ToString();
            list.Add(StringLookup.DecryptWithKey139("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.SectionArea, LengthUnit.cm), false) + str + StringLookup.DecryptWithKey139("ZbI="));
            list.Add(StringLookup.DecryptWithKey139("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + str3 + StringLookup.DecryptWithKey139("iG0="));
            list.Add(StringLookup.DecryptWithKey139("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + str2 + StringLookup.DecryptWithKey139("ZbIvbQ=="));
            return list;
        }

        public virtual List<string> BuildDetailedReport()
        {
            List<string> list = new List<string>();
            string str = UnitConversion.SectionAreaUnitStr.ToString();
            string str2 = UnitConversion.SectionSurfaceAreaUnitStr.ToString();
            string str3 = UnitConversion.MassUnitStr.ToString();
            list.Add(StringLookup.DecryptWithKey59(""));
            list.Add(StringLookup.DecryptWithKey59("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.SectionArea, LengthUnit.cm), false) + str + StringLookup.DecryptWithKey59("PLI="));
            list.Add(StringLookup.DecryptWithKey59("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + str3 + StringLookup.DecryptWithKey59("0W0="));
            list.Add(StringLookup.DecryptWithKey59("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + str2 + StringLookup.DecryptWithKey59("PLIvbQ=="));
            list.Add(StringLookup.DecryptWithKey59("9OKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlA=="));
            list.Add(StringLookup.DecryptWithKey59(""));
            string propertyUnit = UnitConversion.SectionPropertyUnitStr.ToString();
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
