/*
 * Builds an in-memory copy of one wall's precast detailing data by reading it from the static
 * Hi_DtlRcPcWall interface and its sibling loaders. LoadRcPcWall records the one-based floor
 * number and the wall index. ReLoad then passes the index to Hi_DtlRcPcWall.LoadRcPcWall before
 * calling its parameterless getters, and copies scalars, plan coordinates and child components
 * into fields. Child precast walls, band elements, LL and Cxq items are created through their own
 * loaders with the zero-based floor index, and each gets a back-reference to this object. The
 * accessors return only what the last ReLoad stored.
 */
using System;
using System.Collections.Generic;
using RevitGeo;
using RevitMiddle;
namespace RevitData
{
    /// <summary>
    /// Accessors returning lists hand out the stored List objects, so a caller's changes show in
    /// later calls until the next ReLoad replaces them.
    /// </summary>
    public class Hi_RcPcWall
    {
        /// <summary>
        /// One-based: LoadRcPcWall stores floor index 0 as 1, and ReLoad subtracts 1 again when
        /// loading children.
        /// </summary>
        private int m_FlrNo;
        /// <summary>
        /// Wall index passed to Hi_DtlRcPcWall.LoadRcPcWall and to the BandE, LL and Cxq count
        /// calls.
        /// </summary>
        private int m_Index;

        private double m_B;
        private string m_Name;
        private int m_ExtStyle;

        private int m_JbbNum;
        private int m_JbbB;
        /// <summary>
        /// One line per Jbb entry, built from start and end arrays at z = 0.
        /// </summary>
        private List<Mi_Line> m_JbbCoord;

        private int m_DPosNum;
        private List<Mi_XYZ> m_DPosCoord;

        private int m_DxhNum;
        /// <summary>
        /// m_DxhCoord, m_DxhB and m_DxhH are parallel: entry i of each comes from the same
        /// DxhInfo(i) call.
        /// </summary>
        private List<Mi_XYZ> m_DxhCoord;
        private List<double> m_DxhB;
        private List<double> m_DxhH;

        private int m_BWHThan;
        private List<Hi_PcWall> m_PcWalls;
        private List<Hi_PcWallBandE> m_PcWallBandEs;
        private List<Hi_PcWallLL> m_PcWallLLs;
        private List<Hi_PcWallCxq> m_PcWallCxqs;

        /// <summary>
        /// The TwSd fields below are written only when this flag is true. Otherwise they keep their
        /// defaults (0 or null) or values from an earlier ReLoad.
        /// </summary>
        private bool m_PcWallIsTwSd;
        private int m_PcWallOutterB;
        private int m_PcWallOutterHeight;
        private int m_PcWallInnerB;
        private int m_PcWallInnerHeight;
        private int m_PcWallInterval;
        private string m_PcWallbarB;
        private string m_PcWallbarT;
        private string m_PcWallbarWeb;
        private int m_PcWallBtmLen;
        private int m_PcWallHeight;
        private int m_PcWallB;
        private int m_PcWallCover;

        public static Hi_RcPcWall LoadRcPcWall(int nFlrIdx, int nIdx)
        {
            Hi_RcPcWall hWall = new Hi_RcPcWall();
            hWall.m_FlrNo = nFlrIdx + 1;
            hWall.m_Index = nIdx;

            hWall.ReLoad();

            return hWall;
        }
        public void ReLoad()
        {
            RevitMiddle.Hi_DtlRcPcWall.LoadRcPcWall(m_Index);
            m_B = Hi_DtlRcPcWall.B();
            m_Name = Hi_DtlRcPcWall.Name();
            m_ExtStyle = Hi_DtlRcPcWall.ExtStyle();

            //**************************************************************
            m_JbbNum = Hi_DtlRcPcWall.JbbNum();
            m_JbbB = Hi_DtlRcPcWall.JbbB();

            // JbbCoord fills these caller-allocated arrays, each sized by JbbNum. Entry i gives
            // start (pXsi[i], pYsi[i]) and end (pXei[i], pYei[i]).
            double[] pXsi = new double[m_JbbNum];
            double[] pYsi = new double[m_JbbNum];
            double[] pXei = new double[m_JbbNum];
            double[] pYei = new double[m_JbbNum];
            Hi_DtlRcPcWall.JbbCoord(pXsi, pYsi, pXei, pYei);
            // Each ReLoad assigns new lists here and below, so lists a caller got earlier are not
            // updated.
            m_JbbCoord = new List<Mi_Line>();
            for (int i = 0; i < m_JbbNum; i++)
            {
                Mi_Line hLine = new Mi_Line();
                hLine.EndPoint1 = new Mi_XYZ(pXsi[i], pYsi[i], 0.0);
                hLine.EndPoint2 = new Mi_XYZ(pXei[i], pYei[i], 0.0);
                m_JbbCoord.Add(hLine);
            }

            //**************************************************************
            m_DPosNum = Hi_DtlRcPcWall.DPosNum();
            // Same pattern for DPos points: two arrays of length DPosNum become plan points at z =
            // 0.
            double[] pXi = new double[m_DPosNum];
            double[] pYi = new double[m_DPosNum];
            Hi_DtlRcPcWall.DPosCoord(pXi, pYi);
            m_DPosCoord = new List<Mi_XYZ>();
            for (int i = 0; i < m_DPosNum; i++)
            {
                Mi_XYZ pxyz = new Mi_XYZ(pXi[i], pYi[i], 0.0);
                m_DPosCoord.Add(pxyz);
            }
            //************************************************************
            m_DxhNum = Hi_DtlRcPcWall.DxhNum();
            m_DxhCoord = new List<Mi_XYZ>();
            m_DxhB = new List<double>();
            m_DxhH = new List<double>();
            for (int i = 0; i < m_DxhNum; i++)
            {
                double pX = 0.0;
                double pY = 0.0;
                double pB = 0.0;
                double pH = 0.0;
                // Dxh data is fetched one index at a time through ref arguments instead of arrays.
                Hi_DtlRcPcWall.DxhInfo(i, ref pX, ref pY, ref pB, ref pH);
                Mi_XYZ pxyz = new Mi_XYZ(pX, pY, 0.0);
                m_DxhCoord.Add(pxyz);
                m_DxhB.Add(pB);
                m_DxhH.Add(pH);
            }
            //*****************************************************************
            m_BWHThan = Hi_DtlRcPcWall.BWHThan();
            m_PcWalls = new List<Hi_PcWall>();
            int nPcWallNum = Hi_DtlRcPcWall.PcWallNum();
            // IDs come from PcWallID, and each child is loaded by ID with the zero-based floor
            // index m_FlrNo - 1. For example, floor number 3 loads with 2.
            int[] nPcWallIDs = new int[nPcWallNum];
            Hi_DtlRcPcWall.PcWallID(nPcWallIDs);
            for (int i = 0; i < nPcWallNum; i++)
            {
                Hi_PcWall hWall = Hi_PcWall.LoadPcWall(m_FlrNo - 1, nPcWallIDs[i]);
                hWall.SetRcPcWall(this);
                m_PcWalls.Add(hWall);
            }
            m_PcWallBandEs = new List<Hi_PcWallBandE>();
            // The count is taken for this wall (m_Index), but each item is loaded by floor index
            // and its position i in that count. The LL and Cxq loops follow the same pattern.
            int nBandENum = Hi_DtlPcWallBandE.BENum(m_FlrNo - 1, m_Index);
            for (int i = 0; i < nBandENum; i++)
            {
                Hi_PcWallBandE hWall = Hi_PcWallBandE.LoadPcWallBandE(m_FlrNo - 1, i);
                hWall.SetRcPcWall(this);
                m_PcWallBandEs.Add(hWall);
            }

            m_PcWallLLs = new List<Hi_PcWallLL>();
            int nLLNum = Hi_DtlPcWallLL.LLNum(m_FlrNo - 1, m_Index);
            for (int i = 0; i < nLLNum; i++)
            {
                Hi_PcWallLL hWall = Hi_PcWallLL.LoadPcWallLL(m_FlrNo - 1, i);
                hWall.SetRcPcWall(this);
                m_PcWallLLs.Add(hWall);
            }

            m_PcWallCxqs = new List<Hi_PcWallCxq>();
            int nCxqNum = Hi_DtlPcWallCxq.CXQNum(m_FlrNo - 1, m_Index);
            for (int i = 0; i < nCxqNum; i++)
            {
                Hi_PcWallCxq hWall = Hi_PcWallCxq.LoadPcWallCxq(m_FlrNo - 1, i);
                hWall.SetRcPcWall(this);
                m_PcWallCxqs.Add(hWall);
            }

            //********************************
            m_PcWallIsTwSd = Hi_DtlRcPcWall.IsTwSd();
            if (m_PcWallIsTwSd)
            {
                m_PcWallOutterB = Hi_DtlRcPcWall.TwSd_OutterB();
                m_PcWallOutterHeight = Hi_DtlRcPcWall.TwSd_OutterHeight();
                m_PcWallInnerB = Hi_DtlRcPcWall.TwSd_InnerB();
                m_PcWallInnerHeight = Hi_DtlRcPcWall.TwSd_InnerHeight();
                m_PcWallInterval = Hi_DtlRcPcWall.TwSd_Interval();
                m_PcWallbarB = Hi_DtlRcPcWall.TwSd_barB();
                m_PcWallbarT = Hi_DtlRcPcWall.TwSd_barT();
                m_PcWallbarWeb = Hi_DtlRcPcWall.TwSd_barWeb();
                m_PcWallBtmLen = Hi_DtlRcPcWall.TwSd_BtmLen();
                m_PcWallHeight = Hi_DtlRcPcWall.TwSd_Height();
                m_PcWallB = Hi_DtlRcPcWall.TwSd_B();
                m_PcWallCover = Hi_DtlRcPcWall.TwSd_Cover();
            }
        }
        #region 属性方法

        /// <summary>
        /// One-based floor number, not the index given to LoadRcPcWall.
        /// </summary>
        public int FlrNo()
        {
            return m_FlrNo;
        }
        public int Index()
        {
            return m_Index;
        }
        public double B()
        {
            return m_B;
        }
        public string Name()
        {
            return m_Name;
        }
        public int ExtStyle()
        {
            return m_ExtStyle;
        }
        /// <summary>
        /// Equals JbbCoord().Count after a ReLoad, since both come from the same load.
        /// </summary>
        public int JbbNum()
        {
            return m_JbbNum;
        }
        public int JbbB()
        {
            return m_JbbB;
        }
        public List<Mi_Line> JbbCoord()
        {
            return m_JbbCoord;
        }
        public int DPosNum()
        {
            return m_DPosNum;
        }
        public List<Mi_XYZ> DPosCoord()
        {
            return m_DPosCoord;
        }

        /// <summary>
        /// Matches the length of DxhCoord, DxhB and DxhH, whose entries share indices.
        /// </summary>
        public int DxhNum()
        {
            return m_DxhNum;
        }
        public List<Mi_XYZ> DxhCoord()
        {
            return m_DxhCoord;
        }
        public List<double> DxhB()
        {
            return m_DxhB;
        }
        public List<double> DxhH()
        {
            return m_DxhH;
        }
        public int BWHThan()
        {
            return m_BWHThan;
        }
        public List<Hi_PcWall> PcWalls()
        {
            return m_PcWalls;
        }
        public List<Hi_PcWallBandE> PcWallBandEs()
        {
            return m_PcWallBandEs;
        }
        public List<Hi_PcWallLL> PcWallLLs()
        {
            return m_PcWallLLs;
        }
        public List<Hi_PcWallCxq> PcWallCxqs()
        {
            return m_PcWallCxqs;
        }

        /// <summary>
        /// Check this before using the TwSd_ getters below; the note on m_PcWallIsTwSd says what
        /// they hold when it is false.
        /// </summary>
        public bool IsTwSd()
        {
            return m_PcWallIsTwSd;
        }
        public int TwSd_OutterB()
        {
            return m_PcWallOutterB;
        }
        public int TwSd_OutterHeight()
        {
            return m_PcWallOutterHeight;
        }
        public int TwSd_InnerB()
        {
            return m_PcWallInnerB;
        }
        public int TwSd_InnerHeight()
        {
            return m_PcWallInnerHeight;
        }
        public int TwSd_Interval()
        {
            return m_PcWallInterval;
        }
        public string TwSd_barB()
        {
            return m_PcWallbarB;
        }
        public string TwSd_barT()
        {
            return m_PcWallbarT;
        }
        public string TwSd_barWeb()
        {
            return m_PcWallbarWeb;
        }
        public int TwSd_BtmLen()
        {
            return m_PcWallBtmLen;
        }
        public int TwSd_Height()
        {
            return m_PcWallHeight;
        }
        public int TwSd_B()
        {
            return m_PcWallB;
        }
        public int TwSd_Cover()
        {
            return m_PcWallCover;
        }
        #endregion
    }
}
