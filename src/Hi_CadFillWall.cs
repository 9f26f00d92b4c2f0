/*
 * Loads one fill wall of the current standard floor from the YJK data library and exposes its
 * values as read-only properties. Create adds a new fill wall to the current standard floor. The
 * constructor only stores a one-based element number. bdrCadFillWall must run before any property
 * or GetHoleInfo call is meaningful: it fills an 18-slot double buffer and per-hole integer
 * arrays, converts the slots into fields, and copies the hole entries into parallel lists.
 * GetHoleInfo then reads the hole at one index across all six lists.
 */
using System;
using System.Collections.Generic;

using YJKDatadll;

using RevitMiddle;
using RevitData;
using RevitTool;
using RevitGeo;

namespace RevitData
{
    //cad到yjk属性 填充墙
    public class Hi_CadFillWall : Hi_CadElement
    {
        private Hi_CadGrid m_Grid;    //轴网数据
        /// <summary>
        /// Set by bdrCadFillWall to true when buffer slot 17 is exactly zero, and false for any
        /// other value.
        /// </summary>
        private bool m_IsKZJ;					//是否是空置角

        private int m_Thick;  //墙厚度  
        private int m_Height;  //墙高度   
        private bool m_isPre;  //是否预制构件

        /// <summary>
        /// These fields mirror buffer slots 2 through 14 in order, so a new slot must be read in
        /// bdrCadFillWall at the matching index.
        /// </summary>
        private double m_x1;
        private double m_y1;
        private double m_r;
        private double m_x2;
        private double m_y2;
        private int m_height;
        private int m_FillDef;
        private int m_ea;
        private int m_ez;
        private int m_ez1;
        private int m_ez2;
        private int m_nId;
        private int m_nSecId;
        private int m_holes;

        /// <summary>
        /// Six parallel lists, one entry per hole, all with the same length and order, so one index
        /// selects every attribute of a single hole.
        /// </summary>
        private List<int> ecList = new List<int>();
        private List<int> ezList = new List<int>();
        private List<int> kList = new List<int>();
        private List<int> bList = new List<int>();
        private List<int> hList = new List<int>();
        private List<int> idWndrList = new List<int>();

        /// <summary>
        /// m_No is one-based (nIdx 0 gives 1), and bdrCadFillWall passes m_No - 1 back to the
        /// library as the zero-based index.
        /// </summary>
        public Hi_CadFillWall(int nIdx)
        {
            m_No = nIdx + 1;
        }

        /// <summary>
        /// Gets the current standard floor ID through a ref argument and passes it as the first
        /// argument when adding the wall with the given geometry, sizes and ea/ez values.
        /// </summary>
        public static void Create(int nBzcID, double x1,double y1,double r,double x2,double y2,int Height,int Thick, int ea,int ez)
        {
            int nID = 0;
            Hi_LoadYJKCad.yjkGetCurrentBzcID(ref nID);
            Hi_LoadYJKCad.yjkAddFillWall(nID, x1, y1, r, x2, y2, Height, Thick, ea, ez);
        }

        public void bdrCadFillWall()
        {
            // The library fills these buffers in place. Slots 0 to 15 and 17 are read below, and
            // each hole array has room for 1000 entries.
            double[] doubleData = new double[18];
            int[] idWndr = new int[1000];
            int[] ec = new int[1000];
            int[] ez = new int[1000];
            int[] k = new int[1000];
            int[] b = new int[1000];
            int[] h = new int[1000];
            Hi_LoadYJKCad.yjkGetFillWall(m_No - 1, doubleData, idWndr, ec, ez, k, b, h);

            // Convert.ToInt32 on a double rounds to the nearest integer, with halves going to the
            // even value, so 2.5 becomes 2 and 3.5 becomes 4.
            m_FillDef = Convert.ToInt32(doubleData[15]);
            // m_ID is assigned here, before the isYzgj call below that receives ID.
            m_ID = Convert.ToInt32(doubleData[12]);

            // Any nonzero result marks the wall as prefabricated. Zero marks it as cast in place.
            int nType = Hi_LoadYJKCad.isYzgj(stdFloor.ID, ID);
            m_isPre = (0 == nType) ? false : true;

            m_Thick = Convert.ToInt32(doubleData[0]);
            m_Height = Convert.ToInt32(doubleData[1]);
            //绘图线

            m_x1 = doubleData[2];
            m_y1 = doubleData[3];
            m_r = doubleData[4];
            m_x2 = doubleData[5];
            m_y2 = doubleData[6];
            m_height = Convert.ToInt32(doubleData[7]);
            m_ea = Convert.ToInt32(doubleData[8]);
            m_ez = Convert.ToInt32(doubleData[9]);
            m_ez1 = Convert.ToInt32(doubleData[10]);
            m_ez2 = Convert.ToInt32(doubleData[11]);
            m_nId = Convert.ToInt32(doubleData[12]);
            m_nSecId = Convert.ToInt32(doubleData[13]);
            m_holes = Convert.ToInt32(doubleData[14]);
            m_IsKZJ = (doubleData[17] == 0) ? true : false;

            // Only the first m_holes entries of each array are copied. When m_holes is zero or
            // negative, no entries are added.
            for (int i = 0; i < m_holes; i++)
            {
                ecList.Add(ec[i]);
                ezList.Add(ez[i]);
                kList.Add(k[i]);
                bList.Add(b[i]);
                hList.Add(h[i]);
                idWndrList.Add(idWndr[i]);
            }
        }

        public Hi_CadGrid Grid
        {
            get
            {
                return m_Grid;
            }
        }
        public bool IsKZJ
        {
            get { return m_IsKZJ; }
        }
        public int Thick
        {
            get
            {
                return m_Thick;
            }
        }

        public int Height
        {
            get
            {
                return m_Height;
            }
        }

        public bool IsPreElement
        {
            get
            {
                return m_isPre;
            }
        }

        public double x1
        {
            get
            {
                return m_x1;
            }
        }

        public double y1
        {
            get
            {
                return m_y1;
            }
        }

        public double r
        {
            get
            {
                return m_r;
            }
        }

        public double x2
        {
            get
            {
                return m_x2;
            }
        }

        public double y2
        {
            get
            {
                return m_y2;
            }
        }

        public int height
        {
            get
            {
                return m_height;
            }
        }

        public int FillDef
        {
            get
            {
                return m_FillDef;
            }
        }

        public int ea
        {
            get
            {
                return m_ea;
            }
        }

        public int ez
        {
            get
            {
                return m_ez;
            }
        }

        public int ez1
        {
            get
            {
                return m_ez1;
            }
        }

        public int ez2
        {
            get
            {
                return m_ez2;
            }
        }
        public int nId
        {
            get
            {
                return m_nId;
            }
        }
        public int nSecId
        {
            get
            {
                return m_nSecId;
            }
        }
        public int Holes
        {
            get
            {
                return m_holes;
            }
        }

        /// <summary>
        /// whIndex must lie from 0 to Holes - 1 and refers to the lists filled by bdrCadFillWall.
        /// Any other index makes the List indexer throw ArgumentOutOfRangeException.
        /// </summary>
        public void GetHoleInfo(int whIndex,ref int ec,ref int ez,ref int k,ref int b,ref int h,ref int idWndr)
        {
            ec = ecList[whIndex];
            ez = ezList[whIndex];
            k = kList[whIndex];
            b = bList[whIndex];
            h = hList[whIndex];
            idWndr = idWndrList[whIndex];
        }
    }
}
