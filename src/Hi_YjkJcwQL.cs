/*
 * Data holders for drawn label and table graphics: text items, bar position points, hoop
 * polylines, lead lines, curves, a hatch and dimensions. Hi_EdgeMTable and Hi_BKZTable create all
 * their lists up front. Hi_EdgeMLabel creates only HoopLoftPos, so its other lists, its hatch and
 * all its text fields start null.
 */
using System.Collections.Generic;
using RevitGeo;
using RevitMiddle;
namespace RevitData
{
    public class Hi_EdgeMLabel
    {
        public int ID;

        //标签信息
        public Hi_DrawText Name;
        public Hi_DrawText MainBar;
        public bool bIsRep;
        public Hi_DrawText HoopBar;
        /// <summary>
        /// Code filling this label must create this list, and the other null lists, before adding
        /// to them.
        /// </summary>
        public List<Hi_DrawText> UnShadeHoopBar;
        public List<Hi_DrawCurve> UnShadeLine;
        public List<Hi_DrawCurve> UnShadeEdge;
        public Hi_DrawHatch Hatch;

        //引线信息
        public List<Hi_DrawCurve> LeadLine;

        //筋的位置
        public List<Hi_DrawXYZ> MainBarPos;//主筋
        public List<Hi_DrawPolyCurve> HoopBarPos;//箍筋
        public List<Hi_DrawPolyCurve> HoopLoftPos = new List<Hi_DrawPolyCurve>();//抛出
    }

    /// <summary>
    /// All text fields start null, but every list is created here and can be appended to directly.
    /// </summary>
    public class Hi_EdgeMTable
    {
        //边缘构件信息
        public Hi_DrawText Name;
        public Hi_DrawText Level;
        //纵筋
        public Hi_DrawText MainBar;
        //箍筋
        public Hi_DrawText HoopBar;
        //计算配筋率
        public Hi_DrawText MBRatio;
        //HBRatio
        public Hi_DrawText HBRatio;
        //规则
        public Hi_DrawText GZAs;
        //计算所需面积
        public Hi_DrawText CalcAsMerged;
        //实配面积
        public Hi_DrawText RealAs;
        //体积配箍计算
        public Hi_DrawText HBCalcRatio;
        //体积配箍实配
        public Hi_DrawText HBRealRatio;
        //状态
        public Hi_DrawText State;
        //肢数
        public Hi_DrawText ZYB;
        //筋的位置
        public List<Hi_DrawXYZ> MainBarPos = new List<Hi_DrawXYZ>();//主筋
        public List<Hi_DrawPolyCurve> HoopBarPos = new List<Hi_DrawPolyCurve>();//箍筋
        public List<Hi_DrawPolyCurve> HoopLoftPos = new List<Hi_DrawPolyCurve>();//抛出
        public List<Hi_DrawCurve> BoundPos = new List<Hi_DrawCurve>();//边线
        public List<Hi_DrawPolyCurve> CutLine = new List<Hi_DrawPolyCurve>();//剖切符号
        public List<Hi_DrawCurve> CutDotLine = new List<Hi_DrawCurve>();//截面轮廓线
        public List<Hi_DrawDim> Dim = new List<Hi_DrawDim>();//标尺
    }

    /// <summary>
    /// Carries only an ID and bar geometry; all three lists start empty rather than null.
    /// </summary>
    public class Hi_BKZTable
    {
        //边缘构件信息
        public int ID;

        //筋的位置
        public List<Hi_DrawXYZ> MainBarPos = new List<Hi_DrawXYZ>();//主筋
        public List<Hi_DrawPolyCurve> HoopBarPos = new List<Hi_DrawPolyCurve>();//箍筋
        public List<Hi_DrawPolyCurve> HoopLoftPos = new List<Hi_DrawPolyCurve>();//抛出
    }
}
