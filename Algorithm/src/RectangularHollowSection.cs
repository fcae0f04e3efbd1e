/*
 * Computes and formats the section properties of a rectangular steel tube with rounded corners.
 * Callers set the public input fields and call calculation(), which first runs
 * parameterCalculate() to settle density and corner radii and then fills every result field.
 * Lengths are taken in the input unit and stored rescaled: areas by 1/100, perimeters by 1/1000,
 * second moments by 1/10000. resultOutput() and simpleResultOutput() only read those stored
 * results, so they show zeros until calculation() has run.
 */
using Algorithm;
using System;
using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    /// 截面形状为带圆角的矩形空心截面，即矩形钢管
    /// </summary>
    public class RectangularHollowSection : BasicClass
    {
        #region 输入参数
        public double Height = 80;                    // 钢管高度
        public double Width = 40;                    // 钢管宽度
        public double Thickness = 5;                     // 钢管壁厚
        public double OuterRadius = 7.5;                   // 钢管外半径
        /// <summary>
        /// When false, parameterCalculate() overwrites OuterRadius from Thickness; only when true
        /// is the assigned OuterRadius kept.
        /// </summary>
        public bool AutoRadius = false;                     // 外半径是否是用户输入
        public MaterialType Material = MaterialType.Steel;  // 材质类型
        /// <summary>
        /// Overwritten by the material table in parameterCalculate() unless Material is UserDefine,
        /// so a custom value only sticks for that material.
        /// </summary>
        public double Density = 7850;                // 材料密度
        #endregion

        #region 计算结果
        /// <summary>
        /// 内半径
        /// </summary>
        public double InnerRadius;

        /// <summary>
        /// 截面面积
        /// </summary>
        public double Area;

        /// <summary>
        /// 重量=密度*截面面积
        /// </summary>
        public double Mass;

        /// <summary>
        /// 截面外周长
        /// </summary>
        public double SurfaceArea;

        /// <summary>
        /// 截面内周长
        /// </summary>
        public double InnerSurfaceArea;

        /// <summary>
        /// 截面的形心至外半径的距离
        /// </summary>
        public double CentroidDistanceY;

        /// <summary>
        /// 截面惯性矩
        /// </summary>
        public double InertiaX;

        /// <summary>
        /// 截面抗弯模量
        /// </summary>
        public double SectionModulusX;

        /// <summary>
        /// 截面的回转半径
        /// </summary>
        public double RadiusOfGyrationX;

        /// <summary>
        /// 截面的形心至外半径的距离
        /// </summary>
        public double CentroidDistanceX;

        /// <summary>
        /// 截面惯性矩
        /// </summary>
        public double InertiaY;

        /// <summary>
        /// 截面抗弯模量
        /// </summary>
        public double SectionModulusY;

        /// <summary>
        /// 截面的回转半径
        /// </summary>
        public double RadiusOfGyrationY;

        #endregion 计算结果

        /// <summary>
        /// 准备输出结果，保存输出内容的字符串
        /// </summary>
        /// <returns>输出结果的字符串</returns>
        public override List<string> resultOutput()
        {
            // Each value is passed to UnitConversion with the unit it is stored in (cm, kg or m),
            // so it can be rescaled to the display unit whose label string is appended.
            List<string> dataSource = new List<string>();
            string areaUnit = UnitConversion.SectionAreaUnitStr;          // 面积的单位
            string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;  // 表面积的单位
            string massUnit = UnitConversion.MassUnitStr;               // 重量的单位
            dataSource.Add(@"【截面属性】");
            dataSource.Add(@"截面面积      A = " + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(Area, LengthUnit.cm), false) + areaUnit + StringLookup.DecryptWithKey159("qLI="));
            dataSource.Add(@"截面重量      m = " + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey159("RW0="));
            // SurfaceArea is stored in metres of perimeter, so it is tagged LengthUnit.m, not cm
            // like the area.
            dataSource.Add(@"截面外周长    S = " + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(SurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey159("qLIvbQ=="));
            dataSource.Add(@"截面内周长    hx = " + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(InnerSurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey159("qLIvbQ=="));
            dataSource.Add(StringLookup.DecryptWithKey159("YOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlOKAlA=="));
            dataSource.Add(@"");
            string propertyUnit = UnitConversion.SectionPropertyUnitStr; // 截面属性图的单位
            // Distances and radii of gyration use the plain length conversion, while second
            // moments and section moduli use the fourth- and third-power conversions.
            dataSource.Add(@"截面的形心至外半径的距离   y = " + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(CentroidDistanceY, LengthUnit.cm), false) + propertyUnit);
            dataSource.Add(@"截面惯性矩                 Ix = " + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(InertiaX, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey159("NDQ="));
            dataSource.Add(@"截面抗弯模量               Wx = " + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(SectionModulusX, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey159("qLM="));
            dataSource.Add(@"截面的回转半径             ix = " + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(RadiusOfGyrationX, LengthUnit.cm), false) + propertyUnit);
            dataSource.Add(@"截面的形心至外半径的距离   x = " + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(CentroidDistanceX, LengthUnit.cm), false) + propertyUnit);
            dataSource.Add(@"截面惯性矩                 Iy = " + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(InertiaY, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey159("NDQ="));
            dataSource.Add(@"截面抗弯模量               Wy = " + AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(SectionModulusY, LengthUnit.cm), false) + propertyUnit + StringLookup.DecryptWithKey159("qLM="));
            dataSource.Add(@"截面的回转半径             iy = " + AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(RadiusOfGyrationY, LengthUnit.cm), false) + propertyUnit);
            dataSource.Add(StringLookup.DecryptWithKey159("YOWKm+WtpueJueaAp+WQq+S5ieWPr+eCueWHu+W4ruWKqeWbvueJh+afpeeciw=="));
            return dataSource;
        }

        /// <summary>
        /// 计算计算内圆半径r和密度rho
        /// </summary>
        public override void parameterCalculate()
        {
            // Only the user-defined material keeps a caller-supplied density; every other material
            // reads it from MaterialDensity.
            if (Material != MaterialType.UserDefine)
            {
                Density = MaterialDensity.GetMaterialDensity(Material);
            }
            if (!AutoRadius)
            {
                // Default corner rule: 1.5 t up to and including 6 mm wall, else 2 t. With the
                // default Thickness 5 this gives OuterRadius 7.5 and InnerRadius 2.5.
                if (Thickness <= 6)
                    OuterRadius = 1.5 * Thickness;
                else
                    OuterRadius = 2 * Thickness;
            }
            // With the automatic rule, InnerRadius is 0.5 t or t and so stays positive for a
            // positive Thickness. With a user radius smaller than Thickness it becomes negative.
            InnerRadius = OuterRadius - Thickness;
        }

        /// <summary>
        /// 准备输出结果——相对简单的结果
        /// </summary>
        /// <returns>简单结果</returns>
        public override List<string> simpleResultOutput()
        {
            // Short form of resultOutput(): only area, mass and outer perimeter, with the same
            // conversions.
            List<string> dataSource = new List<string>();
            string areaUnit = UnitConversion.SectionAreaUnitStr;          // 面积的单位
            string surfaceUnit = UnitConversion.SectionSurfaceAreaUnitStr;  // 表面积的单位
            string massUnit = UnitConversion.MassUnitStr;               // 重量的单位
            dataSource.Add(@"截面面积    A = " + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(Area, LengthUnit.cm), false) + areaUnit + StringLookup.DecryptWithKey397("IrI="));
            dataSource.Add(@"截面重量    m = " + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(Mass, MassUnit.kg), false) + massUnit + StringLookup.DecryptWithKey397("z20="));
            dataSource.Add(@"截面外周长  S = " + AngleFormatter.FormatNumber(UnitConversion.ConvertAreaToSurfaceUnit(SurfaceArea, LengthUnit.m), false) + surfaceUnit + StringLookup.DecryptWithKey397("IrIvbQ=="));
            return dataSource;
        }

        /// <summary>
        /// 主计算函数
        /// </summary>
        public override void calculation()
        {
            // Must run first so that Density and InnerRadius match the current inputs before any
            // formula uses them.
            parameterCalculate();
            #region 截面属性计算
            // Four straight walls, each shortened by the two corner radii, plus four
            // quarter-annuli that make one full ring between the outer and inner radii. Defaults:
            // π(56.25−6.25) + 2·5·(120−30) ≈ 157.08 + 900 = 1057.08.
            Area = Math.PI * (OuterRadius * OuterRadius - InnerRadius * InnerRadius) + 2 * Thickness * (Width + Height - 4 * OuterRadius);
            // 1057.08 becomes 10.5708, the value later passed as cm² (mm² to cm² when inputs are
            // in mm).
            Area /= 100.0;
            // Mass per unit length: density times area, with 1 cm² = 1e-4 m². Defaults give 0.785
            // · 10.5708 ≈ 8.30 kg.
            Mass = Density / 10000.0 * Area;
            // Straight perimeter minus the eight corner cuts 8R, plus four quarter arcs 2πR.
            // Defaults: 240 + (2π−8)·7.5 ≈ 227.12, then 0.2271 after dividing by 1000.
            SurfaceArea = 2 * (Height + Width) + (2 * Math.PI - 8) * OuterRadius;
            SurfaceArea /= 1000;
            // Same rule on the inner outline, whose sides are each 2t shorter. Defaults: 200 +
            // (2π−8)·2.5 ≈ 195.71.
            InnerSurfaceArea = 2 * (Height + Width - 4 * Thickness) + (2 * Math.PI - 8) * InnerRadius;
            InnerSurfaceArea /= 1000;
            // Extreme-fibre distances in cm, measured from the symmetric centroid to the outer
            // face.
            CentroidDistanceY = Height / 2 / 10.0;
            CentroidDistanceX = Width / 2 / 10.0;
            // Corners are treated as sharp. The two side walls span the full height, t·H³/12 each.
            // The two flanges of length W−2t get their own t³ term plus the parallel-axis term at
            // distance H/2−t/2. Defaults: 426666.7 + 2·(312.5 + 210937.5) ≈ 849166.7.
            InertiaX = Thickness * Height * Height * Height / 6 + 2 * ((Width - 2 * Thickness) * Thickness * Thickness * Thickness / 12.0 + (Width - 2 * Thickness) * Thickness * (Height / 2.0 - Thickness / 2.0) * (Height / 2.0 - Thickness / 2.0));
            // 849166.7 becomes about 84.92, in cm⁴ for mm inputs.
            InertiaX /= 10000;
            InertiaY = Thickness * Width * Width * Width / 6 + 2 * ((Height - 2 * Thickness) * Thickness * Thickness * Thickness / 12.0 + (Height - 2 * Thickness) * Thickness * (Width / 2.0 - Thickness / 2.0) * (Width / 2.0 - Thickness / 2.0));
            InertiaY /= 10000;
            // Defaults: 84.92 / 4 ≈ 21.23. A zero Height makes the divisor zero, and double
            // division then yields infinity or NaN rather than throwing.
            SectionModulusX = InertiaX / CentroidDistanceY;
            SectionModulusY = InertiaY / CentroidDistanceX;
            // Both operands are already rescaled (cm⁴ over cm²), so the result is in cm. Defaults:
            // √(84.92 / 10.571) ≈ 2.83.
            RadiusOfGyrationX = Math.Sqrt(InertiaX / Area);
            RadiusOfGyrationY = Math.Sqrt(InertiaY / Area);
            #endregion
        }
    }
}
