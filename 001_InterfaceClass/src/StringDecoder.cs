public static class StringDecoder
{
    internal static string doe(string value)
    {
        return value;
    }

    internal static string doi(string value)
    {
        return value;
    }

    internal static string doj(string value)
    {
        return value;
    }

    internal static string dok(string value)
    {
        return value;
    }

    internal static string dol(string value)
    {
        return value;
    }

    internal static string dom(string value)
    {
        return value;
    }

    internal static string don(string value)
    {
        return value;
    }

    internal static string doo(string value)
    {
        return value;
    }

    internal static string dop(string value)
    {
        return value;
    }

    internal static string doq(string value)
    {
        return value;
    }

    internal static string dor(string value)
    {
        return value;
    }

    internal static string dos(string value)
    {
        return value;
    }

    internal static string dot(string value)
    {
        return value;
    }

    internal static string dou(string value)
    {
        return value;
    }

    internal static string dov(string value)
    {
        return value;
    }

    internal static string dow(string value)
    {
        return value;
    }

    internal static string dox(string value)
    {
        return value;
    }

    internal static string doy(string value)
    {
        return value;
    }

    internal static string doz(string value)
    {
        return value;
    }

    internal static string dpa(string value)
    {
        return value;
    }

    internal static string dpb(string value)
    {
        return value;
    }

    internal static string dpc(string value)
    {
        return value;
    }

    internal static string dpd(string value)
    {
        return value;
    }

    internal static string dpe(string value)
    {
        return value;
    }

    internal static string dpf(string value)
    {
        return value;
    }

    internal static string dpg(string value)
    {
        return value;
    }

    internal static string dph(string value)
    {
        return value;
    }

    internal static string dpi(string value)
    {
        return value;
    }

    internal static string dpj(string value)
    {
        return value;
    }

    internal static string dpk(string value)
    {
        return value;
    }

    internal static string dpl(string value)
    {
        return value;
    }

    internal static string dpm(string value)
    {
        return value;
    }

    internal static string dpn(string value)
    {
        return value;
    }

    internal static string dpo(string value)
    {
        return value;
    }

    internal static string dpp(string value)
    {
        return value;
    }

    internal static string dpq(string value)
    {
        return value;
    }

    internal static string dpr(string value)
    {
        return value;
    }

    internal static string dps(string value)
    {
        return value;
    }

    internal static string dpt(string value)
    {
        return value;
    }

    internal static string dpu(string value)
    {
        return value;
    }

    internal static string dpv(string value)
    {
        return value;
    }

    internal static string dpw(string value)
    {
        return value;
    }

    internal static string dpx(string value)
    {
        return value;
    }

    internal static string dpy(string value)
    {
        return value;
    }

    internal static string dpz(string value)
    {
        return value;
    }

    internal static string dsn(string value)
    {
        return value;
    }

    internal static string dsq(string value)
    {
        return value;
    }

    internal static string dsr(string value)
    {
        return value;
    }

    internal static string dts(string value)
    {
        return value;
    }

    internal static string dtt(string value)
    {
        return value;
    }

    internal static string dtu(string value)
    {
        return value;
    }

    internal static string dtv(string value)
    {
        return value;
    }

    internal static string dtw(string value)
    {
        return value;
    }

    internal static string dtx(string value)
    {
        return value;
    }

    internal static string dty(string value)
    {
        return value;
    }

    internal static string dtz(string value)
    {
        return value;
    }

    internal static string dua(string value)
    {
        return value;
    }

    internal static string duu(string value)
    {
        return value;
    }

    internal static string duv(string value)
    {
        return value;
    }

    internal static string duw(string value)
    {
        return value;
    }

    internal static string dux(string value)
    {
        return value;
    }

    internal static string duy(string value)
    {
        return value;
    }

    internal static string duz(string value)
    {
        return value;
    }

    internal static string dva(string value)
    {
        return value;
    }

    internal static string dvb(string value)
    {
        return value;
    }

    internal static string dvc(string value)
    {
        return value;
    }

    internal static string dvd(string value)
    {
        return value;
    }

    internal static string dve(string value)
    {
        return value;
    }

    internal static string dvf(string value)
    {
        return value;
    }

    internal static string dvg(string value)
    {
        return value;
    }

    internal static string dvh(string value)
    {
        return value;
    }

    internal static string dvi(string value)
    {
        return value;
    }

    internal static string dvj(string value)
    {
        return value;
    }

    internal static string dvk(string value)
    {
        return value;
    }

    internal static string dvl(string value)
    {
        return value;
    }

    internal static string dvm(string value)
    {
        return value;
    }

    internal static string dvn(string value)
    {
        return value;
    }

    internal static string dvo(string value)
    {
        return value;
    }

    internal static string ecg(string value)
    {
        return value;
    }

    internal static string ech(string value)
    {
        return value;
    }

    internal static string eci(string value)
    {
        return value;
    }

    internal static string ecj(string value)
    {
        return value;
    }

    internal static string eck(string value)
    {
        return value;
    }

    internal static string ecl(string value)
    {
        return value;
    }

    internal static string ecm(string value)
    {
        return value;
    }

    internal static string ecn(string value)
    {
        return value;
    }

    internal static string eco(string value)
    {
        return value;
    }

    internal static string ecp(string value)
    {
        return value;
    }

    internal static string ecq(string value)
    {
        return value;
    }

    internal static string ege(string value)
    {
        return value;
    }

    internal static string egf(string value)
    {
        return value;
    }

    internal static string egg(string value)
    {
        return value;
    }

    internal static string egh(string value)
    {
        return value;
    }

    internal static string egi(string value)
    {
        return value;
    }

    internal static string egj(string value)
    {
        return value;
    }

    internal static string egk(string value)
    {
        return value;
    }

    internal static string egl(string value)
    {
        return value;
    }

    internal static string egm(string value)
    {
        return value;
    }

    internal static string ego(string value)
    {
        return value;
    }

    internal static string egp(string value)
    {
        return value;
    }

    internal static string egq(string value)
    {
        return value;
    }

    internal static string ein(string value)
    {
        return value;
    }

    internal static string eip(string value)
    {
        return value;
    }

    internal static string eis(string value)
    {
        return value;
    }

    internal static string eit(string value)
    {
        return value;
    }

    internal static string eiv(string value)
    {
        return value;
    }

    internal static string eiy(string value)
    {
        return value;
    }

    internal static string eiz(string value)
    {
        return value;
    }

    internal static string ejd(string value)
    {
        return value;
    }

    internal static string eje(string value)
    {
        return value;
    }

    internal static string ejf(string value)
    {
        return value;
    }

    internal static string eji(string value)
    {
        return value;
    }

    internal static string ejj(string value)
    {
        return value;
    }

    internal static string ejk(string value)
    {
        return value;
    }

    internal static string ejl(string value)
    {
        return value;
    }

    internal static string ejm(string value)
    {
        return value;
    }

    internal static string ejn(string value)
    {
        return value;
    }

    internal static string ejo(string value)
    {
        return value;
    }

    internal static string ejp(string value)
    {
        return value;
    }

    internal static string ejq(string value)
    {
        return value;
    }

    internal static string ejr(string value)
    {
        return value;
    }

    internal static string ejs(string value)
    {
        return value;
    }

    internal static string ejt(string value)
    {
        return value;
    }

    internal static string eju(string value)
    {
        return value;
    }

    internal static string ejv(string value)
    {
        return value;
    }

    internal static string ejw(string value)
    {
        return value;
    }

    internal static string ejx(string value)
    {
        return value;
    }

    internal static string ejy(string value)
    {
        return value;
    }

    internal static string ejz(string value)
    {
        return value;
    }

    internal static string eka(string value)
    {
        return value;
    }

    internal static string ekb(string value)
    {
        return value;
    }

    internal static string ekc(string value)
    {
        return value;
    }

    internal static string ekd(string value)
    {
        return value;
    }

    internal static string eke(string value)
    {
        return value;
    }

    internal static string ekf(string value)
    {
        return value;
    }

    internal static string ekg(string value)
    {
        return value;
    }

    internal static string ekh(string value)
    {
        return value;
    }

    internal static string eki(string value)
    {
        return value;
    }

    internal static string ekj(string value)
    {
        return value;
    }

    internal static string ekk(string value)
    {
        return value;
    }

    internal static string ekl(string value)
    {
        return value;
    }

    internal static string ekm(string value)
    {
        return value;
    }

    internal static string ekn(string value)
    {
        return value;
    }

    internal static string eko(string value)
    {
        return value;
    }

    internal static string ekp(string value)
    {
        return value;
    }

    internal static string ekq(string value)
    {
        return value;
    }
}
