/*
 * Computes the mass and one-face area of a flat plate from length L, width B and thickness t, and
 * formats them as two display lines. calculation and RecalculatePlate refresh Density and then
 * write Mass and SurfaceArea, which every output method reads.
 */
namespace Algorithm {
    using System.Collections.Generic;

    public class Plate : BasicClass {
        /// <summary>
        /// L and B are multiplied straight into SurfaceArea, which is output as metres, while t is
        /// divided by 1000. So t is taken in mm against L and B in m.
        /// </summary>
        public double L = 2;

        public double B = 0.5;

        public double t = 20;

        public MaterialType Material = MaterialType.Steel;

        public double Density = 7850;

        public double Mass;

        public double SurfaceArea;

        /// <summary>
        /// Returns the same two lines as simpleResultOutput.
        /// </summary>
        public override List<string> resultOutput() {
            return this.simpleResultOutput();
        }

        public virtual List<string> BuildPlateSummary() {
            List<string> lines = new List<string>();
            string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;
            string massUnit = UnitConversion.MassUnitStr;
            lines.Add(StringLookup.DecryptWithKey29B("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey29B(""));
            lines.Add(StringLookup.DecryptWithKey29B("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey29B("xLIv5Z2X"));
            return lines;
        }

        public override List<string> simpleResultOutput() {
            List<string> lines = new List<string>();
            string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;
            string massUnit = UnitConversion.MassUnitStr;
            lines.Add(StringLookup.DecryptWithKey29B("") + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(this.Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey29B(""));
            lines.Add(StringLookup.DecryptWithKey29B("") + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(this.SurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey29B("xLIv5Z2X"));
            return lines;
        }

        public override void calculation() {
            this.parameterCalculate();
            // 2 × 0.5 × 20/1000 = 0.02 for the defaults, so Mass = 7850 × 0.02 = 157.
            double volume = this.L * this.B * this.t / 1000;
            this.Mass = this.Density * volume;
            // One face only: L·B = 1 for the defaults.
            this.SurfaceArea = this.L * this.B;
        }

        public virtual void UpdateDensity() {
            if (this.Material != MaterialType.UserDefine) {
                this.Density = MaterialDensity.GetMaterialDensity(this.Material);
            }
        }

        /// <summary>
        /// Performs the same steps as calculation and writes the same fields.
        /// </summary>
        public virtual void RecalculatePlate() {
            this.parameterCalculate();
            double volume = this.L * this.B * this.t / 1000;
            this.Mass = this.Density * volume;
            this.SurfaceArea = this.L * this.B;
        }

        public virtual List<string> GetSimpleOutput() {
            return this.simpleResultOutput();
        }

        public override void parameterCalculate() {
            if (this.Material != MaterialType.UserDefine) {
                this.Density = MaterialDensity.GetMaterialDensity(this.Material);
            }
        }
    }
}
