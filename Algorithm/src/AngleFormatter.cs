using System;

namespace Algorithm
{
    public static class AngleFormatter
    {
        /// <summary>
        /// 小数位数
        /// </summary>
        public static int Decimal = 3;

        public static string FormatNumber(double value, bool addMoreZero)
        {
            return FormatRounded(value, Decimal, addMoreZero);
        }

        public static string FormatRounded(double value, int decimals, bool addMoreZero)
        {
            double rounded = Round(value, decimals);
            if (addMoreZero)
            {
                return rounded.ToString("F" + decimals);
            }
            return rounded.ToString();
        }

        public static double Round(double value, int decimals)
        {
            return Math.Round(value, decimals, MidpointRounding.AwayFromZero);
        }

        public static double DegreesToRadians(double degrees)
        {
            return degrees * Math.PI / 180;
        }

        public static double RadiansToDegrees(double radians)
        {
            return radians * 180 / Math.PI;
        }
    }
}
