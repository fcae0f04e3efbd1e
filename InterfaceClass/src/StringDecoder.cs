public static class StringDecoder
{
    internal static string Decode1(string value)
    {
        return value;
    }

    internal static string Decode10(string value)
    {
        return value;
    }

    internal static string Decode11(string value)
    {
        return value;
    }

    internal static string Decode12(string value)
    {
        return value;
    }

    internal static string Decode2(string value)
    {
        return value;
    }

    internal static string Decode3(string value)
    {
        return value;
    }

    internal static string Decode4(string value)
    {
        return value;
    }

    internal static string Decode5(string value)
    {
        return value;
    }

    internal static string Decode6(string value)
    {
        return value;
    }

    internal static string Decode7(string value)
    {
        return value;
    }

    internal static string Decode8(string value)
    {
        return value;
    }

    internal static string Decode9(string value)
    {
        return value;
    }

    internal static string DecodeAreaUnit(string value)
    {
        return value;
    }

    internal static string DecodeAreaUnitMsg(string value)
    {
        return value;
    }

    internal static string DecodeAreaUnitText(string value)
    {
        return value;
    }

    internal static string DecodeAttrKey(string value)
    {
        return value;
    }

    internal static string DecodeAttribute(string value)
    {
        return value;
    }

    internal static string DecodeAttributeName(string value)
    {
        return value;
    }

    internal static string DecodeCalc(string value)
    {
        return value;
    }

    internal static string DecodeCalcText(string value)
    {
        return value;
    }

    internal static string DecodeCalculate(string value)
    {
        return value;
    }

    internal static string DecodeCalculateText(string value)
    {
        return value;
    }

    internal static string DecodeCalculation(string value)
    {
        return value;
    }

    internal static string DecodeDecimal(string value)
    {
        return value;
    }

    internal static string DecodeDecimalMsg(string value)
    {
        return value;
    }

    internal static string DecodeDecimalText(string value)
    {
        return value;
    }

    internal static string DecodeDisplayUnit(string value)
    {
        return value;
    }

    internal static string DecodeInput(string value)
    {
        return value;
    }

    internal static string DecodeLabel(string value)
    {
        return value;
    }

    internal static string DecodeLabelText(string value)
    {
        return value;
    }

    internal static string DecodeLayout(string value)
    {
        return value;
    }

    internal static string DecodeLicense(string value)
    {
        return value;
    }

    internal static string DecodeLicenseText(string value)
    {
        return value;
    }

    internal static string DecodeLoad(string value)
    {
        return value;
    }

    internal static string DecodeMassUnit(string value)
    {
        return value;
    }

    internal static string DecodeMassUnitMsg(string value)
    {
        return value;
    }

    internal static string DecodeMassUnitText(string value)
    {
        return value;
    }

    internal static string DecodeNavigation(string value)
    {
        return value;
    }

    internal static string DecodeNodeKey(string value)
    {
        return value;
    }

    internal static string DecodeOutput(string value)
    {
        return value;
    }

    internal static string DecodePrefKey(string value)
    {
        return value;
    }

    internal static string DecodePropertyUnit(string value)
    {
        return value;
    }

    internal static string DecodePropertyUnitMsg(string value)
    {
        return value;
    }

    internal static string DecodePropertyUnitText(string value)
    {
        return value;
    }

    internal static string DecodeRegistration(string value)
    {
        return value;
    }

    internal static string DecodeRegistrationKey(string value)
    {
        return value;
    }

    internal static string DecodeRegistrationMsg(string value)
    {
        return value;
    }

    internal static string DecodeRestoreText(string value)
    {
        return value;
    }

    internal static string DecodeSave(string value)
    {
        return value;
    }

    internal static string DecodeSaveText(string value)
    {
        return value;
    }

    internal static string DecodeSceneName(string value)
    {
        return value;
    }

    internal static string DecodeSceneText(string value)
    {
        return value;
    }

    internal static string DecodeShowUnit(string value)
    {
        return value;
    }

    internal static string DecodeShowUnitText(string value)
    {
        return value;
    }

    internal static string DecodeSizeUnit(string value)
    {
        return value;
    }

    internal static string DecodeSizeUnitMsg(string value)
    {
        return value;
    }

    internal static string DecodeSizeUnitText(string value)
    {
        return value;
    }

    internal static string DecodeStart(string value)
    {
        return value;
    }

    internal static string DecodeStartText(string value)
    {
        return value;
    }

    internal static string DecodeStartup(string value)
    {
        return value;
    }

    internal static string DecodeStyleText(string value)
    {
        return value;
    }

    internal static string DecodeSurfaceUnitText(string value)
    {
        return value;
    }

    internal static string DecodeToggleText(string value)
    {
        return value;
    }

    internal static string DecodeUnit(string value)
    {
        return value;
    }

    internal static string DecodeUnitKey(string value)
    {
        return value;
    }

    internal static string DecodeUnitShowMsg(string value)
    {
        return value;
    }

    internal static string DecodeViewToggle(string value)
    {
        return value;
    }

    internal static string ceq(string value)
    {
        return value;
    }

    internal static string cer(string value)
    {
        return value;
    }

    internal static string ces(string value)
    {
        return value;
    }

    internal static string cet(string value)
    {
        return value;
    }

    internal static string ceu(string value)
    {
        return value;
    }

    internal static string cev(string value)
    {
        return value;
    }

    internal static string cew(string value)
    {
        return value;
    }

    internal static string cex(string value)
    {
        return value;
    }

    internal static string cey(string value)
    {
        return value;
    }

    internal static string cez(string value)
    {
        return value;
    }

    internal static string cfa(string value)
    {
        return value;
    }

    internal static string cfb(string value)
    {
        return value;
    }

    internal static string cfc(string value)
    {
        return value;
    }

    internal static string cfd(string value)
    {
        return value;
    }

    internal static string cfe(string value)
    {
        return value;
    }

    internal static string cff(string value)
    {
        return value;
    }

    internal static string cfg(string value)
    {
        return value;
    }

    internal static string cfi(string value)
    {
        return value;
    }

    internal static string cfk(string value)
    {
        return value;
    }

    internal static string cfn(string value)
    {
        return value;
    }

    internal static string cfs(string value)
    {
        return value;
    }

    internal static string cfu(string value)
    {
        return value;
    }

    internal static string cfv(string value)
    {
        return value;
    }

    internal static string cfw(string value)
    {
        return value;
    }

    internal static string cfx(string value)
    {
        return value;
    }

    internal static string cfy(string value)
    {
        return value;
    }

    internal static string cga(string value)
    {
        return value;
    }

    internal static string cgd(string value)
    {
        return value;
    }

    internal static string cgh(string value)
    {
        return value;
    }

    internal static string cgj(string value)
    {
        return value;
    }

    internal static string cgk(string value)
    {
        return value;
    }

    internal static string chr(string value)
    {
        return value;
    }

    internal static string chs(string value)
    {
        return value;
    }

    internal static string cht(string value)
    {
        return value;
    }

    internal static string chu(string value)
    {
        return value;
    }

    internal static string chv(string value)
    {
        return value;
    }

    internal static string chw(string value)
    {
        return value;
    }

    internal static string chx(string value)
    {
        return value;
    }

    internal static string chy(string value)
    {
        return value;
    }

    internal static string chz(string value)
    {
        return value;
    }

    internal static string cia(string value)
    {
        return value;
    }

    internal static string cib(string value)
    {
        return value;
    }

    internal static string cic(string value)
    {
        return value;
    }

    internal static string cid(string value)
    {
        return value;
    }

    internal static string cif(string value)
    {
        return value;
    }

    internal static string cig(string value)
    {
        return value;
    }

    internal static string cih(string value)
    {
        return value;
    }

    internal static string cii(string value)
    {
        return value;
    }

    internal static string cij(string value)
    {
        return value;
    }

    internal static string cik(string value)
    {
        return value;
    }

    internal static string cil(string value)
    {
        return value;
    }

    internal static string cim(string value)
    {
        return value;
    }

    internal static string cin(string value)
    {
        return value;
    }

    internal static string cio(string value)
    {
        return value;
    }

    internal static string cip(string value)
    {
        return value;
    }

    internal static string ciq(string value)
    {
        return value;
    }

    internal static string cir(string value)
    {
        return value;
    }

    internal static string cis(string value)
    {
        return value;
    }

    internal static string cit(string value)
    {
        return value;
    }

    internal static string cjj(string value)
    {
        return value;
    }

    internal static string cjk(string value)
    {
        return value;
    }

    internal static string cjl(string value)
    {
        return value;
    }

    internal static string cjm(string value)
    {
        return value;
    }

    internal static string cjn(string value)
    {
        return value;
    }

    internal static string cjo(string value)
    {
        return value;
    }

    internal static string cjp(string value)
    {
        return value;
    }

    internal static string cjq(string value)
    {
        return value;
    }

    internal static string cjr(string value)
    {
        return value;
    }

    internal static string cjs(string value)
    {
        return value;
    }

    internal static string cjt(string value)
    {
        return value;
    }

    internal static string cju(string value)
    {
        return value;
    }

    internal static string cjv(string value)
    {
        return value;
    }

    internal static string cjw(string value)
    {
        return value;
    }

    internal static string cjx(string value)
    {
        return value;
    }

    internal static string cko(string value)
    {
        return value;
    }

    internal static string ckp(string value)
    {
        return value;
    }

    internal static string ckq(string value)
    {
        return value;
    }

    internal static string ckr(string value)
    {
        return value;
    }

    internal static string cks(string value)
    {
        return value;
    }

    internal static string ckt(string value)
    {
        return value;
    }

    internal static string cku(string value)
    {
        return value;
    }

    internal static string ckv(string value)
    {
        return value;
    }

    internal static string ckw(string value)
    {
        return value;
    }

    internal static string ckx(string value)
    {
        return value;
    }

    internal static string cky(string value)
    {
        return value;
    }

    internal static string ckz(string value)
    {
        return value;
    }

    internal static string cla(string value)
    {
        return value;
    }

    internal static string clb(string value)
    {
        return value;
    }

    internal static string clc(string value)
    {
        return value;
    }

    internal static string cld(string value)
    {
        return value;
    }

    internal static string clu(string value)
    {
        return value;
    }

    internal static string clv(string value)
    {
        return value;
    }

    internal static string clw(string value)
    {
        return value;
    }

    internal static string clx(string value)
    {
        return value;
    }

    internal static string cly(string value)
    {
        return value;
    }

    internal static string clz(string value)
    {
        return value;
    }

    internal static string cma(string value)
    {
        return value;
    }

    internal static string cmb(string value)
    {
        return value;
    }

    internal static string cmc(string value)
    {
        return value;
    }

    internal static string cmd(string value)
    {
        return value;
    }

    internal static string cme(string value)
    {
        return value;
    }

    internal static string cmf(string value)
    {
        return value;
    }

    internal static string cmg(string value)
    {
        return value;
    }

    internal static string cmh(string value)
    {
        return value;
    }

    internal static string cmi(string value)
    {
        return value;
    }

    internal static string cmy(string value)
    {
        return value;
    }

    internal static string cna(string value)
    {
        return value;
    }

    internal static string cnb(string value)
    {
        return value;
    }

    internal static string cnc(string value)
    {
        return value;
    }

    internal static string cnf(string value)
    {
        return value;
    }

    internal static string cnj(string value)
    {
        return value;
    }

    internal static string cnl(string value)
    {
        return value;
    }

    internal static string cnm(string value)
    {
        return value;
    }

    internal static string cnn(string value)
    {
        return value;
    }

    internal static string cnp(string value)
    {
        return value;
    }

    internal static string cnr(string value)
    {
        return value;
    }

    internal static string cnu(string value)
    {
        return value;
    }

    internal static string cny(string value)
    {
        return value;
    }

    internal static string coa(string value)
    {
        return value;
    }

    internal static string cob(string value)
    {
        return value;
    }

    internal static string cpv(string value)
    {
        return value;
    }

    internal static string cpw(string value)
    {
        return value;
    }

    internal static string cpx(string value)
    {
        return value;
    }

    internal static string cpy(string value)
    {
        return value;
    }

    internal static string cpz(string value)
    {
        return value;
    }

    internal static string cqa(string value)
    {
        return value;
    }

    internal static string cqb(string value)
    {
        return value;
    }

    internal static string cqc(string value)
    {
        return value;
    }

    internal static string cqd(string value)
    {
        return value;
    }

    internal static string cqe(string value)
    {
        return value;
    }

    internal static string cqf(string value)
    {
        return value;
    }

    internal static string cqg(string value)
    {
        return value;
    }

    internal static string cqh(string value)
    {
        return value;
    }

    internal static string cqi(string value)
    {
        return value;
    }

    internal static string cqj(string value)
    {
        return value;
    }

    internal static string cqz(string value)
    {
        return value;
    }

    internal static string cra(string value)
    {
        return value;
    }

    internal static string crb(string value)
    {
        return value;
    }

    internal static string crc(string value)
    {
        return value;
    }

    internal static string crd(string value)
    {
        return value;
    }

    internal static string crf(string value)
    {
        return value;
    }

    internal static string crg(string value)
    {
        return value;
    }

    internal static string crh(string value)
    {
        return value;
    }

    internal static string cri(string value)
    {
        return value;
    }

    internal static string crj(string value)
    {
        return value;
    }

    internal static string crk(string value)
    {
        return value;
    }

    internal static string crl(string value)
    {
        return value;
    }

    internal static string crm(string value)
    {
        return value;
    }

    internal static string crn(string value)
    {
        return value;
    }

    internal static string csd(string value)
    {
        return value;
    }

    internal static string cse(string value)
    {
        return value;
    }

    internal static string csf(string value)
    {
        return value;
    }

    internal static string csg(string value)
    {
        return value;
    }

    internal static string csh(string value)
    {
        return value;
    }

    internal static string csi(string value)
    {
        return value;
    }

    internal static string csj(string value)
    {
        return value;
    }

    internal static string csk(string value)
    {
        return value;
    }

    internal static string csl(string value)
    {
        return value;
    }

    internal static string csm(string value)
    {
        return value;
    }

    internal static string csn(string value)
    {
        return value;
    }

    internal static string cso(string value)
    {
        return value;
    }

    internal static string csp(string value)
    {
        return value;
    }

    internal static string csq(string value)
    {
        return value;
    }

    internal static string cte(string value)
    {
        return value;
    }

    internal static string ctg(string value)
    {
        return value;
    }

    internal static string cth(string value)
    {
        return value;
    }

    internal static string cti(string value)
    {
        return value;
    }

    internal static string ctl(string value)
    {
        return value;
    }

    internal static string ctp(string value)
    {
        return value;
    }

    internal static string cuj(string value)
    {
        return value;
    }

    internal static string cuk(string value)
    {
        return value;
    }

    internal static string cul(string value)
    {
        return value;
    }

    internal static string cum(string value)
    {
        return value;
    }

    internal static string cun(string value)
    {
        return value;
    }

    internal static string cuo(string value)
    {
        return value;
    }

    internal static string cup(string value)
    {
        return value;
    }

    internal static string cuq(string value)
    {
        return value;
    }

    internal static string cur(string value)
    {
        return value;
    }

    internal static string cvb(string value)
    {
        return value;
    }

    internal static string cvc(string value)
    {
        return value;
    }

    internal static string cvd(string value)
    {
        return value;
    }

    internal static string cve(string value)
    {
        return value;
    }

    internal static string cvf(string value)
    {
        return value;
    }

    internal static string cvg(string value)
    {
        return value;
    }

    internal static string cvh(string value)
    {
        return value;
    }

    internal static string cvi(string value)
    {
        return value;
    }

    internal static string cvj(string value)
    {
        return value;
    }

    internal static string cvk(string value)
    {
        return value;
    }

    internal static string cvl(string value)
    {
        return value;
    }

    internal static string cvm(string value)
    {
        return value;
    }

    internal static string cvn(string value)
    {
        return value;
    }

    internal static string cvo(string value)
    {
        return value;
    }

    internal static string cvp(string value)
    {
        return value;
    }

    internal static string cxj(string value)
    {
        return value;
    }

    internal static string cxl(string value)
    {
        return value;
    }

    internal static string cxm(string value)
    {
        return value;
    }

    internal static string cxn(string value)
    {
        return value;
    }

    internal static string cxq(string value)
    {
        return value;
    }

    internal static string cxu(string value)
    {
        return value;
    }

    internal static string cxw(string value)
    {
        return value;
    }

    internal static string cxx(string value)
    {
        return value;
    }

    internal static string daa(string value)
    {
        return value;
    }

    internal static string dac(string value)
    {
        return value;
    }

    internal static string dad(string value)
    {
        return value;
    }

    internal static string dag(string value)
    {
        return value;
    }

    internal static string dai(string value)
    {
        return value;
    }

    internal static string dal(string value)
    {
        return value;
    }

    internal static string dam(string value)
    {
        return value;
    }

    internal static string dan(string value)
    {
        return value;
    }

    internal static string dao(string value)
    {
        return value;
    }

    internal static string dap(string value)
    {
        return value;
    }

    internal static string daq(string value)
    {
        return value;
    }

    internal static string dar(string value)
    {
        return value;
    }

    internal static string das(string value)
    {
        return value;
    }

    internal static string dat(string value)
    {
        return value;
    }

    internal static string dau(string value)
    {
        return value;
    }

    internal static string dav(string value)
    {
        return value;
    }

    internal static string daw(string value)
    {
        return value;
    }

    internal static string dax(string value)
    {
        return value;
    }

    internal static string day(string value)
    {
        return value;
    }

    internal static string daz(string value)
    {
        return value;
    }

    internal static string dba(string value)
    {
        return value;
    }

    internal static string dbb(string value)
    {
        return value;
    }

    internal static string dbc(string value)
    {
        return value;
    }

    internal static string dbd(string value)
    {
        return value;
    }

    internal static string dbe(string value)
    {
        return value;
    }

    internal static string dbf(string value)
    {
        return value;
    }

    internal static string dbg(string value)
    {
        return value;
    }

    internal static string dbh(string value)
    {
        return value;
    }

    internal static string dbi(string value)
    {
        return value;
    }

    internal static string dbj(string value)
    {
        return value;
    }

    internal static string dbk(string value)
    {
        return value;
    }

    internal static string dbl(string value)
    {
        return value;
    }

    internal static string dbm(string value)
    {
        return value;
    }

    internal static string dbn(string value)
    {
        return value;
    }

    internal static string dbo(string value)
    {
        return value;
    }

    internal static string dbp(string value)
    {
        return value;
    }

    internal static string dbq(string value)
    {
        return value;
    }

    internal static string dbr(string value)
    {
        return value;
    }

    internal static string dbs(string value)
    {
        return value;
    }

    internal static string dbt(string value)
    {
        return value;
    }

    internal static string dbu(string value)
    {
        return value;
    }

    internal static string dbv(string value)
    {
        return value;
    }

    internal static string dbw(string value)
    {
        return value;
    }

    internal static string dbx(string value)
    {
        return value;
    }

    internal static string dby(string value)
    {
        return value;
    }

    internal static string dcb(string value)
    {
        return value;
    }

    internal static string dcd(string value)
    {
        return value;
    }

    internal static string dcg(string value)
    {
        return value;
    }

    internal static string dck(string value)
    {
        return value;
    }

    internal static string dcm(string value)
    {
        return value;
    }

    internal static string dcn(string value)
    {
        return value;
    }

    internal static string dco(string value)
    {
        return value;
    }

    internal static string dcq(string value)
    {
        return value;
    }

    internal static string dcs(string value)
    {
        return value;
    }

    internal static string dcv(string value)
    {
        return value;
    }

    internal static string dcz(string value)
    {
        return value;
    }

    internal static string ddb(string value)
    {
        return value;
    }

    internal static string ddc(string value)
    {
        return value;
    }

    internal static string ddd(string value)
    {
        return value;
    }

    internal static string ddf(string value)
    {
        return value;
    }

    internal static string ddg(string value)
    {
        return value;
    }

    internal static string ddh(string value)
    {
        return value;
    }

    internal static string ddk(string value)
    {
        return value;
    }

    internal static string ddo(string value)
    {
        return value;
    }

    internal static string ddq(string value)
    {
        return value;
    }

    internal static string ddr(string value)
    {
        return value;
    }

    internal static string dds(string value)
    {
        return value;
    }

    internal static string ddu(string value)
    {
        return value;
    }

    internal static string ddv(string value)
    {
        return value;
    }

    internal static string ddw(string value)
    {
        return value;
    }

    internal static string ddz(string value)
    {
        return value;
    }

    internal static string dec(string value)
    {
        return value;
    }

    internal static string ded(string value)
    {
        return value;
    }

    internal static string dee(string value)
    {
        return value;
    }

    internal static string def(string value)
    {
        return value;
    }

    internal static string deg(string value)
    {
        return value;
    }

    internal static string deh(string value)
    {
        return value;
    }

    internal static string dei(string value)
    {
        return value;
    }

    internal static string dej(string value)
    {
        return value;
    }

    internal static string dek(string value)
    {
        return value;
    }

    internal static string del(string value)
    {
        return value;
    }

    internal static string dem(string value)
    {
        return value;
    }

    internal static string den(string value)
    {
        return value;
    }

    internal static string deo(string value)
    {
        return value;
    }

    internal static string dep(string value)
    {
        return value;
    }

    internal static string deq(string value)
    {
        return value;
    }

    internal static string der(string value)
    {
        return value;
    }

    internal static string des(string value)
    {
        return value;
    }

    internal static string det(string value)
    {
        return value;
    }

    internal static string dhh(string value)
    {
        return value;
    }

    internal static string dhi(string value)
    {
        return value;
    }

    internal static string dhj(string value)
    {
        return value;
    }

    internal static string dhk(string value)
    {
        return value;
    }

    internal static string dhl(string value)
    {
        return value;
    }

    internal static string dhm(string value)
    {
        return value;
    }

    internal static string dhn(string value)
    {
        return value;
    }

    internal static string dho(string value)
    {
        return value;
    }

    internal static string dhp(string value)
    {
        return value;
    }

    internal static string dhq(string value)
    {
        return value;
    }

    internal static string dhr(string value)
    {
        return value;
    }

    internal static string dhs(string value)
    {
        return value;
    }

    internal static string dht(string value)
    {
        return value;
    }

    internal static string dhu(string value)
    {
        return value;
    }

    internal static string dhv(string value)
    {
        return value;
    }

    internal static string dhw(string value)
    {
        return value;
    }

    internal static string dhx(string value)
    {
        return value;
    }

    internal static string dhy(string value)
    {
        return value;
    }

    internal static string dhz(string value)
    {
        return value;
    }

    internal static string dia(string value)
    {
        return value;
    }

    internal static string dib(string value)
    {
        return value;
    }

    internal static string dic(string value)
    {
        return value;
    }

    internal static string did(string value)
    {
        return value;
    }

    internal static string die(string value)
    {
        return value;
    }

    internal static string dif(string value)
    {
        return value;
    }

    internal static string dig(string value)
    {
        return value;
    }

    internal static string dih(string value)
    {
        return value;
    }

    internal static string dii(string value)
    {
        return value;
    }

    internal static string dik(string value)
    {
        return value;
    }

    internal static string dil(string value)
    {
        return value;
    }

    internal static string dim(string value)
    {
        return value;
    }

    internal static string dio(string value)
    {
        return value;
    }

    internal static string diu(string value)
    {
        return value;
    }

    internal static string div(string value)
    {
        return value;
    }

    internal static string diw(string value)
    {
        return value;
    }

    internal static string dix(string value)
    {
        return value;
    }

    internal static string diy(string value)
    {
        return value;
    }

    internal static string diz(string value)
    {
        return value;
    }

    internal static string dja(string value)
    {
        return value;
    }

    internal static string djb(string value)
    {
        return value;
    }

    internal static string djc(string value)
    {
        return value;
    }

    internal static string djd(string value)
    {
        return value;
    }

    internal static string dje(string value)
    {
        return value;
    }

    internal static string djf(string value)
    {
        return value;
    }

    internal static string djg(string value)
    {
        return value;
    }

    internal static string djh(string value)
    {
        return value;
    }

    internal static string dji(string value)
    {
        return value;
    }

    internal static string djj(string value)
    {
        return value;
    }

    internal static string djk(string value)
    {
        return value;
    }

    internal static string djl(string value)
    {
        return value;
    }

    internal static string djm(string value)
    {
        return value;
    }

    internal static string djn(string value)
    {
        return value;
    }

    internal static string djo(string value)
    {
        return value;
    }

    internal static string djp(string value)
    {
        return value;
    }

    internal static string djq(string value)
    {
        return value;
    }

    internal static string djr(string value)
    {
        return value;
    }

    internal static string djs(string value)
    {
        return value;
    }

    internal static string djt(string value)
    {
        return value;
    }

    internal static string dju(string value)
    {
        return value;
    }

    internal static string djv(string value)
    {
        return value;
    }

    internal static string djw(string value)
    {
        return value;
    }

    internal static string dml(string value)
    {
        return value;
    }

    internal static string dmm(string value)
    {
        return value;
    }

    internal static string dmn(string value)
    {
        return value;
    }

    internal static string dmo(string value)
    {
        return value;
    }

    internal static string dmp(string value)
    {
        return value;
    }

    internal static string dms(string value)
    {
        return value;
    }

    internal static string dmu(string value)
    {
        return value;
    }

    internal static string dmw(string value)
    {
        return value;
    }

    internal static string dmy(string value)
    {
        return value;
    }

    internal static string dmz(string value)
    {
        return value;
    }

    internal static string dna(string value)
    {
        return value;
    }

    internal static string dnc(string value)
    {
        return value;
    }

    internal static string dnd(string value)
    {
        return value;
    }

    internal static string dne(string value)
    {
        return value;
    }

    internal static string dnh(string value)
    {
        return value;
    }

    internal static string dnl(string value)
    {
        return value;
    }

    internal static string dnn(string value)
    {
        return value;
    }

    internal static string dno(string value)
    {
        return value;
    }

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
