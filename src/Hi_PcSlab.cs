/*
 * Turns one PrecastSlabLay row into a slab object built from geometry types. LoadPcSlab parses the
 * comma-separated line strings, float triples and BanPoly text into Mi_Line and Mi_XYZ values,
 * which the properties then expose. Load3DRebar picks this slab's rows from a PcSlabRebar list by
 * floor and ID and builds Hi_3DRebar objects, which Return3DRebar returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RevitGeo;

namespace RevitData
{
    public class Hi_PcSlab
    {
        int m_ID;
        int m_DefID;
        int m_FlrNo;
        int m_Delegate;
        int m_RoomIdx;
        string m_RoomName;
        Mi_Line m_LineStart;
        Mi_Line m_LineEnd;
        Mi_Line m_LineJF;
        double m_BeamBn;
        double m_BeamBp;
        int m_IsFirst;
        int m_StartBeamDis;
        int m_IsEnd;
        int m_EndBeamDis;
        List<Mi_XYZ> m_Holes = new List<Mi_XYZ>();
        int m_TopQiejiao;
        int m_BtmQiejiao;
        List<Mi_XYZ> m_XianHes = new List<Mi_XYZ>();
        public List<Mi_XYZ> banPolyPts = new List<Mi_XYZ>();
        /// <summary>
        /// Builds a new instance from the row. It throws if a line string is too short or
        /// non-numeric, or if a BanPoly entry is not a number.
        /// </summary>
        public static Hi_PcSlab LoadPcSlab(PrecastSlabLay psLay)
        {
            Hi_PcSlab psIns = new Hi_PcSlab();
            psIns.m_ID = psLay.ID;
            psIns.m_FlrNo = psLay.FlrNo;
            psIns.m_DefID = psLay.nDefID;
            psIns.m_Delegate = psLay.bDelegate;
            psIns.m_RoomIdx = psLay.nRoomIdx;
            psIns.m_RoomName = psLay.strRoomName;
            // Each line string must hold at least four comma-separated integers, x1,y1,x2,y2.
            // Fewer values throw IndexOutOfRangeException, non-integer text throws
            // FormatException, and extra values are ignored. For example, "0,0,3000,0" gives a
            // line from (0,0,0) to (3000,0,0).
            string[] lnStart = psLay.LineStart.Split(new char[] { ',' });
            List<int> lxStart = new List<int>();
            string[] lnEnd = psLay.LineEnd.Split(new char[] { ',' });
            List<int> lxEnd = new List<int>();
            string[] lnJF = psLay.LineJF.Split(new char[] { ',' });
            List<int> lxJF = new List<int>();
            for (int i = 0; i < 4; i++)
            {
                lxStart.Add(Convert.ToInt32(lnStart[i]));
                lxEnd.Add(Convert.ToInt32(lnEnd[i]));
                lxJF.Add(Convert.ToInt32(lnJF[i]));
            }
            // All three lines lie in the z = 0 plane.
            psIns.m_LineStart = new Mi_Line(new Mi_XYZ(lxStart[0], lxStart[1], 0), new Mi_XYZ(lxStart[2], lxStart[3], 0));
            psIns.m_LineEnd = new Mi_Line(new Mi_XYZ(lxEnd[0], lxEnd[1], 0), new Mi_XYZ(lxEnd[2], lxEnd[3], 0));
            psIns.m_LineJF = new Mi_Line(new Mi_XYZ(lxJF[0], lxJF[1], 0), new Mi_XYZ(lxJF[2], lxJF[3], 0));
            psIns.m_BeamBn = psLay.dBeamBn;
            psIns.m_BeamBp = psLay.dBeamBp;
            psIns.m_IsFirst = psLay.bFirst;
            psIns.m_StartBeamDis = psLay.nStartBeamDis;
            psIns.m_IsEnd = psLay.bEnd;
            psIns.m_EndBeamDis = psLay.nEndBeamDis;

            psIns.m_Holes.Clear();
            // Integer division drops a trailing one or two values, so seven floats yield two hole
            // points.
            int nNumL = psLay.arrHoles.Count / 3;
            for (int i = 0; i < nNumL; i++)
            {
                double x = psLay.arrHoles[i * 3];
                double y = psLay.arrHoles[i * 3 + 1];
                double z = psLay.arrHoles[i * 3 + 2];
                Mi_XYZ pt = new Mi_XYZ(x, y, z);
                psIns.m_Holes.Add(pt);
            }

            psIns.m_TopQiejiao = psLay.TopQiejiao;
            psIns.m_BtmQiejiao = psLay.BtmQiejiao;

            psIns.m_XianHes.Clear();
            // XianHes points use the same triple grouping as the holes.
            nNumL = psLay.arrHXianHes.Count / 3;
            for (int i = 0; i < nNumL; i++)
            {
                double x = psLay.arrHXianHes[i * 3];
                double y = psLay.arrHXianHes[i * 3 + 1];
                double z = psLay.arrHXianHes[i * 3 + 2];
                Mi_XYZ pt = new Mi_XYZ(x, y, z);
                psIns.m_XianHes.Add(pt);
            }

            // BanPoly is read as x, y pairs at z 0. The i + 1 < n test drops an unpaired last
            // value, so "0,0,100,0,100" gives two points.
            if (!string.IsNullOrEmpty(psLay.BanPoly))
            {
                int n = psLay.BanPoly.Split(',').Count();
                for (int i = 0; i + 1 < n; i += 2)
                {
                    double px = Convert.ToDouble(psLay.BanPoly.Split(',')[i]);
                    double py = Convert.ToDouble(psLay.BanPoly.Split(',')[i + 1]);
                    Mi_XYZ pt = new Mi_XYZ(px, py, 0);
                    psIns.banPolyPts.Add(pt);
                }
            }

            return psIns;
        }
        #region
        public int ID
        {
            set { m_ID = value; }
            get { return m_ID; }
        }
        public int DefID
        {
            set { m_DefID = value; }
            get { return m_DefID; }
        }
        public int FlrNo
        {
            set { m_FlrNo = value; }
            get { return m_FlrNo; }
        }
        public int Delegate
        {
            set { m_Delegate = value; }
            get { return m_Delegate; }
        }
        public int RoomIdx
        {
            set { m_RoomIdx = value; }
            get { return m_RoomIdx; }
        }
        public string RoomName
        {
            set { m_RoomName = value; }
            get { return m_RoomName; }
        }
        public Mi_Line LineStart
        {
            set { m_LineStart = value; }
            get { return m_LineStart; }
        }
        public Mi_Line LineEnd
        {
            set { m_LineEnd = value; }
            get { return m_LineEnd; }
        }
        public Mi_Line LineJF
        {
            set { m_LineJF = value; }
            get { return m_LineJF; }
        }
        public double BeamBn
        {
            set { m_BeamBn = value; }
            get { return m_BeamBn; }
        }
        public double BeamBp
        {
            set { m_BeamBp = value; }
            get { return m_BeamBp; }
        }
        /// <summary>
        /// IsFirst and IsEnd keep the raw integer flags from bFirst and bEnd; nothing here limits
        /// them to 0 or 1.
        /// </summary>
        public int IsFirst
        {
            set { m_IsFirst = value; }
            get { return m_IsFirst; }
        }
        public int StartBeamDis
        {
            set { m_StartBeamDis = value; }
            get { return m_StartBeamDis; }
        }
        public int IsEnd
        {
            set { m_IsEnd = value; }
            get { return m_IsEnd; }
        }
        public int EndBeamDis
        {
            set { m_EndBeamDis = value; }
            get { return m_EndBeamDis; }
        }
        /// <summary>
        /// Holes and XianHes return the internal lists, so changes made by callers alter this
        /// slab's data.
        /// </summary>
        public List<Mi_XYZ> Holes
        {
            set { m_Holes = value; }
            get { return m_Holes; }
        }
        public int TopQiejiao
        {
            set { m_TopQiejiao = value; }
            get { return m_TopQiejiao; }
        }
        public int BtmQiejiao
        {
            set { m_BtmQiejiao = value; }
            get { return m_BtmQiejiao; }
        }
        public List<Mi_XYZ> XianHes
        {
            set { m_XianHes = value; }
            get { return m_XianHes; }
        }
        #endregion

        /// <summary>
        /// Rebars accumulate across calls: Load3DRebar appends without clearing, and Return3DRebar
        /// hands out this same list.
        /// </summary>
        List<Hi_3DRebar> m_dRebars = new List<Hi_3DRebar>();
        public List<Hi_3DRebar> Return3DRebar() { return m_dRebars; }
        public void Load3DRebar(List<PcSlabRebar> pcRebar)
        {
            // A rebar row is taken only when both its FlrNo and SlabID equal this slab's FlrNo and
            // ID. Call this once those two are set, for example after LoadPcSlab.
            List<PcSlabRebar> plRebar = pcRebar.Where(rebar => { return (rebar.FlrNo == m_FlrNo) && (rebar.SlabID == m_ID); }).ToList();
            foreach (var ps in plRebar)
            {
                Hi_3DRebar dRebar = new Hi_3DRebar();
                // Casting Spec to int truncates, so a Spec of 8.9 is passed as 8.
                dRebar.SetDia((int)ps.Spec);
                dRebar.SetKind(ps.Kind);
                dRebar.SetElemType(ENUM_RCTYPE.RCTPCSLAB);
                // Element type and grade are fixed for every rebar built here; only the diameter,
                // kind and path come from the row.
                dRebar.SetGrade(3);
                List<Mi_XYZ> pts = new List<Mi_XYZ>();
                List<int> lvs = new List<int>();
                // Poly floats are grouped as x, y, z triples, and any values past the last full
                // triple are ignored. Each point gets level 0 in lvs.
                int nNumPts = ps.pts.Count / 3;
                for (int i = 0; i < nNumPts; i++)
                {
                    Mi_XYZ pt = new Mi_XYZ();
                    pt.SetX(ps.pts[i * 3]);
                    pt.SetY(ps.pts[i * 3 + 1]);
                    pt.SetZ(ps.pts[i * 3 + 2]);
                    lvs.Add(0);
                    pts.Add(pt);
                }
                dRebar.SetPath(pts, lvs, pts);
                m_dRebars.Add(dRebar);
            }
        }
    }
}
