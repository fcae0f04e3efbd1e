/*
 * Converts lengths, areas, section properties, volumes and masses given in a caller-chosen unit
 * into the display units held in the static fields below. Each conversion takes two steps: the
 * value is first scaled into a base unit (millimetres for lengths and their powers, grams for
 * mass), then divided out into the current target unit. Powers are handled by applying the
 * single-length factor once per dimension on both sides. The target-unit fields are shared mutable
 * state read at call time, so setting one changes the result of every later call and of the
 * matching label getter.
 */
using System;

namespace Algorithm
{
	public static class UnitConversion
	{
		#region 当前单位

		/// <summary>
		/// Target units, read on every conversion call; changing one affects all later results from
		/// the matching Convert method and its label. SectionPropertyUnit drives the first-power,
		/// cubic, quartic and sixth-power conversions alike.
		/// </summary>
		public static LengthUnit SectionSizeUnit = LengthUnit.mm;
		public static LengthUnit SectionAreaUnit = LengthUnit.cm;
		public static LengthUnit SectionPropertyUnit = LengthUnit.cm;
		public static MassUnit MassUnit = MassUnit.kg;
		public static LengthUnit SectionSurfaceUnit = LengthUnit.m;

		#endregion

		#region Getter

		public static string MassUnitStr
		{
			get
			{
				return MassUnit.ToString();
			}
		}


		/// <summary>
		/// Label for SectionSizeUnit: the enum name, except inch, which gets the short form "in".
		/// </summary>
		public static string SectionSizeUnitStr
		{
			get
			{
				if (SectionSizeUnit == LengthUnit.inch)
				{
					return "in";
				}
				return SectionSizeUnit.ToString();
			}
		}

		/// <summary>
		/// Only inch gets a squared label; other units return the bare enum name, such as "cm".
		/// </summary>
		public static string SectionAreaUnitStr
		{
			get
			{
				if (SectionAreaUnit == LengthUnit.inch)
				{
					return "in^2";
				}
				return SectionAreaUnit.ToString();
			}
		}

		public static string SectionPropertyUnitStr
		{
			get
			{
				if (SectionPropertyUnit == LengthUnit.inch)
				{
					return "in^4";
				}
				return SectionPropertyUnit.ToString();
			}
		}

		public static string SectionSurfaceAreaUnitStr
		{
			get
			{
				// Inch gives a per-metre area label, while every other unit returns the bare enum
				// name.
				if (SectionSurfaceUnit == LengthUnit.inch)
				{
					return "in^2/m";
				}
				return SectionSurfaceUnit.ToString();
			}
		}

		#endregion

		#region MetreToInf

		/// <summary>
		/// 获得转换后的值：长度
		/// </summary>
		/// <param name="value"></param>
		/// <param name="notation"></param>
		/// <returns></returns>
		public static double ConvertLengthToSizeValue(double value, LengthUnit notation = LengthUnit.mm)
		{
			// Example: ConvertLengthToSizeValue(2, LengthUnit.cm) with SectionSizeUnit inch gives
			// 2 × 10 = 20 mm, then 20 / 25.4 ≈ 0.787.
			return ConvertDbToSizeUnit(ConvertUnitToDb(value, notation));
		}
		/// <summary>
		/// 转换为毫米(mm)下的值
		/// </summary>
		/// <param name="value"></param>
		/// <param name="notation"></param>
		/// <returns></returns>
		private static double ConvertUnitToDb(double value, LengthUnit notation)
		{
			// mm and any unit not listed fall through unchanged, since the value is then already
			// taken to be in millimetres.
			switch (notation)
			{
				case LengthUnit.cm:
					value *= 10;
					break;
				case LengthUnit.dm:
					value *= 100;
					break;
				case LengthUnit.m:
					value *= 1000;
					break;
				case LengthUnit.inch:
					value *= 25.4;
					break;
				case LengthUnit.ft:
					// A foot is twelve inches, 304.8 mm, the same divisor the outgoing conversions
					// use.
					value *= 25.4 * 12;
					break;
			}
			return value;
		}

		private static double ConvertUnitToDb_Pow2(double value, LengthUnit notation)
		{
			// Applying the length factor once per dimension scales an area: 3 cm² becomes 3 × 10 ×
			// 10 = 300 mm².
			value = ConvertUnitToDb(value, notation);
			value = ConvertUnitToDb(value, notation);
			return value;
		}

		private static double ConvertUnitToDb_Pow3(double value, LengthUnit notation)
		{
			value = ConvertUnitToDb(value, notation);
			value = ConvertUnitToDb(value, notation);
			value = ConvertUnitToDb(value, notation);
			return value;
		}

		private static double ConvertUnitToDb_Pow4(double value, LengthUnit notation)
		{
			// Four passes scale a fourth-power quantity: 1 cm⁴ becomes 10 × 10 × 10 × 10 = 10,000
			// mm⁴.
			value = ConvertUnitToDb(value, notation);
			value = ConvertUnitToDb(value, notation);
			value = ConvertUnitToDb(value, notation);
			value = ConvertUnitToDb(value, notation);
			return value;
		}

		private static double ConvertUnitToDb_Pow6(double value, LengthUnit notation)
		{
			value = ConvertUnitToDb(value, notation);
			value = ConvertUnitToDb(value, notation);
			value = ConvertUnitToDb(value, notation);
			value = ConvertUnitToDb(value, notation);
			value = ConvertUnitToDb(value, notation);
			value = ConvertUnitToDb(value, notation);
			return value;
		}

		/// <summary>
		/// 传出转换
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private static double ConvertDbToSizeUnit(double value)
		{
			// Divides the millimetre value by one length factor of SectionSizeUnit; mm or an
			// unlisted unit returns it unchanged.
			switch (SectionSizeUnit)
			{
				case LengthUnit.cm:
					value /= 10;
					break;
				case LengthUnit.dm:
					value /= 100;
					break;
				case LengthUnit.m:
					value /= 1000;
					break;
				case LengthUnit.inch:
					value /= 25.4;
					break;
				case LengthUnit.ft:
					value /= 304.8;
					break;
			}
			return value;
		}

		/// <summary>
		/// 获得转换后的值：截面特性（一次）
		/// </summary>
		/// <param name="value"></param>
		/// <param name="notation"></param>
		/// <returns></returns>
		public static double ToPropertyUnitFromCm(double value, LengthUnit notation = LengthUnit.cm)
		{
			// A single length factor is applied in each direction: ToPropertyUnitFromCm(50) with
			// SectionPropertyUnit m gives 500 mm, then 0.5.
			return ConvertDbToPropertyUnit(ConvertUnitToDb(value, notation));
		}

		private static double ConvertDbToPropertyUnit(double value)
		{
			switch (SectionPropertyUnit)
			{
				case LengthUnit.cm:
					value /= 10;
					break;
				case LengthUnit.dm:
					value /= 100;
					break;
				case LengthUnit.m:
					value /= 1000;
					break;
				case LengthUnit.inch:
					value /= 25.4;
					break;
				case LengthUnit.ft:
					value /= 304.8;
					break;
			}
			return value;
		}

		/// <summary>
		/// 获得转换后的值：面积
		/// </summary>
		/// <param name="value"></param>
		/// <param name="notation"></param>
		/// <returns></returns>
		public static double ConvertAreaUnits(double value, LengthUnit notation = LengthUnit.cm)
		{
			return ConvertDbToAreaUnit(ConvertUnitToDb_Pow2(value, notation));
		}
		private static double ConvertDbToAreaUnit(double value)
		{
			// The same divisor is applied twice, once per dimension: 500 mm² with SectionAreaUnit
			// m becomes 500 / 1000 / 1000 = 0.0005.
			switch (SectionAreaUnit)
			{
				case LengthUnit.cm:
					value /= 10;
					break;
				case LengthUnit.dm:
					value /= 100;
					break;
				case LengthUnit.m:
					value /= 1000;
					break;
				case LengthUnit.inch:
					value /= 25.4;
					break;
				case LengthUnit.ft:
					value /= 304.8;
					break;
			}
			switch (SectionAreaUnit)
			{
				case LengthUnit.cm:
					value /= 10;
					break;
				case LengthUnit.dm:
					value /= 100;
					break;
				case LengthUnit.m:
					value /= 1000;
					break;
				case LengthUnit.inch:
					value /= 25.4;
					break;
				case LengthUnit.ft:
					value /= 304.8;
					break;
			}
			return value;
		}

		/// <summary>
		/// 获得转换后的值：表面积
		/// </summary>
		/// <param name="value"></param>
		/// <param name="notation"></param>
		/// <returns></returns>
		public static double ConvertAreaToSurfaceUnit(double value, LengthUnit notation = LengthUnit.m)
		{
			// Input is scaled by the squared length factor of notation, then divided by the
			// squared factor of SectionSurfaceUnit; with both m, 2 becomes 2,000,000 mm² and then
			// 2 again.
			return ConvertDbToUnit_SurfaceArea(ConvertUnitToDb_Pow2(value, notation));
		}
		private static double ConvertDbToUnit_SurfaceArea(double value)
		{
			switch (SectionSurfaceUnit)
			{
				case LengthUnit.cm:
					value /= 10;
					break;
				case LengthUnit.dm:
					value /= 100;
					break;
				case LengthUnit.m:
					value /= 1000;
					break;
				case LengthUnit.inch:
					value /= 25.4;
					break;
				case LengthUnit.ft:
					value /= 304.8;
					break;
			}
			switch (SectionSurfaceUnit)
			{
				case LengthUnit.cm:
					value /= 10;
					break;
				case LengthUnit.dm:
					value /= 100;
					break;
				case LengthUnit.m:
					value /= 1000;
					break;
				case LengthUnit.inch:
					value /= 25.4;
					break;
				case LengthUnit.ft:
					value /= 304.8;
					break;
			}
			return value;
		}

		/// <summary>
		/// 获得转换后的值：截面特性（三次）
		/// </summary>
		/// <param name="value"></param>
		/// <param name="notation"></param>
		/// <returns></returns>
		public static double ConvertLengthToPropertyScale(double value, LengthUnit notation = LengthUnit.cm)
		{
			return ConvertDbToUnit_Property3(ConvertUnitToDb_Pow3(value, notation));
		}

		private static double ConvertDbToUnit_Property3(double value)
		{
			// Three passes undo the three factors of ConvertUnitToDb_Pow3, each using
			// SectionPropertyUnit.
			value = ConvertDbToVo_Property(value);
			value = ConvertDbToVo_Property(value);
			return ConvertDbToVo_Property(value);
		}

		/// <summary>
		/// 获得转换后的值：截面特性（四次）
		/// </summary>
		/// <param name="value"></param>
		/// <param name="notation"></param>
		/// <returns></returns>
		public static double ConvertLengthToPropertyUnitQuad(double value, LengthUnit notation = LengthUnit.cm)
		{
			// Example: 1 cm⁴ with SectionPropertyUnit inch gives 10,000 mm⁴, then divided by 25.4
			// four times ≈ 0.024.
			return ConvertDbToUnit_Property(ConvertUnitToDb_Pow4(value, notation));
		}

		private static double ConvertDbToUnit_Property(double value)
		{
			value = ConvertDbToVo_Property(value);
			value = ConvertDbToVo_Property(value);
			value = ConvertDbToVo_Property(value);
			return ConvertDbToVo_Property(value);
		}

		/// <summary>
		/// 获得转换后的值：体积（六次）
		/// </summary>
		/// <param name="value"></param>
		/// <param name="notation"></param>
		/// <returns></returns>
		public static double ConvertVolumeUnits(double value, LengthUnit notation = LengthUnit.cm)
		{
			// The six factors on each side must pair up with ConvertUnitToDb_Pow6; with notation
			// and SectionPropertyUnit both cm, the value comes back unchanged.
			return ConvertDbToUnit_Property6(ConvertUnitToDb_Pow6(value, notation));
		}

		private static double ConvertDbToUnit_Property6(double value)
		{
			value = ConvertDbToVo_Property(value);
			value = ConvertDbToVo_Property(value);
			value = ConvertDbToVo_Property(value);
			value = ConvertDbToVo_Property(value);
			value = ConvertDbToVo_Property(value);
			return ConvertDbToVo_Property(value);
		}

		/// <summary>
		/// 数据层转换
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private static double ConvertDbToVo_Property(double value)
		{
			// Shared single-dimension step for every property conversion, so the cubic, quartic
			// and sixth-power paths call it once per dimension; mm or an unlisted unit leaves the
			// value as is.
			switch (SectionPropertyUnit)
			{
				case LengthUnit.cm:
					value /= 10;
					break;
				case LengthUnit.dm:
					value /= 100;
					break;
				case LengthUnit.m:
					value /= 1000;
					break;
				case LengthUnit.inch:
					value /= 25.4;
					break;
				case LengthUnit.ft:
					value /= 304.8;
					break;
			}
			return value;
		}

		/// <summary>
		/// 获得转换后的值：质量
		/// </summary>
		/// <param name="value"></param>
		/// <param name="notation"></param>
		/// <returns></returns>
		public static double ConvertMass(double value, MassUnit notation = MassUnit.kg)
		{
			// Example: ConvertMass(2, MassUnit.lb) with MassUnit kg gives 2 × 453.59237 =
			// 907.18474 g, then 907.18474 / 1000 ≈ 0.907 kg.
			return ConvertDbToUnit_Mass(ConvertUnitToDb_Mass(value, notation));
		}
		private static double ConvertDbToUnit_Mass(double value)
		{
			// Each divisor is the gram count of one target unit, mirroring ConvertUnitToDb_Mass
			// factor for factor; an unlisted unit leaves the gram value unchanged.
			switch (MassUnit)
			{
				case MassUnit.kg:
					value /= 1000;
					break;
				case MassUnit.t:
					value /= 1000 * 1000;
					break;
				case MassUnit.lb:
					value /= 453.59237;
					break;
				case MassUnit.lt:
					value /= 1016046.9088;
					break;
				case MassUnit.st:
					value /= 907184.74;
					break;
			}
			return value;
		}
		/// <summary>
		/// 转换为克(g)下的值
		/// </summary>
		/// <param name="value"></param>
		/// <param name="notation"></param>
		/// <returns></returns>
		private static double ConvertUnitToDb_Mass(double value, MassUnit notation)
		{
			// Multiplies by the grams in one unit of notation; units not listed pass through and
			// are treated as grams already.
			switch (notation)
			{
				case MassUnit.kg:
					value *= 1000;
					break;
				case MassUnit.t:
					value *= 1000 * 1000;
					break;
				case MassUnit.lb:
					value *= 453.59237;
					break;
				case MassUnit.lt:
					value *= 1016046.9088;
					break;
				case MassUnit.st:
					value *= 907184.74;
					break;
			}
			return value;
		}

		#endregion

	}
}
