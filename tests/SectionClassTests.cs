using System.Collections.Generic;
using Algorithm;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public abstract class DefaultUnits
    {
        protected DefaultUnits()
        {
            UnitConversion.SectionSizeUnit = LengthUnit.mm;
            UnitConversion.SectionAreaUnit = LengthUnit.cm;
            UnitConversion.SectionPropertyUnit = LengthUnit.cm;
            UnitConversion.MassUnit = MassUnit.kg;
            UnitConversion.SectionSurfaceUnit = LengthUnit.m;
            AngleFormatter.Decimal = 3;
        }
    }

    public class SectionClassTests : DefaultUnits
    {
        private static List<string> Run(BasicClass section)
        {
            section.calculation();
            return section.simpleResultOutput();
        }

        [Fact]
        public void PlateGivesMassAndFaceArea()
        {
            Plate plate = new Plate { L = 2, B = 0.5, t = 20 };
            List<string> lines = Run(plate);
            Assert.Equal(157, plate.Mass, 6);
            Assert.Equal(1, plate.SurfaceArea, 6);
            Assert.Equal(new[] { "157kg", "1mxLIv5Z2X" }, lines);
        }

        [Fact]
        public void SphereGivesMassAndSurface()
        {
            Sphere sphere = new Sphere { D = 500 };
            List<string> lines = Run(sphere);
            Assert.Equal(513.78, sphere.Mass, 2);
            Assert.Equal(0.785398, sphere.SurfaceArea, 6);
            Assert.Contains("513.781kg", lines[0]);
            Assert.Contains("0.785m", lines[1]);
        }

        [Fact]
        public void HollowSphereSubtractsTheCavity()
        {
            HollowSphere sphere = new HollowSphere { D = 500, t = 20 };
            List<string> lines = Run(sphere);
            Assert.Equal(113.706, sphere.Mass, 3);
            Assert.Contains("113.706kg", lines[0]);
        }

        [Fact]
        public void HexagonBarUsesTheRegularHexagonInertia()
        {
            HexagonSection hexagon = new HexagonSection { SideLength = 70 };
            List<string> lines = Run(hexagon);
            Assert.Equal(42.434, hexagon.CrossSectionArea, 3);
            Assert.Equal(33.311, hexagon.Mass, 3);
            Assert.Equal(144.40, hexagon.InertiaX, 1);
            Assert.Equal(144.40, hexagon.InertiaY, 1);
            Assert.Contains("42.434cm", lines[0]);
        }

        [Fact]
        public void UnequalAngleGivesAreaMassAndSurface()
        {
            UnequalAngleSteel angle = new UnequalAngleSteel { LongLeg = 200, ShortLeg = 125, Thickness = 18, RootRadius = 14, EdgeRadius = 4.667 };
            List<string> lines = Run(angle);
            Assert.Equal(55.588, angle.CrossSectionArea, 3);
            Assert.Equal(43.636, angle.Mass, 3);
            Assert.Equal(0.628, angle.SurfaceArea, 6);
            Assert.Equal(3, lines.Count);
        }

        [Fact]
        public void EqualAngleMatchesItsTableRow()
        {
            EqualAngleSteel angle = new EqualAngleSteel { LegLength = 50, Thickness = 6, RootRadius = 5.5, EdgeRadius = 2 };
            List<string> lines = Run(angle);
            Assert.Equal(5.688, angle.CrossSectionArea, 3);
            Assert.Equal(4.465, angle.Mass, 3);
            Assert.Equal(15.625, angle.InertiaX, 6);
            Assert.Contains("5.688cm", lines[0]);
        }

        [Fact]
        public void HotRolledChannelMatchesItsTableRow()
        {
            AngleSection channel = new AngleSection { h = 50, b = 37, d = 4.5, t = 7, r = 7, r1 = 3.5 };
            List<string> lines = Run(channel);
            Assert.Equal(6.925, channel.Area, 3);
            Assert.Equal(5.436, channel.Mass, 3);
            Assert.Equal(25.5, channel.MomentOfInertiaX, 6);
            Assert.Contains("6.925cm", lines[0]);
        }

        [Fact]
        public void HotRolledIBeamTakesItsPropertiesFromThePlates()
        {
            ChannelSection beam = new ChannelSection { h = 100, b = 68, d = 4.5, t = 7.6, r = 6.5, r1 = 3.3 };
            List<string> lines = Run(beam);
            Assert.Equal(14.333, beam.Area, 3);
            Assert.Equal(11.251, beam.Mass, 3);
            Assert.Equal(243.981, beam.MomentOfInertiaX, 3);
            Assert.Equal(48.796, beam.SectionModulusX, 3);
            Assert.Equal(5, beam.CentroidY, 6);
            Assert.Contains("14.333cm", lines[0]);
        }

        [Fact]
        public void TubeTakesAreaAndInertiaFromItsDiameters()
        {
            TubeSection tube = new TubeSection { Diameter = 100, Thickness = 10 };
            List<string> lines = Run(tube);
            Assert.Equal(28.274, tube.SectionArea, 3);
            Assert.Equal(22.195, tube.Mass, 3);
            Assert.Equal(289.812, tube.InertiaX, 3);
            Assert.Equal(57.962, tube.SectionModulusX, 3);
            Assert.Contains("28.274cm", lines[0]);
        }

        [Fact]
        public void LippedChannelGivesAreaAndInertia()
        {
            BoxSection section = new BoxSection { Height = 100, FlangeWidth = 50, FlangeThickness = 20, WebThickness = 2 };
            List<string> lines = Run(section);
            Assert.Equal(4.64, section.SectionArea, 6);
            Assert.Equal(3.6424, section.Mass, 6);
            Assert.Equal(79.733, section.InertiaX, 3);
            Assert.Contains("4.64cm", lines[0]);
        }

        [Fact]
        public void RectangularBoxGivesTheExactBoxInertia()
        {
            HollowSection box = new HollowSection { Height = 100, Width = 60, FlangeThickness = 5, WebThickness = 4 };
            List<string> lines = Run(box);
            Assert.Equal(14, box.SectionArea, 6);
            Assert.Equal(10.99, box.Mass, 6);
            Assert.Equal(175.547, box.InertiaX, 3);
            Assert.Contains("14cm", lines[0]);
        }

        [Fact]
        public void RoundedTubeTakesItsCornerRadiusFromTheWall()
        {
            RectangularHollowSection tube = new RectangularHollowSection { Height = 80, Width = 40, Thickness = 5, AutoRadius = false };
            List<string> lines = Run(tube);
            Assert.Equal(7.5, tube.OuterRadius, 6);
            Assert.Equal(10.571, tube.Area, 3);
            Assert.Equal(8.298, tube.Mass, 3);
            Assert.Contains("10.571cm", lines[0]);
        }

        [Fact]
        public void ZSectionWithUprightLipsEqualsTheLippedChannel()
        {
            RotatedAngleSection section = new RotatedAngleSection { FlangeWidth = 50, LegLength = 20, Height = 100, Thickness = 2, RotationAngle = 90 };
            List<string> lines = Run(section);
            Assert.Equal(4.64, section.Area, 6);
            Assert.Equal(79.733, section.InertiaX1, 3);
            Assert.Contains("4.64cm", lines[0]);
            section.calculation();
            Assert.Equal(79.733, section.InertiaX1, 3);
        }

        [Fact]
        public void BoxGirderCountsBothWebsInIy()
        {
            IBeamSection girder = new IBeamSection { Height = 100, Width = 100, FlangeThickness = 10, WebThickness = 6, RootRadius = 20 };
            List<string> lines = Run(girder);
            Assert.Equal(29.6, girder.SectionArea, 6);
            Assert.Equal(23.236, girder.Mass, 3);
            Assert.Equal(236.939, girder.InertiaY, 3);
            Assert.Contains("29.6cm", lines[0]);
        }

        [Fact]
        public void TeeTakesItsWebHeightBelowTheFlange()
        {
            TeeSection tee = new TeeSection { Width = 100, Height = 100, WebThickness = 20, FlangeThickness = 10 };
            List<string> lines = Run(tee);
            Assert.Equal(28, tee.SectionArea, 6);
            Assert.Equal(3.714, tee.CentroidYTop, 3);
            Assert.Equal(283.048, tee.InertiaX, 3);
            Assert.Equal(89.333, tee.InertiaY, 3);
            Assert.Contains("28cm", lines[0]);
        }

        [Fact]
        public void CruciformAddsBothIShapes()
        {
            WeldedISection cross = new WeldedISection
            {
                Height = 200, Width = 200, WebThickness = 10, FilletSize = 10,
                TopFlangeThickness = 10, BottomFlangeThickness = 10, TopFlangeWidth = 100, BottomFlangeWidth = 100
            };
            List<string> lines = Run(cross);
            Assert.Equal(75, cross.SectionArea, 6);
            Assert.Equal(58.875, cross.Mass, 6);
            Assert.Equal(2460.75, cross.InertiaX, 3);
            Assert.Contains("75cm", lines[0]);
        }

        [Fact]
        public void RoundedTubeKeepsTheRadiusTheUserEnters()
        {
            RectangularHollowSection tube = new RectangularHollowSection { Width = 40, Height = 80, Thickness = 5, OuterRadius = 10, AutoRadius = true };
            tube.calculation();
            Assert.Equal(10, tube.OuterRadius, 6);
            Assert.Equal(10.356, tube.Area, 3);
        }

        [Fact]
        public void WeldedIBeamOfTheUserInputPagesAddsItsFillets()
        {
            HSectionProperties beam = new HSectionProperties
            {
                FlangeWidthTop = 200, FlangeWidthBottom = 200, SectionHeight = 400,
                TopFlangeThickness = 13, BottomFlangeThickness = 13, WebThickness = 8, RootRadius = 10
            };
            List<string> lines = Run(beam);
            Assert.Equal(82.778, beam.Area, 3);
            Assert.Equal(64.981, beam.Mass, 3);
            Assert.Equal(1.567, beam.SurfaceArea, 3);
            Assert.Equal(20, beam.TopCentroidDistance, 6);
            Assert.Equal(new[] { "82.778cm²", "64.981kg/m", "1.567m²/m" }, lines);
            Assert.Equal(10, beam.resultOutput().Count);
        }

        [Fact]
        public void UnequalFlangesMoveTheCentroidTowardsTheHeavierOne()
        {
            HSectionProperties beam = new HSectionProperties
            {
                FlangeWidthTop = 100, FlangeWidthBottom = 200, SectionHeight = 120,
                TopFlangeThickness = 10, BottomFlangeThickness = 10, WebThickness = 10
            };
            beam.calculation();
            Assert.Equal(40, beam.Area, 6);
            Assert.Equal(7.375, beam.TopCentroidDistance, 6);
            Assert.Equal(10, beam.CentroidX, 6);
        }

        [Fact]
        public void MaterialSetsTheDensityUnlessUserDefined()
        {
            Plate aluminium = new Plate { L = 1, B = 1, t = 10, Material = MaterialType.Aluminium };
            aluminium.calculation();
            Assert.Equal(27, aluminium.Mass, 6);

            Plate custom = new Plate { L = 1, B = 1, t = 10, Material = MaterialType.UserDefine, Density = 1000 };
            custom.calculation();
            Assert.Equal(1000, custom.Density);
            Assert.Equal(10, custom.Mass, 6);
        }
    }
}
