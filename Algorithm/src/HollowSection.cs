	/*
	 * Computes and reports properties of a rectangular hollow section from Height, Width,
	 * FlangeThickness and WebThickness, read as millimetres, and a material. calculation and
	 * CalculateHollowSection both refresh Density via parameterCalculate and then overwrite every
	 * result field in cm, kg and m based units. The four list builders only read those fields, so
	 * they must follow a calculation. The full reports cover area, mass, outer and inner surface
	 * and the properties about both axes; the short ones stop after area, mass and outer surface.
	 */
	using System;
	using System.Collections.Generic;
	
	namespace Algorithm
	{
		/// <summary>
		/// Result fields keep their last computed values until the next calculation.
		/// </summary>
		public class HollowSection : BasicClass
		{
			/// <summary>
			/// Inputs are in mm. The defaults (Height 500, Width 600, both thicknesses 30) feed the
			/// worked numbers below.
			/// </summary>
			public double Height = 500.0;
			
			public double Width = 600.0;
			
			/// <summary>
			/// Subtracted twice from Width for the inner opening. In InertiaX it is the thickness
			/// of the two full-height walls.
			/// </summary>
			public double FlangeThickness = 30.0;
			
			/// <summary>
			/// Subtracted twice from Height for the inner opening. In InertiaY it is the thickness
			/// of the two full-width walls.
			/// </summary>
			public double WebThickness = 30.0;
			
			/// <summary>
			/// Unless this is MaterialType.UserDefine, the lookup replaces Density at the start of
			/// each calculation.
			/// </summary>
			public MaterialType Material = MaterialType.Steel;
			
			public double Density = 7850.0;
			
			/// <summary>
			/// Area in cm², which is the mm² difference divided by 100.
			/// </summary>
			public double SectionArea;
			
			/// <summary>
			/// Mass per metre of length, in kg.
			/// </summary>
			public double Mass;
			
			/// <summary>
			/// Outer perimeter in metres, which is also the surface in m² per metre.
			/// </summary>
			public double OuterSurfaceArea;
			
			/// <summary>
			/// Inner perimeter in metres.
			/// </summary>
			public double InnerSurfaceArea;
			
			public double CentroidY;
			
			public double InertiaX;
			
			public double SectionModulusX;
			
			public double RadiusX;
			
			public double CentroidX;
			
			public double InertiaY;
			
			/// <summary>
			/// A single y modulus suffices because CentroidX is exactly half the width.
			/// </summary>
			public double SectionModulusY;
			
			public double RadiusY;
			
			public HollowSection()
			{
			}
			
			/// <summary>
			/// Produces the same lines as resultOutput. Area, mass, outer and inner surface come
			/// first, then centroid, inertia, modulus and radius about x, then the same about y,
			/// with plain StringLookup lines between and after.
			/// </summary>
			public virtual List<string> BuildFullHollowList()
			{
				List<string> list = new List<string>();
				string areaUnit = UnitConversion.SectionAreaUnitStr;
				string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;
				string massUnit = UnitConversion.MassUnitStr;
				list.Add(StringLookup.DecryptWithKey72(""));
				list.Add(StringLookup.DecryptWithKey72("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.SectionArea, LengthUnit.cm), false) + areaUnit + StringLookup.DecryptWithKey72("Y7I="));
				list.Add(StringLookup.DecryptWithKey72("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey72("jm0="));
				list.Add(StringLookup.DecryptWithKey72("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.OuterSurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey72("Y7IvbQ=="));
				list.Add(StringLookup.DecryptWithKey72("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.InnerSurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey72("Y7IvbQ=="));
				list.Add(StringLookup.DecryptWithKey72("q+KAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlA=="));
				list.Add(StringLookup.DecryptWithKey72(""));
				string propertyUnit = UnitConversion.SectionPropertyUnitStr;
				list.Add(StringLookup.DecryptWithKey72("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.CentroidY, LengthUnit.cm), false) + propertyUnit);
				list.Add(StringLookup.DecryptWithKey72("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(this.InertiaX, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey72("/zQ="));
				list.Add(StringLookup.DecryptWithKey72("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(this.SectionModulusX, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey72("Y7M="));
				list.Add(StringLookup.DecryptWithKey72("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.RadiusX, LengthUnit.cm), false) + propertyUnit);
				list.Add(StringLookup.DecryptWithKey72("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.CentroidX, LengthUnit.cm), false) + propertyUnit);
				list.Add(StringLookup.DecryptWithKey72("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(this.InertiaY, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey72("/zQ="));
				list.Add(StringLookup.DecryptWithKey72("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(this.SectionModulusY, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey72("Y7M="));
				list.Add(StringLookup.DecryptWithKey72("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.RadiusY, LengthUnit.cm), false) + propertyUnit);
				list.Add(StringLookup.DecryptWithKey72(""));
				return list;
			}
			
			/// <summary>
			/// Every calculation starts here, so Mass always uses the current material's density
			/// unless Material is UserDefine.
			/// </summary>
			public override void parameterCalculate()
			{
				if (this.Material != MaterialType.UserDefine)
				{
					this.Density = MaterialDensity.GetMaterialDensity(this.Material);
				}
			}
			
			/// <summary>
			/// Base-class entry point. It follows the same steps as CalculateHollowSection.
			/// </summary>
			public override void calculation()
			{
				// Must come first because Mass depends on Density.
				this.parameterCalculate();
				// Outer rectangle minus the inner opening: 500 × 600 − 440 × 540 = 62400 mm²,
				// which becomes 624 cm² on the next line.
				this.SectionArea = this.Height * this.Width - (this.Height - 2.0 * this.WebThickness) * (this.Width - 2.0 * this.FlangeThickness);
				this.SectionArea /= 100.0;
				// With Density 7850, this gives 0.785 × 624 = 489.84 kg per metre.
				this.Mass = this.Density / 10000.0 * this.SectionArea;
				// 2 × 1100 = 2200 mm with the defaults, which becomes 2.2 after dividing by 1000.
				this.OuterSurfaceArea = 2.0 * (this.Height + this.Width);
				this.OuterSurfaceArea /= 1000.0;
				// Each thickness is removed twice: 2 × (1100 − 120) = 1960 mm, which becomes 1.96.
				this.InnerSurfaceArea = 2.0 * (this.Height + this.Width - 2.0 * (this.FlangeThickness + this.WebThickness));
				this.InnerSurfaceArea /= 1000.0;
				// Centroids are half the dimensions in cm, giving 25 and 30 with the defaults.
				this.CentroidY = this.Height / 2.0 / 10.0;
				this.CentroidX = this.Width / 2.0 / 10.0;
				// The two full-height walls each contribute FlangeThickness × Height³ / 12, hence
				// the /6. The two inner-width plates add their own term plus a parallel-axis term
				// at Height/2 − WebThickness/2. The defaults give 625e6 + 2 × (1.215e6 +
				// 894.645e6) = 2416.72e6 mm⁴, or 241672 cm⁴.
				this.InertiaX = this.FlangeThickness * this.Height * this.Height * this.Height / 6.0 + 2.0 * ((this.Width - 2.0 * this.FlangeThickness) * this.WebThickness * this.WebThickness * this.WebThickness / 12.0 + (this.Width - 2.0 * this.FlangeThickness) * this.WebThickness * (this.Height / 2.0 - this.WebThickness / 2.0) * (this.Height / 2.0 - this.WebThickness / 2.0));
				this.InertiaX /= 10000.0;
				// Same construction with Height and Width swapped and the two thicknesses swapped.
				this.InertiaY = this.WebThickness * this.Width * this.Width * this.Width / 6.0 + 2.0 * ((this.Height - 2.0 * this.WebThickness) * this.FlangeThickness * this.FlangeThickness * this.FlangeThickness / 12.0 + (this.Height - 2.0 * this.WebThickness) * this.FlangeThickness * (this.Width / 2.0 - this.FlangeThickness / 2.0) * (this.Width / 2.0 - this.FlangeThickness / 2.0));
				this.InertiaY /= 10000.0;
				// Needs the centroid distances set above. With the defaults, 241672 / 25 ≈ 9666.9
				// cm³.
				this.SectionModulusX = this.InertiaX / this.CentroidY;
				this.SectionModulusY = this.InertiaY / this.CentroidX;
				// With the defaults, sqrt(241672 / 624) ≈ 19.68 cm. A zero area yields Infinity or
				// NaN, not an exception.
				this.RadiusX = Math.Sqrt(this.InertiaX / this.SectionArea);
				this.RadiusY = Math.Sqrt(this.InertiaY / this.SectionArea);
			}
			
			/// <summary>
			/// Full report. Each numbered line passes the stored cm, kg or m value to
			/// UnitConversion and appends the display unit string read once at the top.
			/// </summary>
			public override List<string> resultOutput()
			{
				List<string> list = new List<string>();
				string areaUnit = UnitConversion.SectionAreaUnitStr;
				string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;
				string massUnit = UnitConversion.MassUnitStr;
				list.Add(StringLookup.DecryptWithKey72(""));
				list.Add(StringLookup.DecryptWithKey72("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.SectionArea, LengthUnit.cm), false) + areaUnit + StringLookup.DecryptWithKey72("Y7I="));
				list.Add(StringLookup.DecryptWithKey72("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey72("jm0="));
				list.Add(StringLookup.DecryptWithKey72("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.OuterSurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey72("Y7IvbQ=="));
				list.Add(StringLookup.DecryptWithKey72("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.InnerSurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey72("Y7IvbQ=="));
				list.Add(StringLookup.DecryptWithKey72("q+KAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlA=="));
				list.Add(StringLookup.DecryptWithKey72(""));
				string propertyUnit = UnitConversion.SectionPropertyUnitStr;
				list.Add(StringLookup.DecryptWithKey72("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.CentroidY, LengthUnit.cm), false) + propertyUnit);
				list.Add(StringLookup.DecryptWithKey72("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(this.InertiaX, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey72("/zQ="));
				list.Add(StringLookup.DecryptWithKey72("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(this.SectionModulusX, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey72("Y7M="));
				list.Add(StringLookup.DecryptWithKey72("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.RadiusX, LengthUnit.cm), false) + propertyUnit);
				list.Add(StringLookup.DecryptWithKey72("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.CentroidX, LengthUnit.cm), false) + propertyUnit);
				list.Add(StringLookup.DecryptWithKey72("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(this.InertiaY, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey72("/zQ="));
				list.Add(StringLookup.DecryptWithKey72("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(this.SectionModulusY, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey72("Y7M="));
				list.Add(StringLookup.DecryptWithKey72("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.RadiusY, LengthUnit.cm), false) + propertyUnit);
				list.Add(StringLookup.DecryptWithKey72(""));
				return list;
			}
			
			/// <summary>
			/// Refreshes Density alone. Mass stays stale until a calculation runs.
			/// </summary>
			public virtual void UpdateHollowDensity()
			{
				if (this.Material != MaterialType.UserDefine)
				{
					this.Density = MaterialDensity.GetMaterialDensity(this.Material);
				}
			}
			
			/// <summary>
			/// Short report: area, mass and outer surface only, with labels from a different
			/// StringLookup method than the full report.
			/// </summary>
			public override List<string> simpleResultOutput()
			{
				List<string> list = new List<string>();
				string areaUnit = UnitConversion.SectionAreaUnitStr;
				string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;
				string massUnit = UnitConversion.MassUnitStr;
				list.Add(StringLookup.DecryptWithKey438("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.SectionArea, LengthUnit.cm), false) + areaUnit + StringLookup.DecryptWithKey438("/7I="));
				list.Add(StringLookup.DecryptWithKey438("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey438("Em0="));
				list.Add(StringLookup.DecryptWithKey438("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.OuterSurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey438("/7IvbQ=="));
				return list;
			}
			
			/// <summary>
			/// Produces the same three lines as simpleResultOutput.
			/// </summary>
			public virtual List<string> BuildSimpleHollowList()
			{
				List<string> list = new List<string>();
				string areaUnit = UnitConversion.SectionAreaUnitStr;
				string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;
				string massUnit = UnitConversion.MassUnitStr;
				list.Add(StringLookup.DecryptWithKey438("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.SectionArea, LengthUnit.cm), false) + areaUnit + StringLookup.DecryptWithKey438("/7I="));
				list.Add(StringLookup.DecryptWithKey438("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey438("Em0="));
				list.Add(StringLookup.DecryptWithKey438("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.OuterSurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey438("/7IvbQ=="));
				return list;
			}
			
			/// <summary>
			/// Follows the same steps as calculation, so either call leaves identical results.
			/// </summary>
			public virtual void CalculateHollowSection()
			{
				this.parameterCalculate();
				this.SectionArea = this.Height * this.Width - (this.Height - 2.0 * this.WebThickness) * (this.Width - 2.0 * this.FlangeThickness);
				this.SectionArea /= 100.0;
				this.Mass = this.Density / 10000.0 * this.SectionArea;
				this.OuterSurfaceArea = 2.0 * (this.Height + this.Width);
				this.OuterSurfaceArea /= 1000.0;
				this.InnerSurfaceArea = 2.0 * (this.Height + this.Width - 2.0 * (this.FlangeThickness + this.WebThickness));
				this.InnerSurfaceArea /= 1000.0;
				this.CentroidY = this.Height / 2.0 / 10.0;
				this.CentroidX = this.Width / 2.0 / 10.0;
				this.InertiaX = this.FlangeThickness * this.Height * this.Height * this.Height / 6.0 + 2.0 * ((this.Width - 2.0 * this.FlangeThickness) * this.WebThickness * this.WebThickness * this.WebThickness / 12.0 + (this.Width - 2.0 * this.FlangeThickness) * this.WebThickness * (this.Height / 2.0 - this.WebThickness / 2.0) * (this.Height / 2.0 - this.WebThickness / 2.0));
				this.InertiaX /= 10000.0;
				this.InertiaY = this.WebThickness * this.Width * this.Width * this.Width / 6.0 + 2.0 * ((this.Height - 2.0 * this.WebThickness) * this.FlangeThickness * this.FlangeThickness * this.FlangeThickness / 12.0 + (this.Height - 2.0 * this.WebThickness) * this.FlangeThickness * (this.Width / 2.0 - this.FlangeThickness / 2.0) * (this.Width / 2.0 - this.FlangeThickness / 2.0));
				this.InertiaY /= 10000.0;
				this.SectionModulusX = this.InertiaX / this.CentroidY;
				this.SectionModulusY = this.InertiaY / this.CentroidX;
				this.RadiusX = Math.Sqrt(this.InertiaX / this.SectionArea);
				this.RadiusY = Math.Sqrt(this.InertiaY / this.SectionArea);
			}
		}
	}
