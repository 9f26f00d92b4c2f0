// STAND-IN for the host program's enum holders Hi_KEY and Hi_GBELEMENTYPE (global namespace, as the callers
// name them without a using). One material has the same number under each name: 6 concrete, 101 steel-
// reinforced concrete, 5 steel, the codes the "design" section's *Mat records use.
public static class Hi_KEY
{
    public enum Eng_Mat
    {
        E_MAT_T_S = 5,
        E_MAT_T_C = 6,
        E_MAT_T_JLC = 101
    }

    public enum Eng_SpecBrace
    {
        E_BRACE_PUTONGBB = 1,
        E_BRACE_RENZIBB,
        E_BRACE_SHIZIBB,
        E_BRACE_ZHUANHUANCHCB,
        E_BRACE_JIAOZHUANGBB,
        E_BRACE_KUANGZBB
    }

    public enum Eng_SpecWallColumn
    {
        E_WALLCOL_QITI = 1,
        E_WALLCOL_HNT,
        E_WALLCOL_BASEOUT,
        E_WALLCOL_LINKONG,
        E_WALLCOL_SHORT,
        E_WALLCOL_KZ,
        E_WALLCOL_DUAL
    }
}

public enum Hi_GBELEMENTYPE
{
    GE_BEAMCOLUMNSTEEL = 5,
    GE_BEAMCOLUMN = 6,
    GE_STEELRCBEAMCOLUMN = 101
}
