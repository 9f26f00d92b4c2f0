/*
 * Holds one reinforcing bar: its kind index, element type, diameter, grade text and a path of line
 * and arc segments. The static Return3DRebar builds these bars from data that Hi_Load3DRebar has
 * already loaded. It reads flat parallel arrays from the loader: node counts per kind, integer
 * coordinates, arc flags, arc centres, diameters and grade codes. It walks the nodes kind by kind
 * and closes a bar at each sentinel node whose z is below -1000000. KindName turns the kind index
 * into a label that depends on the element type, so SetElemType must have been called for the
 * label to be found.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;

using RevitGeo;
using RevitMiddle;
using RevitTool;

#endregion

namespace RevitData
{
    public class Hi_3DRebar
    {
        #region data

        /// <summary>
        /// Index of the bar's group within its element type; Return3DRebar sets it to the index of
        /// the kind loop that produced the bar.
        /// </summary>
        private int m_Kind;
        private Mi_PolyCurve m_RebarPath;
        private int m_Dia;
        private ENUM_RCTYPE m_enumType;
        /// <summary>
        /// Kept as text: SetGrade converts the integer grade code before storing it.
        /// </summary>
        private string m_Grade;

        #endregion

        #region funcs

        public void SetKind(int nKind) { m_Kind = nKind; }
        public int Kind() { return m_Kind; }
        /// <summary>
        /// The label depends on both the element type and the kind. Several kinds share one label,
        /// for example beam kinds 0 to 2. Any pair not listed returns an empty string, which
        /// includes every RCTSLAB bar and any kind beyond a type's cases.
        /// </summary>
        public string KindName()
        {
            string str = "";
            if (m_enumType == ENUM_RCTYPE.RCTCOLUMN)
            {
                switch (m_Kind)
                {
                    case 0:
                        str = "纵筋";
                        break;
                    case 1:
                        str = "箍筋";
                        break;
                    case 2:
                        str = "箍筋";
                        break;
                }
            }
            else if (m_enumType == ENUM_RCTYPE.RCTBEAM)
            {
                switch (m_Kind)
                {
                    case 0:
                        str = "上部钢筋";
                        break;
                    case 1:
                        str = "上部钢筋";
                        break;
                    case 2:
                        str = "上部钢筋";
                        break;
                    case 3:
                        str = "架立筋";
                        break;
                    case 4:
                        str = "下部钢筋";
                        break;
                    case 5:
                        str = "下部钢筋";
                        break;
                    case 6:
                        str = "腰筋";
                        break;
                    case 7:
                        str = "起始端竖腋配筋";
                        break;
                    case 8:
                        str = "终止端竖腋配筋";
                        break;
                    case 9:
                        str = "箍筋";
                        break;
                    case 10:
                        str = "吊筋";
                        break;
                    case 11:
                        str = "拉筋";
                        break;
                }
            }
            else if (m_enumType == ENUM_RCTYPE.RCTWALLBEAM)
            {
                switch (m_Kind)
                {
                    case 0:
                        str = "顶筋";
                        break;
                    case 1:
                        str = "底筋";
                        break;
                    case 2:
                        str = "箍筋";
                        break;
                    case 3:
                        str = "腰筋拉筋";
                        break;
                    case 4:
                        str = "腰筋";
                        break;
                    case 5:
                        str = "交叉拉筋";
                        break;
                    case 6:
                        str = "交叉斜筋";
                        break;
                    case 7:
                        str = "交叉小箍筋";
                        break;
                }
            }
            else if (m_enumType == ENUM_RCTYPE.RCTWALLBODY)
            {
                switch (m_Kind)
                {
                    case 0:
                        str = "竖向筋";
                        break;
                    case 1:
                        str = "竖向筋";
                        break;
                    case 2:
                        str = "竖向筋";
                        break;
                    case 3:
                        str = "水平筋";
                        break;
                    case 4:
                        str = "水平筋";
                        break;
                    case 5:
                        str = "水平筋";
                        break;
                    case 6:
                        str = "拉筋";
                        break;
                }
            }
            else if (m_enumType == ENUM_RCTYPE.RCTPCSLAB)
            {
                switch (m_Kind)
                {
                    case 0:
                        str = "横筋";
                        break;
                    case 1:
                        str = "竖筋";
                        break;
                    case 2:
                        str = "桁架钢筋顶筋";
                        break;
                    case 3:
                        str = "桁架钢筋底筋";
                        break;
                    case 4:
                        str = "桁架钢筋弯曲钢筋";
                        break;
                }
            }
            else if (m_enumType == ENUM_RCTYPE.RCTEDGEMEMBER)
            {
                switch (m_Kind)
                {
                    case 0:
                        str = "纵筋";
                        break;
                    case 1:
                        str = "箍筋";
                        break;
                }
            }
            return str;
        }

        /// <summary>
        /// Builds one curve for each pair of neighbouring points, so n points give n-1 segments.
        /// Segment i is an arc around ptCs[i] when bIsArcs[i] is 1 and a straight line for any
        /// other flag. bIsArcs and ptCs need at least n-1 entries, and the flag and centre stored
        /// with the last point go unused. Example: points p0,p1,p2 with flags 1,0 give an arc p0 to
        /// p1 about c0, then a line p1 to p2. One or no points give a polycurve built from an empty
        /// list.
        /// </summary>
        public void SetPath(List<Mi_XYZ> pts
            , List<int> bIsArcs
            , List<Mi_XYZ> ptCs)
        {
            List<Mi_Curve> curves = new List<Mi_Curve> ();
            int nPts = pts.Count;
            for (int i = 0; i < nPts - 1; i++)
            {
                Mi_XYZ ptStart = pts[i];
                Mi_XYZ ptEnd = pts[i + 1];
                if (bIsArcs[i] == 1)
                {
                    Mi_XYZ ptCenter = ptCs[i];
                    Mi_Arc arc = new Mi_Arc(ptStart, ptEnd, ptCenter);
                    curves.Add (arc);
                }
                else
                {
                    Mi_Line line = new Mi_Line(ptStart, ptEnd);
                    curves.Add(line);
                }
            }

            m_RebarPath = new Mi_PolyCurve(curves);
        }


        public void SetPath(Mi_PolyCurve path) { m_RebarPath = path; }
        public Mi_PolyCurve RebarPath() { return m_RebarPath; }
        public void SetDia(int nDia) { m_Dia = nDia; }
        public int Dia() { return m_Dia; }
        public void SetElemType(ENUM_RCTYPE enumType) { m_enumType = enumType; }
        public ENUM_RCTYPE ElemType() { return m_enumType; }
        /// <summary>
        /// The integer code is turned into text at once; Grade() returns that text, not the code.
        /// </summary>
        public void SetGrade(int nGrade) { m_Grade = Hi_TString.GetRebarGradeText(nGrade); }
        public string Grade() { return m_Grade; }

        /// <summary>
        /// nNum is the total node count the loader reported and sizes every per-node array. With
        /// bNew true, each bar has its own diameter and grade, taken in order across all kinds.
        /// With bNew false, diameters are grouped per kind and the grade is per kind.
        /// </summary>
        public static List<Hi_3DRebar> Return3DRebar(int nNum
            , ENUM_RCTYPE enumType
            , bool bNew = false)
        {
            // Number of kinds for the element type, taken from that type's SUM enum member; a slab
            // is read as a single kind. Any type not listed, such as RCTPCSLAB, leaves 0, so the
            // kind loop never runs and the result is empty.
            int nType = 0;
            switch (enumType)
            {
                case ENUM_RCTYPE.RCTBEAM:
                    nType = (int)ENUM_RCBEAM3DREBAR.KBSUM;
                    break;
                case ENUM_RCTYPE.RCTCOLUMN:
                    nType = (int)ENUM_RCCOLUMN3DREBAR.KCSUM;
                    break;
                case ENUM_RCTYPE.RCTWALLBEAM:
                    nType = (int)ENUM_RCWALLBEAM3DREBAR.KWBSUM;
                    break;
                case ENUM_RCTYPE.RCTWALLBODY:
                    nType = (int)ENUM_RCWALLBODY3DREBAR.KBSUM;
                    break;
                case ENUM_RCTYPE.RCTEDGEMEMBER:
                    nType = (int)ENUM_RCEDGEMEMBER3DREBAR.KEMSUM;
                    break;
                case ENUM_RCTYPE.RCTSLAB:
                    nType = 1;
                    break;
            }
            List<Hi_3DRebar> rebars = new List<Hi_3DRebar>();
            // Receives the node count of each kind; kinds are laid out one after another in the
            // coordinate arrays.
            int[] nJds = new int[nType];
            int nKinds = nType;
            // In per-bar mode one grade is read per bar, so the grade array grows from one per
            // kind to nNum.
            if (bNew)
            {
                nKinds = nNum;
            }
            double[] rebarDias = new double[nNum];
            int[] nGrades = new int[nKinds];

            // Per-node arrays: coordinates, the arc flag of the segment that starts at the node,
            // and that arc's centre.
            int[] flags = new int[nNum];
            int[] xs = new int[nNum];
            int[] ys = new int[nNum];
            int[] zs = new int[nNum];
            int[] xcs = new int[nNum];
            int[] ycs = new int[nNum];
            int[] zcs = new int[nNum];

            // Slabs have their own getter, but it fills the same arrays in the same layout.
            if (enumType == ENUM_RCTYPE.RCTSLAB)
            {
                Hi_Load3DRebar.GetSlabRebarData(nJds, rebarDias, nGrades, xs, ys, zs, flags, xcs, ycs, zcs);
            }
            else
            {
                Hi_Load3DRebar.GetRebarData(nJds, rebarDias, nGrades, xs, ys, zs, flags, xcs, ycs, zcs);
            }

            List<List<double>> rebarLists = new List<List<double>>();
            // In per-kind mode, rebarDias holds runs of diameters, one run per kind, ended by a
            // value below -1.0. Each run becomes a rounded list. Reading stops once nKinds runs
            // are collected. Example: 12,12,-2,8,-2 with two kinds gives [12,12] and [8].
            if (!bNew)
            {
                int nCur = 0;
                List<double> rebarList = new List<double>();
                for (int i = 0; i < rebarDias.Length; i++)
                {
                    if (nCur == nKinds)
                    {
                        break;
                    }
                    if (rebarDias[i] < -1.0)
                    {
                        rebarLists.Add(rebarList);
                        rebarList = new List<double>();
                        nCur++;
                    }
                    else
                    {
                        rebarList.Add(Math.Round(rebarDias[i]));
                    }
                }
            }

            // Running index into the flat node arrays across all kinds, so the nJds entries must
            // not add up to more than nNum.
            int nCnt = 0;
            for (int i = 0; i < nType; i++)
            {
                int nJdNum = nJds[i];
                int nCnt2 = 0;
                List<Mi_XYZ> pts = new List<Mi_XYZ>();
                List<int> bIsArcs = new List<int>();
                List<Mi_XYZ> ptCs = new List<Mi_XYZ>();
                for (int j = 0; j < nJdNum; j++)
                {
                    int x = xs[nCnt];
                    int y = ys[nCnt];
                    int z = zs[nCnt];
                    int bIsArc = flags[nCnt];
                    int xc = xcs[nCnt];
                    int yc = ycs[nCnt];
                    int zc = zcs[nCnt];
                    nCnt ++;
                    // A sentinel node closes the current bar only when at least two points have
                    // been collected. The sentinel's own coordinates are never used as a point.
                    if (z < -1000000 && pts.Count > 1)
                    {
                        Hi_3DRebar rebar = new Hi_3DRebar();
                        rebar.SetKind(i);
                        rebar.SetElemType(enumType);
                        rebar.SetPath(pts, bIsArcs, ptCs);
                        if (bNew)
                        {
                            // Bars made so far across all kinds, so the nth bar overall takes
                            // rebarDias[n] and nGrades[n].
                            int nCnt3 = rebars.Count;
                            rebar.SetDia((int)(Math.Round(rebarDias[nCnt3])));
                            rebar.SetGrade(nGrades[nCnt3]);
                        }
                        else
                        {
                            // nCnt2 counts the bars of this kind and indexes the kind's list.
                            List<double> rebarList = rebarLists[i];
                            // The nth bar of a kind takes the nth diameter in its list. When the
                            // list runs out, it falls back to the list's first entry, and an empty
                            // list gives 8. Example: with [12,10], the third bar gets 12.
                            if (nCnt2 < rebarList.Count)
                            {
                                rebar.SetDia((int)rebarList[nCnt2]);
                            }
                            else if (rebarList.Count == 0)
                            {
                                rebar.SetDia (8);
                            }
                            else
                            {
                                rebar.SetDia((int)rebarList[0]);
                            }
                            rebar.SetGrade(nGrades[i]);
                        }
                        rebars.Add(rebar);
                        // Reset so the next bar starts empty while points, flags and centres stay
                        // aligned by index.
                        pts.Clear();
                        bIsArcs.Clear();
                        ptCs.Clear();
                        nCnt2++;
                    }
                    else
                    {
                        // Coordinates come from the integer arrays, so points and centres have
                        // whole-number values.
                        Mi_XYZ pt = new Mi_XYZ(x, y, z);
                        pts.Add(pt);
                        bIsArcs.Add(bIsArc);
                        Mi_XYZ ptc = new Mi_XYZ(xc, yc, zc);
                        ptCs.Add(ptc);
                    }
                }
            }
            return rebars;
        }
        #endregion
    }
}
