/*
 * Computes the mass and outer surface area of a hollow sphere from its outer diameter D and wall
 * thickness t, both in mm, and formats them as two display lines. calculation and Recalculate
 * refresh Density and take the shell volume as the outer ball minus the inner one. resultOutput,
 * GetSimpleOutput and BuildHollowSphereSummary then give the same two lines from the stored
 * fields.
 */
namespace Algorithm {
    using System.Collections.Generic;

    public class HollowSphere : BasicClass {
        public override void parameterCalculate() {
            if (this.Material != MaterialType.UserDefine) {
                this.Density = MaterialDensity.GetMaterialDensity(this.Material);
            }
        }

        public virtual void UpdateDensity() {
            if (this.Material != MaterialType.UserDefine) {
                this.Density = MaterialDensity.GetMaterialDensity(this.Material);
            }
        }

        public virtual List<string> BuildHollowSphereSummary() {
            List<string> lines = new List<string>();
            string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;
            string massUnit = UnitConversion.MassUnitStr;
            lines.Add(StringLookup.DecryptWithKey119("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey119("euS4qg=="));
            lines.Add(StringLookup.DecryptWithKey119("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey119("l7Iv5Liq"));
            return lines;
        }

        public override List<string> simpleResultOutput() {
            List<string> lines = new List<string>();
            string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;
            string massUnit = UnitConversion.MassUnitStr;
            lines.Add(StringLookup.DecryptWithKey119("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey119("euS4qg=="));
            lines.Add(StringLookup.DecryptWithKey119("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey119("l7Iv5Liq"));
            return lines;
        }

        /// <summary>
        /// Performs the same steps as calculation and writes the same fields.
        /// </summary>
        public virtual void Recalculate() {
            this.parameterCalculate();
            double innerRadius = this.D / 2 - this.t;
            double volume = 4.1887902047863905 * (this.D * this.D * this.D / 8 - innerRadius * innerRadius * innerRadius) / 1000000000;
            this.Mass = this.Density * volume;
            this.SurfaceArea = System.Math.PI * this.D * this.D / 1000000;
        }

        public virtual List<string> GetSimpleOutput() {
            return this.simpleResultOutput();
        }

        public override List<string> resultOutput() {
            return this.simpleResultOutput();
        }

        public override void calculation() {
            this.parameterCalculate();
            // Inner radius in mm: 250 − 20 = 230 for the defaults.
            double innerRadius = this.D / 2 - this.t;
            // D³/8 is the outer radius cubed, so the bracket is 250³ − 230³ = 3,458,000 mm³.
            // Multiplied by 4.18879 and divided by 1e9, this gives about 0.01448 m³, so Mass ≈
            // 113.7 with Density 7850.
            double volume = 4.1887902047863905 * (this.D * this.D * this.D / 8 - innerRadius * innerRadius * innerRadius) / 1000000000;
            this.Mass = this.Density * volume;
            // Outer surface only: π·500²/1e6 ≈ 0.7854 for the defaults.
            this.SurfaceArea = System.Math.PI * this.D * this.D / 1000000;
        }

        public double D = 500;

        public double t = 20;

        public MaterialType Material = MaterialType.Steel;

        public double Density = 7850;

        public double Mass;

        public double SurfaceArea;
    }
}
