// STAND-IN for the host program's beam-span detailing (Hi_DtlRcBeamSpan): one current span record
// ("detailing" section, Beams[flr].CntBeams[].Spans[]); SetLabelInplace changes the record.
using System;

namespace RevitMiddle
{
    public static class Hi_DtlRcBeamSpan
    {
        private static Hi_DtlBeamSpanRec m_Span = new Hi_DtlBeamSpanRec();

        public static void LoadBeamSpan(int flr, int spanIdx, int cntBeamID)
        {
            m_Span = Hi_DtlSection.Get().FindBeamSpan(flr, cntBeamID, spanIdx);
        }

        public static int BeamSegNum() { return m_Span.SegIDs.Count; }
        public static void BeamSegIDs(int[] ids) { m_Span.SegIDs.CopyTo(0, ids, 0, ids.Length); }
        public static void BeamSegIdx(int[] idxs) { m_Span.SegIdx.CopyTo(0, idxs, 0, idxs.Length); }
        public static int BeamSpanType() { return m_Span.Type; }
        public static int CanBeReinforced() { return m_Span.CanBeReinforced; }
        public static int IsArc() { return m_Span.IsArc; }
        public static double B() { return m_Span.B; }
        public static double H() { return m_Span.H; }
        public static double Cover() { return m_Span.Cover; }
        public static double DistanceToCntBeam() { return m_Span.Dist; }
        public static string FormatLabel(int i) { return m_Span.FormatLabel[i]; }
        public static string FormatLabelModify(int i) { return m_Span.FormatLabelModify[i]; }

        public static int SetLabelInplace(int i, string text)
        {
            m_Span.FormatLabelModify[i] = text;
            return 0;
        }

        /// <summary>which 0: the axis curve, 1: the net curve</summary>
        public static void StartPoint(int which, ref double x, ref double y, ref double z) { CurvePoint(which, 0, ref x, ref y, ref z); }
        public static void EndPoint(int which, ref double x, ref double y, ref double z) { CurvePoint(which, 1, ref x, ref y, ref z); }

        private static void CurvePoint(int which, int end, ref double x, ref double y, ref double z)
        {
            double[] p = m_Span.Curves[which][end];
            x = p[0];
            y = p[1];
            z = p[2];
        }

        public static void ArcCenterPoint(ref double x, ref double y)
        {
            x = m_Span.Center[0];
            y = m_Span.Center[1];
        }

        /// <summary>label anchor: the point at ratio along the axis curve (an arc runs anticlockwise round its centre)</summary>
        public static void MarkPos(int vertMark, double ratio, ref double x, ref double y)
        {
            double[] p1 = m_Span.Curves[0][0], p2 = m_Span.Curves[0][1];
            if (m_Span.IsArc != 1)
            {
                x = p1[0] + (p2[0] - p1[0]) * ratio;
                y = p1[1] + (p2[1] - p1[1]) * ratio;
                return;
            }
            double cx = m_Span.Center[0], cy = m_Span.Center[1];
            double a1 = Math.Atan2(p1[1] - cy, p1[0] - cx), a2 = Math.Atan2(p2[1] - cy, p2[0] - cx);
            if (a2 <= a1)
                a2 += 2 * Math.PI;
            double a = a1 + (a2 - a1) * ratio, r = Math.Sqrt((p1[0] - cx) * (p1[0] - cx) + (p1[1] - cy) * (p1[1] - cy));
            x = cx + r * Math.Cos(a);
            y = cy + r * Math.Sin(a);
        }

        /// <summary>the calc-text dumps are host file exports; the stand-in logs them as commands</summary>
        public static void DumpDeflectionCalcText() { Hi_HostStore.Commands.Add("dump deflection"); }
        public static void DumpCrackCalcText() { Hi_HostStore.Commands.Add("dump crack"); }
        public static void DumpSRDetailCalcText() { Hi_HostStore.Commands.Add("dump sr detail"); }
    }
}
