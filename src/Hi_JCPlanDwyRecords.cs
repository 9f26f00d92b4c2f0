/*
 * Plain record types for foundation-plan drawing items, filled by the builders that scan the
 * drawing. A tip carries grouped texts, one leader line and a label string. An outline record
 * holds drawn geometry. Records of the same kind are matched through nID.
 */
using System.Collections.Generic;

using RevitMiddle;
using RevitGeo;
using RevitTool;

namespace RevitData
{
    public class Hi_CTTip
    {
        public int nID;
        public List<Hi_DrawText> SText;
        public Hi_DrawCurve TipLine;
        public string CTNo;//柱帽编号
    }

    public class Hi_CTPolyCurve
    {
        public int nID;
        public Hi_DrawPolyCurve polyCurve;
        public List<Hi_DrawCurve> curves;
    }

    public class Hi_DJTip
    {
        public int nID;
        public List<Hi_DrawText> SText;
        public Hi_DrawCurve TipLine;
        public string DJNo;
    }

    public class Hi_DJPolyCurve
    {
        public int nID;
        public Hi_DrawPolyCurve polyCurve;
        public List<Hi_DrawCurve> curves;
    }

    public class Hi_JLBeamTip
    {
        public int nID;
        public List<Hi_DrawText> SText;
        public Hi_DrawCurve TipLine;
        public string DJNo;
    }

    public class Hi_JLBeamPolyCurve
    {
        public int nID;
        public Hi_DrawPolyCurve polyCurve;
    }


    public class Hi_ZDTip
    {
        public int nID;
        public List<Hi_DrawText> SText;
        public Hi_DrawCurve TipLine;
        public string ZDNo;//柱墩编号
    }

    /// <summary>
    /// Holds a list because CreateZDOutlines groups every polyline with the same ID under one
    /// record.
    /// </summary>
    public class Hi_ZDPolyCurve
    {
        public int nID;
        public List<Hi_DrawPolyCurve> polyCurves;
    }

    public class Hi_PileInfo
    {
        public int nID;
        public Hi_DrawPolyCurve polyCurve;
        public Hi_DrawText No;
    }
}
