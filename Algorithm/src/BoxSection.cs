	/*
	 * Computes and reports the cross-section properties of a box-type section from four
	 * dimensions, read as millimetres, and a material. Callers set FlangeWidth, FlangeThickness,
	 * Height, WebThickness and Material, then call calculation or CalculateProperties. Each of
	 * these first refreshes Density through parameterCalculate and then overwrites every result
	 * field in cm, kg and m based units. resultOutput, BuildFullResultList, simpleResultOutput and
	 * BuildSimpleResultList only read those fields, so they must run after a calculation or they
	 * report zeros. Each numbered output line joins a StringLookup label, a value converted by
	 * UnitConversion and formatted by AngleFormatter, and a unit string.
	 */
	using System;
	using System.Collections.Generic;
	
	namespace Algorithm
	{
		/// <summary>
		/// Results are plain public fields. Nothing resets them when an input changes, so they keep
		/// their last computed values until the next calculation.
		/// </summary>
		public class BoxSection : BasicClass
		{
			/// <summary>
			/// Inputs are in millimetres. The defaults (Height 600, FlangeWidth 500,
			/// FlangeThickness 100, WebThickness 30) feed the worked numbers below.
			/// </summary>
			public double FlangeWidth = 500.0;
			
			/// <summary>
			/// In the formulas this acts as a segment length, not a thickness: every area and
			/// inertia term that uses it also multiplies by WebThickness.
			/// </summary>
			public double FlangeThickness = 100.0;
			
			public double Height = 600.0;
			
			/// <summary>
			/// The one wall thickness used for every segment. The area is the summed segment length
			/// times this value.
			/// </summary>
			public double WebThickness = 30.0;
			
			/// <summary>
			/// Unless this is MaterialType.UserDefine, the material lookup overwrites Density at
			/// the start of each calculation.
			/// </summary>
			public MaterialType Material = MaterialType.Steel;
			
			/// <summary>
			/// Read as kg per cubic metre, so that Density/10000 times cm² gives kg per metre. A
			/// hand-set value is kept only when Material is UserDefine.
			/// </summary>
			public double Density = 7850.0;
			
			/// <summary>
			/// Area in cm² after a calculation, which is the mm² product divided by 100.
			/// </summary>
			public double SectionArea;
			
			/// <summary>
			/// Mass per metre of length, in kg.
			/// </summary>
			public double Mass;
			
			/// <summary>
			/// Perimeter in metres, which is also the surface in m² per metre of length.
			/// </summary>
			public double SurfaceArea;
			
			/// <summary>
			/// Half of Height, in cm.
			/// </summary>
			public double CentroidY;
			
			public double InertiaX;
			
			public double SectionModulusX;
			
			public double RadiusX;
			
			/// <summary>
			/// Holds millimetres between its first assignment and the /10 step inside the
			/// calculation, and cm afterwards.
			/// </summary>
			public double CentroidX;
			
			/// <summary>
			/// Distance from the centroid to the opposite edge across FlangeWidth, in cm.
			/// </summary>
			public double EdgeDistanceY;
			
			public double InertiaY;
			
			/// <summary>
			/// Uses CentroidX as the lever arm, while SectionModulusY2 uses EdgeDistanceY. The
			/// centroid is off-centre, so the two values differ.
			/// </summary>
			public double SectionModulusY1;
			
			public double SectionModulusY2;
			
			public double RadiusY;
			
			public BoxSection()
			{
			}
			
			/// <summary>
			/// Runs the same sequence of steps as calculation, so either entry point leaves the
			/// fields in the same state.
			/// </summary>
			public virtual void CalculateProperties()
			{
				// Density must be refreshed first because Mass below depends on it.
				this.parameterCalculate();
				// Summed segment length times the wall thickness. With the defaults, (600 + 1000 +
				// 200 − 120) × 30 = 50400 mm², which becomes 504 cm² on the next line.
				this.SectionArea = (this.Height + 2.0 * this.FlangeWidth + 2.0 * this.FlangeThickness - 4.0 * this.WebThickness) * this.WebThickness;
				this.SectionArea /= 100.0;
				// Dividing by 10000 turns kg/m³ times cm² into kg per metre. With Density 7850,
				// this gives 0.785 × 504 = 395.64.
				this.Mass = this.Density / 10000.0 * this.SectionArea;
				// With the defaults, 1200 + 2000 + 400 − 180 = 3420 mm, which becomes 3.42 after
				// dividing by 1000.
				this.SurfaceArea = 2.0 * this.Height + 4.0 * this.FlangeWidth + 4.0 * this.FlangeThickness - 6.0 * this.WebThickness;
				this.SurfaceArea /= 1000.0;
				// Converted from mm to cm, giving 30 with the defaults.
				this.CentroidY = this.Height / 2.0 / 10.0;
				// Four terms in mm⁴. With the defaults they are 540e6 + 2700e6 + 5e6 + 375e6 =
				// 3620e6, which the next line turns into 362000 cm⁴.
				this.InertiaX = this.Height * this.Height * this.Height * this.WebThickness / 12.0 + this.FlangeWidth * this.Height * this.Height * this.WebThickness / 2.0 + this.FlangeThickness * this.FlangeThickness * this.FlangeThickness * this.WebThickness / 6.0 + this.FlangeThickness * (this.Height - this.FlangeThickness) * (this.Height - this.FlangeThickness) * this.WebThickness / 2.0;
				this.InertiaX /= 10000.0;
				// Both operands are already in cm units, so the result is cm³: 362000 / 30 ≈
				// 12066.7. A zero Height gives a double division by zero, which yields Infinity or
				// NaN instead of throwing.
				this.SectionModulusX = this.InertiaX / this.CentroidY;
				// With the defaults, sqrt(362000 / 504) ≈ 26.8 cm. A zero area yields Infinity or
				// NaN rather than an exception.
				this.RadiusX = Math.Sqrt(this.InertiaX / this.SectionArea);
				// Computed in mm. The defaults give 500 × 700 / 1800 ≈ 194.4.
				this.CentroidX = this.FlangeWidth * (this.FlangeWidth + 2.0 * this.FlangeThickness) / (this.Height + 2.0 * this.FlangeWidth + 2.0 * this.FlangeThickness);
				// Uses CentroidX while it is still in mm. For that reason the conversion to cm
				// comes only after this line; moving the /10 earlier would mix cm with mm inside
				// the sum.
				this.InertiaY = this.Height * this.CentroidX * this.CentroidX * this.WebThickness + this.FlangeWidth * this.FlangeWidth * this.FlangeWidth * this.WebThickness / 6.0 + 2.0 * this.FlangeWidth * (this.FlangeWidth / 2.0 - this.CentroidX) * (this.FlangeWidth / 2.0 - this.CentroidX) * this.WebThickness + 2.0 * this.FlangeThickness * (this.FlangeWidth - this.CentroidX) * (this.FlangeWidth - this.CentroidX) * this.WebThickness;
				this.InertiaY /= 10000.0;
				// From here on CentroidX is in cm, 19.44 with the defaults.
				this.CentroidX /= 10.0;
				// FlangeWidth converted to cm, minus the centroid: 50 − 19.44 ≈ 30.56 with the
				// defaults.
				this.EdgeDistanceY = this.FlangeWidth / 10.0 - this.CentroidX;
				this.SectionModulusY1 = this.InertiaY / this.CentroidX;
				this.SectionModulusY2 = this.InertiaY / this.EdgeDistanceY;
				this.RadiusY = Math.Sqrt(this.InertiaY / this.SectionArea);
			}
			
			/// <summary>
			/// Overrides the base hook so that every calculation starts from the material's
			/// density. MaterialType.UserDefine is the only case that leaves Density untouched.
			/// </summary>
			public override void parameterCalculate()
			{
				if (this.Material != MaterialType.UserDefine)
				{
					this.Density = MaterialDensity.GetMaterialDensity(this.Material);
				}
			}
			
			/// <summary>
			/// Builds the full report. Area, mass and surface lines sit between plain StringLookup
			/// lines, then come centroid, inertia, modulus and radius about x, then the y-axis
			/// values, then a closing StringLookup line.
			/// </summary>
			public override List<string> resultOutput()
			{
				List<string> list = new List<string>();
				// The unit suffixes are read once per call, so a change of display unit shows up
				// on the next report.
				string areaUnit = UnitConversion.SectionAreaUnitStr;
				string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;
				string massUnit = UnitConversion.MassUnitStr;
				list.Add(StringLookup.DecryptWithKey63(""));
				// ConvertAreaUnits is told that the stored value is in cm.
				list.Add(StringLookup.DecryptWithKey63("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.SectionArea, LengthUnit.cm), false) + areaUnit + StringLookup.DecryptWithKey63("UbI="));
				list.Add(StringLookup.DecryptWithKey63("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey63("vG0="));
				list.Add(StringLookup.DecryptWithKey63("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey63("UbIvbQ=="));
				list.Add(StringLookup.DecryptWithKey63("meKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlA=="));
				list.Add(StringLookup.DecryptWithKey63(""));
				string propertyUnit = UnitConversion.SectionPropertyUnitStr;
				list.Add(StringLookup.DecryptWithKey63("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.CentroidY, LengthUnit.cm), false) + propertyUnit);
				// Inertia goes through ConvertLengthToPropertyUnitQuad, section moduli go through
				// ConvertLengthToPropertyScale, and plain lengths go through ToPropertyUnitFromCm.
				// Each is told the stored unit is cm.
				list.Add(StringLookup.DecryptWithKey63("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(this.InertiaX, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey63("zTQ="));
				list.Add(StringLookup.DecryptWithKey63("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(this.SectionModulusX, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey63("UbM="));
				list.Add(StringLookup.DecryptWithKey63("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.RadiusX, LengthUnit.cm), false) + propertyUnit);
				list.Add(StringLookup.DecryptWithKey63("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.CentroidX, LengthUnit.cm), false) + propertyUnit);
				list.Add(StringLookup.DecryptWithKey63("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.EdgeDistanceY, LengthUnit.cm), false) + propertyUnit);
				list.Add(StringLookup.DecryptWithKey63("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(this.InertiaY, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey63("zTQ="));
				list.Add(StringLookup.DecryptWithKey63("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(this.SectionModulusY1, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey63("UbM="));
				list.Add(StringLookup.DecryptWithKey63("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(this.SectionModulusY2, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey63("UbM="));
				list.Add(StringLookup.DecryptWithKey63("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.RadiusY, LengthUnit.cm), false) + propertyUnit);
				list.Add(StringLookup.DecryptWithKey63("meWKm+WtpueJueaAp+WQq+S5ieWPr+eCueWHu+W4ruWKqeWbvueJh+afpeeciw=="));
				return list;
			}
			
			/// <summary>
			/// Short report with only area, mass and surface. Its labels come from a different
			/// StringLookup method than the full report.
			/// </summary>
			public override List<string> simpleResultOutput()
			{
				List<string> list = new List<string>();
				string areaUnit = UnitConversion.SectionAreaUnitStr;
				string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;
				string massUnit = UnitConversion.MassUnitStr;
				list.Add(StringLookup.DecryptWithKey241("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.SectionArea, LengthUnit.cm), false) + areaUnit + StringLookup.DecryptWithKey241("mbI="));
				list.Add(StringLookup.DecryptWithKey241("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey241("dG0="));
				list.Add(StringLookup.DecryptWithKey241("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey241("mbIvbQ=="));
				return list;
			}
			
			/// <summary>
			/// Produces the same three lines as simpleResultOutput.
			/// </summary>
			public virtual List<string> BuildSimpleResultList()
			{
				List<string> list = new List<string>();
				string areaUnit = UnitConversion.SectionAreaUnitStr;
				string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;
				string massUnit = UnitConversion.MassUnitStr;
				list.Add(StringLookup.DecryptWithKey241("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.SectionArea, LengthUnit.cm), false) + areaUnit + StringLookup.DecryptWithKey241("mbI="));
				list.Add(StringLookup.DecryptWithKey241("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey241("dG0="));
				list.Add(StringLookup.DecryptWithKey241("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey241("mbIvbQ=="));
				return list;
			}
			
			/// <summary>
			/// Base-class entry point. It reads only the input fields and the density set by
			/// parameterCalculate, so repeating it with unchanged inputs gives the same results.
			/// </summary>
			public override void calculation()
			{
				this.parameterCalculate();
				this.SectionArea = (this.Height + 2.0 * this.FlangeWidth + 2.0 * this.FlangeThickness - 4.0 * this.WebThickness) * this.WebThickness;
				this.SectionArea /= 100.0;
				this.Mass = this.Density / 10000.0 * this.SectionArea;
				this.SurfaceArea = 2.0 * this.Height + 4.0 * this.FlangeWidth + 4.0 * this.FlangeThickness - 6.0 * this.WebThickness;
				this.SurfaceArea /= 1000.0;
				this.CentroidY = this.Height / 2.0 / 10.0;
				this.InertiaX = this.Height * this.Height * this.Height * this.WebThickness / 12.0 + this.FlangeWidth * this.Height * this.Height * this.WebThickness / 2.0 + this.FlangeThickness * this.FlangeThickness * this.FlangeThickness * this.WebThickness / 6.0 + this.FlangeThickness * (this.Height - this.FlangeThickness) * (this.Height - this.FlangeThickness) * this.WebThickness / 2.0;
				this.InertiaX /= 10000.0;
				this.SectionModulusX = this.InertiaX / this.CentroidY;
				this.RadiusX = Math.Sqrt(this.InertiaX / this.SectionArea);
				this.CentroidX = this.FlangeWidth * (this.FlangeWidth + 2.0 * this.FlangeThickness) / (this.Height + 2.0 * this.FlangeWidth + 2.0 * this.FlangeThickness);
				this.InertiaY = this.Height * this.CentroidX * this.CentroidX * this.WebThickness + this.FlangeWidth * this.FlangeWidth * this.FlangeWidth * this.WebThickness / 6.0 + 2.0 * this.FlangeWidth * (this.FlangeWidth / 2.0 - this.CentroidX) * (this.FlangeWidth / 2.0 - this.CentroidX) * this.WebThickness + 2.0 * this.FlangeThickness * (this.FlangeWidth - this.CentroidX) * (this.FlangeWidth - this.CentroidX) * this.WebThickness;
				this.InertiaY /= 10000.0;
				// Must stay after the InertiaY line, which needs CentroidX in mm.
				this.CentroidX /= 10.0;
				this.EdgeDistanceY = this.FlangeWidth / 10.0 - this.CentroidX;
				this.SectionModulusY1 = this.InertiaY / this.CentroidX;
				this.SectionModulusY2 = this.InertiaY / this.EdgeDistanceY;
				this.RadiusY = Math.Sqrt(this.InertiaY / this.SectionArea);
			}
			
			/// <summary>
			/// Produces the same lines as resultOutput.
			/// </summary>
			public virtual List<string> BuildFullResultList()
			{
				List<string> list = new List<string>();
				string areaUnit = UnitConversion.SectionAreaUnitStr;
				string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;
				string massUnit = UnitConversion.MassUnitStr;
				list.Add(StringLookup.DecryptWithKey63(""));
				list.Add(StringLookup.DecryptWithKey63("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.SectionArea, LengthUnit.cm), false) + areaUnit + StringLookup.DecryptWithKey63("UbI="));
				list.Add(StringLookup.DecryptWithKey63("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey63("vG0="));
				list.Add(StringLookup.DecryptWithKey63("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey63("UbIvbQ=="));
				list.Add(StringLookup.DecryptWithKey63("meKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlA=="));
				list.Add(StringLookup.DecryptWithKey63(""));
				string propertyUnit = UnitConversion.SectionPropertyUnitStr;
				list.Add(StringLookup.DecryptWithKey63("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.CentroidY, LengthUnit.cm), false) + propertyUnit);
				list.Add(StringLookup.DecryptWithKey63("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(this.InertiaX, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey63("zTQ="));
				list.Add(StringLookup.DecryptWithKey63("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(this.SectionModulusX, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey63("UbM="));
				list.Add(StringLookup.DecryptWithKey63("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.RadiusX, LengthUnit.cm), false) + propertyUnit);
				list.Add(StringLookup.DecryptWithKey63("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.CentroidX, LengthUnit.cm), false) + propertyUnit);
				list.Add(StringLookup.DecryptWithKey63("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.EdgeDistanceY, LengthUnit.cm), false) + propertyUnit);
				list.Add(StringLookup.DecryptWithKey63("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(this.InertiaY, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey63("zTQ="));
				list.Add(StringLookup.DecryptWithKey63("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(this.SectionModulusY1, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey63("UbM="));
				list.Add(StringLookup.DecryptWithKey63("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(this.SectionModulusY2, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey63("UbM="));
				list.Add(StringLookup.DecryptWithKey63("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.RadiusY, LengthUnit.cm), false) + propertyUnit);
				list.Add(StringLookup.DecryptWithKey63("meWKm+WtpueJueaAp+WQq+S5ieWPr+eCueWHu+W4ruWKqeWbvueJh+afpeeciw=="));
				return list;
			}
			
			/// <summary>
			/// Applies the material lookup without recomputing anything. Mass keeps its old value
			/// until the next calculation.
			/// </summary>
			public virtual void UpdateDensity()
			{
				if (this.Material != MaterialType.UserDefine)
				{
					this.Density = MaterialDensity.GetMaterialDensity(this.Material);
				}
			}
		}
	}
