// STAND-IN for the host program's beam construction-drawing reader and its drawing codes, which can't be
// had here. It reads the "RcPlan" extended data of the drawing that Hi_ReadFromDwy serves, in the slots
// named by Hi_XDataId (the host's own slot layout is unknown, so these slots are the stand-in's choice).
using System.Collections.Generic;
using RevitEnum;

namespace RevitMiddle
{
    /// <summary>layer groups (a layer's "dwyLayer" number in the drawing JSON)</summary>
    public enum Hi_DwyLayer
    {
        Beam = 4097,
        BeamSituText = 4098,
        BeamLine = 4099,
        BeamAddHpRebar = 4100
    }

    /// <summary>slots of the "RcPlan" extended data of beam drawing entities</summary>
    public enum Hi_XDataId
    {
        CBID = 0,
        SpanNo = 1,
        LabelKind = 2,
        BarType = 3,
        DistanceOfAddBarToStart = 4
    }

    public static class Hi_ReadBeamCstDraw
    {
        /// <summary>beam id, span and label kind of each text of the working set</summary>
        public static void ReturnBeamDimInfo(int[] cbid, int[] spanNo, int[] labelKind)
        {
            Slots(Hi_ReadFromDwy.Selection(EM_DrawKind.enim_text), cbid, spanNo, labelKind);
        }

        /// <summary>the same for the lines, then the polylines of the working set</summary>
        public static void ReturnBeamDimLineInfo(int[] cbid, int[] spanNo, int[] labelKind)
        {
            List<Hi_DwyEntity> sel = new List<Hi_DwyEntity>(Hi_ReadFromDwy.Selection(EM_DrawKind.enim_line));
            sel.AddRange(Hi_ReadFromDwy.Selection(EM_DrawKind.enim_polyline));
            Slots(sel, cbid, spanNo, labelKind);
        }

        public static void DivideygiObjectIDXData(ulong id, ref int cbid, ref int spanNo, ref int barType)
        {
            cbid = Hi_ReadFromDwy.ReturnXDataInt(id, "RcPlan", (int)Hi_XDataId.CBID);
            spanNo = Hi_ReadFromDwy.ReturnXDataInt(id, "RcPlan", (int)Hi_XDataId.SpanNo);
            barType = Hi_ReadFromDwy.ReturnXDataInt(id, "RcPlan", (int)Hi_XDataId.BarType);
        }

        private static void Slots(List<Hi_DwyEntity> sel, int[] cbid, int[] spanNo, int[] kind)
        {
            for (int i = 0; i < sel.Count && i < cbid.Length; i++)
            {
                cbid[i] = Hi_ReadFromDwy.ReturnXDataInt(sel[i].id, "RcPlan", (int)Hi_XDataId.CBID);
                spanNo[i] = Hi_ReadFromDwy.ReturnXDataInt(sel[i].id, "RcPlan", (int)Hi_XDataId.SpanNo);
                kind[i] = Hi_ReadFromDwy.ReturnXDataInt(sel[i].id, "RcPlan", (int)Hi_XDataId.LabelKind);
            }
        }
    }
}
