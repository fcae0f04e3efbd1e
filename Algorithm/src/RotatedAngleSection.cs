/*
 * Computes and formats section properties of a thin-walled section made of a vertical web, two
 * flanges and two legs inclined at a given angle. Callers set the input fields and call
 * calculation(), which runs parameterCalculate() to set density and the private radian angle. It
 * then derives area, mass and perimeter, the second moments and product of inertia about the input
 * axes, the principal angle, and the principal moments. Results are stored rescaled (area /100,
 * perimeter /1000, inertia /10000). The two output methods read them, so they are meaningful only
 * after calculation().
 */
using Algorithm;
using System;
using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    /// 带倾斜边的截面类
    /// </summary>
    public class RotatedAngleSection : BasicClass
    {
        #region 输入参数
        public double FlangeWidth = 200;                  // 上边宽度
        public double LegLength = 100;                  // 倾斜边宽度
        public double Height = 600;                   // 截面高
        public double Thickness = 30;                   // 截面厚度
        /// <summary>
        /// Entered in degrees. parameterCalculate() converts it into RotationRadian, which is what
        /// the formulas use.
        /// </summary>
        public double RotationAngle = 45;                   // 夹角，为了方便定义为角度，单位是°
        public MaterialType Material = MaterialType.Steel;   // 材质类型
        public double Density = 7850;   //	材料密度
        #endregion
        /// <summary>
        /// Private working value, valid only after parameterCalculate() has run.
        /// </summary>
        double RotationRadian;              // 夹角，单位是弧度


        public double Area;                        // 截面面积
        public double Mass;                        // 截面重量
        public double SurfaceArea;                        // 截面外周长
        /// <summary>
        /// Holds radians during calculation() and is replaced by degrees at its end. The value lies
        /// in [0°, 90°).
        /// </summary>
        public double PrincipalAngle;       //	截面主轴与x轴的夹角，计算完成后以度为单位
        public double ProductOfInertia;     // 惯性积
        public double InertiaX1;      // 截面绕自身x轴的惯性矩
        public double InertiaX;       // 截面惯性矩
        public double RadiusOfGyrationX;       // 截面的回转半径
        public double InertiaY1;      // 截面绕自身y轴的惯性矩
        public double InertiaY;       // 截面惯性矩
        public double RadiusOfGyrationY;       // 截面的回转半径

        /// <summary>
        /// 准备输出结果，保存输出内容的字符串
        /// </summary>
        /// <returns>输出结果的字符串</returns>
        public override List<string> resultOutput()
        {
            // Values are passed with their stored unit so UnitConversion can rescale them to the
            // unit whose label is appended. PrincipalAngle is printed directly because it is
            // already in degrees.
            List<string> dataSource = new List<string>();
            string areaUnit = UnitConversion.SectionAreaUnitStr;          // 面积的单位
            string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;  // 表面积的单位
            string massUnit = UnitConversion.MassUnitStr;               // 重量的单位
            dataSource.Add(@"【截面属性】");
            dataSource.Add(@"截面面积      A = " + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(Area, LengthUnit.cm), false) + areaUnit + StringLookup.DecryptWithKey120("+7I="));
            dataSource.Add(@"截面重量      m = " + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey120("Fm0="));
            dataSource.Add(@"截面外周长    S = " + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(SurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey120("+7IvbQ=="));
            dataSource.Add(StringLookup.DecryptWithKey120("M+KAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlA=="));
            dataSource.Add(@"");
            string propertyUnit = UnitConversion.SectionPropertyUnitStr; // 截面属性图的单位
            dataSource.Add(@"截面绕自身x轴的惯性矩          Ix1 = " + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(InertiaX1, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey120("ZzQ="));
            dataSource.Add(@"截面绕自身y轴的惯性矩          Iy1 = " + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(InertiaY1, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey120("ZzQ="));
            dataSource.Add(@"惯性积                         Ix1y1 = " + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(ProductOfInertia, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey120("ZzQ="));
            dataSource.Add(@"截面主轴与x轴的夹角            ia = " + AngleFormatter.FormatNumber(PrincipalAngle, false) + StringLookup.DecryptWithKey120("+7A="));
            dataSource.Add(@"截面惯性矩                     Ix = " + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(InertiaX, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey120("ZzQ="));
            dataSource.Add(@"截面的回转半径                 ix = " + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(RadiusOfGyrationX, LengthUnit.cm), false) + propertyUnit);
            dataSource.Add(@"截面惯性矩                     Iy = " + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(InertiaY, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey120("ZzQ="));
            dataSource.Add(@"截面的回转半径                 iy = " + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(RadiusOfGyrationY, LengthUnit.cm), false) + propertyUnit);
            dataSource.Add(@"");
            return dataSource;
        }

        /// <summary>
        /// 准备输出结果——相对简单的结果
        /// </summary>
        /// <returns>简单结果</returns>
        public override List<string> simpleResultOutput()
        {
            // Short form with only area, mass and outer perimeter.
            List<string> dataSource = new List<string>();
            string areaUnit = UnitConversion.SectionAreaUnitStr;          // 面积的单位
            string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;  // 表面积的单位
            string massUnit = UnitConversion.MassUnitStr;               // 重量的单位

            dataSource.Add(@"截面面积    A = " + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(Area, LengthUnit.cm), false) + areaUnit + StringLookup.DecryptWithKey55("EbI="));
            dataSource.Add(@"截面重量    m = " + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey55("/G0="));
            dataSource.Add(@"截面外周长  S = " + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(SurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey55("EbIvbQ=="));
            return dataSource;

        }

        /// <summary>
        /// 计算密度，并将夹角由角度转换为弧度
        /// </summary>
        public override void parameterCalculate()
        {
            // A caller-supplied Density survives only for the user-defined material.
            if (Material != MaterialType.UserDefine)
            {
                Density = MaterialDensity.GetMaterialDensity(Material);
            }
            RotationRadian = AngleFormatter.DegreesToRadians(RotationAngle);
        }

        /// <summary>
        /// 主计算函数
        /// </summary>
        public override void calculation()
        {
            // Must run first: RotationRadian is read by every inertia formula below.
            parameterCalculate();
            // Centre-line style sum of all plate lengths times thickness, minus 4t for overlapping
            // junctions. Defaults: (600 + 400 + 200 − 120)·30 = 32400, then 324 after /100.
            Area = (Height + 2 * FlangeWidth + 2 * LegLength - 4 * Thickness) * Thickness;
            Area /= 100.0;
            // Density times area with 1 cm² = 1e-4 m², i.e. mass per unit length. Defaults: 0.785
            // · 324 ≈ 254.3 kg.
            Mass = Density / 10000.0 * Area;
            // Outline length with 6t removed at the junctions. Defaults: 1200 + 800 + 400 − 180 =
            // 2220, then 2.22 after /1000.
            SurfaceArea = 2 * Height + 4 * FlangeWidth + 4 * LegLength - 6 * Thickness;
            SurfaceArea /= 1000;

            // The leg terms scale with sin of the angle because that is the legs' projection onto
            // the vertical. They therefore vanish at 0°, leaving only the web and flange
            // contributions.
            InertiaX1 = Height * Height * Height * Thickness / 12.0 + Height * Height * Thickness * (LegLength + FlangeWidth) / 2.0 - LegLength * LegLength * Height * Thickness * Math.Sin(RotationRadian) + 2.0 / 3.0 * LegLength * LegLength * LegLength * Thickness * Math.Sin(RotationRadian) * Math.Sin(RotationRadian);
            InertiaX1 /= 10000;
            // The mirror image for the y1 axis. Here the legs project through cos of the angle, so
            // their terms vanish at 90°.
            InertiaY1 = 2.0 / 3.0 * FlangeWidth * FlangeWidth * FlangeWidth * Thickness + 2 * LegLength * FlangeWidth * FlangeWidth * Thickness + 2 * LegLength * LegLength * FlangeWidth * Thickness * Math.Cos(RotationRadian) + 2.0 / 3.0 * LegLength * LegLength * LegLength * Thickness * Math.Cos(RotationRadian) * Math.Cos(RotationRadian);
            InertiaY1 /= 10000;
            // The product of inertia is nonzero because the section is not symmetric about both
            // input axes. Its sign decides which way the principal axes turn.
            ProductOfInertia = -0.5 * Height * FlangeWidth * FlangeWidth * Thickness - Height * LegLength * FlangeWidth * Thickness + LegLength * LegLength * FlangeWidth * Thickness * Math.Sin(RotationRadian) - 0.5 * Height * LegLength * LegLength * Thickness * Math.Cos(RotationRadian) + 2.0 / 3.0 * LegLength * LegLength * LegLength * Thickness * Math.Sin(RotationRadian) * Math.Cos(RotationRadian);
            ProductOfInertia /= 10000;
            // atan2 of 2Ixy against (Iy1 − Ix1) gives twice the principal angle in (−π, π]. For
            // example, with Iy1 = Ix1 and positive Ixy it gives π/2, which later becomes 45°.
            double x1y1 = Math.Atan2(2 * ProductOfInertia, InertiaY1 - InertiaX1);
            // Shifting negatives by π keeps the doubled angle in [0, π], so the halved angle lies
            // in [0, π/2]. Any principal direction is then reported as a single non-negative
            // angle.
            if (x1y1 < 0)
                x1y1 += Math.PI;
            PrincipalAngle = x1y1 / 2;
            double sina, cosa;
            sina = Math.Sin(PrincipalAngle);
            cosa = Math.Cos(PrincipalAngle);
            // Standard axis rotation, evaluated while PrincipalAngle is still in radians. These
            // two lines must stay before the degree conversion, or sin and cos would receive
            // degrees.
            InertiaX = InertiaX1 * cosa * cosa + InertiaY1 * sina * sina - 2 * ProductOfInertia * sina * cosa;
            InertiaY = InertiaX1 * sina * sina + InertiaY1 * cosa * cosa + 2 * ProductOfInertia * sina * cosa;
            // Conversion for display only. Nothing after this line uses the angle.
            PrincipalAngle = AngleFormatter.RadiansToDegrees(PrincipalAngle);
            // Both moments and Area are in rescaled units (cm⁴ and cm²), so the radii come out in
            // cm.
            RadiusOfGyrationX = Math.Sqrt(InertiaX / Area);
            RadiusOfGyrationY = Math.Sqrt(InertiaY / Area);
        }
    }
}
