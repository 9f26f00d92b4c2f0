/*
 * Holds one precast wall record read from Hi_DtlPcWallCxq as an in-memory snapshot. LoadPcWallCxq
 * sets a one-based floor number and the record index, then calls ReLoad. ReLoad selects that
 * record with LoadCXQ and copies scalars, five rebar strings and two position lists into fields.
 * Accessors only return those fields, so the object reflects the source as of the last ReLoad. The
 * owning Hi_RcPcWall is attached separately through SetRcPcWall.
 */
using System;
using System.Collections.Generic;

using RevitMiddle;
using RevitGeo;

namespace RevitData {
    public class Hi_PcWallCxq {
        /// <summary>
        /// Floor index plus one, so index 0 becomes floor 1.
        /// </summary>
        private int                     m_FlrNo;
        private int                     m_ID;
        private int                     m_Idx;
        /// <summary>
        /// Not loaded by ReLoad; null until SetRcPcWall is called.
        /// </summary>
        private Hi_RcPcWall         m_RcPcWall;

        private double                  m_StartDis;
        private double                  m_EndDis;

        private double                  m_HiddfB;
        private double                  m_HiddfT;

        private double                  m_Cover;

        private String                  m_BRein;                // 底筋
        private String                  m_TRein;                // 顶筋
        private String                  m_YRein;                // Y向筋
        private String                  m_LRein;                // 拉结筋
        private String                  m_VRein;                // V向筋

        private int                     m_VNum;
        private int                     m_YInterval;            // Y向筋间距
        private int                     m_LIntvl;
        /// <summary>
        /// The two T extents are read as doubles, while the Y and B extents below are ints.
        /// </summary>
        private double                  m_TLeftExt;
        private double                  m_TRightExt;
        private int                     m_YLeftExt;
        private int                     m_YRightExt;
        private int                     m_BLeftExt;
        private int                     m_BRightExt;

        /// <summary>
        /// Count that sizes the arrays passed to BReinPos and bounds the copy loop.
        /// </summary>
        private int                     m_BReinNum;
        private List<Mi_XYZ>            m_BReinPos;

        private int                     m_TReinNum;
        private List<Mi_XYZ>            m_TReinPos;

        public static Hi_PcWallCxq LoadPcWallCxq(int nFlrIdx, int nIdx)
        {
            // m_Idx must be set before ReLoad, which passes it to LoadCXQ.
            Hi_PcWallCxq wallCxq = new Hi_PcWallCxq { m_FlrNo = nFlrIdx + 1, m_Idx = nIdx };

            wallCxq.ReLoad();

            return wallCxq;
        }

        // ----------------------------------------

        public void ReLoad() {
            // The getters below take no index, so this selection has to come before any of them.
            Hi_DtlPcWallCxq.LoadCXQ( m_Idx );

            m_ID                 = Hi_DtlPcWallCxq.ID();
            m_StartDis           = Hi_DtlPcWallCxq.StartDis();
            m_EndDis             = Hi_DtlPcWallCxq.EndDis();
            m_HiddfB             = Hi_DtlPcWallCxq.HiddfB();
            m_HiddfT             = Hi_DtlPcWallCxq.HiddfT();

            m_Cover              = Hi_DtlPcWallCxq.Cover();

            m_BRein              = Hi_DtlPcWallCxq.BRein();
            m_TRein              = Hi_DtlPcWallCxq.TRein();
            m_YRein              = Hi_DtlPcWallCxq.YRein();
            m_LRein              = Hi_DtlPcWallCxq.LRein();
            m_VRein              = Hi_DtlPcWallCxq.VRein();

            m_VNum               = Hi_DtlPcWallCxq.VNum();
            m_YInterval          = Hi_DtlPcWallCxq.YInterval();
            m_LIntvl             = Hi_DtlPcWallCxq.LIntvl();
            m_TLeftExt           = Hi_DtlPcWallCxq.TLeftExt();
            m_TRightExt          = Hi_DtlPcWallCxq.TRightExt();
            m_YLeftExt           = Hi_DtlPcWallCxq.YLeftExt();
            m_YRightExt          = Hi_DtlPcWallCxq.YRightExt();
            m_BLeftExt           = Hi_DtlPcWallCxq.BLeftExt();
            m_BRightExt          = Hi_DtlPcWallCxq.BRightExt();

            m_BReinNum           = Hi_DtlPcWallCxq.BReinNum();
            // With a count of 0 the arrays and the resulting list are empty; a negative count
            // makes the allocation throw.
            int[]       pos_X    = new int[m_BReinNum];
            int[]       pos_Y    = new int[m_BReinNum];

            // The arrays are handed in to be filled and are read only after this call.
            Hi_DtlPcWallCxq.BReinPos(pos_X, pos_Y);

            m_BReinPos           = new List<Mi_XYZ>();
            for( int i = 0; i < m_BReinNum; ++i )
            {
                // Each integer pair becomes a point with Z set to 0; for example (300, 25) gives
                // (300, 25, 0).
                Mi_XYZ                 tmp = new Mi_XYZ(pos_X[i], pos_Y[i], 0);
                m_BReinPos.Add( tmp );
            }

            m_TReinNum           = Hi_DtlPcWallCxq.TReinNum();

            // The same locals are reassigned to new arrays sized for the T count. The B points
            // already copied into m_BReinPos are therefore not overwritten.
            pos_X                = new int[m_TReinNum];
            pos_Y                = new int[m_TReinNum];

            Hi_DtlPcWallCxq.TReinPos(pos_X, pos_Y);

            m_TReinPos           = new List<Mi_XYZ>();
            for( int i = 0; i < m_TReinNum; ++i )
            {
                Mi_XYZ                 tmp = new Mi_XYZ(pos_X[i], pos_Y[i], 0);
                m_TReinPos.Add( tmp );
            }
        }


        public int FlrNo() {
            return m_FlrNo;
        }

        public int ID() {
            return m_ID;
        }

        public int Idx() {
            return m_Idx;
        }

        // ---------------------------------------------------------------

        public void SetRcPcWall( Hi_RcPcWall rcPcWall ) {
            // Stores the reference only; nothing is reloaded.
            m_RcPcWall = rcPcWall;
        }

        public Hi_RcPcWall RcPcWall() {
            return m_RcPcWall;
        }

        public double StartDis() {
            return m_StartDis;
        }

        public double EndDis() {
            return m_EndDis;
        }

        // -------------------------

        public double HiddfB() {
            return m_HiddfB;
        }

        public double HiddfT() {
            return m_HiddfT;
        }

        // -----------

        public double Cover() {
            return m_Cover;
        }

        // -----------

        public String BRein() {
            return m_BRein;
        }

        public String TRein() {
            return m_TRein;
        }

        public String YRein() {
            return m_YRein;
        }

        public String LRein() {
            return m_LRein;
        }

        public String VRein() {
            return m_VRein;
        }

        // ----------

        public int VNum() {
            return m_VNum;
        }

        public int YInterval() {
            return m_YInterval;
        }

        public int LIntvl() {
            return m_LIntvl;
        }

        public double TLeftExt() {
            return m_TLeftExt;
        }

        public double TRightExt() {
            return m_TRightExt;
        }

        public int YLeftExt() {
            return m_YLeftExt;
        }

        public int YRightExt() {
            return m_YRightExt;
        }

        public int BLeftExt() {
            return m_BLeftExt;
        }

        public int BRightExt() {
            return m_BRightExt;
        }

        // ---------

        public int BReinNum() {
            return m_BReinNum;
        }

        /// <summary>
        /// Returns the internal list, so caller changes are visible here until the next ReLoad
        /// replaces it.
        /// </summary>
        public List<Mi_XYZ> BReinPos() {
            return m_BReinPos;
        }

        // ---------

        public int TReinNum() {
            return m_TReinNum;
        }

        /// <summary>
        /// Also the internal list. After each ReLoad its length equals TReinNum, since the loop
        /// adds exactly that many points.
        /// </summary>
        public List<Mi_XYZ> TReinPos() {
            return m_TReinPos;
        }

    }
}
