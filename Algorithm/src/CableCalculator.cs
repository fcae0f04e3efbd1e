/*
 * Computes an approximate mass and minimum breaking force for a wire rope and returns them as
 * text. The inputs are a 1-based structure index, a core type, a tensile grade and a diameter.
 * Each formatting call first rebuilds the 28-row coefficient table through LoadCoefficients. It
 * then picks a row by structure index and columns by core type, multiplies by diameter squared and
 * rounds with RoundValue. The results go into ResultMass and ResultTension before the string is
 * built around them. FormatCableResult and FormatCableSummary run the same steps.
 */
using System;
using System.Collections.Generic;

namespace Algorithm
{
    public class CableCalculator
    {
        /// <summary>
        /// Chooses the coefficient columns that are read. NaturalFiberCore, SyntheticFiberCore and
        /// CompositeCore use mass columns 0, 1 and 2 with tension column 5. SolidPolymerCore reuses
        /// columns 2 and 5, SteelCore and IndependentSteelCore both use 3 and 6, and
        /// SteelWireStrandCore uses 4 and 7.
        /// </summary>
        public enum CoreType
        {
            NaturalFiberCore,
            SyntheticFiberCore,
            CompositeCore,
            SolidPolymerCore,
            SteelCore,
            IndependentSteelCore,
            SteelWireStrandCore
        }
        /// <summary>
        /// Holds one 8-element row per structure, and row i serves structureIndex i+1. Going by the
        /// switch, columns 0 to 4 are mass factors and 5 to 7 are tension factors. The list is
        /// empty until LoadCoefficients runs.
        /// </summary>
        List<double[]> coefficients;

        /// <summary>
        /// Last computed mass, already rounded; each formatting call overwrites it, so callers can
        /// read the number after taking the text.
        /// </summary>
        public double ResultMass;
        public double ResultTension;  //最小破断力换算
        /// <summary>
        /// Picks decimal places by magnitude: below 10 keeps two, below 100 one, below 1000 none,
        /// and from 1000 up it rounds to the nearest ten. For example 70.56 gives 70.6 and 1234.5
        /// gives 1230. Zero and negative inputs fall in the first branch. Math.Round rounds half to
        /// even by default, so 0.125 gives 0.12.
        /// </summary>
        public static double RoundValue(double value)
        {
            //保留三位有效数字
            double result = 0;
            if (value / 10 < 1)
                result = Math.Round(value, 2);
            else if (value / 100 < 1)
                result = Math.Round(value, 1);
            else if (value / 1000 < 1)
                result = Math.Round(value, 0);
            else
                result = Math.Round(value / 10, 0) * 10;
            return result;
        }

      /// <summary>
      /// Uses the same branches and thresholds as RoundValue, so both return equal results for any
      /// input.
      /// </summary>
      public static double RoundForDisplay(double value)
        {
            //保留三位有效数字
            double result = 0;
            if (value / 10 < 1)
                result = Math.Round(value, 2);
            else if (value / 100 < 1)
                result = Math.Round(value, 1);
            else if (value / 1000 < 1)
                result = Math.Round(value, 0);
            else
                result = Math.Round(value / 10, 0) * 10;
            return result;
        }
        #region 核心结构类型 （规则捻制）
        /// <summary>
        /// structureIndex must be 1 to 28 because it becomes a 0-based row of the 28-row table; any
        /// other value makes the List indexer throw ArgumentOutOfRangeException.
        /// </summary>
        public String FormatCableResult(int structureIndex, CoreType coreType, double tensileGrade, double diameter, double minDiameter, double maxDiameter)
        {

            // Refilling the table here makes the list, left empty by the constructor, ready before
            // any lookup.
            LoadCoefficients();
            // Structure 25 ignores coreType: mass takes column 4 of row 24 (0.460), and tension
            // uses a fixed factor chosen by grade. Example with diameter 10 and grade 1960: mass
            // 0.460*100 = 46, and tension 0.36*100*1960/1000 = 70.56, rounded to 70.6.
            if (structureIndex == 25)
            {
                ResultMass = coefficients[structureIndex - 1][4] * diameter * diameter;

                // Grades up to and including 1960 take 0.36, and higher grades take 0.35.
                if (tensileGrade <= 1960)
                    ResultTension = 0.36 * diameter * diameter * tensileGrade / 1000;
                else
                    ResultTension = 0.35 * diameter * diameter * tensileGrade / 1000;
            }
            else
            {
                // Turns the 1-based index into a row number by changing the parameter itself, only
                // in this branch.
                structureIndex = structureIndex - 1;
                // A coreType outside the seven named members matches no case, so the fields keep
                // the previous call's values, or 0 on a new instance. A zero in the chosen column
                // makes that result 0.
                switch (coreType)
                {
                    case CoreType.NaturalFiberCore:
                        ResultMass = coefficients[structureIndex][0] * diameter * diameter;
                        ResultTension = coefficients[structureIndex][5] * diameter * diameter * tensileGrade / 1000;
                        break;
                    case CoreType.SyntheticFiberCore:
                        ResultMass = coefficients[structureIndex][1] * diameter * diameter;
                        ResultTension = coefficients[structureIndex][5] * diameter * diameter * tensileGrade / 1000;
                        break;
                    case CoreType.CompositeCore:
                        ResultMass = coefficients[structureIndex][2] * diameter * diameter;
                        ResultTension = coefficients[structureIndex][5] * diameter * diameter * tensileGrade / 1000;
                        break;
                    case CoreType.SolidPolymerCore:
                        ResultMass = coefficients[structureIndex][2] * diameter * diameter;
                        ResultTension = coefficients[structureIndex][5] * diameter * diameter * tensileGrade / 1000;
                        break;
                    case CoreType.SteelCore:
                        ResultMass = coefficients[structureIndex][3] * diameter * diameter;
                        ResultTension = coefficients[structureIndex][6] * diameter * diameter * tensileGrade / 1000;
                        break;
                    case CoreType.IndependentSteelCore:
                        ResultMass = coefficients[structureIndex][3] * diameter * diameter;
                        ResultTension = coefficients[structureIndex][6] * diameter * diameter * tensileGrade / 1000;
                        break;
                    case CoreType.SteelWireStrandCore:
                        ResultMass = coefficients[structureIndex][4] * diameter * diameter;
                        ResultTension = coefficients[structureIndex][7] * diameter * diameter * tensileGrade / 1000;
                        break;
                }
            }
            // Rounding comes before ToString, so the returned text and the fields show the same
            // numbers.
            ResultMass = RoundValue(ResultMass);
            ResultTension = RoundValue(ResultTension);

            //报警
            string str = "";
            // The bounds are inclusive, so a diameter equal to either bound adds no warning. The
            // values are still computed and returned when the warning is added.
            if (diameter < minDiameter || diameter > maxDiameter)
            {
                str = str + StringLookup.DecryptWithKey426("");
            }
            // Each value sits between two fragments from StringLookup.DecryptWithKey426, and
            // double.ToString formats it with the current culture.
            str = str + StringLookup.DecryptWithKey426("") + ResultMass.ToString() + StringLookup.DecryptWithKey426("");
            str = str + StringLookup.DecryptWithKey426("") + ResultTension.ToString() + StringLookup.DecryptWithKey426("");
            return str;


        }
        #endregion

        /// <summary>
        /// Only allocates the list; LoadCoefficients adds the rows on each formatting call.
        /// </summary>
        public CableCalculator()
        {
            coefficients = new List<double[]>();
        }
        /// <summary>
        /// Same computation, structure-25 case, inclusive diameter check and output layout as
        /// FormatCableResult.
        /// </summary>
        public String FormatCableSummary(int structureIndex, CoreType coreType, double tensileGrade, double diameter, double minDiameter, double maxDiameter)
        {
            LoadCoefficients();
            if (structureIndex == 25)
            {
                ResultMass = coefficients[structureIndex - 1][4] * diameter * diameter;

                if (tensileGrade <= 1960)
                    ResultTension = 0.36 * diameter * diameter * tensileGrade / 1000;
                else
                    ResultTension = 0.35 * diameter * diameter * tensileGrade / 1000;
            }
            else
            {
                structureIndex = structureIndex - 1;
                switch (coreType)
                {
                    case CoreType.NaturalFiberCore:
                        ResultMass = coefficients[structureIndex][0] * diameter * diameter;
                        ResultTension = coefficients[structureIndex][5] * diameter * diameter * tensileGrade / 1000;
                        break;
                    case CoreType.SyntheticFiberCore:
                        ResultMass = coefficients[structureIndex][1] * diameter * diameter;
                        ResultTension = coefficients[structureIndex][5] * diameter * diameter * tensileGrade / 1000;
                        break;
                    case CoreType.CompositeCore:
                        ResultMass = coefficients[structureIndex][2] * diameter * diameter;
                        ResultTension = coefficients[structureIndex][5] * diameter * diameter * tensileGrade / 1000;
                        break;
                    case CoreType.SolidPolymerCore:
                        ResultMass = coefficients[structureIndex][2] * diameter * diameter;
                        ResultTension = coefficients[structureIndex][5] * diameter * diameter * tensileGrade / 1000;
                        break;
                    case CoreType.SteelCore:
                        ResultMass = coefficients[structureIndex][3] * diameter * diameter;
                        ResultTension = coefficients[structureIndex][6] * diameter * diameter * tensileGrade / 1000;
                        break;
                    case CoreType.IndependentSteelCore:
                        ResultMass = coefficients[structureIndex][3] * diameter * diameter;
                        ResultTension = coefficients[structureIndex][6] * diameter * diameter * tensileGrade / 1000;
                        break;
                    case CoreType.SteelWireStrandCore:
                        ResultMass = coefficients[structureIndex][4] * diameter * diameter;
                        ResultTension = coefficients[structureIndex][7] * diameter * diameter * tensileGrade / 1000;
                        break;
                }
            }
            ResultMass = RoundValue(ResultMass);
            ResultTension = RoundValue(ResultTension);


            string str = "";
            if (diameter < minDiameter || diameter > maxDiameter)
            {
                str = str + StringLookup.DecryptWithKey426("");//报警：输入绳径超出此结构类型的绳径范围
            }
            str = str + StringLookup.DecryptWithKey426("") + ResultMass.ToString() + StringLookup.DecryptWithKey426("");
            str = str + StringLookup.DecryptWithKey426("") + ResultTension.ToString() + StringLookup.DecryptWithKey426("");//钢丝绳近似最小破断入力为
            return str;
        }
        /// <summary>
        /// Clears before adding, so repeated calls keep exactly 28 rows; the nth Add serves
        /// structureIndex n.
        /// </summary>
        void LoadCoefficients()
        {
            coefficients.Clear();

            // Rows 1 to 4 carry only the steel-core factors in columns 3 and 6, so other core
            // types read 0.
            coefficients.Add(new double[] { 0, 0, 0, 0.522, 0, 0, 0.54, 0 });
            coefficients.Add(new double[] { 0, 0, 0, 0.507, 0, 0, 0.53, 0 });
            coefficients.Add(new double[] { 0, 0, 0, 0.501, 0, 0, 0.49, 0 });
            coefficients.Add(new double[] { 0, 0, 0, 0.487, 0, 0, 0.51, 0 });
            coefficients.Add(new double[] { 0.351,0.342,0.363 ,0.387,0.396, 0.332, 0.359,0.388 });
            coefficients.Add(new double[] { 0.351, 0.342, 0.363, 0.400, 0.381, 0.307, 0.332, 0.362 });
            coefficients.Add(new double[] { 0.251,0.245,0.260,0, 0, 0.209, 0, 0 });
            coefficients.Add(new double[] { 0.200,0.195,0.207, 0,0,0.180,0,0});
            coefficients.Add(new double[] { 0.346, 0.337, 0.358, 0.400, 0.381, 0.295, 0.319, 0.346 });
            coefficients.Add(new double[] { 0.361, 0.352, 0.374, 0.398,0, 0.283, 0.306, 0 });
            coefficients.Add(new double[] { 0.380,0.371,0.393 ,0.418,0, 0.330, 0.356,0});
            coefficients.Add(new double[] { 0.331,0.323,0.343, 0,0, 0.291, 0,0});
            coefficients.Add(new double[] { 0.405,0.395,0.419 ,0.429, 0, 0.360, 0.382, 0 });
            coefficients.Add(new double[] { 0.372, 0, 0 ,0,0, 0.331, 0,0});
            coefficients.Add(new double[] { 0.405, 0.395, 0.419, 0.429, 0, 0.324, 0.3438, 0 });
            coefficients.Add(new double[] { 0.417,0.407,0.432 ,0.442,0, 0.371, 0.393,0});
            coefficients.Add(new double[] { 0.410,0.400,0.424, 0,0, 0.362, 0,0});
            coefficients.Add(new double[] { 0.410,0.400,0.424, 0,0, 0.351, 0,0});
            coefficients.Add(new double[] { 0.327,0.319,0.338,0.391,0.464, 0.291, 0.359,0.404 });
            coefficients.Add(new double[] { 0.357, 0.348, 0.369, 0.435, 0, 0.293, 0.346, 0 });
            coefficients.Add(new double[] { 0.356, 0.347, 0.368, 0.420, 0, 0.261,0.310,0});

            // Structure 22 likewise has only steel-core factors.
            coefficients.Add(new double[] { 0, 0,0, 0.470, 0, 0, 0.360,0});


            coefficients.Add(new double[] { 0.390, 0.380,0.404 ,0,0.430,0.310, 0 ,0.328});
            coefficients.Add(new double[] { 0.400, 0.390, 0.414, 0, 0.430, 0.308, 0, 0.318 });

            // Structure 25's row: only column 4 is read, because its tension uses the fixed
            // factors.
            coefficients.Add(new double[] { 0,0, 0 ,0,0.460,0, 0,0.360});


            // Structures 26 to 28 fill only the fiber and composite columns, so steel core types
            // read 0.
            coefficients.Add(new double[] { 0.410, 0.400, 0.424, 0, 0, 0.360, 0, 0 });
            coefficients.Add(new double[] { 0.410, 0.400, 0.424, 0, 0, 0.360, 0, 0 });
            coefficients.Add(new double[] { 0.410, 0.402, 0.424, 0, 0, 0.360, 0, 0 });
        }
    }
}
