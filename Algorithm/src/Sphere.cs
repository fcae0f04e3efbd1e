/*
 * Computes the mass and surface area of a solid sphere from its diameter D in mm, and formats them
 * as two display lines. calculation and RecalculateSolid refresh Density and then store Mass and
 * SurfaceArea. resultOutput, GetSimpleOutput and BuildSolidSphereSummary give the same two lines
 * as simpleResultOutput.
 */
namespace Algorithm {
    using System.Collections.Generic;

    public class Sphere : BasicClass {
        public override List<string> simpleResultOutput() {
            List<string> lines = new List<string>();
            string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;
            string massUnit = UnitConversion.MassUnitStr;
            lines.Add(StringLookup.DecryptWithKey187("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey187("aOS4qg=="));
            lines.Add(StringLookup.DecryptWithKey187("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey187("hbIv5Liq"));
            return lines;
        }

        public double D = 500;

        public MaterialType Material = MaterialType.Steel;

        public double Density = 7850;

        public double Mass;

        public double SurfaceArea;

        /// <summary>
        /// Replaces Density with the table value for Material unless Material is UserDefine.
        /// </summary>
        public override void parameterCalculate() {
            if (this.Material != MaterialType.UserDefine) {
                this.Density = MaterialDensity.GetMaterialDensity(this.Material);
            }
        }

        public virtual List<string> BuildSolidSphereSummary() {
            List<string> lines = new List<string>();
            string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;
            string massUnit = UnitConversion.MassUnitStr;
            lines.Add(StringLookup.DecryptWithKey187("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey187("aOS4qg=="));
            lines.Add(StringLookup.DecryptWithKey187("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey187("hbIv5Liq"));
            return lines;
        }

        public override void calculation() {
            this.parameterCalculate();
            // D³/8 is the radius cubed: 250³ = 15,625,000 mm³. Multiplied by 4.18879 and divided
            // by 1e9, this gives about 0.06545 m³, so Mass ≈ 513.8 with Density 7850.
            double volume = 4.1887902047863905 * (this.D * this.D * this.D / 8) / 1000000000;
            this.Mass = this.Density * volume;
            // π·D²/1e6 gives 0.7854 for D = 500.
            this.SurfaceArea = System.Math.PI * this.D * this.D / 1000000;
        }

        public override List<string> resultOutput() {
            return this.simpleResultOutput();
        }

        /// <summary>
        /// Performs the same steps as calculation and writes the same fields.
        /// </summary>
        public virtual void RecalculateSolid() {
            this.parameterCalculate();
            double volume = 4.1887902047863905 * (this.D * this.D * this.D / 8) / 1000000000;
            this.Mass = this.Density * volume;
            this.SurfaceArea = System.Math.PI * this.D * this.D / 1000000;
        }

        public virtual void UpdateDensity() {
            if (this.Material != MaterialType.UserDefine) {
                this.Density = MaterialDensity.GetMaterialDensity(this.Material);
            }
        }

        public virtual List<string> GetSimpleOutput() {
            return this.simpleResultOutput();
        }
    }
}
