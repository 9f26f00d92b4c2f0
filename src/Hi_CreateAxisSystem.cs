/*
 * Turns lines, arcs and points into a joint, axis and grid network for one standard floor, using
 * the static builder in RevitMiddle.Hi_CreateYJKGrid as shared state. The constructor clears that
 * builder, AddCurve and AddPoint feed it with the merge length as tolerance, and CreateAxisData
 * reads the result back into three lists tagged with the floor ID. GetCurvePt runs CreateAxisData
 * itself and converts the grids into lines and arcs. Because the builder is shared, constructing
 * another instance wipes whatever was added through this one.
 */
using System;
using System.Collections.Generic;

namespace RevitData
{
    public class Hi_CreateAxisSystem
    {
        public static int GetNewID()
        {
            return RevitMiddle.Hi_CreateYJKGrid.GetNewID();
        }
        /// <summary>
        /// Copied onto every joint, axis and grid that CreateAxisData makes.
        /// </summary>
        private int m_StdFlrID = -1;
        /// <summary>
        /// Tolerance passed to every builder call that adds a curve or a point.
        /// </summary>
        private double m_MergeLen = 50;

        private List<Mdl_Axis> m_Axis = new List<Mdl_Axis>();
        private List<Mdl_Grid> m_Grid = new List<Mdl_Grid>();
        private List<Mdl_Joint> m_Joint = new List<Mdl_Joint>();
        public Hi_CreateAxisSystem(int nStdFlrID, double MergeLen = 50)
        {
            m_StdFlrID = nStdFlrID;
            m_MergeLen = MergeLen;
            RevitMiddle.Hi_CreateYJKGrid.ClearData();
        }
        /// <summary>
        /// Straight curves go in by their two end points, ignoring Z. An arc goes in as centre,
        /// radius and two end angles measured from the centre, each normalised by UniAngle1. If the
        /// normalised difference ang2 - ang1, scaled by Mi_Angle.RTA, exceeds 180, the angles are
        /// swapped; for example, scaled angles 10 and 300 give 290, so 300 and 10 are passed. A
        /// curve with IsArc true must be an Mi_Arc, or the cast yields null and the next line
        /// throws.
        /// </summary>
        public void AddCurve(RevitGeo.Mi_Curve cv)
        {
            if (!cv.IsArc)
            {
                RevitMiddle.Hi_CreateYJKGrid.chkwg(cv.EndPoint1.X, cv.EndPoint1.Y, cv.EndPoint2.X, cv.EndPoint2.Y, m_MergeLen);
            }
            else
            {
                RevitGeo.Mi_Arc arc = cv as RevitGeo.Mi_Arc;
                RevitGeo.Mi_Line line1 = new RevitGeo.Mi_Line(arc.EndPointC, arc.EndPoint1);
                RevitGeo.Mi_Line line2 = new RevitGeo.Mi_Line(arc.EndPointC, arc.EndPoint2);
                RevitGeo.Mi_Angle ang1 = line1.Degre2D();
                ang1.UniAngle1();
                RevitGeo.Mi_Angle ang2 = line2.Degre2D();
                ang2.UniAngle1();
                RevitGeo.Mi_Angle ang = ang2 - ang1;
                ang.UniAngle1();
                if (ang * RevitGeo.Mi_Angle.RTA > 180)
                {
                    double tmp = ang1;
                    ang1 = ang2;
                    ang2 = tmp;

                }
                ang1 *= RevitGeo.Mi_Angle.RTA; ang2 *= RevitGeo.Mi_Angle.RTA;
                RevitMiddle.Hi_CreateYJKGrid.chkyh(arc.EndPointC.X, arc.EndPointC.Y, arc.Radius, ang1, ang2, m_MergeLen);
            }
        }
        public void AddCurves(List<RevitGeo.Mi_Curve> cvs)
        {
            foreach (RevitGeo.Mi_Curve cv in cvs)
                AddCurve(cv);
        }
        /// <summary>
        /// Registers a joint at the point's X and Y with m_MergeLen as tolerance; Z is ignored.
        /// </summary>
        public void AddPoint(RevitGeo.Mi_XYZ pt)
        {
            int nIdx = 0;
            int nID = 0;
            RevitMiddle.Hi_CreateYJKGrid.chkjd(pt.X, pt.Y, m_MergeLen, ref nIdx, ref nID);
        }
        public void AddPoints(List<RevitGeo.Mi_XYZ> pts)
        {
            foreach (RevitGeo.Mi_XYZ pt in pts)
                AddPoint(pt);
        }
        /// <summary>
        /// Clears both caller lists and rebuilds the network first, so the output covers every
        /// curve and point added so far. Points come out in joint order, followed by one curve per
        /// kept grid.
        /// </summary>
        public void GetCurvePt(ref List<RevitGeo.Mi_Curve> cvList, ref List<RevitGeo.Mi_XYZ> ptList)
        {
            cvList.Clear();
            ptList.Clear();
            CreateAxisData();
            foreach (Mdl_Joint jt in m_Joint)
            {
                RevitGeo.Mi_XYZ pt = new RevitGeo.Mi_XYZ(jt.X, jt.Y, 0);
                ptList.Add(pt);
            }
            foreach (Mdl_Grid gd in m_Grid)
            {
                int nJd1 = gd.Jt1ID;
                int nJd2 = gd.Jt2ID;
                Mdl_Joint jd1 = m_Joint.Find((Mdl_Joint e) => { return e.ID == nJd1; });
                Mdl_Joint jd2 = m_Joint.Find((Mdl_Joint e) => { return e.ID == nJd2; });
                RevitGeo.Mi_XYZ pt1 = new RevitGeo.Mi_XYZ(jd1.X, jd1.Y, 0);
                RevitGeo.Mi_XYZ pt2 = new RevitGeo.Mi_XYZ(jd2.X, jd2.Y, 0);
                Mdl_Axis ax = m_Axis.Find((Mdl_Axis e) => { return e.ID == gd.AxisID; });
                // A negative Jt1ID on the axis marks an arc whose centre is the joint with the
                // absolute ID, so -7 means centre joint 7; any other axis yields a straight line.
                // A missing joint or axis makes Find return null, and the access that follows
                // throws.
                if (ax.Jt1ID < 0)
                {
                    Mdl_Joint ctr = m_Joint.Find((Mdl_Joint e) => { return e.ID == Math.Abs(ax.Jt1ID); });
                    RevitGeo.Mi_XYZ ptc = new RevitGeo.Mi_XYZ(ctr.X, ctr.Y, 0);

                    RevitGeo.Mi_Arc arc = new RevitGeo.Mi_Arc(pt1, pt2, ptc);
                    cvList.Add(arc);
                }
                else
                {
                    RevitGeo.Mi_Line cv = new RevitGeo.Mi_Line(pt1, pt2);
                    cvList.Add(cv);
                }
            }
        }

        public int AxisNum()
        {
            return m_Axis.Count;
        }
        /// <summary>
        /// These accessors hand back the live lists, so changes a caller makes alter this object's
        /// data until the next CreateAxisData.
        /// </summary>
        public Mdl_Axis GetAxisByIdx(int nIdx)
        {
            return m_Axis[nIdx];
        }
        public List<Mdl_Axis> GetAxis()
        {
            return m_Axis;
        }
        public int GridNum()
        {
            return m_Grid.Count;
        }
        public Mdl_Grid GetGirdByIdx(int nIdx)
        {
            return m_Grid[nIdx];
        }
        public List<Mdl_Grid> GetGrid()
        {
            return m_Grid;
        }
        public int JointNum()
        {
            return m_Joint.Count;
        }
        public Mdl_Joint GetJointByIdx(int nIdx)
        {
            return m_Joint[nIdx];
        }
        public List<Mdl_Joint> GetJoint()
        {
            return m_Joint;
        }

        /// <summary>
        /// Rebuilds all three lists from the builder and discards earlier results.
        /// </summary>
        public void CreateAxisData()
        {
            m_Axis.Clear();
            m_Grid.Clear();
            m_Joint.Clear();
            int nJtCnt = 0;
            // Fixed buffers allow up to 8000 joints, 3000 axes and 20000 grids to be returned.
            double[] fX = new double[8000];
            double[] fY = new double[8000];
            int[] nJtID = new int[8000];
            int nAxCnt = 0;
            int[] n1ax = new int[3000];
            int[] n2ax = new int[3000];
            int[] nAxID = new int[3000];
            int nGridCnt = 0;
            int[] nAxisID = new int[20000];
            int[] ni1Jt = new int[20000];
            int[] ni2Jt = new int[20000];
            int[] nGridID = new int[20000];

            RevitMiddle.Hi_CreateYJKGrid.ReturnValue(ref nJtCnt, fX, fY, nJtID,
                ref nAxCnt, n1ax, n2ax, nAxID,
                ref nGridCnt, nAxisID, ni1Jt, ni2Jt, nGridID);

            // ID lookups for the grid pass; a repeated joint or axis ID makes Dictionary.Add throw
            // ArgumentException.
            Dictionary<int, Mdl_Joint> treeJoint = new Dictionary<int, Mdl_Joint>();
            Dictionary<int, Mdl_Axis> treeAxis = new Dictionary<int, Mdl_Axis>();
            for (int i = 0; i < nJtCnt; i++)
            {
                Mdl_Joint jt = new Mdl_Joint();
                jt.ID = nJtID[i];
                // No is the 1-based position in the builder's output, and the coordinates are
                // narrowed to float.
                jt.No = i + 1;
                jt.StdFlrID = m_StdFlrID;
                jt.X = (float)fX[i];
                jt.Y = (float)fY[i];
                m_Joint.Add(jt);
                treeJoint.Add(jt.ID, jt);
            }
            for (int i = 0; i < nAxCnt; i++)
            {
                Mdl_Axis ax = new Mdl_Axis();
                ax.ID = nAxID[i];
                ax.No = i + 1;
                ax.StdFlrID = m_StdFlrID;
                ax.Name = "";
                ax.Jt1ID = n1ax[i];
                ax.Jt2ID = n2ax[i];
                treeAxis.Add(ax.ID, ax);
                m_Axis.Add(ax);
            }
            for (int i = 0; i < nGridCnt; i++)
            {
                Mdl_Grid gd = new Mdl_Grid();
                gd.ID = nGridID[i];
                gd.No = i + 1;
                gd.Jt1ID = ni1Jt[i];
                gd.Jt2ID = ni2Jt[i];
                gd.StdFlrID = m_StdFlrID;
                gd.AxisID = nAxisID[i];
                // Grids on straight axes are reoriented: when X differs by more than 5, the end
                // with the smaller X comes first; otherwise the end with the smaller Y does. For
                // example, (100,0) to (0,0) is swapped on X, and (0,9) to (3,2), with an X gap of
                // 3, is swapped on Y. A gap of exactly 5 meets neither test and keeps the
                // builder's order, as do arc axes and axes with Jt1ID 0.
                if (treeAxis[gd.AxisID].Jt1ID > 0)
                {
                    Mdl_Joint jt1 = treeJoint[gd.Jt1ID];
                    Mdl_Joint jt2 = treeJoint[gd.Jt2ID];
                    double len = Math.Abs(jt1.X - jt2.X);
                    if ((len > 5 && jt1.X > jt2.X) || (len < 5 && jt1.Y > jt2.Y))
                    {
                        gd.Jt1ID = ni2Jt[i];
                        gd.Jt2ID = ni1Jt[i];
                    }
                }
                // Drops a grid when an earlier kept grid has the same Jt1ID and Jt2ID in the same
                // order. After the reorientation above, straight grids match regardless of their
                // original direction. Each grid triggers a linear scan of the kept list.
                bool bExist = false;
                foreach (Mdl_Grid gd2 in m_Grid)
                {
                    if (gd2.Jt1ID == gd.Jt1ID && gd2.Jt2ID == gd.Jt2ID)
                    {
                        bExist = true;
                        break;
                    }
                }
                if (!bExist)
                    m_Grid.Add(gd);
            }

        }
    }
}
