	/*
	 * Computes and reports properties of a circular tube from an outer Diameter and wall
	 * Thickness, read as millimetres, and a material. calculation and CalculateTube refresh
	 * Density via parameterCalculate and pass the outer and inner diameters to
	 * SectionFormulas.TubeProperties. They take the area from element 0 and the inertia from
	 * element 2 of the returned array and derive the other results locally. Because the section is
	 * circular, each x-axis result is also stored as the matching y-axis result. The list builders
	 * only read the result fields, so they must follow a calculation.
	 */
	using System;
	using System.Collections.Generic;
	
	namespace Algorithm
	{
		/// <summary>
		/// Result fields keep their last computed values until the next calculation.
		/// </summary>
		public class TubeSection : BasicClass
		{
			/// <summary>
			/// Outer diameter in mm. The inner diameter is Diameter − 2 × Thickness, which is 440
			/// with the defaults.
			/// </summary>
			public double Diameter = 500.0;
			
			/// <summary>
			/// Wall thickness in mm. A value of half the diameter or more makes the inner diameter
			/// zero or negative, and the code passes it on unchanged.
			/// </summary>
			public double Thickness = 30.0;
			
			/// <summary>
			/// Unless this is MaterialType.UserDefine, the lookup replaces Density at the start of
			/// each calculation.
			/// </summary>
			public MaterialType Material = MaterialType.Steel;
			
			public double Density = 7850.0;
			
			/// <summary>
			/// Area in cm².
			/// </summary>
			public double SectionArea;
			
			/// <summary>
			/// Mass per metre of length, in kg.
			/// </summary>
			public double Mass;
			
			/// <summary>
			/// Outer circumference in metres, which is also the surface in m² per metre.
			/// </summary>
			public double OuterSurfaceArea;
			
			public double InnerSurfaceArea;
			
			/// <summary>
			/// Equal to CentroidX: both hold the outer radius in cm.
			/// </summary>
			public double CentroidY;
			
			public double InertiaX;
			
			public double SectionModulusX;
			
			public double RadiusX;
			
			public double CentroidX;
			
			public double InertiaY;
			
			public double SectionModulusY;
			
			public double RadiusY;
			
			public TubeSection()
			{
			}
			
			/// <summary>
			/// Follows the same steps as calculation.
			/// </summary>
			public virtual void CalculateTube()
			{
				// Must come first because Mass depends on Density.
				this.parameterCalculate();
				// Receives the outer and inner diameters. The code reads elements 0 and 2, so the
				// array must hold at least three values or indexing throws.
				double[] array = SectionFormulas.TubeProperties(this.Diameter, this.Diameter - this.Thickness * 2.0);
				// Dividing by 100 turns mm² into cm².
				this.SectionArea = array[0] / 100.0;
				this.Mass = this.Density / 10000.0 * this.SectionArea;
				// π × 500 ≈ 1570.8 mm with the defaults, which becomes 1.5708 after dividing by
				// 1000.
				this.OuterSurfaceArea = Math.PI * this.Diameter;
				this.OuterSurfaceArea /= 1000.0;
				// π × 440 ≈ 1382.3 mm, which becomes 1.3823.
				this.InnerSurfaceArea = Math.PI * (this.Diameter - 2.0 * this.Thickness);
				this.InnerSurfaceArea /= 1000.0;
				// Chained assignment gives both centroid distances the outer radius in cm, 25 with
				// the defaults.
				this.CentroidX = (this.CentroidY = this.Diameter / 2.0 / 10.0);
				// Dividing by 10000 turns mm⁴ into cm⁴. The same value serves both axes.
				this.InertiaX = (this.InertiaY = array[2] / 10000.0);
				// The radius in cm is the lever arm for both axes, so the two moduli are equal.
				this.SectionModulusX = (this.SectionModulusY = this.InertiaX / this.CentroidY);
				// A zero area yields Infinity or NaN rather than an exception.
				this.RadiusX = Math.Sqrt(this.InertiaX / this.SectionArea);
				this.RadiusY = Math.Sqrt(this.InertiaY / this.SectionArea);
			}
			
			/// <summary>
			/// Full report. Area, mass, outer and inner surface come first, then centroid, inertia,
			/// modulus and radius about x, then the same about y. Plain StringLookup lines sit
			/// between and after them.
			/// </summary>
			public override List<string> resultOutput()
			{
				List<string> list = new List<string>();
				string areaUnit = UnitConversion.SectionAreaUnitStr;
				string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;
				string massUnit = UnitConversion.MassUnitStr;
				list.Add(StringLookup.DecryptWithKey116(""));
				list.Add(StringLookup.DecryptWithKey116("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.SectionArea, LengthUnit.cm), false) + areaUnit + StringLookup.DecryptWithKey116("dbI="));
				list.Add(StringLookup.DecryptWithKey116("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey116("mG0="));
				list.Add(StringLookup.DecryptWithKey116("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.OuterSurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey116("dbIvbQ=="));
				list.Add(StringLookup.DecryptWithKey116("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.InnerSurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey116("dbIvbQ=="));
				list.Add(StringLookup.DecryptWithKey116("veKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlA=="));
				list.Add(StringLookup.DecryptWithKey116(""));
				string propertyUnit = UnitConversion.SectionPropertyUnitStr;
				list.Add(StringLookup.DecryptWithKey116("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.CentroidY, LengthUnit.cm), false) + propertyUnit);
				list.Add(StringLookup.DecryptWithKey116("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(this.InertiaX, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey116("6TQ="));
				list.Add(StringLookup.DecryptWithKey116("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(this.SectionModulusX, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey116("dbM="));
				list.Add(StringLookup.DecryptWithKey116("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.RadiusX, LengthUnit.cm), false) + propertyUnit);
				list.Add(StringLookup.DecryptWithKey116("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.CentroidX, LengthUnit.cm), false) + propertyUnit);
				list.Add(StringLookup.DecryptWithKey116("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(this.InertiaY, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey116("6TQ="));
				list.Add(StringLookup.DecryptWithKey116("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(this.SectionModulusY, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey116("dbM="));
				list.Add(StringLookup.DecryptWithKey116("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.RadiusY, LengthUnit.cm), false) + propertyUnit);
				list.Add(StringLookup.DecryptWithKey116("veWKm+WtpueJueaAp+WQq+S5ieWPr+eCueWHu+W4ruWKqeWbvueJh+afpeeciw=="));
				return list;
			}
			
			/// <summary>
			/// Base-class entry point. It follows the same steps as CalculateTube.
			/// </summary>
			public override void calculation()
			{
				this.parameterCalculate();
				double[] array = SectionFormulas.TubeProperties(this.Diameter, this.Diameter - this.Thickness * 2.0);
				this.SectionArea = array[0] / 100.0;
				this.Mass = this.Density / 10000.0 * this.SectionArea;
				this.OuterSurfaceArea = Math.PI * this.Diameter;
				this.OuterSurfaceArea /= 1000.0;
				this.InnerSurfaceArea = Math.PI * (this.Diameter - 2.0 * this.Thickness);
				this.InnerSurfaceArea /= 1000.0;
				this.CentroidX = (this.CentroidY = this.Diameter / 2.0 / 10.0);
				this.InertiaX = (this.InertiaY = array[2] / 10000.0);
				this.SectionModulusX = (this.SectionModulusY = this.InertiaX / this.CentroidY);
				this.RadiusX = Math.Sqrt(this.InertiaX / this.SectionArea);
				this.RadiusY = Math.Sqrt(this.InertiaY / this.SectionArea);
			}
			
			/// <summary>
			/// Produces the same three lines as simpleResultOutput.
			/// </summary>
			public virtual List<string> BuildSimpleTubeList()
			{
				List<string> list = new List<string>();
				string areaUnit = UnitConversion.SectionAreaUnitStr;
				string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;
				string massUnit = UnitConversion.MassUnitStr;
				list.Add(StringLookup.DecryptWithKey334B("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.SectionArea, LengthUnit.cm), false) + areaUnit + StringLookup.DecryptWithKey334B("krI="));
				list.Add(StringLookup.DecryptWithKey334B("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey334B("f20="));
				list.Add(StringLookup.DecryptWithKey334B("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.OuterSurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey334B("krIvbQ=="));
				return list;
			}
			
			/// <summary>
			/// A hand-set Density survives a calculation only when Material is UserDefine.
			/// </summary>
			public override void parameterCalculate()
			{
				if (this.Material != MaterialType.UserDefine)
				{
					this.Density = MaterialDensity.GetMaterialDensity(this.Material);
				}
			}
			
			/// <summary>
			/// Produces the same lines as resultOutput.
			/// </summary>
			public virtual List<string> BuildFullTubeList()
			{
				List<string> list = new List<string>();
				string areaUnit = UnitConversion.SectionAreaUnitStr;
				string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;
				string massUnit = UnitConversion.MassUnitStr;
				list.Add(StringLookup.DecryptWithKey116(""));
				list.Add(StringLookup.DecryptWithKey116("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.SectionArea, LengthUnit.cm), false) + areaUnit + StringLookup.DecryptWithKey116("dbI="));
				list.Add(StringLookup.DecryptWithKey116("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey116("mG0="));
				list.Add(StringLookup.DecryptWithKey116("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.OuterSurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey116("dbIvbQ=="));
				list.Add(StringLookup.DecryptWithKey116("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.InnerSurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey116("dbIvbQ=="));
				list.Add(StringLookup.DecryptWithKey116("veKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlA=="));
				list.Add(StringLookup.DecryptWithKey116(""));
				string propertyUnit = UnitConversion.SectionPropertyUnitStr;
				list.Add(StringLookup.DecryptWithKey116("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.CentroidY, LengthUnit.cm), false) + propertyUnit);
				list.Add(StringLookup.DecryptWithKey116("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(this.InertiaX, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey116("6TQ="));
				list.Add(StringLookup.DecryptWithKey116("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(this.SectionModulusX, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey116("dbM="));
				list.Add(StringLookup.DecryptWithKey116("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.RadiusX, LengthUnit.cm), false) + propertyUnit);
				list.Add(StringLookup.DecryptWithKey116("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.CentroidX, LengthUnit.cm), false) + propertyUnit);
				list.Add(StringLookup.DecryptWithKey116("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(this.InertiaY, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey116("6TQ="));
				list.Add(StringLookup.DecryptWithKey116("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(this.SectionModulusY, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey116("dbM="));
				list.Add(StringLookup.DecryptWithKey116("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.RadiusY, LengthUnit.cm), false) + propertyUnit);
				list.Add(StringLookup.DecryptWithKey116("veWKm+WtpueJueaAp+WQq+S5ieWPr+eCueWHu+W4ruWKqeWbvueJh+afpeeciw=="));
				return list;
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
				list.Add(StringLookup.DecryptWithKey334B("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.SectionArea, LengthUnit.cm), false) + areaUnit + StringLookup.DecryptWithKey334B("krI="));
				list.Add(StringLookup.DecryptWithKey334B("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey334B("f20="));
				list.Add(StringLookup.DecryptWithKey334B("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.OuterSurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey334B("krIvbQ=="));
				return list;
			}
			
			/// <summary>
			/// Refreshes Density alone. Mass stays at its old value until a calculation runs.
			/// </summary>
			public virtual void UpdateTubeDensity()
			{
				if (this.Material != MaterialType.UserDefine)
				{
					this.Density = MaterialDensity.GetMaterialDensity(this.Material);
				}
			}
		}
	}
