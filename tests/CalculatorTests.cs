using Algorithm;
using Xunit;

namespace Tests
{
    public class CalculatorTests : DefaultUnits
    {
        [Fact]
        public void PipeWeightIsScaledByTheInterpolatedCoefficient()
        {
            double coefficient;
            double weight = SteelWeightCalculator.CalcSectionWeightA(out coefficient, 1, 100, 2.1);
            Assert.Equal(1.061, coefficient, 9);
            Assert.Equal(System.Math.PI * 7.85 * 97.9 * 2.1 / 1000 * 1.061, weight, 9);
        }

        [Fact]
        public void CoefficientSentenceEndsWithTheTableValue()
        {
            string sentence = SteelWeightCalculator.FormatSectionWeightA(2, 3);
            Assert.EndsWith("1.034", sentence);
            Assert.Contains("3", sentence);
        }

        [Fact]
        public void DensityFollowsTheGradeIndex()
        {
            Assert.Equal(7.85, SteelWeightCalculator.SteelDensityByGrade(0));
            Assert.Equal(7.93, SteelWeightCalculator.SteelDensityByGrade(2));
            Assert.Equal(0, SteelWeightCalculator.SteelDensityByGrade(4));
        }

        [Fact]
        public void TotalWeightSentenceGivesKilogramsAndTonnes()
        {
            string sentence = SteelWeightCalculator.DescribeSteelPlateMass(10, 5.5);
            Assert.Equal("10bg==5.5HD0=55.000kgHD0=0.05585Co", sentence);
        }

        [Fact]
        public void WireRopeMassAndBreakingForceComeFromTheCoefficients()
        {
            CableCalculator calculator = new CableCalculator();
            string result = calculator.FormatCableResult(5, CableCalculator.CoreType.NaturalFiberCore, 1770, 20, 8, 40);
            Assert.Equal(140, calculator.ResultMass);
            Assert.Equal(235, calculator.ResultTension);
            Assert.Equal("140235", result);
            calculator.FormatCableResult(22, CableCalculator.CoreType.SteelCore, 1770, 20, 8, 40);
            Assert.Equal(188, calculator.ResultMass);
            Assert.Equal(255, calculator.ResultTension);
        }

        [Fact]
        public void WireRopeOfTheSpecialStructureAsThePageAsksForIt()
        {
            // GameManager73 passes the row's structure number, NaturalFiberCore when the core option
            // matches none of its cases, and the custom tensile grade; the diameter may lie outside the row's range.
            CableCalculator calculator = new CableCalculator();
            calculator.FormatCableResult(25, CableCalculator.CoreType.NaturalFiberCore, 2160, 50, 8, 40);
            Assert.Equal(0.35 * 2500 * 2160 / 1000, calculator.ResultTension);
            calculator.FormatCableResult(25, CableCalculator.CoreType.NaturalFiberCore, 1960, 10, 8, 40);
            Assert.Equal(70.6, calculator.ResultTension);
        }

        [Fact]
        public void InterpolatorIsExactAtPointsLinearBetweenAndHeldBeyondTheEnds()
        {
            Interpolator interpolator = new Interpolator();
            interpolator.SetXValues(new double[] { 2, 4, 8 });
            interpolator.SetYValues(new double[] { 1.06, 1.04, 1.02 });
            Assert.Equal(1.04, interpolator.InterpolateValue(4), 12);
            Assert.Equal(1.03, interpolator.InterpolateValue(6), 12);
            Assert.Equal(1.06, interpolator.InterpolateValue(1), 12);
            Assert.Equal(1.02, interpolator.InterpolateValue(20), 12);
        }

        [Fact]
        public void UnitFamiliesConvertWithTheirLabels()
        {
            UnitConversion.SectionSizeUnit = LengthUnit.cm;
            UnitConversion.SectionAreaUnit = LengthUnit.mm;
            UnitConversion.SectionPropertyUnit = LengthUnit.mm;
            UnitConversion.MassUnit = MassUnit.t;
            UnitConversion.SectionSurfaceUnit = LengthUnit.cm;
            Assert.Equal(10, UnitConversion.ConvertLengthToSizeValue(100, LengthUnit.mm), 9);
            Assert.Equal("cm", UnitConversion.SectionSizeUnitStr);
            Assert.Equal(100, UnitConversion.ConvertAreaUnits(1, LengthUnit.cm), 9);
            Assert.Equal("mm", UnitConversion.SectionAreaUnitStr);
            Assert.Equal(2, UnitConversion.ConvertMass(2000, MassUnit.kg), 9);
            Assert.Equal("t", UnitConversion.MassUnitStr);
            Assert.Equal(10000, UnitConversion.ConvertAreaToSurfaceUnit(1, LengthUnit.m), 9);
            Assert.Equal("mm", UnitConversion.SectionPropertyUnitStr);

            UnitConversion.SectionPropertyUnit = LengthUnit.inch;
            Assert.Equal("in^4", UnitConversion.SectionPropertyUnitStr);
        }

        [Fact]
        public void PropertyConversionsUseTheirPowers()
        {
            UnitConversion.SectionPropertyUnit = LengthUnit.mm;
            Assert.Equal(10, UnitConversion.ToPropertyUnitFromCm(1, LengthUnit.cm), 9);
            Assert.Equal(1000, UnitConversion.ConvertLengthToPropertyScale(1, LengthUnit.cm), 9);
            Assert.Equal(10000, UnitConversion.ConvertLengthToPropertyUnitQuad(1, LengthUnit.cm), 9);
            Assert.Equal(1000000, UnitConversion.ConvertVolumeUnits(1, LengthUnit.cm), 6);
            UnitConversion.SectionPropertyUnit = LengthUnit.m;
            Assert.Equal(1e-8, UnitConversion.ConvertLengthToPropertyUnitQuad(1, LengthUnit.cm), 15);
        }

        [Fact]
        public void FormatterPadsOnlyWhenAsked()
        {
            AngleFormatter.Decimal = 2;
            Assert.Equal("1.5", AngleFormatter.FormatNumber(1.5, false));
            Assert.Equal("1.50", AngleFormatter.FormatNumber(1.5, true));
            Assert.Equal("2.35", AngleFormatter.FormatNumber(2.345, false));
            Assert.Equal(1.235, AngleFormatter.Round(1.2345, 3));
        }

        [Fact]
        public void SectionCalculatorGivesBarInertiasAndRadius()
        {
            Assert.Equal(6, SectionCalculator.RadiusOfGyration(144, 4), 12);
            Assert.Equal(System.Math.PI / 4, SectionCalculator.RoundBarInertia(2), 12);
            Assert.Equal(6.75, SectionCalculator.SquareBarInertia(3), 12);
            Assert.Equal(5 * System.Math.Sqrt(3) / 16, SectionCalculator.HexagonBarInertia(System.Math.Sqrt(3)), 12);
        }

        [Fact]
        public void SlendernessAndEulerStressComeFromTheRadius()
        {
            Assert.Equal("150.000", SectionCalculator.Slenderness(1, 3, 2));
            Assert.Equal("5082.846", SectionCalculator.EulerCriticalStress(2, 400, 4, 2));
        }

        [Fact]
        public void ScaffoldTubeMatchesItsTable()
        {
            Assert.Equal(4.893, SectionCalculator.getSectionArea(48, 3.5), 3);
            Assert.Equal(12.187, SectionCalculator.TubeInertia(48, 3.5), 3);
            Assert.Equal(5.078, SectionCalculator.TubeSectionModulus(48, 3.5), 3);
        }
    }
}
