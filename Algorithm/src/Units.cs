/*
 * Declares three six-member enums with implicit values 0 to 5: mass units, material types
 * including UserDefine, and length units.
 */
namespace Algorithm
{
    public enum MassUnit
    {
        g,
        kg,
        t,
        lb,
        lt,
        st
    }

    public enum MaterialType
    {
        Steel,
        StainlessSteel,
        Aluminium,
        Copper,
        Zinc,
        UserDefine
    }

    public enum LengthUnit
    {
        mm,
        cm,
        dm,
        m,
        inch,
        ft
    }
}
