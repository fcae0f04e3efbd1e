/*
 * Computes the section properties of an equal-leg angle from four millimetre inputs and formats
 * them as text lines. calculation runs first: it calls parameterCalculate to refresh Density, then
 * fills every result field in cm-based units (cm², kg, m, cm⁴, cm³, cm). resultOutput and
 * simpleResultOutput only read those fields, so calling them before calculation reports zeros.
 * Each value is passed to UnitConversion with the unit it is stored in, and UnitConversion
 * supplies the display unit and its label.
 */
using System;
using System.Collections.Generic;
using Algorithm;

namespace Algorithm
{
    public class EqualAngleSteel : BasicClass
    {
        /// <summary>
        /// Geometry inputs in millimetres: the divisions by 10, 100, 1000 and 10000 in calculation
        /// convert from mm and rely on it.
        /// </summary>
        public double LegLength = 50;
        public double Thickness = 6;
        public double RootRadius = 5.5;
        public double EdgeRadius = 2;

        /// <summary>
        /// The result fields below are written only by calculation. They stay at 0 until it runs.
        /// </summary>
        public double CrossSectionArea;//截面积
        public double Mass;//重量
        public double SurfaceArea;//表面积

        /// <summary>
        /// NeutralAxisX1 and NeutralAxisX2 are the two distances from the axis to the outer edges,
        /// stored in cm. With the defaults they are 1.25 and 3.75.
        /// </summary>
        public double NeutralAxisX1;
        public double NeutralAxisX2;

        public double InertiaX;
        public double InertiaX0;
        public double SectionModulusX1;
        public double SectionModulusX2;
        public double SectionModulusX0;
        public double RadiusOfGyrationX;
        public double RadiusOfGyrationX0;

        public double ExtremeFiberX1;
        public double ExtremeFiberX2;

        public double InertiaY;
        public double InertiaY0;
        public double SectionModulusY1;
        public double SectionModulusY2;
        public double SectionModulusY0;
        public double RadiusOfGyrationY;
        public double RadiusOfGyrationY0;

        /// <summary>
        /// Density is replaced from Material on every calculation unless Material is UserDefine, so
        /// a caller-set Density survives only in that case.
        /// </summary>
        public MaterialType Material = MaterialType.Steel;
        public double Density = 7850;//密度

        /// <summary>
        /// Builds the full report: the area, mass and surface lines, a separator, then one line per
        /// axis property. Each text fragment comes from StringLookup.DecryptWithKey360, and each
        /// number is converted from its stored unit before formatting.
        /// </summary>
        public override List<string> resultOutput()
        {
            List<string> lines = new List<string>();
            string areaUnit = UnitConversion.SectionAreaUnitStr;
            string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;
            string massUnit = UnitConversion.MassUnitStr;
            lines.Add(StringLookup.DecryptWithKey360(""));
            // ConvertAreaUnits gets LengthUnit.cm because CrossSectionArea is stored in cm², and
            // ConvertAreaToSurfaceUnit gets LengthUnit.m because SurfaceArea is stored in metres.
            lines.Add(StringLookup.DecryptWithKey360("正常槽钢主体参数结果：") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(CrossSectionArea, LengthUnit.cm), false) + areaUnit + StringLookup.DecryptWithKey360("C7I="));
            lines.Add(StringLookup.DecryptWithKey360("正常槽钢主体参数结果：") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey360("5m0="));
            lines.Add(StringLookup.DecryptWithKey360("正常槽钢主体参数结果：") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(SurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey360("C7IvbQ=="));
            lines.Add(StringLookup.DecryptWithKey360("w+KAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlA=="));
            lines.Add(StringLookup.DecryptWithKey360(""));
            // One unit string serves every property line below. The per-line suffix from
            // StringLookup is what differs between inertia and modulus lines.
            string propertyUnit = UnitConversion.SectionPropertyUnitStr;
            lines.Add(StringLookup.DecryptWithKey360("C轴距离    y1 为：") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(NeutralAxisX1, LengthUnit.cm), false) + propertyUnit);
            lines.Add(StringLookup.DecryptWithKey360("C轴距离外侧 y1 为：") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(NeutralAxisX2, LengthUnit.cm), false) + propertyUnit);
            // Inertias go through ConvertLengthToPropertyUnitQuad, moduli through
            // ConvertLengthToPropertyScale, and plain distances through ToPropertyUnitFromCm, each
            // told the value is in cm.
            lines.Add(StringLookup.DecryptWithKey360("——") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(InertiaX, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey360("lzQ="));
            lines.Add(StringLookup.DecryptWithKey360("——") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(InertiaX0, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey360("lzQ="));
            lines.Add(StringLookup.DecryptWithKey360("三厂轴距离 Wx1:") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(SectionModulusX1, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey360("C7M="));
            lines.Add(StringLookup.DecryptWithKey360("三厂轴距离 Wx2:") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(SectionModulusX2, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey360("C7M="));
            lines.Add(StringLookup.DecryptWithKey360("三厂轴距离 Wx0:") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(SectionModulusX0, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey360("C7M="));
            lines.Add(StringLookup.DecryptWithKey360("C轴回转距离Ix:") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(RadiusOfGyrationX, LengthUnit.cm), false) + propertyUnit);
            lines.Add(StringLookup.DecryptWithKey360("Sag回转距离Ix:") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(RadiusOfGyrationX0, LengthUnit.cm), false) + propertyUnit);
            lines.Add(StringLookup.DecryptWithKey360("C轴回转距离x1:") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(ExtremeFiberX1, LengthUnit.cm), false) + propertyUnit);
            lines.Add(StringLookup.DecryptWithKey360("C轴回转距离x2:") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(ExtremeFiberX2, LengthUnit.cm), false) + propertyUnit);
            lines.Add(StringLookup.DecryptWithKey360("——") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(InertiaY, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey360("lzQ="));
            lines.Add(StringLookup.DecryptWithKey360("——") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(InertiaY0, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey360("lzQ="));
            lines.Add(StringLookup.DecryptWithKey360("Y轴距离 Wy1:") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(SectionModulusY1, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey360("C7M="));
            lines.Add(StringLookup.DecryptWithKey360("Y轴距离 Wy2:") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(SectionModulusY2, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey360("C7M="));
            lines.Add(StringLookup.DecryptWithKey360("Y轴距离 Wy0:") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(SectionModulusY0, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey360("C7M="));
            lines.Add(StringLookup.DecryptWithKey360("C轴回转距离x:") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(RadiusOfGyrationY, LengthUnit.cm), false) + propertyUnit);
            lines.Add(StringLookup.DecryptWithKey360("C轴回转距离 y:") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(RadiusOfGyrationY0, LengthUnit.cm), false) + propertyUnit);
            lines.Add(StringLookup.DecryptWithKey360(""));
            return lines;
        }
        /// <summary>
        /// The order of steps matters: Density must be refreshed before Mass, and each value must
        /// be scaled to cm before it is used in the moduli and radii.
        /// </summary>
        public override void calculation()
        {
            parameterCalculate();
            // With the defaults, 6·(100−6) = 564 plus 0.215·(30.25−8) ≈ 4.78 gives ≈ 568.78 mm².
            // Dividing by 100 gives ≈ 5.688 cm².
            CrossSectionArea = Thickness * (2 * LegLength - Thickness) + 0.215 * (RootRadius * RootRadius - 2 * EdgeRadius * EdgeRadius);
            CrossSectionArea = CrossSectionArea / 100;
            // Density/10000 times cm² gives mass per metre of length when Density is in kg/m³. For
            // example, 0.785·5.688 ≈ 4.465 kg.
            Mass = Density / 10000 * CrossSectionArea;

            // Defaults give 200−12+5.5 = 193.5 mm of perimeter, which becomes 0.1935 m after the
            // division by 1000.
            SurfaceArea = 4 * LegLength - 2 * Thickness + RootRadius;
            SurfaceArea = SurfaceArea / 1000;

            // All three inertias use only LegLength and Thickness; the radii are ignored. With the
            // defaults, 125000·6/3 = 250000 mm⁴ and 750000/12 = 62500 mm⁴.
            InertiaX0 = LegLength * LegLength * LegLength * Thickness / 3;
            InertiaY0 = LegLength * LegLength * LegLength * Thickness / 12;
            // InertiaX and InertiaY always receive the same value (156250 mm⁴ with the defaults),
            // so their moduli and radii also match.
            InertiaY = InertiaX = 0.2083333333333333333 * LegLength * LegLength * LegLength * Thickness;

            // The axis sits at a quarter of the leg, 12.5 mm for a 50 mm leg, and the far edge is
            // the remaining 37.5 mm.
            NeutralAxisX1 = LegLength / 4;
            NeutralAxisX2 = LegLength - NeutralAxisX1;

            // Dividing by 10000 turns mm⁴ into cm⁴. For example, 250000 becomes 25, 62500 becomes
            // 6.25 and 156250 becomes 15.625.
            InertiaX0 = InertiaX0 / 10000;
            InertiaY0 = InertiaY0 / 10000;
            InertiaX = InertiaX / 10000;
            InertiaY = InertiaY / 10000;

            // These must be scaled to cm before the copies and divisions below, or the moduli
            // would mix mm and cm⁴.
            NeutralAxisX1 = NeutralAxisX1 / 10;
            NeutralAxisX2 = NeutralAxisX2 / 10;

            // The extreme fibre distances copy the already-scaled axis distances, so they equal
            // them exactly.
            ExtremeFiberX1 = NeutralAxisX1;
            ExtremeFiberX2 = NeutralAxisX2;

            // LegLength is still in mm here, hence the inline /10. With the defaults,
            // 25/(0.7071·5) ≈ 7.071 cm³.
            SectionModulusX0 = InertiaX0 / (0.7071 * LegLength / 10);
            // Defaults give 15.625/1.25 = 12.5 cm³ and, on the next line, 15.625/3.75 ≈ 4.167 cm³.
            // A zero LegLength gives 0/0, which yields NaN rather than an exception.
            SectionModulusX1 = SectionModulusY1 = InertiaX / NeutralAxisX1;
            SectionModulusX2 = SectionModulusY2 = InertiaX / NeutralAxisX2;
            // With the defaults, 6.25/(1.41421·1.25) ≈ 3.536 cm³.
            SectionModulusY0 = InertiaY0 / (1.41421 * ExtremeFiberX1);

            // cm⁴ over cm² gives cm, for example √(15.625/5.688) ≈ 1.657. A zero area makes these
            // NaN or infinite instead of throwing.
            RadiusOfGyrationX = Math.Sqrt(InertiaX / CrossSectionArea);
            RadiusOfGyrationX0 = Math.Sqrt(InertiaX0 / CrossSectionArea);
            RadiusOfGyrationY = Math.Sqrt(InertiaY / CrossSectionArea);
            RadiusOfGyrationY0 = Math.Sqrt(InertiaY0 / CrossSectionArea);

        }
        /// <summary>
        /// Called at the start of calculation. For any Material other than UserDefine, it
        /// overwrites Density with the value from MaterialDensity.
        /// </summary>
        public override void parameterCalculate()
        {
            if (Material != MaterialType.UserDefine)
            {
                Density = MaterialDensity.GetMaterialDensity(Material);
            }
        }
        /// <summary>
        /// Short form with only the area, mass and surface lines. It uses the same conversions as
        /// resultOutput but takes its text from DecryptWithKey51.
        /// </summary>
        public override List<string> simpleResultOutput()
        {
            List<string> lines = new List<string>();
            string areaUnit = UnitConversion.SectionAreaUnitStr;
            string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;
            string massUnit = UnitConversion.MassUnitStr;
            lines.Add(StringLookup.DecryptWithKey51("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(CrossSectionArea, LengthUnit.cm), false) + areaUnit + StringLookup.DecryptWithKey51("J7I="));
            lines.Add(StringLookup.DecryptWithKey51("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey51("ym0="));
            lines.Add(StringLookup.DecryptWithKey51("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(SurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey51("J7IvbQ=="));
            return lines;
        }
        public EqualAngleSteel()
        {
        }
    }
}
