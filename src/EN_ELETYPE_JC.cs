namespace RevitData
{
    /// <summary>
    /// 基础构件类型 (三维钢筋表 nKind); ENUM_BAR3D 为钢筋表序号, 须小于 ENUM_JC_NUM
    /// </summary>
    public enum EN_ELETYPE_JC
    {
        ENUM_JC_FB = 0,     //筏板
        ENUM_JC_DJ,         //独基
        ENUM_JC_CT,         //承台
        ENUM_JC_CTHatch,    //承台 (填充)
        ENUM_JC_ZD,         //柱墩
        ENUM_JC_DJBEAM,     //基础梁
        ENUM_JC_LLBEAM,     //拉梁
        ENUM_BAR3D,         //三维钢筋表
        ENUM_JC_NUM
    }
}
