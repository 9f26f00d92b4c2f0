/*
 * Holds one floor slab read from the loaded model, and provides a static Create that adds a slab
 * to the current standard floor. bdrCadSlab reads the basic room values, works out the slab type,
 * resolves the bounding grids and reads the edge points, centroid and pre-element flag. It returns
 * false as soon as a grid reference is zero. Hi_CadSlabHole objects attach themselves later
 * through AddHole or mark RoomHole, so slabs must be built before their holes.
 */
using RevitMiddle;
using System.Collections.Generic;
using RevitGeo;

namespace RevitData
{
    public class Hi_CadSlab : Hi_CadElement
    {
        private bool m_isPre;
        /// <summary>
        /// 0 unless bdrCadSlab finds a hollow-slab index (2) or a profiled-steel definition (3).
        /// </summary>
        private int m_Type;
        private List<Hi_CadGrid> m_Grids;
        private List<Mi_XYZ> m_EdgePoints;
        private List<Mi_XYZ> m_EdgeHolePoints;
        /// <summary>
        /// Stays unassigned when the centroid query does not return 1.
        /// </summary>
        private Mi_XYZ m_Centroid;
        private int m_Ecc;
        private double m_DeadLoad;
        private double m_LiveLoad;
        private double m_Thick;
        private List<Hi_CadSlabHole> m_Holes = new List<Hi_CadSlabHole>();
        /// <summary>
        /// Set by Hi_CadSlabHole when a hole record on this slab has definition 0; that hole is
        /// then not added to m_Holes.
        /// </summary>
        private bool m_roomHole;

        public Hi_CadSlab(int nIdx)
        {
            m_No = nIdx + 1;
        }

        public static void Create(int nEdge, int[] nEdgeID, int nThick, int nCC, int nShape)
        {
            int bzcID = 0;
            Hi_LoadYJKCad.yjkGetCurrentBzcID(ref bzcID);
            Hi_LoadYJKCad.yjkAddSlab(bzcID, 0, nEdge, nEdgeID, nThick, nCC, nShape, 0);
        }
        public bool bdrCadSlab()
        {
            double[] dValue = new double[5];
            // Room values arrive as doubles: [0] ID, [1] thickness, [2] Ecc, [3] live load, [4]
            // dead load. The ID and Ecc are truncated to int.
            Hi_LoadYJKCad.yjkGetRoom(m_No - 1, dValue);
            m_ID = (int)dValue[0];
            m_Thick = dValue[1];
            m_Ecc = (int)dValue[2];
            m_LiveLoad = dValue[3];
            m_DeadLoad = dValue[4];
            int HollowSlabInd = 0;
            // This query takes the 1-based m_No, whereas the room queries around it take m_No - 1.
            Hi_LoadYJKCad.yjkGetHollowSlabIndex(m_No, ref HollowSlabInd);
            // The hollow-slab check comes first, so a slab with both a hollow index and a
            // profiled-steel definition gets type 2.
            if (HollowSlabInd != -1)
            {
                m_Type = 2;
            }
            else
            {
                int SlabDefID = 0;
                Hi_LoadYJKCad.yjkGetProfilingSteelSlabDefID(m_ID, ref SlabDefID);
                if (SlabDefID != 0)
                {
                    m_Type = 3;
                }
            }

            // The grid buffer holds 1000 entries, and the call returns how many were written.
            int[] iValue = new int[1000];
            int nNum = Hi_LoadYJKCad.yjkGetRoomGird(m_No - 1, iValue);

            m_Grids = new List<Hi_CadGrid>();
            bool bSucceeded = true;
            for (int i = 0; i < nNum; ++i)
            {
                // A zero reference ends the loop and makes the method return false. The grids read
                // so far stay in m_Grids, and the points, centroid and pre-element flag are left
                // unset.
                if (iValue[i] == 0)
                {
                    bSucceeded = false;
                    break;
                }
                // Nonzero grid references are 1-based, so reference 5 resolves to grid index 4.
                Hi_CadGrid grid = stdFloor.GridByIdx(iValue[i] - 1);
                m_Grids.Add(grid);
            }
            if (!bSucceeded)
            {
                return false;
            }

            double[] xPoints = new double[1000];
            double[] yPoints = new double[1000];
            double[] zPoints = new double[1000];
            // Reuses nNum for the number of edge points written into the 1000-entry buffers.
            nNum = Hi_LoadYJKCad.yjkGetRoomPoints(m_No - 1, xPoints, yPoints, zPoints);
            m_EdgePoints = new List<Mi_XYZ>();
            for (int i = 0; i < nNum; ++i)
            {
                Mi_XYZ point = new Mi_XYZ(xPoints[i], yPoints[i], zPoints[i]);
                m_EdgePoints.Add(point);
            }

            xPoints = new double[1000];
            yPoints = new double[1000];
            m_EdgeHolePoints = new List<Mi_XYZ>();
            for (int i = 0; i < nNum; ++i)
            {
                Mi_XYZ point = new Mi_XYZ(xPoints[i], yPoints[i], zPoints[i]);
                m_EdgeHolePoints.Add(point);
            }

            double cx = 0, cy = 0;
            // The centroid is kept only when the query returns 1, and its Z is always 0.
            if (Hi_LoadYJKCad.yjkGetRoomCentroid(m_No - 1, ref cx, ref cy) == 1)
            {
                m_Centroid = new Mi_XYZ(cx, cy, 0);
            }

            int isYzGj = Hi_LoadYJKCad.isYzgj(stdFloor.ID, ID);
            // Any nonzero isYzgj result marks the slab as a pre-element.
            m_isPre = (isYzGj == 0) ? false : true;
            return true;
        }
        public bool IsPreElement
        {
            get { return m_isPre; }
        }

        public int SlabType
        {
            get { return m_Type; }
        }

        public List<Hi_CadGrid> Grids
        {
            get { return m_Grids; }
        }

        public List<Mi_XYZ> EdgePoints
        {
            get { return m_EdgePoints; }
        }

        public List<Mi_XYZ> EdgeHolePoints
        {
            get { return m_EdgeHolePoints; }
        }

        public Mi_XYZ Centroid
        {
            get { return m_Centroid; }
        }

        public int Ecc
        {
            get { return m_Ecc; }
        }

        public double DeadLoad
        {
            get { return m_DeadLoad; }
        }

        public double LiveLoad
        {
            get { return m_LiveLoad; }
        }

        public double Thick
        {
            get { return m_Thick; }
        }

        public bool RoomHole
        {
            get { return m_roomHole; }
            set { m_roomHole = value; }
        }

        // 添加房间洞口信息
        public void AddHole(Hi_CadSlabHole hole)
        {
            m_Holes.Add(hole);
        }
        // 获取洞口数量
        public int HoleNum()
        {
            return m_Holes.Count;
        }
        // 获取洞口
        public Hi_CadSlabHole HoleAt(int nIndex)
        {
            // nIndex must be below HoleNum(); the list indexer throws otherwise.
            return m_Holes[nIndex];
        }
    }
}
