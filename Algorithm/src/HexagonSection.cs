/*
 * Computes the area, mass, surface and axis properties of a hexagonal section from one millimetre
 * input, SideLength. calculation refreshes Density through parameterCalculate and then fills the
 * result fields in cm-based units. simpleResultOutput and resultOutput only format those fields
 * through UnitConversion and AngleFormatter, so they show zeros until calculation has run.
 */
using System;
using System.Collections.Generic;
using Algorithm;

namespace Algorithm
{
    public class HexagonSection : BasicClass
    {
        /// <summary>
        /// Single geometry input in millimetres; every derived value below is scaled from it.
        /// </summary>
        public double SideLength = 70;

        public double CrossSectionArea;//截面积
        public double Mass;//重量
        public double SurfaceArea;//表面积

        public double CentroidY;
        public double InertiaX;
        public double SectionModulusX;
        public double RadiusOfGyrationX;

        public double InertiaY;
        public double SectionModulusY;
        public double CentroidX;
        public double RadiusOfGyrationY;

        public MaterialType Material = MaterialType.Steel;
        public double Density = 7850;//密度

        /// <summary>
        /// Reports only the area, mass and surface lines. Each value is tagged with the unit it is
        /// stored in (cm² area, kg mass, metre surface) before conversion.
        /// </summary>
        public override List<string> simpleResultOutput()
        {
            List<string> lines = new List<string>();
            string areaUnit = UnitConversion.SectionAreaUnitStr;
            string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;
            string massUnit = UnitConversion.MassUnitStr;
            lines.Add(StringLookup.DecryptWithKey77("") +AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(CrossSectionArea, LengthUnit.cm), false) + areaUnit + StringLookup.DecryptWithKey77("DrI="));
            lines.Add(StringLookup.DecryptWithKey77("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey77("420="));
            lines.Add(StringLookup.DecryptWithKey77("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(SurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey77("DrIvbQ=="));
            return lines;
        }
        public HexagonSection()
        {
        }

        /// <summary>
        /// For any Material other than UserDefine, Density is overwritten here each time
        /// calculation runs.
        /// </summary>
        public override void parameterCalculate()
        {
            if (Material != MaterialType.UserDefine)
            {
                Density = MaterialDensity.GetMaterialDensity(Material);
            }
        }
        /// <summary>
        /// Must run before either output method. It converts mm results to cm-based units step by
        /// step, and Mass relies on Density having just been refreshed.
        /// </summary>
        public override void calculation()
        {
            parameterCalculate();
            // w is an intermediate length in mm used by the surface, centroid and inertia
            // formulas. For SideLength 70, w ≈ 40.41.
            double w = 0.57735 * SideLength;
            // For 70, 0.866·4900 ≈ 4243.4 mm², stored as ≈ 42.43 cm² after dividing by 100.
            CrossSectionArea = 0.866 * SideLength * SideLength;
            CrossSectionArea = CrossSectionArea / 100;
            // For example, 0.785·42.43 ≈ 33.31 kg per metre when Density is in kg/m³.
            Mass = (Density / 10000) * CrossSectionArea;

            // Six times w, 242.49 mm for the default, converted to 0.2425 m.
            SurfaceArea = 6 * w;
            SurfaceArea = SurfaceArea / 1000;

            // w stays in mm, so the /10 here gives cm (≈ 4.041 for the default).
            CentroidY = w / 10;
            // The /10000 is applied inline to reach cm⁴. For the default, 0.3125·66010·70/10000 ≈
            // 144.4 cm⁴, and the modulus below is ≈ 144.4/4.041 ≈ 35.73 cm³.
            InertiaX = 0.3125 * w * w * w * SideLength / 10000;
            SectionModulusX = InertiaX / CentroidY;
            RadiusOfGyrationX = Math.Sqrt(InertiaX / CrossSectionArea);

            // For the default this also comes to ≈ 144.4 cm⁴. The modulus below is then ≈
            // 144.4/3.5 ≈ 41.26 cm³, and both radii are ≈ 1.845 cm.
            InertiaY = 0.1041667 * w * SideLength * SideLength * SideLength / 10000;
            // Half of SideLength in cm, 3.5 for the default. A zero SideLength makes the moduli
            // 0/0, which yields NaN.
            CentroidX = SideLength / 2 / 10;
            SectionModulusY = InertiaY / CentroidX;
            RadiusOfGyrationY = Math.Sqrt(InertiaY / CrossSectionArea);
        }
        /// <summary>
        /// Full report: the area, mass and surface lines, a separator, then the distance, inertia,
        /// modulus and radius lines for each axis, ending with one more fixed line. Text fragments
        /// come from StringLookup.DecryptWithKey220.
        /// </summary>
        public override List<string> resultOutput()
        {
            List<string> lines = new List<string>();
            string areaUnit = UnitConversion.SectionAreaUnitStr;
            string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;
            string massUnit = UnitConversion.MassUnitStr;
            lines.Add(StringLookup.DecryptWithKey220(""));
            lines.Add(StringLookup.DecryptWithKey220("小T型钢主体参数结果：") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(CrossSectionArea, LengthUnit.cm), false) + areaUnit + StringLookup.DecryptWithKey220("/bI="));
            lines.Add(StringLookup.DecryptWithKey220("小T型钢主体参数结果：") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey220("EG0="));
            lines.Add(StringLookup.DecryptWithKey220("小T型钢主体参数结果：") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(SurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey220("/bIvbQ=="));
            lines.Add(StringLookup.DecryptWithKey220("NeKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlA=="));
            lines.Add(StringLookup.DecryptWithKey220(""));
            // Every property line shares this unit string. Inertias, moduli and distances each use
            // their own UnitConversion call, all told the stored unit is cm.
            string propertyUnit = UnitConversion.SectionPropertyUnitStr;
            lines.Add(StringLookup.DecryptWithKey220("Cx距离 y:") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(CentroidY, LengthUnit.cm), false) + propertyUnit);
            lines.Add(StringLookup.DecryptWithKey220("—— Ix:") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(InertiaX, LengthUnit.cm), false)+ propertyUnit + StringLookup.DecryptWithKey220("YTQ="));
            lines.Add(StringLookup.DecryptWithKey220("Cx距离 Wx:") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(SectionModulusX, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey220("/bM="));
            lines.Add(StringLookup.DecryptWithKey220("回转半径 ix:") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(RadiusOfGyrationX, LengthUnit.cm), false)+ propertyUnit);
            lines.Add(StringLookup.DecryptWithKey220("Cy距离 x:") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(CentroidX, LengthUnit.cm), false) + propertyUnit);
            lines.Add(StringLookup.DecryptWithKey220("—— Iy:") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(InertiaY, LengthUnit.cm), false)+ propertyUnit + StringLookup.DecryptWithKey220("YTQ="));
            lines.Add(StringLookup.DecryptWithKey220("Cy距离 Wy:") + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(SectionModulusY, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey220("/bM="));
            lines.Add(StringLookup.DecryptWithKey220("回转半径 iy:") + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(RadiusOfGyrationY, LengthUnit.cm), false)+ propertyUnit);
            lines.Add(StringLookup.DecryptWithKey220("NeWKm+WtpueJueaAp+WQq+S5ieWPr+eCueWHu+W4ruWKqeWbvueJh+afpeeciw=="));
            return lines;
        }
    }
}
