/*
 * Computes the properties of a channel profile from its dimensions and material, and formats them
 * as display lines. calculation, and ComputeSectionProperties with the same steps, refresh Density
 * and compute Area, Mass and SurfaceArea directly from h, b, d, t, r and r1. They then fill a
 * fresh HSectionProperties object with equal top and bottom flanges, run its calculation, and copy
 * its centroid, inertia, modulus and radius results back. The output methods only read these
 * fields, so one of the two calculation methods must run after any input change.
 */
namespace Algorithm {
    using System.Collections.Generic;

    /// <summary>
    /// Area, Mass and SurfaceArea are computed in this class, while CentroidY through
    /// RadiusOfGyrationY are copied from HSectionProperties.
    /// </summary>
    public class ChannelSection : BasicClass {
        /// <summary>
        /// Default dimensions in mm. h is passed as SectionHeight, b as both flange widths, d as
        /// WebThickness and t as both flange thicknesses. r and r1 enter only the Area fillet term
        /// and SurfaceArea.
        /// </summary>
        public double h = 100;

        public double b = 68;

        public double d = 4.5;

        public double t = 7.6;

        public double r = 6.5;

        public double r1 = 3.3;

        /// <summary>
        /// Selects where Density comes from; UserDefine leaves Density as set by the caller.
        /// </summary>
        public MaterialType Material = MaterialType.Steel;

        /// <summary>
        /// This is only the starting value. parameterCalculate overwrites it for any Material other
        /// than UserDefine.
        /// </summary>
        public double Density = 7850;

        /// <summary>
        /// Cross-section area in cm², about 14.33 for the default dimensions.
        /// </summary>
        public double Area;

        public double Mass;

        public double SurfaceArea;

        /// <summary>
        /// Copied from the helper's TopCentroidDistance.
        /// </summary>
        public double CentroidY;

        public double MomentOfInertiaX;

        public double SectionModulusX;

        public double RadiusOfGyrationX;

        /// <summary>
        /// Copied from the helper's CentroidX. The full output shows this single value where the
        /// angle section shows two offsets.
        /// </summary>
        public double CentroidX;

        public double MomentOfInertiaY;

        /// <summary>
        /// Only one Y modulus is taken from the helper.
        /// </summary>
        public double SectionModulusY;

        public double RadiusOfGyrationY;

        /// <summary>
        /// Performs the same steps as calculation and writes the same fields; the two must be
        /// changed together.
        /// </summary>
        public virtual void ComputeSectionProperties() {
            this.parameterCalculate();
            // Same layout as the angle formula but with a 0.577 fillet factor: 450 + 965.2 +
            // 0.577·31.36 ≈ 1433.29 mm², stored as 14.33 cm² by the next line.
            this.Area = this.h * this.d + 2 * this.t * (this.b - this.d) + 0.577 * (this.r * this.r - this.r1 * this.r1);
            this.Area /= 100;
            // 0.785 × 14.333 ≈ 11.25 for the defaults, which is kg per metre when Density is in
            // kg/m³.
            this.Mass = this.Density / 10000 * this.Area;
            // r is subtracted twice and r1 once from h: 272 + 2·83.7 − 9 = 430.4 mm for the
            // defaults, then 0.4304.
            this.SurfaceArea = 4 * this.b + 2 * (this.h - this.r - this.r1 - this.r) - 2 * this.d;
            this.SurfaceArea /= 1000;
            // The helper is created anew on each call, so no state carries over from an earlier
            // calculation.
            HSectionProperties section = new HSectionProperties();
            // Top and bottom flanges receive the same width, so the helper's inputs mirror each
            // other top to bottom.
            double flangeWidth = this.b;
            section.FlangeWidthBottom = flangeWidth;
            section.FlangeWidthTop = flangeWidth;
            section.SectionHeight = this.h;
            // The chained assignment gives both flange thicknesses the value t.
            section.BottomFlangeThickness = (section.TopFlangeThickness = section.BottomFlangeThickness = this.t);
            section.WebThickness = this.d;
            // All helper inputs must be set before this call, and the fields read below are only
            // filled by it.
            section.calculation();
            this.CentroidY = section.TopCentroidDistance;
            this.CentroidX = section.CentroidX;
            this.MomentOfInertiaX = section.InertiaX;
            // The helper's SectionModulusX1 is the X modulus stored and shown for the channel.
            this.SectionModulusX = section.SectionModulusX1;
            this.RadiusOfGyrationX = section.RadiusOfGyrationX;
            this.MomentOfInertiaY = section.InertiaY;
            this.SectionModulusY = section.SectionModulusY;
            this.RadiusOfGyrationY = section.RadiusOfGyrationY;
        }

        /// <summary>
        /// Builds the same three lines as simpleResultOutput: area, mass and surface with their
        /// display units.
        /// </summary>
        public virtual List<string> BuildAreaSummary() {
            List<string> lines = new List<string>();
            string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;
            string massUnit = UnitConversion.MassUnitStr;
            lines.Add(StringLookup.DecryptWithKey141("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.Area, LengthUnit.cm), false) + UnitConversion.SectionAreaUnitStr + StringLookup.DecryptWithKey141("irI="));
            lines.Add(StringLookup.DecryptWithKey141("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey141("Z20="));
            lines.Add(StringLookup.DecryptWithKey141("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey141("irIvbQ=="));
            return lines;
        }

        /// <summary>
        /// Same density refresh as parameterCalculate; it recomputes nothing else.
        /// </summary>
        public virtual void UpdateDensity() {
            if (this.Material != MaterialType.UserDefine) {
                this.Density = MaterialDensity.GetMaterialDensity(this.Material);
            }
        }

        /// <summary>
        /// Builds the same 15 lines as resultOutput, in the same order.
        /// </summary>
        public virtual List<string> BuildFullSummary() {
            List<string> lines = new List<string>();
            string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;
            string massUnit = UnitConversion.MassUnitStr;
            string areaUnit = UnitConversion.SectionAreaUnitStr;
            lines.Add(StringLookup.DecryptWithKey8(""));
            lines.Add(StringLookup.DecryptWithKey8("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.Area, LengthUnit.cm), false) + areaUnit + StringLookup.DecryptWithKey8("8rI="));
            lines.Add(StringLookup.DecryptWithKey8("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey8("H20="));
            lines.Add(StringLookup.DecryptWithKey8("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey8("8rIvbQ=="));
            lines.Add(StringLookup.DecryptWithKey8("OuKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlA=="));
            lines.Add(StringLookup.DecryptWithKey8(""));
            string propertyUnit = UnitConversion.SectionPropertyUnitStr;
            lines.Add(StringLookup.DecryptWithKey8("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.CentroidY, LengthUnit.cm), false) + propertyUnit);
            lines.Add(StringLookup.DecryptWithKey8("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(this.MomentOfInertiaX, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey8("bjQ="));
            lines.Add(StringLookup.DecryptWithKey8("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(this.SectionModulusX, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey8("8rM="));
            lines.Add(StringLookup.DecryptWithKey8("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.RadiusOfGyrationX, LengthUnit.cm), false) + propertyUnit);
            lines.Add(StringLookup.DecryptWithKey8("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.CentroidX, LengthUnit.cm), false) + propertyUnit);
            lines.Add(StringLookup.DecryptWithKey8("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(this.MomentOfInertiaY, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey8("bjQ="));
            lines.Add(StringLookup.DecryptWithKey8("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(this.SectionModulusY, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey8("8rM="));
            lines.Add(StringLookup.DecryptWithKey8("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.RadiusOfGyrationY, LengthUnit.cm), false) + propertyUnit);
            lines.Add(StringLookup.DecryptWithKey8("OuWKm+WtpueJueaAp+WQq+S5ieWPr+eCueWHu+W4ruWKqeWbvueJh+afpeeciw=="));
            return lines;
        }

        /// <summary>
        /// Replaces Density with the table value for Material unless Material is UserDefine. Both
        /// calculation methods call this first.
        /// </summary>
        public override void parameterCalculate() {
            if (this.Material != MaterialType.UserDefine) {
                this.Density = MaterialDensity.GetMaterialDensity(this.Material);
            }
        }

        /// <summary>
        /// Returns 15 lines: a heading, area, mass and surface, two further fixed lines, eight
        /// section properties, and a closing line. DecryptWithKey8 supplies every label here, while
        /// the short outputs use DecryptWithKey141.
        /// </summary>
        public override List<string> resultOutput() {
            List<string> lines = new List<string>();
            string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;
            string massUnit = UnitConversion.MassUnitStr;
            string areaUnit = UnitConversion.SectionAreaUnitStr;
            lines.Add(StringLookup.DecryptWithKey8(""));
            lines.Add(StringLookup.DecryptWithKey8("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.Area, LengthUnit.cm), false) + areaUnit + StringLookup.DecryptWithKey8("8rI="));
            lines.Add(StringLookup.DecryptWithKey8("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey8("H20="));
            lines.Add(StringLookup.DecryptWithKey8("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey8("8rIvbQ=="));
            lines.Add(StringLookup.DecryptWithKey8("OuKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlA=="));
            lines.Add(StringLookup.DecryptWithKey8(""));
            string propertyUnit = UnitConversion.SectionPropertyUnitStr;
            // Values are passed as cm-based so UnitConversion can rescale them to the property
            // unit. The inertia and modulus lines get an extra suffix.
            lines.Add(StringLookup.DecryptWithKey8("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.CentroidY, LengthUnit.cm), false) + propertyUnit);
            lines.Add(StringLookup.DecryptWithKey8("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(this.MomentOfInertiaX, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey8("bjQ="));
            lines.Add(StringLookup.DecryptWithKey8("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(this.SectionModulusX, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey8("8rM="));
            lines.Add(StringLookup.DecryptWithKey8("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.RadiusOfGyrationX, LengthUnit.cm), false) + propertyUnit);
            lines.Add(StringLookup.DecryptWithKey8("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.CentroidX, LengthUnit.cm), false) + propertyUnit);
            lines.Add(StringLookup.DecryptWithKey8("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(this.MomentOfInertiaY, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey8("bjQ="));
            lines.Add(StringLookup.DecryptWithKey8("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(this.SectionModulusY, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey8("8rM="));
            lines.Add(StringLookup.DecryptWithKey8("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.RadiusOfGyrationY, LengthUnit.cm), false) + propertyUnit);
            lines.Add(StringLookup.DecryptWithKey8("OuWKm+WtpueJueaAp+WQq+S5ieWPr+eCueWHu+W4ruWKqeWbvueJh+afpeeciw=="));
            return lines;
        }

        /// <summary>
        /// Short form with only area, mass and surface.
        /// </summary>
        public override List<string> simpleResultOutput() {
            List<string> lines = new List<string>();
            string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;
            string massUnit = UnitConversion.MassUnitStr;
            lines.Add(StringLookup.DecryptWithKey141("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.Area, LengthUnit.cm), false) + UnitConversion.SectionAreaUnitStr + StringLookup.DecryptWithKey141("irI="));
            lines.Add(StringLookup.DecryptWithKey141("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey141("Z20="));
            lines.Add(StringLookup.DecryptWithKey141("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey141("irIvbQ=="));
            return lines;
        }

        /// <summary>
        /// Refreshes Density first, so a material change takes effect without a separate
        /// UpdateDensity call.
        /// </summary>
        public override void calculation() {
            this.parameterCalculate();
            this.Area = this.h * this.d + 2 * this.t * (this.b - this.d) + 0.577 * (this.r * this.r - this.r1 * this.r1);
            this.Area /= 100;
            this.Mass = this.Density / 10000 * this.Area;
            this.SurfaceArea = 4 * this.b + 2 * (this.h - this.r - this.r1 - this.r) - 2 * this.d;
            this.SurfaceArea /= 1000;
            HSectionProperties section = new HSectionProperties();
            double flangeWidth = this.b;
            section.FlangeWidthBottom = flangeWidth;
            section.FlangeWidthTop = flangeWidth;
            section.SectionHeight = this.h;
            section.BottomFlangeThickness = (section.TopFlangeThickness = section.BottomFlangeThickness = this.t);
            section.WebThickness = this.d;
            section.calculation();
            this.CentroidY = section.TopCentroidDistance;
            this.CentroidX = section.CentroidX;
            this.MomentOfInertiaX = section.InertiaX;
            this.SectionModulusX = section.SectionModulusX1;
            this.RadiusOfGyrationX = section.RadiusOfGyrationX;
            this.MomentOfInertiaY = section.InertiaY;
            this.SectionModulusY = section.SectionModulusY;
            this.RadiusOfGyrationY = section.RadiusOfGyrationY;
        }
    }
}
