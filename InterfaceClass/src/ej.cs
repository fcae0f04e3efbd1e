public static class ej
{
    internal static string ctr(string value)
    {
        return value;
    }

    internal static string cts(string value)
    {
        return value;
    }

    internal static string ctt(string value)
    {
        return value;
    }

    internal static string ctu(string value)
    {
        return value;
    }

    internal static string ctv(string value)
    {
        return value;
    }

    internal static string ctw(string value)
    {
        return value;
    }

    internal static string ctx(string value)
    {
        return value;
    }

    internal static string cty(string value)
    {
        return value;
    }

    internal static string ctz(string value)
    {
        return value;
    }
}
