using System;

public static class NumberParser
{
    public static double ParseDouble(string s)
    {
        double result = 0.0;
        try
        {
            NumericInputState stringNumberSym = new NumericInputState();
            stringNumberSym.LoadInput(s);
            if (stringNumberSym.TryGetValue(out result))
            {
                return result;
            }

            return 0.0;
        }
        catch (Exception)
        {
            return 0.0;
        }
    }

    public static double ToDouble(this string strValue)
    {
        double result = 0.0;
        try
        {
            NumericInputState stringNumberSym = new NumericInputState();
            stringNumberSym.LoadInput(strValue);
            if (stringNumberSym.TryGetValue(out result))
            {
                return result;
            }

            return 0.0;
        }
        catch (Exception)
        {
            return 0.0;
        }
    }
}
