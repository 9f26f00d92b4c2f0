/*
 * Builds one slab opening from the loaded model and links it to its host slab; a static Create
 * adds a hole to the current standard floor. bdrCadSlabHole looks up the host by number and, when
 * the hole record has a definition, resolves the definition and anchor point. It builds the edge
 * curve from the definition's Kind and registers itself with the host through AddHole. The host
 * must already exist in stdFloor, so slabs are built first.
 */
using RevitMiddle;
using System.Collections.Generic;
using RevitGeo;

namespace RevitData
{
    public class Hi_CadSlabHole : Hi_CadElement
    {
        private Hi_CadPoint m_Point;
        private Hi_CadSlab m_HostSlab;
        private int m_EccX;
        private int m_EccY;
        private double m_Rotation;
        private Mi_PolyCurve m_Edges;
        public Hi_CadSlabHole(int nIdx)
        {
            m_No = nIdx + 1;
        }

        public static void Create(int DefID, int HostID, int JointID, int EccX, int EccY, double Ang)
        {
            int bzcID = 0;
            Hi_LoadYJKCad.yjkGetCurrentBzcID(ref bzcID);
            Hi_LoadYJKCad.yjkAddHole(bzcID, 0, DefID, HostID, JointID, EccX, EccY, Ang);
        }
        public void bdrCadSlabHole()
        {
            int[] iValue = new int[7];
            Hi_LoadYJKCad.yjkGetHole(m_No - 1, iValue);
            // The host is looked up by slab number (SlabByNo), not by 0-based index, and it is
            // used without a null check.
            m_HostSlab = stdFloor.SlabByNo(iValue[2]);
            // A definition reference of 0 only flags the host through RoomHole; the hole gets no
            // geometry and is not added to the host's list.
            if (iValue[0] == 0)
            {
                m_HostSlab.RoomHole = true;
                return;
            }
            m_Def = prjInfo.SlabHoleDefByIdx(iValue[0] - 1);
            m_Point = stdFloor.PointByIdx(iValue[1] - 1);
            m_EccX = iValue[3];
            m_EccY = iValue[4];
            // The rotation is stored as a whole number and converted to radians with Mi_Angle.ATR
            // only when the geometry is built.
            m_Rotation = iValue[5];
            m_ID = iValue[6];

            List<Mi_Curve> edgeList = new List<Mi_Curve>();
            if (m_Def.Kind == 3)
            {
                // Kind 3 is a circle: the anchor point is offset by EccX/EccY at the hole's
                // rotation, and two arcs join the points B/2 left and right of that centre. With
                // B=800 the arcs run from x-400 to x+400 and back.
                Mi_XYZ c = m_Point.Point.Copy().Ecc(m_EccX, m_EccY, m_Rotation * Mi_Angle.ATR);
                Mi_XYZ s = c + new Mi_XYZ(m_Def.B * -0.5, 0, 0);
                Mi_XYZ e = c + new Mi_XYZ(m_Def.B * 0.5, 0, 0);

                Mi_Arc arc1 = new Mi_Arc(s, e, c);
                edgeList.Add(arc1);
                Mi_Arc arc2 = new Mi_Arc(e, s, c);
                edgeList.Add(arc2);
            }
            else if (m_Def.Kind == 1)
            {
                int nPtNum = 0;
                double[] x = new double[100];
                double[] y = new double[100];
                // Unlike the record query above, the polygon query takes the 1-based m_No; up to
                // 100 points fit in the buffers.
                Hi_LoadYJKCad.yjkGetHolePoly(m_No, ref nPtNum, x, y);
                for (int i = 0; i < nPtNum; ++i)
                {
                    int idx = i;
                    int idx2 = i + 1;
                    // The last point wraps to the first so the polygon closes; 4 points give edges
                    // 0-1, 1-2, 2-3 and 3-0.
                    if (i == nPtNum - 1)
                    {
                        idx2 = 0;
                    }
                    Mi_XYZ p1 = new Mi_XYZ(x[idx], y[idx], 0);
                    Mi_XYZ p2 = new Mi_XYZ(x[idx2], y[idx2], 0);
                    Mi_Line line = new Mi_Line(p1, p2);
                    edgeList.Add(line);
                }
            }
            // A Kind other than 1 or 3 leaves edgeList empty, so the hole still gets a curve with
            // no segments.
            m_Edges = new Mi_PolyCurve(edgeList);
            m_HostSlab.AddHole(this);
        }

        public Hi_CadPoint Point
        {
            get { return m_Point; }
        }

        public Hi_CadSlab HostSlab
        {
            get { return m_HostSlab; }
        }

        public int EccX
        {
            get { return m_EccX; }
        }

        public int EccY
        {
            get { return m_EccY; }
        }

        public double Rotation
        {
            get { return m_Rotation; }
        }

        public Mi_PolyCurve Edges
        {
            get { return m_Edges; }
        }
    }
}
