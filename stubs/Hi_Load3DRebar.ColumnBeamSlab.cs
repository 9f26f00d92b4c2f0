// STAND-IN for the host program's 3D bar export (Hi_Load3DRebar), column, beam and slab part: a select call picks
// a member's bar set ("rebar3d" of its record) and the getters hand it out flattened the way the host does.
using System.Collections.Generic;

namespace RevitMiddle
{
    public static partial class Hi_Load3DRebar
    {
        private static List<Hi_DtlBar3D> m_Bars = new List<Hi_DtlBar3D>();
        private static int m_nType;
        private static bool m_bPerBar;
        private static Hi_DtlSlab3D m_Slab = new Hi_DtlSlab3D();

        /// <summary>
        /// Makes bars the current set. nType is the number of bar kinds of the member type; bPerBar gives one
        /// diameter and grade per bar (precast walls, slabs) instead of the per-kind layout.
        /// </summary>
        public static void Select(List<Hi_DtlBar3D> bars, int nType, bool bPerBar)
        {
            m_Bars = bars;
            m_nType = nType;
            m_bPerBar = bPerBar;
        }

        public static void Beam3DReBarData(int flrNo, int cntBeamID, int spanIdx)
        {
            Select(Hi_DtlSection.Get().FindBeamSpan(flrNo - 1, cntBeamID, spanIdx).Rebar3d, 12, false);
        }

        public static void Column3DReBarData(int cntColID, int spanIdx)
        {
            Select(Hi_DtlSection.Get().Columns.FindSpan(cntColID, spanIdx).Rebar3d, 3, false);
        }

        /// <summary>a frame column in a wall has one bar set for all its spans</summary>
        public static void BKZ3DReBarData(int flrNo, int cntColID)
        {
            List<Hi_DtlBar3D> bars = new List<Hi_DtlBar3D>();
            foreach (Hi_DtlColSpanRec span in Hi_DtlSection.Get().BkzAt(flrNo - 1).FindCntCol(cntColID).Spans)
                bars.AddRange(span.Rebar3d);
            Select(bars, 3, false);
        }

        public static void LoadSlab3DRebar(int flrNo)
        {
            m_Slab = Hi_DtlSection.Get().Slab3d.GetValueOrDefault(flrNo) ?? new Hi_DtlSlab3D();
        }

        public static void Slab3DRebarTopData() { Select(m_Slab.Top, 1, true); }
        public static void Slab3DRebarBtnData() { Select(m_Slab.Btn, 1, true); }
        public static void Slab3DRebarSupData() { Select(m_Slab.Sup, 1, true); }
        public static void Slab3DRebarZmData() { Select(m_Slab.Zm, 1, true); }
        public static void Slab3DRebarZsBdData() { Select(m_Slab.ZsBd, 1, true); }
        public static void Slab3DRebarKzBdData() { Select(m_Slab.KzBd, 1, true); }
        public static void Slab3DRebarZzFbjData() { Select(m_Slab.ZzFbj, 1, true); }
        public static void Slab3DRebarJyData() { Select(m_Slab.Jy, 1, true); }

        /// <summary>
        /// The size the callers give every buffer: the vertices written (each bar's points and one end marker),
        /// or the diameter entries (one per bar, and per kind one closing mark) when there are more of those.
        /// </summary>
        public static int GetRebarJdNum()
        {
            int nV = 0, nBars = 0;
            foreach (Hi_DtlBar3D bar in m_Bars)
            {
                if (bar.Kind < m_nType)
                {
                    nV += bar.Pts.Count + 1;
                    nBars++;
                }
            }
            return nBars == 0 || m_bPerBar ? nV : System.Math.Max(nV, nBars + m_nType);
        }

        public static int GetSlabRebarJdNum() { return GetRebarJdNum(); }

        /// <summary>
        /// Writes the bars kind by kind: each bar's points, then a marker vertex with z below -1000000; nJds[k]
        /// is the vertex count of kind k. Per kind, dias holds the kind's bar diameters closed by -2 and grades[k]
        /// the kind's grade (a member without bars gets no closing marks); per bar, dias[b] and grades[b] follow
        /// the output order.
        /// </summary>
        public static void GetRebarData(int[] nJds, double[] dias, int[] grades, int[] xs, int[] ys, int[] zs,
            int[] arcFlags, int[] xcs, int[] ycs, int[] zcs)
        {
            int nV = 0, nD = 0;
            for (int k = 0; k < m_nType; k++)
            {
                int nStart = nV;
                foreach (Hi_DtlBar3D bar in m_Bars)
                {
                    if (bar.Kind != k)
                        continue;
                    foreach (int[] p in bar.Pts)
                        Put(nV++, p, xs, ys, zs, arcFlags, xcs, ycs, zcs);
                    Put(nV++, new int[] { 0, 0, -1000001, 0, 0, 0, 0 }, xs, ys, zs, arcFlags, xcs, ycs, zcs);
                    dias[nD] = bar.Dia;
                    if (m_bPerBar)
                        grades[nD] = bar.Grade;
                    else
                        grades[k] = bar.Grade;
                    nD++;
                }
                if (!m_bPerBar && nD < dias.Length)
                    dias[nD++] = -2;
                nJds[k] = nV - nStart;
            }
        }

        public static void GetSlabRebarData(int[] nJds, double[] dias, int[] grades, int[] xs, int[] ys, int[] zs,
            int[] arcFlags, int[] xcs, int[] ycs, int[] zcs)
        {
            GetRebarData(nJds, dias, grades, xs, ys, zs, arcFlags, xcs, ycs, zcs);
        }

        private static void Put(int i, int[] p, int[] xs, int[] ys, int[] zs, int[] arcFlags, int[] xcs, int[] ycs, int[] zcs)
        {
            xs[i] = p[0];
            ys[i] = p[1];
            zs[i] = p[2];
            arcFlags[i] = p.Length > 3 ? p[3] : 0;
            xcs[i] = p.Length > 6 ? p[4] : 0;
            ycs[i] = p.Length > 6 ? p[5] : 0;
            zcs[i] = p.Length > 6 ? p[6] : 0;
        }
    }
}
