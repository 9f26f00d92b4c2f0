namespace RevitTool
{
    /// <summary>
    /// 工程文件夹下的数据文件种类 (Hi_TFilePath.ReturnFilePath 给出文件名)
    /// </summary>
    public enum EN_FILETYPE
    {
        en_CSTBEAM,     //梁施工图库
        en_CSTCOLUMN,   //柱施工图库
        CST_YDB,        //板施工图库
        YDB文件,        //墙施工图库
        /// <summary>
        /// This maps to the same file as FIL_SYJ.
        /// </summary>
        YJK_NAME_YDB,   //预制板库
        FIL_SYJ,        //预制板库
        FIL_CST,        //模型库
        JCBar3D,        //基础三维钢筋库
        JCCADYDBPATH,   //基础模型库
        EN_JCCAD_DB,    //基础施工图库
        HPC,            //预制梁
        CPC,            //预制柱
        ADPC,           //预制墙
        PCB             //预制板
    }
}
