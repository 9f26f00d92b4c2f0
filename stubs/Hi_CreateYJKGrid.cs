// STAND-IN for the host program's grid builder (Hi_CreateYJKGrid): joints, axes and grids built from
// lines, arcs and points. Joints within the tolerance are merged, grids are split where curves cross
// or a joint falls on them, an arc axis gets a centre joint. Hi_GridNet is the building core, also
// used by the CAD store's yjkAddNode, yjkAddGrid and yjkAddGridEx.
using System;
using System.Collections.Generic;

namespace RevitMiddle
{
    public static class Hi_CreateYJKGrid
    {
        private static int m_nLastID = 0;
        private static Hi_GridNet m_Net = new Hi_GridNet(GetNewID);

        /// <summary>下一个未用的 ID (节点, 轴线, 网格共用; ClearData 不重置)</summary>
        public static int GetNewID()
        {
            return ++m_nLastID;
        }

        public static void ClearData()
        {
            m_Net.Clear();
        }

        /// <summary>直线轴线</summary>
        public static void chkwg(double x1, double y1, double x2, double y2, double tol)
        {
            m_Net.AddLine(x1, y1, x2, y2, tol);
        }

        /// <summary>圆弧轴线: 圆心, 半径, 起止角 (度, 逆时针)</summary>
        public static void chkyh(double xc, double yc, double r, double a1, double a2, double tol)
        {
            m_Net.AddArc(xc, yc, r, a1, a2, tol);
        }

        /// <summary>节点: 找到或新建, 返回序号 (0 起) 与 ID</summary>
        public static void chkjd(double x, double y, double tol, ref int idx, ref int id)
        {
            idx = m_Net.Joint(x, y, tol);
            id = m_Net.m_JtID[idx];
        }

        /// <summary>把节点, 轴线, 网格拷入调用者的数组</summary>
        public static void ReturnValue(ref int nJt, double[] x, double[] y, int[] jtId,
            ref int nAx, int[] ax1, int[] ax2, int[] axId,
            ref int nGrid, int[] gAxis, int[] gJt1, int[] gJt2, int[] gId)
        {
            nJt = m_Net.m_JtID.Count;
            m_Net.m_X.CopyTo(x);
            m_Net.m_Y.CopyTo(y);
            m_Net.m_JtID.CopyTo(jtId);
            nAx = m_Net.m_AxID.Count;
            m_Net.m_AxJt1.CopyTo(ax1);
            m_Net.m_AxJt2.CopyTo(ax2);
            m_Net.m_AxID.CopyTo(axId);
            nGrid = m_Net.m_GdID.Count;
            m_Net.m_GdAxis.CopyTo(gAxis);
            m_Net.m_GdJt1.CopyTo(gJt1);
            m_Net.m_GdJt2.CopyTo(gJt2);
            m_Net.m_GdID.CopyTo(gId);
        }
    }

    /// <summary>
    /// Joints (m_X, m_Y, m_JtID), axes (m_AxJt1, m_AxJt2, m_AxID, m_AxR: 0 for a line; an arc has
    /// m_AxJt1 = -centre joint ID) and grids (m_GdAxis = axis ID, m_GdJt1, m_GdJt2, m_GdID; an arc grid
    /// runs anticlockwise from m_GdJt1 to m_GdJt2). New IDs come from the given counter.
    /// </summary>
    internal class Hi_GridNet
    {
        public List<double> m_X = new List<double>();
        public List<double> m_Y = new List<double>();
        public List<int> m_JtID = new List<int>();
        public List<int> m_AxJt1 = new List<int>();
        public List<int> m_AxJt2 = new List<int>();
        public List<int> m_AxID = new List<int>();
        public List<double> m_AxR = new List<double>();
        public List<int> m_GdAxis = new List<int>();
        public List<int> m_GdJt1 = new List<int>();
        public List<int> m_GdJt2 = new List<int>();
        public List<int> m_GdID = new List<int>();
        private Func<int> m_NewID;

        public Hi_GridNet(Func<int> newID)
        {
            m_NewID = newID;
        }

        public void Clear()
        {
            foreach (var lst in new System.Collections.IList[] { m_X, m_Y, m_JtID, m_AxJt1, m_AxJt2, m_AxID, m_AxR, m_GdAxis, m_GdJt1, m_GdJt2, m_GdID })
                lst.Clear();
        }

        /// <summary>
        /// Index of the joint within tol of (x, y); a new joint splits every grid it falls on.
        /// </summary>
        public int Joint(double x, double y, double tol)
        {
            for (int i = 0; i < m_X.Count; i++)
            {
                if (Dist(m_X[i], m_Y[i], x, y) <= tol)
                    return i;
            }
            m_X.Add(x);
            m_Y.Add(y);
            m_JtID.Add(m_NewID());
            int nJt = m_X.Count - 1;
            for (int g = m_GdID.Count - 1; g >= 0; g--)
            {
                double[] pc = Piece(g);
                if (OnPiece(pc, x, y, tol) && Dist(pc[0], pc[1], x, y) > tol && Dist(pc[2], pc[3], x, y) > tol)
                {
                    AddGrid(m_GdAxis[g], m_JtID[nJt], m_GdJt2[g]);
                    m_GdJt2[g] = m_JtID[nJt];
                }
            }
            return nJt;
        }

        /// <summary>直线轴线 (x1,y1)-(x2,y2)</summary>
        public void AddLine(double x1, double y1, double x2, double y2, double tol)
        {
            int i1 = Joint(x1, y1, tol);
            int i2 = Joint(x2, y2, tol);
            AddAxis(new double[] { m_X[i1], m_Y[i1], m_X[i2], m_Y[i2], 0, 0, 0 }, m_JtID[i1], m_JtID[i2], tol);
        }

        /// <summary>圆弧轴线, 角度为度, 从 a1 逆时针到 a2</summary>
        public void AddArc(double xc, double yc, double r, double a1, double a2, double tol)
        {
            int ic = Joint(xc, yc, tol);
            a1 *= Math.PI / 180;
            a2 *= Math.PI / 180;
            int i1 = Joint(xc + r * Math.Cos(a1), yc + r * Math.Sin(a1), tol);
            int i2 = Joint(xc + r * Math.Cos(a2), yc + r * Math.Sin(a2), tol);
            AddAxis(new double[] { m_X[i1], m_Y[i1], m_X[i2], m_Y[i2], m_X[ic], m_Y[ic], r }, -m_JtID[ic], m_JtID[i2], tol);
        }

        /// <summary>
        /// Adds the axis of piece pc: joints where it crosses the grids, then one grid between each
        /// two neighbouring joints on it.
        /// </summary>
        private void AddAxis(double[] pc, int nJt1, int nJt2, double tol)
        {
            List<double[]> pts = new List<double[]>();
            for (int g = 0; g < m_GdID.Count; g++)
                pts.AddRange(Cross(pc, Piece(g), tol));
            foreach (double[] pt in pts)
                Joint(pt[0], pt[1], tol);
            int nAxID = m_NewID();
            m_AxJt1.Add(nJt1);
            m_AxJt2.Add(nJt2);
            m_AxID.Add(nAxID);
            m_AxR.Add(pc[6]);
            List<int> jts = new List<int>();
            for (int i = 0; i < m_X.Count; i++)
            {
                if (OnPiece(pc, m_X[i], m_Y[i], tol))
                    jts.Add(i);
            }
            jts.Sort((a, b) => Along(pc, m_X[a], m_Y[a]).CompareTo(Along(pc, m_X[b], m_Y[b])));
            for (int k = 1; k < jts.Count; k++)
            {
                int j1 = m_JtID[jts[k - 1]], j2 = m_JtID[jts[k]];
                bool bHave = false;
                for (int g = 0; g < m_GdID.Count; g++)
                {
                    double[] q = Piece(g);
                    bool bSameCurve = q[4] == pc[4] && q[5] == pc[5] && q[6] == pc[6];
                    bHave |= bSameCurve && ((m_GdJt1[g] == j1 && m_GdJt2[g] == j2) || (m_GdJt1[g] == j2 && m_GdJt2[g] == j1 && pc[6] == 0));
                }
                if (!bHave)
                    AddGrid(nAxID, j1, j2);
            }
        }

        private void AddGrid(int nAxID, int nJt1, int nJt2)
        {
            m_GdAxis.Add(nAxID);
            m_GdJt1.Add(nJt1);
            m_GdJt2.Add(nJt2);
            m_GdID.Add(m_NewID());
        }

        /// <summary>网格 g 的几何: x1, y1, x2, y2, 圆心 x, y, 半径 (直线为 0)</summary>
        private double[] Piece(int g)
        {
            int i1 = m_JtID.IndexOf(m_GdJt1[g]), i2 = m_JtID.IndexOf(m_GdJt2[g]);
            int a = m_AxID.IndexOf(m_GdAxis[g]);
            double[] pc = { m_X[i1], m_Y[i1], m_X[i2], m_Y[i2], 0, 0, m_AxR[a] };
            if (m_AxR[a] > 0)
            {
                int ic = m_JtID.IndexOf(-m_AxJt1[a]);
                pc[4] = m_X[ic];
                pc[5] = m_Y[ic];
            }
            return pc;
        }

        /// <summary>Position along the piece: the line parameter, or the arc angle from its start.</summary>
        private static double Along(double[] pc, double x, double y)
        {
            if (pc[6] == 0)
                return ((x - pc[0]) * (pc[2] - pc[0]) + (y - pc[1]) * (pc[3] - pc[1])) / Dist2(pc[0], pc[1], pc[2], pc[3]);
            double s = Norm(Math.Atan2(y - pc[5], x - pc[4]) - Math.Atan2(pc[1] - pc[5], pc[0] - pc[4]));
            return s > 2 * Math.PI - 1e-9 ? 0 : s;
        }

        /// <summary>Whether (x, y) lies on the piece within tol, its ends included.</summary>
        private static bool OnPiece(double[] pc, double x, double y, double tol)
        {
            if (Dist(pc[0], pc[1], x, y) <= tol || Dist(pc[2], pc[3], x, y) <= tol)
                return true;
            double t = Along(pc, x, y);
            if (pc[6] == 0)
            {
                double px = pc[0] + t * (pc[2] - pc[0]), py = pc[1] + t * (pc[3] - pc[1]);
                return t > 0 && t < 1 && Dist(px, py, x, y) <= tol;
            }
            return Math.Abs(Dist(pc[4], pc[5], x, y) - pc[6]) <= tol && t < Along(pc, pc[2], pc[3]);
        }

        /// <summary>Points where two pieces cross (lines and circles intersected, kept when on both).</summary>
        private static List<double[]> Cross(double[] p, double[] q, double tol)
        {
            List<double[]> cand = new List<double[]>();
            if (p[6] == 0 && q[6] == 0)
            {
                double dx1 = p[2] - p[0], dy1 = p[3] - p[1], dx2 = q[2] - q[0], dy2 = q[3] - q[1];
                double den = dx1 * dy2 - dy1 * dx2;
                if (Math.Abs(den) > 1e-12)
                {
                    double t = ((q[0] - p[0]) * dy2 - (q[1] - p[1]) * dx2) / den;
                    cand.Add(new double[] { p[0] + t * dx1, p[1] + t * dy1 });
                }
            }
            else if (p[6] == 0 || q[6] == 0)
            {
                double[] ln = p[6] == 0 ? p : q, arc = p[6] == 0 ? q : p;
                double len = Dist(ln[0], ln[1], ln[2], ln[3]);
                double ux = (ln[2] - ln[0]) / len, uy = (ln[3] - ln[1]) / len;
                double s = (arc[4] - ln[0]) * ux + (arc[5] - ln[1]) * uy;
                double fx = ln[0] + s * ux, fy = ln[1] + s * uy;
                double h2 = arc[6] * arc[6] - Dist2(fx, fy, arc[4], arc[5]);
                double h = Math.Sqrt(Math.Max(h2, 0));
                if (h2 > -tol * tol)
                {
                    cand.Add(new double[] { fx + h * ux, fy + h * uy });
                    cand.Add(new double[] { fx - h * ux, fy - h * uy });
                }
            }
            else
            {
                double d = Dist(p[4], p[5], q[4], q[5]);
                if (d > 1e-9)
                {
                    double a = (p[6] * p[6] - q[6] * q[6] + d * d) / (2 * d);
                    double h = Math.Sqrt(Math.Max(p[6] * p[6] - a * a, 0));
                    double ux = (q[4] - p[4]) / d, uy = (q[5] - p[5]) / d;
                    double mx = p[4] + a * ux, my = p[5] + a * uy;
                    cand.Add(new double[] { mx - h * uy, my + h * ux });
                    cand.Add(new double[] { mx + h * uy, my - h * ux });
                }
            }
            return cand.FindAll(pt => OnPiece(p, pt[0], pt[1], tol) && OnPiece(q, pt[0], pt[1], tol));
        }

        private static double Norm(double a)
        {
            a %= 2 * Math.PI;
            return a < 0 ? a + 2 * Math.PI : a;
        }

        private static double Dist2(double x1, double y1, double x2, double y2)
        {
            return (x1 - x2) * (x1 - x2) + (y1 - y2) * (y1 - y2);
        }

        private static double Dist(double x1, double y1, double x2, double y2)
        {
            return Math.Sqrt(Dist2(x1, y1, x2, y2));
        }
    }
}
