/*
 * Computes only the cross-section area, mass and surface of an unequal-leg angle from millimetre
 * inputs. calculation refreshes Density first and then fills the three result fields, and both
 * output methods format the same three lines, because resultOutput simply returns
 * simpleResultOutput.
 */
using System.Collections.Generic;
using Algorithm;

namespace Algorithm
{
    public class UnequalAngleSteel : BasicClass
    {
        /// <summary>
        /// Geometry inputs in millimetres, as the divisions by 100 and 1000 in calculation assume.
        /// </summary>
        public double LongLeg=200;
        public double ShortLeg=125;
        public double Thickness=18;
        public double RootRadius=14;
        public double EdgeRadius=4.667;

        public double CrossSectionArea;//截面积
        public double Mass;//重量
        public double SurfaceArea;//表面积

        public MaterialType Material = MaterialType.Steel;
        public double Density = 7850;//密度

        /// <summary>
        /// No axis properties are computed for this shape, so the full report is the short one.
        /// </summary>
        public override List<string> resultOutput()
        {
            return simpleResultOutput();
        }
        public override List<string> simpleResultOutput()
        {
            List<string> lines = new List<string>();
            string areaUnit = UnitConversion.SectionAreaUnitStr;
            string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;
            string massUnit = UnitConversion.MassUnitStr;
            lines.Add(StringLookup.DecryptWithKey395("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(CrossSectionArea, LengthUnit.cm), false) + areaUnit + StringLookup.DecryptWithKey395("v7I="));
            lines.Add(StringLookup.DecryptWithKey395("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey395("Um0="));
            lines.Add(StringLookup.DecryptWithKey395("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(SurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey395("v7IvbQ=="));
            return lines;
        }

        public override void calculation()
        {
            parameterCalculate();
            // With the defaults, 18·307 = 5526 plus 0.215·(196−43.56) ≈ 32.77 gives ≈ 5558.8 mm²,
            // which is ≈ 55.59 cm² after dividing by 100. The mass on the next line is ≈
            // 0.785·55.59 ≈ 43.64 kg.
            CrossSectionArea = Thickness * (LongLeg+ ShortLeg - Thickness) + 0.215 * (RootRadius * RootRadius - 2 * EdgeRadius * EdgeRadius);
            CrossSectionArea = CrossSectionArea / 100;
            Mass = Density / 10000 * CrossSectionArea;

            // Defaults give 250+400−36+14 = 628 mm, stored as 0.628 m.
            SurfaceArea = 2 * ShortLeg+2*LongLeg-2*Thickness + RootRadius;
            SurfaceArea = SurfaceArea / 1000;
        }

        /// <summary>
        /// Density is taken from Material unless Material is UserDefine. Because calculation calls
        /// this first, the mass always uses the refreshed value.
        /// </summary>
        public override void parameterCalculate()
        {
            if (Material != MaterialType.UserDefine)
            {
                Density = MaterialDensity.GetMaterialDensity(Material);
            }
        }
    }
}
