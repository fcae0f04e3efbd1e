/*
 * Computes steel weights from dimensions and density, and builds text readouts for them. The Calc
 * methods take a round-pipe weight per length, π·density·(outerDiameter −
 * wallThickness)·wallThickness/1000, and multiply it by a coefficient. That coefficient comes from
 * an Interpolator loaded with a fixed X grid and a Y table chosen by the int type, and it is
 * queried at wallThickness. The Format methods run the same table lookup without any weight and
 * return text holding the thickness and coefficient. Plate helpers either scale area by thickness
 * and density or pass length·width to UnitConversion.ConvertMass. Each lookup builds a fresh
 * Interpolator inside its own call, so nothing is shared between calls and no call order is
 * required.
 */
using System;

namespace Algorithm
{
    /// <summary>
    /// The tables use three X grids. Section methods use a 34-point grid from 1.2 to 20. Bar
    /// methods use one of two 30-point grids from 2 to 20: one steps 2, 2.2, 2.5, 2.8…, the other
    /// 2, 2.2, 2.3, 2.5, 2.8, 2.9…. Every method carries its own copy of the arrays, so a changed
    /// grid or table has to be edited in each method that uses it.
    /// </summary>
    public static class SteelWeightCalculator
    {
        /// <summary>
        /// Builds a readout for a length × width input, holding the two inputs, a mass from
        /// PlateMassByArea and the product divided by 1000.
        /// </summary>
        public static string DescribeSteelPlateMass(double length, double width)//钢板钢卷理重计算
        {
            // The mass is whatever UnitConversion.ConvertMass returns for the raw product
            // length·width in kg, so any unit change happens in UnitConversion, not here.
            double mass = PlateMassByArea(length, width);
            // This value skips UnitConversion and just divides the product by 1000; for length 3
            // and width 500 the product is 1500 and this gives 1.5.
            double tons = ((length * width) / 1000);
            // Both numbers pass through AngleFormatter.FormatNumber with true, while length and
            // width use plain double.ToString(), which follows the current culture's decimal
            // separator.
            return StringLookup.DecryptWithKey301("") + length.ToString() + StringLookup.DecryptWithKey301("bg==") + width.ToString() + StringLookup.DecryptWithKey301("HD0=") + AngleFormatter.FormatNumber(mass, true) + UnitConversion.MassUnitStr +  StringLookup.DecryptWithKey301("HD0=") + AngleFormatter.FormatNumber(tons, true) + StringLookup.DecryptWithKey301("85Co");
        }

        /// <summary>
        /// Returns the pipe weight per length scaled by a thickness-dependent coefficient, which is
        /// also returned through the out parameter. With outerDiameter 100, wallThickness 5 and
        /// type 1, the base weight is about 11.714. The type 1 table pairs 5 with 1.025, so if
        /// InterpolateValue returns the paired entry at an exact grid point, the result is about
        /// 12.007.
        /// </summary>
        public static double CalcSectionWeightA(out double coefficient,int type,double outerDiameter,double wallThickness,double density=7.85 )
        {
            // The base weight is computed before the table lookup and does not depend on type.
            double weight = PipeWeightPerMeter(outerDiameter, wallThickness, density);
            Interpolator interpolator =new Interpolator();
            // Section grid of 34 ascending thicknesses; each Y table below also has 34 entries,
            // matched to these X values by position.
            interpolator.SetXValues(new double[]{ 1.2,1.4,1.5,1.6,1.8,2,2.2,2.5,2.8,3,3.2,3.5,3.8,4,4.2,4.5,4.8,5,5.4,5.6,6,6.5,7,8,9,10,11,12,12.7,13,14.2,16,17.5,20});
            // Only types 1, 2 and 3 load a Y table; any other value leaves the interpolator with X
            // values but no Y values before InterpolateValue runs. At 1.2 the three tables give
            // 1.106, 1.085 and 1.064.
            switch (type)
			{
			case 1:
			    interpolator.SetYValues(new double[] { 1.106, 1.091, 1.085, 1.080, 1.071, 1.064, 1.058, 1.051, 1.045, 1.042, 1.04, 1.036, 1.034, 1.032, 1.030, 1.028, 1.027, 1.025, 1.024, 1.023, 1.021, 1.020, 1.018, 1.016, 1.014, 1.013, 1.012, 1.011, 1.010, 1.010, 1.009, 1.008, 1.007, 1.006 });
			    break;
			case 2:
                interpolator.SetYValues(new double[] { 1.085, 1.073, 1.068, 1.064, 1.057, 1.051, 1.046, 1.041, 1.036, 1.034, 1.032, 1.029, 1.027, 1.025, 1.024, 1.023, 1.021, 1.020, 1.019, 1.018, 1.017, 1.016, 1.015, 1.013, 1.011, 1.010, 1.009, 1.008, 1.008, 1.008, 1.007, 1.006, 1.006, 1.005 });
			    break;
			case 3:
                interpolator.SetYValues(new double[] { 1.064, 1.055, 1.051, 1.048, 1.042, 1.038, 1.035, 1.031, 1.027, 1.025, 1.024, 1.022, 1.020, 1.019, 1.018, 1.017, 1.016, 1.015, 1.014, 1.014, 1.013, 1.012, 1.011, 1.010, 1.008, 1.008, 1.007, 1.006, 1.006, 1.006, 1.005, 1.005, 1.004, 1.004 });
			    break;
		    }
		    // The lookup key is wallThickness, not outerDiameter, so two pipes of equal wall get
		    // the same coefficient whatever their size. The out parameter is written here so the
		    // caller receives it together with the return value.
		    coefficient = interpolator.InterpolateValue(wallThickness);
		    return weight * coefficient;
        }

        /// <summary>
        /// 材料密度
        /// </summary>
        public static double SteelDensityByGrade(int code)//材料密度
        {
            // Maps a density code to a fixed density: 0→7.85, 1→7.82, 2→7.93, 3→7.98. Any other
            // code returns 0, and since density is a plain factor in every weight formula here,
            // feeding that 0 in gives a weight of 0. SteelDensityByCode holds the same mapping.
            switch (code)
            {
                case 0:
                    return 7.85;
                case 1:
                    return 7.82;
                case 2:
                    return 7.93;
                case 3:
                    return 7.98;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Uses the same base formula, section grid and three Y tables as CalcSectionWeightA, so
        /// for equal arguments both return the same weight and coefficient.
        /// </summary>
        public static double CalcSectionWeightB(out double coefficient, int type, double outerDiameter, double wallThickness, double density = 7.85)
        {
            double weight = PipeWeightPerMeter(outerDiameter, wallThickness, density);
            Interpolator interpolator = new Interpolator();
            interpolator.SetXValues(new double[]{ 1.2,1.4,1.5,1.6,1.8,2,2.2,2.5,2.8,3,3.2,3.5,3.8,4,4.2,4.5,4.8,5,5.4,5.6,6,6.5,7,8,9,10,11,12,12.7,13,14.2,16,17.5,20});
            switch (type)
			{
			case 1:
			    interpolator.SetYValues(new double[] { 1.106, 1.091, 1.085, 1.080, 1.071, 1.064, 1.058, 1.051, 1.045, 1.042, 1.04, 1.036, 1.034, 1.032, 1.030, 1.028, 1.027, 1.025, 1.024, 1.023, 1.021, 1.020, 1.018, 1.016, 1.014, 1.013, 1.012, 1.011, 1.010, 1.010, 1.009, 1.008, 1.007, 1.006 });
			    break;
			case 2:
			    interpolator.SetYValues(new double[] { 1.085, 1.073, 1.068, 1.064, 1.057, 1.051, 1.046, 1.041, 1.036, 1.034, 1.032, 1.029, 1.027, 1.025, 1.024, 1.023, 1.021, 1.020, 1.019, 1.018, 1.017, 1.016, 1.015, 1.013, 1.011, 1.010, 1.009, 1.008, 1.008, 1.008, 1.007, 1.006, 1.006, 1.005 });
			    break;
			case 3:
			    interpolator.SetYValues(new double[] { 1.064, 1.055, 1.051, 1.048, 1.042, 1.038, 1.035, 1.031, 1.027, 1.025, 1.024, 1.022, 1.020, 1.019, 1.018, 1.017, 1.016, 1.015, 1.014, 1.014, 1.013, 1.012, 1.011, 1.010, 1.008, 1.008, 1.007, 1.006, 1.006, 1.006, 1.005, 1.005, 1.004, 1.004 });
			    break;
		    }
		   // Coefficient is taken at wallThickness and then multiplies the pipe weight, as in
		   // CalcSectionWeightA.
		   coefficient = interpolator.InterpolateValue(wallThickness);
		    return weight * coefficient;

        }

        /// <summary>
        /// Bar variant using the first 30-point grid and only types 1 and 2. With outerDiameter
        /// 100, wallThickness 5 and type 1, the table pairs 5 with 1.015, so an exact-point lookup
        /// gives about 11.714 × 1.015 ≈ 11.890.
        /// </summary>
        public static double CalcBarWeightA(out double coefficient, int type, double outerDiameter, double wallThickness, double density = 7.85)
        {
            double weight = PipeWeightPerMeter(outerDiameter,wallThickness,density);
            Interpolator interpolator = new Interpolator();
            // The trailing comma in the initializer adds no element; the grid has 30 values,
            // matching the 30 entries of each Y table.
            interpolator.SetXValues(new double[] { 2, 2.2, 2.5, 2.8, 3, 3.2, 3.5, 4, 4.5, 5, 5.5, 6, 6.5, 7, 7.5, 8, 8.5, 9, 9.5, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, });
            // Only types 1 and 2 set Y values here; type 3, which the section methods accept, sets
            // none.
            switch (type)
            {
                case 1:
                    interpolator.SetYValues(new double[] { 1.038, 1.035, 1.031, 1.027, 1.025, 1.024, 1.022, 1.019, 1.017, 1.015, 1.014, 1.013, 1.012, 1.011, 1.010, 1.010, 1.009, 1.008, 1.008, 1.008, 1.007, 1.006, 1.006, 1.005, 1.005, 1.005, 1.004, 1.004, 1.004, 1.004, });
                    break;
                case 2:
                    interpolator.SetYValues(new double[] { 1.064, 1.058, 1.051, 1.045, 1.042, 1.040, 1.036, 1.032, 1.028, 1.025, 1.023, 1.021, 1.020, 1.018, 1.017, 1.016, 1.015, 1.014, 1.013, 1.013, 1.012, 1.011, 1.010, 1.009, 1.008, 1.008, 1.007, 1.007, 1.007, 1.006, });
                    break;
            }
            coefficient = interpolator.InterpolateValue(wallThickness);
            return weight * coefficient;
        }

        /// <summary>
        /// Bar variant on the second grid, which adds points such as 2.3, 2.9, 5.4, 12.5 and 14.2.
        /// At points present in both grids, for example 3, 5, 10 and 20, the two sets of tables
        /// hold the same coefficients.
        /// </summary>
        public static double CalcBarWeightB(out double coefficient, int type, double outerDiameter, double wallThickness,double density =7.85)
        {
            double weight = PipeWeightPerMeter(outerDiameter, wallThickness, density);
            Interpolator interpolator = new Interpolator();
            // Second 30-point grid; keep it aligned element by element with the two Y tables
            // below.
            interpolator.SetXValues(new double[] { 2,2.2,2.3,2.5,2.8,2.9,3,3.2,3.5,3.6,3.8,4,4.5,5,5.4,5.5,5.6,6,6.3,7,7.1,8,8.8,10,11,12.5,14.2,16,17.5,20, });
            switch (type)
            {
                case 1:
                    interpolator.SetYValues(new double[]{ 1.038,1.035,1.033,1.031,1.027,1.026,1.025,1.024,1.022,1.021,1.020,1.019,1.017,1.015,1.014,1.014,1.014,1.013,1.012,1.011,1.011,1.010,1.009,1.008,1.007,1.006,1.005,1.005,1.004,1.004, });
                    break;
                case 2:
                    interpolator.SetYValues(new double[] { 1.064,1.058,1.055,1.051,1.045,1.044,1.042,1.040,1.036,1.035,1.034,1.032,1.028,1.025,1.024,1.023,1.023,1.021,1.020,1.018,1.018,1.016,1.014,1.013,1.012,1.010,1.009,1.008,1.007,1.006 });
                    break;
            }
            coefficient = interpolator.InterpolateValue(wallThickness);
            return weight * coefficient;
        }

        /// <summary>
        /// Returns only the coefficient text for a thickness on the second grid, with no weight
        /// computed. For type 1 and wallThickness 5 the table entry is 1.015, giving text like
        /// "δ=5，C=1.015" when the lookup returns the entry.
        /// </summary>
        public static string FormatBarWeightA(int type, double wallThickness)
        {
            // The coefficient stays local here; unlike the Calc methods there is no out parameter.
            double coefficient;
            Interpolator interpolator = new Interpolator();
            interpolator.SetXValues(new double[] { 2, 2.2, 2.3, 2.5, 2.8, 2.9, 3, 3.2, 3.5, 3.6, 3.8, 4, 4.5, 5, 5.4, 5.5, 5.6, 6, 6.3, 7, 7.1, 8, 8.8, 10, 11, 12.5, 14.2, 16, 17.5, 20, });
            switch (type)
            {
                case 1:
                    interpolator.SetYValues(new double[] { 1.038, 1.035, 1.033, 1.031, 1.027, 1.026, 1.025, 1.024, 1.022, 1.021, 1.020, 1.019, 1.017, 1.015, 1.014, 1.014, 1.014, 1.013, 1.012, 1.011, 1.011, 1.010, 1.009, 1.008, 1.007, 1.006, 1.005, 1.005, 1.004, 1.004, });
                    break;
                case 2:
                    interpolator.SetYValues(new double[] { 1.064, 1.058, 1.055, 1.051, 1.045, 1.044, 1.042, 1.040, 1.036, 1.035, 1.034, 1.032, 1.028, 1.025, 1.024, 1.023, 1.023, 1.021, 1.020, 1.018, 1.018, 1.016, 1.014, 1.013, 1.012, 1.010, 1.009, 1.008, 1.007, 1.006 });
                    break;
            }
            coefficient = interpolator.InterpolateValue(wallThickness);
            // The separator before C is a full-width comma. Both numbers use culture-dependent
            // ToString, so the decimal mark can change with the current culture.
            return "δ=" + wallThickness.ToString() + "，C=" + coefficient.ToString();
        }

        /// <summary>
        /// Same lookup as the first bar grid in CalcBarWeightA, returning text. The prefix comes
        /// from StringLookup.DecryptWithKey106, followed by the thickness, the full-width "，C=" and
        /// the coefficient.
        /// </summary>
        public static string FormatBarWeightB(int type,double wallThickness)
        {
            double coefficient;
            Interpolator interpolator = new Interpolator();
            interpolator.SetXValues(new double[] { 2, 2.2, 2.5, 2.8, 3, 3.2, 3.5, 4, 4.5, 5, 5.5, 6, 6.5, 7, 7.5, 8, 8.5, 9, 9.5, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, });
            switch (type)
            {
                case 1:
                    interpolator.SetYValues(new double[] { 1.038, 1.035, 1.031, 1.027, 1.025, 1.024, 1.022, 1.019, 1.017, 1.015, 1.014, 1.013, 1.012, 1.011, 1.010, 1.010, 1.009, 1.008, 1.008, 1.008, 1.007, 1.006, 1.006, 1.005, 1.005, 1.005, 1.004, 1.004, 1.004, 1.004, });
                    break;
                case 2:
                    interpolator.SetYValues(new double[] { 1.064, 1.058, 1.051, 1.045, 1.042, 1.040, 1.036, 1.032, 1.028, 1.025, 1.023, 1.021, 1.020, 1.018, 1.017, 1.016, 1.015, 1.014, 1.013, 1.013, 1.012, 1.011, 1.010, 1.009, 1.008, 1.008, 1.007, 1.007, 1.007, 1.006 });
                    break;
            }
            coefficient = interpolator.InterpolateValue(wallThickness);
            // For type 2 and wallThickness 5 the first-grid table entry is 1.025, which is the
            // number appended after "，C=" when the lookup returns the entry.
            return StringLookup.DecryptWithKey106("VKOB5Y6a5Li6") + wallThickness.ToString() + "，C=" + coefficient.ToString();
        }

        /// <summary>
        /// Same body as CalcBarWeightA: first bar grid, types 1 and 2, weight times coefficient,
        /// with the coefficient also written to the out parameter.
        /// </summary>
        public static double CalcBarWeightF(out double coefficient, int type, double outerDiameter, double wallThickness, double density = 7.85)
        {
            double weight = PipeWeightPerMeter(outerDiameter, wallThickness, density);
            Interpolator interpolator = new Interpolator();
            interpolator.SetXValues(new double[] { 2, 2.2, 2.5, 2.8, 3, 3.2, 3.5, 4, 4.5, 5, 5.5, 6, 6.5, 7, 7.5, 8, 8.5, 9, 9.5, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, });
            switch (type)
            {
                case 1:
                    interpolator.SetYValues(new double[] { 1.038, 1.035, 1.031, 1.027, 1.025, 1.024, 1.022, 1.019, 1.017, 1.015, 1.014, 1.013, 1.012, 1.011, 1.010, 1.010, 1.009, 1.008, 1.008, 1.008, 1.007, 1.006, 1.006, 1.005, 1.005, 1.005, 1.004, 1.004, 1.004, 1.004, });
                    break;
                case 2:
                    interpolator.SetYValues(new double[] { 1.064, 1.058, 1.051, 1.045, 1.042, 1.040, 1.036, 1.032, 1.028, 1.025, 1.023, 1.021, 1.020, 1.018, 1.017, 1.016, 1.015, 1.014, 1.013, 1.013, 1.012, 1.011, 1.010, 1.009, 1.008, 1.008, 1.007, 1.007, 1.007, 1.006 });
                    break;
            }
            coefficient = interpolator.InterpolateValue(wallThickness);
            return weight * coefficient;
        }

        /// <summary>
        /// Text variant on the first bar grid. Both text pieces come from
        /// StringLookup.DecryptWithKey507 calls, placed before the thickness and before the
        /// coefficient.
        /// </summary>
        public static string FormatBarWeightC(int type, double wallThickness)
        {
            double coefficient;
            Interpolator interpolator = new Interpolator();
            interpolator.SetXValues(new double[] { 2, 2.2, 2.5, 2.8, 3, 3.2, 3.5, 4, 4.5, 5, 5.5, 6, 6.5, 7, 7.5, 8, 8.5, 9, 9.5, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, });
            switch (type)
            {
                case 1:
                    interpolator.SetYValues(new double[] { 1.038, 1.035, 1.031, 1.027, 1.025, 1.024, 1.022, 1.019, 1.017, 1.015, 1.014, 1.013, 1.012, 1.011, 1.010, 1.010, 1.009, 1.008, 1.008, 1.008, 1.007, 1.006, 1.006, 1.005, 1.005, 1.005, 1.004, 1.004, 1.004, 1.004, });
                    break;
                case 2:
                    interpolator.SetYValues(new double[] { 1.064, 1.058, 1.051, 1.045, 1.042, 1.040, 1.036, 1.032, 1.028, 1.025, 1.023, 1.021, 1.020, 1.018, 1.017, 1.016, 1.015, 1.014, 1.013, 1.013, 1.012, 1.011, 1.010, 1.009, 1.008, 1.008, 1.007, 1.007, 1.007, 1.006 });
                    break;
            }
            coefficient = interpolator.InterpolateValue(wallThickness);
            return StringLookup.DecryptWithKey507("") + wallThickness.ToString() + StringLookup.DecryptWithKey507("") + coefficient.ToString();
        }

        /// <summary>
        /// Text variant on the section grid with all three types. The thickness, the local suffix
        /// and the coefficient are joined between three pieces returned by
        /// StringLookup.DecryptWithKey476.
        /// </summary>
        public static string FormatSectionWeightA(int type, double wallThickness)
        {
            double coefficient;
            string suffix = "";
            Interpolator interpolator = new Interpolator();
            interpolator.SetXValues(new double[] { 1.2, 1.4, 1.5, 1.6, 1.8, 2, 2.2, 2.5, 2.8, 3, 3.2, 3.5, 3.8, 4, 4.2, 4.5, 4.8, 5, 5.4, 5.6, 6, 6.5, 7, 8, 9, 10, 11, 12, 12.7, 13, 14.2, 16, 17.5, 20 });
            switch (type)
            {
                case 1:
                    interpolator.SetYValues(new double[] { 1.106, 1.091, 1.085, 1.080, 1.071, 1.064, 1.058, 1.051, 1.045, 1.042, 1.04, 1.036, 1.034, 1.032, 1.030, 1.028, 1.027, 1.025, 1.024, 1.023, 1.021, 1.020, 1.018, 1.016, 1.014, 1.013, 1.012, 1.011, 1.010, 1.010, 1.009, 1.008, 1.007, 1.006 });
                    break;
                case 2:
                    interpolator.SetYValues(new double[] { 1.085, 1.073, 1.068, 1.064, 1.057, 1.051, 1.046, 1.041, 1.036, 1.034, 1.032, 1.029, 1.027, 1.025, 1.024, 1.023, 1.021, 1.020, 1.019, 1.018, 1.017, 1.016, 1.015, 1.013, 1.011, 1.010, 1.009, 1.008, 1.008, 1.008, 1.007, 1.006, 1.006, 1.005 });
                    break;
                case 3:
                    interpolator.SetYValues(new double[] { 1.064, 1.055, 1.051, 1.048, 1.042, 1.038, 1.035, 1.031, 1.027, 1.025, 1.024, 1.022, 1.020, 1.019, 1.018, 1.017, 1.016, 1.015, 1.014, 1.014, 1.013, 1.012, 1.011, 1.010, 1.008, 1.008, 1.007, 1.006, 1.006, 1.006, 1.005, 1.005, 1.004, 1.004 });
                    break;
            }
            // For type 3 and wallThickness 5 the section table entry is 1.015; for type 1 it is
            // 1.025.
            coefficient = interpolator.InterpolateValue(wallThickness);
            return StringLookup.DecryptWithKey476("oaOB5Y6a5Li6") + wallThickness.ToString() + StringLookup.DecryptWithKey476("KW3vvIzph43ph4/nuqfliKvkuLo=") + suffix + StringLookup.DecryptWithKey476("TuagueaNruOAiuebtOe8neeUteeEiumSoueuoSBHQi9UIDEzNzkzLTIwMTbjgIvvvIwK5p+l6KGo77yM5b6XQz0=") + coefficient.ToString();
        }

        /// <summary>
        /// Text variant on the second bar grid, with the text pieces taken from
        /// StringLookup.DecryptWithKey250B around the thickness and the coefficient.
        /// </summary>
        public static string FormatBarWeightD(int type, double wallThickness)
        {
            double coefficient;
            Interpolator interpolator = new Interpolator();
            interpolator.SetXValues(new double[] { 2, 2.2, 2.3, 2.5, 2.8, 2.9, 3, 3.2, 3.5, 3.6, 3.8, 4, 4.5, 5, 5.4, 5.5, 5.6, 6, 6.3, 7, 7.1, 8, 8.8, 10, 11, 12.5, 14.2, 16, 17.5, 20, });
            switch (type)
            {
                case 1:
                    interpolator.SetYValues(new double[] { 1.038, 1.035, 1.033, 1.031, 1.027, 1.026, 1.025, 1.024, 1.022, 1.021, 1.020, 1.019, 1.017, 1.015, 1.014, 1.014, 1.014, 1.013, 1.012, 1.011, 1.011, 1.010, 1.009, 1.008, 1.007, 1.006, 1.005, 1.005, 1.004, 1.004, });
                    break;
                case 2:
                    interpolator.SetYValues(new double[] { 1.064, 1.058, 1.055, 1.051, 1.045, 1.044, 1.042, 1.040, 1.036, 1.035, 1.034, 1.032, 1.028, 1.025, 1.024, 1.023, 1.023, 1.021, 1.020, 1.018, 1.018, 1.016, 1.014, 1.013, 1.012, 1.010, 1.009, 1.008, 1.007, 1.006 });
                    break;
            }
            coefficient = interpolator.InterpolateValue(wallThickness);
            return StringLookup.DecryptWithKey250B("") + wallThickness.ToString() + StringLookup.DecryptWithKey250B("") + coefficient.ToString();
        }

        /// <summary>
        /// Same formula as PipeWeightPerMeter. π·(D − t)·t is the area of a ring with outer
        /// diameter D and wall t, since π/4·(D² − (D − 2t)²) simplifies to π·t·(D − t). With the
        /// default density, π·7.85/1000 ≈ 0.02466, so D = 100 and t = 5 gives 0.02466·95·5 ≈
        /// 11.714.
        /// </summary>
        public static double PipeWeightPerMeterDefault(double outerDiameter, double wallThickness, double density = 7.85)
        {
            // The result is 0 when wallThickness equals outerDiameter and negative when
            // wallThickness is larger; nothing here clamps or rejects that.
            return Math.PI * density * (outerDiameter - wallThickness) * wallThickness / 1000;
        }

        /// <summary>
        /// Multiplies area, thickness and density and divides by 1000; area 2, thickness 10 and the
        /// default 7.85 give 2·10·7.85/1000 = 0.157.
        /// </summary>
        public static double PlateWeight(double area, double thickness, double density = 7.85)
        {
            return area * thickness * density / 1000;
        }

        /// <summary>
        /// Passes the product length·width to UnitConversion.ConvertMass tagged as kg; the result
        /// is the same as PlateMassByArea for the same inputs.
        /// </summary>
        public static double RectangleMass(double length, double width)
        {
            return UnitConversion.ConvertMass(length * width, MassUnit.kg);
        }

        /// <summary>
        /// Produces the same string as DescribeSteelPlateMass for the same inputs, using the same
        /// calls in the same order.
        /// </summary>
        public static string DescribeSteelPlateWeight(double length, double width)//钢板钢卷理重计算
        {
            double mass = PlateMassByArea(length, width);
            // As in DescribeSteelPlateMass, this is the raw product over 1000, not a value taken
            // from the converted mass.
            double tons = ((length * width) / 1000);
            return StringLookup.DecryptWithKey301("") + length.ToString() + StringLookup.DecryptWithKey301("bg==") + width.ToString() + StringLookup.DecryptWithKey301("HD0=") + AngleFormatter.FormatNumber(mass, true) + UnitConversion.MassUnitStr + StringLookup.DecryptWithKey301("HD0=") + AngleFormatter.FormatNumber(tons, true) + StringLookup.DecryptWithKey301("85Co");
        }

        /// <summary>
        /// First bar grid with types 1 and 2; the result is the pipe weight times the looked-up
        /// coefficient, as in CalcBarWeightA.
        /// </summary>
        public static double CalcBarWeightC(out double coefficient, int type, double outerDiameter, double wallThickness, double density = 7.85)
        {
            double weight = PipeWeightPerMeter(outerDiameter, wallThickness, density);
            Interpolator interpolator = new Interpolator();
            interpolator.SetXValues(new double[] { 2, 2.2, 2.5, 2.8, 3, 3.2, 3.5, 4, 4.5, 5, 5.5, 6, 6.5, 7, 7.5, 8, 8.5, 9, 9.5, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, });
            switch (type)
            {
                case 1:
                    interpolator.SetYValues(new double[] { 1.038, 1.035, 1.031, 1.027, 1.025, 1.024, 1.022, 1.019, 1.017, 1.015, 1.014, 1.013, 1.012, 1.011, 1.010, 1.010, 1.009, 1.008, 1.008, 1.008, 1.007, 1.006, 1.006, 1.005, 1.005, 1.005, 1.004, 1.004, 1.004, 1.004, });
                    break;
                case 2:
                    interpolator.SetYValues(new double[] { 1.064, 1.058, 1.051, 1.045, 1.042, 1.040, 1.036, 1.032, 1.028, 1.025, 1.023, 1.021, 1.020, 1.018, 1.017, 1.016, 1.015, 1.014, 1.013, 1.013, 1.012, 1.011, 1.010, 1.009, 1.008, 1.008, 1.007, 1.007, 1.007, 1.006 });
                    break;
            }
            coefficient = interpolator.InterpolateValue(wallThickness);
            return weight * coefficient;
        }

        /// <summary>
        /// Identical computation to CalcBarWeightC and CalcBarWeightA: first bar grid, same tables,
        /// same base weight.
        /// </summary>
        public static double CalcBarWeightD(out double coefficient, int type, double outerDiameter, double wallThickness, double density = 7.85)
        {
            double weight = PipeWeightPerMeter(outerDiameter, wallThickness, density);
            Interpolator interpolator = new Interpolator();
            interpolator.SetXValues(new double[] { 2, 2.2, 2.5, 2.8, 3, 3.2, 3.5, 4, 4.5, 5, 5.5, 6, 6.5, 7, 7.5, 8, 8.5, 9, 9.5, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, });
            switch (type)
            {
                case 1:
                    interpolator.SetYValues(new double[] { 1.038, 1.035, 1.031, 1.027, 1.025, 1.024, 1.022, 1.019, 1.017, 1.015, 1.014, 1.013, 1.012, 1.011, 1.010, 1.010, 1.009, 1.008, 1.008, 1.008, 1.007, 1.006, 1.006, 1.005, 1.005, 1.005, 1.004, 1.004, 1.004, 1.004, });
                    break;
                case 2:
                    interpolator.SetYValues(new double[] { 1.064, 1.058, 1.051, 1.045, 1.042, 1.040, 1.036, 1.032, 1.028, 1.025, 1.023, 1.021, 1.020, 1.018, 1.017, 1.016, 1.015, 1.014, 1.013, 1.013, 1.012, 1.011, 1.010, 1.009, 1.008, 1.008, 1.007, 1.007, 1.007, 1.006 });
                    break;
            }
            coefficient = interpolator.InterpolateValue(wallThickness);
            return weight * coefficient;
        }

        /// <summary>
        /// Same tables, lookup and string assembly as FormatSectionWeightA, so both return the same
        /// text for the same type and thickness.
        /// </summary>
        public static string FormatSectionWeightB(int type, double wallThickness)
        {
            double coefficient;
            string suffix = "";
            Interpolator interpolator = new Interpolator();
            interpolator.SetXValues(new double[] { 1.2, 1.4, 1.5, 1.6, 1.8, 2, 2.2, 2.5, 2.8, 3, 3.2, 3.5, 3.8, 4, 4.2, 4.5, 4.8, 5, 5.4, 5.6, 6, 6.5, 7, 8, 9, 10, 11, 12, 12.7, 13, 14.2, 16, 17.5, 20 });
            switch (type)
            {
                case 1:
                    interpolator.SetYValues(new double[] { 1.106, 1.091, 1.085, 1.080, 1.071, 1.064, 1.058, 1.051, 1.045, 1.042, 1.04, 1.036, 1.034, 1.032, 1.030, 1.028, 1.027, 1.025, 1.024, 1.023, 1.021, 1.020, 1.018, 1.016, 1.014, 1.013, 1.012, 1.011, 1.010, 1.010, 1.009, 1.008, 1.007, 1.006 });
                    break;
                case 2:
                    interpolator.SetYValues(new double[] { 1.085, 1.073, 1.068, 1.064, 1.057, 1.051, 1.046, 1.041, 1.036, 1.034, 1.032, 1.029, 1.027, 1.025, 1.024, 1.023, 1.021, 1.020, 1.019, 1.018, 1.017, 1.016, 1.015, 1.013, 1.011, 1.010, 1.009, 1.008, 1.008, 1.008, 1.007, 1.006, 1.006, 1.005 });
                    break;
                case 3:
                    interpolator.SetYValues(new double[] { 1.064, 1.055, 1.051, 1.048, 1.042, 1.038, 1.035, 1.031, 1.027, 1.025, 1.024, 1.022, 1.020, 1.019, 1.018, 1.017, 1.016, 1.015, 1.014, 1.014, 1.013, 1.012, 1.011, 1.010, 1.008, 1.008, 1.007, 1.006, 1.006, 1.006, 1.005, 1.005, 1.004, 1.004 });
                    break;
            }
            coefficient = interpolator.InterpolateValue(wallThickness);
            return StringLookup.DecryptWithKey476("oaOB5Y6a5Li6") + wallThickness.ToString() + StringLookup.DecryptWithKey476("KW3vvIzph43ph4/nuqfliKvkuLo=") + suffix + StringLookup.DecryptWithKey476("TuagueaNruOAiuebtOe8neeUteeEiumSoueuoSBHQi9UIDEzNzkzLTIwMTbjgIvvvIwK5p+l6KGo77yM5b6XQz0=") + coefficient.ToString();
        }

        /// <summary>
        /// Text variant on the first bar grid. Both pieces come from
        /// StringLookup.DecryptWithKey106, so it differs from FormatBarWeightB only in the piece
        /// placed before the coefficient.
        /// </summary>
        public static string FormatBarWeightE(int type, double wallThickness)
        {
            double coefficient;
            Interpolator interpolator = new Interpolator();
            interpolator.SetXValues(new double[] { 2, 2.2, 2.5, 2.8, 3, 3.2, 3.5, 4, 4.5, 5, 5.5, 6, 6.5, 7, 7.5, 8, 8.5, 9, 9.5, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, });
            switch (type)
            {
                case 1:
                    interpolator.SetYValues(new double[] { 1.038, 1.035, 1.031, 1.027, 1.025, 1.024, 1.022, 1.019, 1.017, 1.015, 1.014, 1.013, 1.012, 1.011, 1.010, 1.010, 1.009, 1.008, 1.008, 1.008, 1.007, 1.006, 1.006, 1.005, 1.005, 1.005, 1.004, 1.004, 1.004, 1.004, });
                    break;
                case 2:
                    interpolator.SetYValues(new double[] { 1.064, 1.058, 1.051, 1.045, 1.042, 1.040, 1.036, 1.032, 1.028, 1.025, 1.023, 1.021, 1.020, 1.018, 1.017, 1.016, 1.015, 1.014, 1.013, 1.013, 1.012, 1.011, 1.010, 1.009, 1.008, 1.008, 1.007, 1.007, 1.007, 1.006 });
                    break;
            }
            coefficient = interpolator.InterpolateValue(wallThickness);
            return StringLookup.DecryptWithKey106("VKOB5Y6a5Li6") + wallThickness.ToString() + StringLookup.DecryptWithKey106("") + coefficient.ToString();
        }

        /// <summary>
        /// Same grid, tables and StringLookup.DecryptWithKey507 pieces as FormatBarWeightC.
        /// </summary>
        public static string FormatBarWeightF(int type, double wallThickness)
        {
            double coefficient;
            Interpolator interpolator = new Interpolator();
            interpolator.SetXValues(new double[] { 2, 2.2, 2.5, 2.8, 3, 3.2, 3.5, 4, 4.5, 5, 5.5, 6, 6.5, 7, 7.5, 8, 8.5, 9, 9.5, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, });
            switch (type)
            {
                case 1:
                    interpolator.SetYValues(new double[] { 1.038, 1.035, 1.031, 1.027, 1.025, 1.024, 1.022, 1.019, 1.017, 1.015, 1.014, 1.013, 1.012, 1.011, 1.010, 1.010, 1.009, 1.008, 1.008, 1.008, 1.007, 1.006, 1.006, 1.005, 1.005, 1.005, 1.004, 1.004, 1.004, 1.004, });
                    break;
                case 2:
                    interpolator.SetYValues(new double[] { 1.064, 1.058, 1.051, 1.045, 1.042, 1.040, 1.036, 1.032, 1.028, 1.025, 1.023, 1.021, 1.020, 1.018, 1.017, 1.016, 1.015, 1.014, 1.013, 1.013, 1.012, 1.011, 1.010, 1.009, 1.008, 1.008, 1.007, 1.007, 1.007, 1.006 });
                    break;
            }
            coefficient = interpolator.InterpolateValue(wallThickness);
            return StringLookup.DecryptWithKey507("") + wallThickness.ToString() + StringLookup.DecryptWithKey507("") + coefficient.ToString();
        }

        /// <summary>
        /// Second-grid weight variant, matching CalcBarWeightB: pipe weight times the coefficient,
        /// with the coefficient also returned through the out parameter.
        /// </summary>
        public static double CalcBarWeightE(out double coefficient, int type, double outerDiameter, double wallThickness, double density = 7.85)
        {
            double weight = PipeWeightPerMeter(outerDiameter, wallThickness, density);
            Interpolator interpolator = new Interpolator();
            interpolator.SetXValues(new double[] { 2, 2.2, 2.3, 2.5, 2.8, 2.9, 3, 3.2, 3.5, 3.6, 3.8, 4, 4.5, 5, 5.4, 5.5, 5.6, 6, 6.3, 7, 7.1, 8, 8.8, 10, 11, 12.5, 14.2, 16, 17.5, 20, });
            switch (type)
            {
                case 1:
                    interpolator.SetYValues(new double[] { 1.038, 1.035, 1.033, 1.031, 1.027, 1.026, 1.025, 1.024, 1.022, 1.021, 1.020, 1.019, 1.017, 1.015, 1.014, 1.014, 1.014, 1.013, 1.012, 1.011, 1.011, 1.010, 1.009, 1.008, 1.007, 1.006, 1.005, 1.005, 1.004, 1.004, });
                    break;
                case 2:
                    interpolator.SetYValues(new double[] { 1.064, 1.058, 1.055, 1.051, 1.045, 1.044, 1.042, 1.040, 1.036, 1.035, 1.034, 1.032, 1.028, 1.025, 1.024, 1.023, 1.023, 1.021, 1.020, 1.018, 1.018, 1.016, 1.014, 1.013, 1.012, 1.010, 1.009, 1.008, 1.007, 1.006 });
                    break;
            }
            coefficient = interpolator.InterpolateValue(wallThickness);
            return weight * coefficient;

        }

        /// <summary>
        /// 钢板钢卷理重计算
        /// </summary>
        public static double PlateWeightAlt(double area, double thickness, double density=7.85 )//钢板钢卷理重计算
        {
           
            // Same formula as PlateWeight, with area, thickness and density multiplied and divided
            // by 1000, so equal arguments give equal results.
            return area * thickness * density/ 1000;
        }
    

        /// <summary>
        /// Base weight used by every Calc method before the coefficient is applied. The ring area
        /// π·(outerDiameter − wallThickness)·wallThickness is scaled by density and divided by
        /// 1000.
        /// </summary>
        public static double PipeWeightPerMeter(double outerDiameter, double wallThickness,double density=7.85 )
        {
            // Density enters linearly, so a density of 0 from an unknown code in
            // SteelDensityByGrade or SteelDensityByCode makes the whole weight 0.
            return Math.PI * density * (outerDiameter - wallThickness) * wallThickness / 1000;
        }

        /// <summary>
        /// 钢铁材料密度
        /// </summary>
        public static double SteelDensityByCode(int code)//钢铁材料密度
        {
            // Code to density: 0→7.85, 1→7.82, 2→7.93, 3→7.98, and any other code returns 0;
            // callers cannot tell an unknown code from a real density without checking for 0.
            switch (code)
            {
                case 0:
                    return 7.85;
                case 1:
                    return 7.82;
                case 2:
                    return 7.93;
                case 3:
                    return 7.98;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Mass source for both Describe methods; it takes only length and width, so any thickness
        /// or density must already be folded into what UnitConversion.ConvertMass does with the
        /// product.
        /// </summary>
        public static double PlateMassByArea(double length, double width)//质量计算
        {

            // The product is sent as a kg amount; with length 3 and width 500 that is 1500 before
            // conversion.
            return UnitConversion.ConvertMass(length * width, MassUnit.kg);
        }
    }
}
