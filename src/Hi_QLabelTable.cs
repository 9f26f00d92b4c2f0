/*
 * Plain data holders for the drawn parts of wall body and wall beam labels: text items, lead-line
 * curves and polylines, plus a number and a bIsRep flag. No field has an initializer, so every
 * list and text field stays null until the code that builds a label assigns it.
 */
using System.Collections.Generic;
using RevitGeo;
using RevitMiddle;

namespace RevitData
{
    ////////////
    /// /墙身标签
    public class Hi_WallBodyLabel
    {
        //编号
        public int ID;
        //引线信息
        public List<Hi_DrawCurve> LeadLine;
        //墙类型
        public Hi_DrawText Name;
        //引用
        public bool bIsRep;
        //厚度
        public Hi_DrawText Think;

        //水平筋
        public Hi_DrawText HorRebar;
        //垂直筋
        public Hi_DrawText VerRebar;
        //拉筋
        public Hi_DrawText LaRebar;
        //非贯通筋
        public List<Hi_DrawPolyCurve> NonPerRebarLine;
        public List<Hi_DrawText> NonPerRebarMark;
    }

    /// <summary>
    /// Numbered by nID, where the body label uses ID.
    /// </summary>
    public class Hi_WallBeamLabel
    {
        //编号
        public int nID;
        //引用
        public bool bIsRep;
        //引线信息
        public List<Hi_DrawCurve> LeadLine;
        //名称
        public Hi_DrawText Name;
        //尺寸
        public Hi_DrawText Size;
        //主筋
        public Hi_DrawText MainRebar;
        //箍筋
        public Hi_DrawText HoopBar;
        //腰筋
        public Hi_DrawText YaoBar;
        //拉筋
        public Hi_DrawText DiagonalBar;
    }

}
