/*
 * Computes the section properties of an angle profile from its dimensions and material, and
 * formats them as display lines. calculation, and RecalculateSection with the same steps, first
 * refresh Density through parameterCalculate. They then fill Area, Mass, SurfaceArea, the centroid
 * offsets, the moments of inertia, the section moduli and the radii of gyration from h, b, d, t, r
 * and r1. The output methods only read those result fields. So a calculation must run after any
 * change to dimensions or material and before output is built; otherwise the lines show stale
 * values, or zeros if nothing has run yet.
 */
namespace Algorithm {
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The formulas take the dimension fields as millimetres. Each result field holds what the last
    /// calculation or RecalculateSection call stored, already scaled to cm-based units.
    /// </summary>
    public class AngleSection : BasicClass {
        /// <summary>
        /// Replaces Density with the table value for Material unless Material is UserDefine. A
        /// hand-entered density therefore survives only in that case, because every calculation
        /// calls this first.
        /// </summary>
        public override void parameterCalculate() {
            if (this.Material != MaterialType.UserDefine) {
                this.Density = MaterialDensity.GetMaterialDensity(this.Material);
            }
        }

        /// <summary>
        /// Default dimensions in mm. h feeds the web term and CentroidY, and b feeds the flange
        /// terms and centroid offsets. d appears in every area, surface and inertia term. t enters
        /// only the Area flange term, and r and r1 only the Area fillet term and SurfaceArea.
        /// </summary>
        public double h = 50;

        public double b = 37;

        public double d = 4.5;

        public double t = 7;

        public double r = 7;

        public double r1 = 3.5;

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
        /// Cross-section area in cm², about 6.92 for the default dimensions.
        /// </summary>
        public double Area;

        /// <summary>
        /// Density/10000 times the cm² area, which is kg per metre of length when Density is in
        /// kg/m³.
        /// </summary>
        public double Mass;

        /// <summary>
        /// Perimeter-based surface value in metres, 0.218 for the defaults.
        /// </summary>
        public double SurfaceArea;

        /// <summary>
        /// Half of h converted to cm; it is the distance used for SectionModulusX.
        /// </summary>
        public double CentroidY;

        public double MomentOfInertiaX;

        public double SectionModulusX;

        public double RadiusOfGyrationX;

        /// <summary>
        /// Distance along b from the centroid, in cm; together with CentroidOffsetX it adds up to
        /// b/10.
        /// </summary>
        public double CentroidOffsetY;

        public double CentroidOffsetX;

        /// <summary>
        /// Moment of inertia in cm⁴, computed in mm⁴ and then divided by 10000.
        /// </summary>
        public double MomentOfInertiaY;

        /// <summary>
        /// Y1 divides by CentroidOffsetY and Y2 by CentroidOffsetX, so the two moduli differ unless
        /// the offsets are equal.
        /// </summary>
        public double SectionModulusY1;

        public double SectionModulusY2;

        public double RadiusOfGyrationY;

        /// <summary>
        /// The order matters. Density must come before Mass, Area before Mass and the radii, and
        /// the centroid offsets before MomentOfInertiaY and the Y moduli.
        /// </summary>
        public override void calculation() {
            this.parameterCalculate();
            // Web h·d plus two flange strips 2·t·(b−d) plus a fillet term 0.339·(r²−r1²). The
            // defaults give 225 + 455 + 12.46 = 692.46 mm², stored as 6.92 cm² by the next line.
            this.Area = this.h * this.d + 2 * this.t * (this.b - this.d) + 0.339 * (this.r * this.r - this.r1 * this.r1);
            this.Area /= 100;
            // Area is already in cm² here: 0.785 × 6.9246 ≈ 5.44 for the defaults.
            this.Mass = this.Density / 10000 * this.Area;
            // 4·37 − 2·4.5 + 2·(50 − 7 − 3.5) = 148 − 9 + 79 = 218 mm for the defaults, which the
            // next line turns into 0.218.
            this.SurfaceArea = 4 * this.b - 2 * this.d + 2 * (this.h - this.r - this.r1);
            this.SurfaceArea /= 1000;
            // b²/(2b+h) is computed in mm: 1369/124 ≈ 11.04 for the defaults, leaving 25.96 for
            // CentroidOffsetX. These are double divisions, so a zero denominator gives infinity or
            // NaN rather than an exception.
            this.CentroidOffsetY = this.b * this.b / (2 * this.b + this.h);
            this.CentroidOffsetX = this.b - this.CentroidOffsetY;
            // In mm⁴: 50³·4.5/12 + 37·50²·4.5/2 = 46875 + 208125 = 255000, which becomes 25.5 cm⁴
            // below.
            this.MomentOfInertiaX = this.h * this.h * this.h * this.d / 12 + this.b * this.h * this.h * this.d / 2;
            // Uses CentroidOffsetY while it is still in mm, so this line must stay ahead of the
            // unit scaling that follows.
            this.MomentOfInertiaY = this.h * this.CentroidOffsetY * this.CentroidOffsetY * this.d + this.b * this.b * this.b * this.d / 6 + 2 * this.b * (this.b / 2 - this.CentroidOffsetY) * (this.b / 2 - this.CentroidOffsetY) * this.d;
            // Dividing by 10 turns the offsets from mm into cm, and dividing by 10000 turns the
            // inertias from mm⁴ into cm⁴. Moving these lines above the inertia formulas would mix
            // units.
            this.CentroidOffsetY /= 10;
            this.CentroidOffsetX /= 10;
            this.MomentOfInertiaX /= 10000;
            this.MomentOfInertiaY /= 10000;
            // h/20 is half the height converted from mm to cm: 2.5 for h = 50, which gives
            // SectionModulusX = 25.5/2.5 = 10.2.
            this.CentroidY = this.h / 20;
            this.SectionModulusX = this.MomentOfInertiaX / this.CentroidY;
            // Each Y modulus divides by the distance to its own side. A zero distance yields
            // infinity here, not an exception.
            this.SectionModulusY1 = this.MomentOfInertiaY / this.CentroidOffsetY;
            this.SectionModulusY2 = this.MomentOfInertiaY / this.CentroidOffsetX;
            // Both radii divide cm⁴ by cm² and take the root, giving cm: √(25.5/6.9246) ≈ 1.92 for
            // the defaults.
            this.RadiusOfGyrationX = Math.Sqrt(this.MomentOfInertiaX / this.Area);
            this.RadiusOfGyrationY = Math.Sqrt(this.MomentOfInertiaY / this.Area);
        }

        /// <summary>
        /// Performs the same steps as calculation, in the same order, and writes the same fields.
        /// </summary>
        public virtual void RecalculateSection() {
            this.parameterCalculate();
            this.Area = this.h * this.d + 2 * this.t * (this.b - this.d) + 0.339 * (this.r * this.r - this.r1 * this.r1);
            this.Area /= 100;
            this.Mass = this.Density / 10000 * this.Area;
            this.SurfaceArea = 4 * this.b - 2 * this.d + 2 * (this.h - this.r - this.r1);
            this.SurfaceArea /= 1000;
            this.CentroidOffsetY = this.b * this.b / (2 * this.b + this.h);
            this.CentroidOffsetX = this.b - this.CentroidOffsetY;
            this.MomentOfInertiaX = this.h * this.h * this.h * this.d / 12 + this.b * this.h * this.h * this.d / 2;
            this.MomentOfInertiaY = this.h * this.CentroidOffsetY * this.CentroidOffsetY * this.d + this.b * this.b * this.b * this.d / 6 + 2 * this.b * (this.b / 2 - this.CentroidOffsetY) * (this.b / 2 - this.CentroidOffsetY) * this.d;
            this.CentroidOffsetY /= 10;
            this.CentroidOffsetX /= 10;
            this.MomentOfInertiaX /= 10000;
            this.MomentOfInertiaY /= 10000;
            this.CentroidY = this.h / 20;
            this.SectionModulusX = this.MomentOfInertiaX / this.CentroidY;
            this.SectionModulusY1 = this.MomentOfInertiaY / this.CentroidOffsetY;
            this.SectionModulusY2 = this.MomentOfInertiaY / this.CentroidOffsetX;
            this.RadiusOfGyrationX = Math.Sqrt(this.MomentOfInertiaX / this.Area);
            this.RadiusOfGyrationY = Math.Sqrt(this.MomentOfInertiaY / this.Area);
        }

        /// <summary>
        /// Builds the same three lines as simpleResultOutput: area, mass and surface. Each is a
        /// formatted number followed by its display unit and a suffix from StringLookup.
        /// </summary>
        public virtual List<string> BuildAreaSummaryAngle() {
            List<string> lines = new List<string>();
            string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;
            string massUnit = UnitConversion.MassUnitStr;
            // Each value is passed with the unit it was stored in: cm for area, kg for mass and m
            // for surface. UnitConversion then converts it to the display unit whose label is
            // appended.
            lines.Add(StringLookup.DecryptWithKey76("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.Area, LengthUnit.cm), false) + UnitConversion.SectionAreaUnitStr + StringLookup.DecryptWithKey76("1LI="));
            lines.Add(StringLookup.DecryptWithKey76("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey76("OW0="));
            lines.Add(StringLookup.DecryptWithKey76("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey76("1LIvbQ=="));
            return lines;
        }

        /// <summary>
        /// Same density refresh as parameterCalculate; calling it alone recomputes no result field.
        /// </summary>
        public virtual void UpdateDensity() {
            if (this.Material != MaterialType.UserDefine) {
                this.Density = MaterialDensity.GetMaterialDensity(this.Material);
            }
        }

        /// <summary>
        /// Returns 17 lines: a heading, the area, mass and surface lines, two further fixed lines,
        /// the eleven section properties, and a closing line. All values come from the last
        /// calculation.
        /// </summary>
        public override List<string> resultOutput() {
            List<string> lines = new List<string>();
            string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;
            string massUnit = UnitConversion.MassUnitStr;
            string areaUnit = UnitConversion.SectionAreaUnitStr;
            lines.Add(StringLookup.DecryptWithKey186(""));
            lines.Add(StringLookup.DecryptWithKey186("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.Area, LengthUnit.cm), false) + areaUnit + StringLookup.DecryptWithKey186("ULI="));
            lines.Add(StringLookup.DecryptWithKey186("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey186("vW0="));
            lines.Add(StringLookup.DecryptWithKey186("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey186("ULIvbQ=="));
            lines.Add(StringLookup.DecryptWithKey186("mOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlA=="));
            lines.Add(StringLookup.DecryptWithKey186(""));
            // Every section property is shown in this one display unit, with an extra StringLookup
            // suffix on the inertia and modulus lines.
            string propertyUnit = UnitConversion.SectionPropertyUnitStr;
            // Lengths go through ToPropertyUnitFromCm, inertias through
            // ConvertLengthToPropertyUnitQuad and moduli through ConvertLengthToPropertyScale.
            // Each is told that the stored value is cm-based.
            lines.Add(StringLookup.DecryptWithKey186("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.CentroidY, LengthUnit.cm), false) + propertyUnit);
            lines.Add(StringLookup.DecryptWithKey186("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(this.MomentOfInertiaX, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey186("zDQ="));
            lines.Add(StringLookup.DecryptWithKey186("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(this.SectionModulusX, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey186("ULM="));
            lines.Add(StringLookup.DecryptWithKey186("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.RadiusOfGyrationX, LengthUnit.cm), false) + propertyUnit);
            lines.Add(StringLookup.DecryptWithKey186("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.CentroidOffsetY, LengthUnit.cm), false) + propertyUnit);
            lines.Add(StringLookup.DecryptWithKey186("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.CentroidOffsetX, LengthUnit.cm), false) + propertyUnit);
            lines.Add(StringLookup.DecryptWithKey186("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(this.MomentOfInertiaY, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey186("zDQ="));
            lines.Add(StringLookup.DecryptWithKey186("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(this.SectionModulusY1, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey186("ULM="));
            lines.Add(StringLookup.DecryptWithKey186("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(this.SectionModulusY2, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey186("ULM="));
            lines.Add(StringLookup.DecryptWithKey186("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.RadiusOfGyrationY, LengthUnit.cm), false) + propertyUnit);
            lines.Add(StringLookup.DecryptWithKey186("mOWKm+WtpueJueaAp+WQq+S5ieWPr+eCueWHu+W4ruWKqeWbvueJh+afpeeciw=="));
            return lines;
        }

        /// <summary>
        /// Short form with only area, mass and surface. It takes labels from DecryptWithKey76,
        /// while the full output uses DecryptWithKey186.
        /// </summary>
        public override List<string> simpleResultOutput() {
            List<string> lines = new List<string>();
            string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;
            string massUnit = UnitConversion.MassUnitStr;
            lines.Add(StringLookup.DecryptWithKey76("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.Area, LengthUnit.cm), false) + UnitConversion.SectionAreaUnitStr + StringLookup.DecryptWithKey76("1LI="));
            lines.Add(StringLookup.DecryptWithKey76("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey76("OW0="));
            lines.Add(StringLookup.DecryptWithKey76("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey76("1LIvbQ=="));
            return lines;
        }

        /// <summary>
        /// Builds the same 17 lines as resultOutput, in the same order.
        /// </summary>
        public virtual List<string> BuildFullSummaryAngle() {
            List<string> lines = new List<string>();
            string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;
            string massUnit = UnitConversion.MassUnitStr;
            string areaUnit = UnitConversion.SectionAreaUnitStr;
            lines.Add(StringLookup.DecryptWithKey186(""));
            lines.Add(StringLookup.DecryptWithKey186("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.Area, LengthUnit.cm), false) + areaUnit + StringLookup.DecryptWithKey186("ULI="));
            lines.Add(StringLookup.DecryptWithKey186("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey186("vW0="));
            lines.Add(StringLookup.DecryptWithKey186("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey186("ULIvbQ=="));
            lines.Add(StringLookup.DecryptWithKey186("mOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlA=="));
            lines.Add(StringLookup.DecryptWithKey186(""));
            string propertyUnit = UnitConversion.SectionPropertyUnitStr;
            lines.Add(StringLookup.DecryptWithKey186("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.CentroidY, LengthUnit.cm), false) + propertyUnit);
            lines.Add(StringLookup.DecryptWithKey186("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(this.MomentOfInertiaX, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey186("zDQ="));
            lines.Add(StringLookup.DecryptWithKey186("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(this.SectionModulusX, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey186("ULM="));
            lines.Add(StringLookup.DecryptWithKey186("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.RadiusOfGyrationX, LengthUnit.cm), false) + propertyUnit);
            lines.Add(StringLookup.DecryptWithKey186("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.CentroidOffsetY, LengthUnit.cm), false) + propertyUnit);
            lines.Add(StringLookup.DecryptWithKey186("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.CentroidOffsetX, LengthUnit.cm), false) + propertyUnit);
            lines.Add(StringLookup.DecryptWithKey186("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(this.MomentOfInertiaY, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey186("zDQ="));
            lines.Add(StringLookup.DecryptWithKey186("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(this.SectionModulusY1, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey186("ULM="));
            lines.Add(StringLookup.DecryptWithKey186("") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(this.SectionModulusY2, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey186("ULM="));
            lines.Add(StringLookup.DecryptWithKey186("") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(this.RadiusOfGyrationY, LengthUnit.cm), false) + propertyUnit);
            lines.Add(StringLookup.DecryptWithKey186("mOWKm+WtpueJueaAp+WQq+S5ieWPr+eCueWHu+W4ruWKqeWbvueJh+afpeeciw=="));
            return lines;
        }
    }
}
