/*
 * Holds one precast wall record read from Hi_DtlPcWallLL as an in-memory snapshot. LoadPcWallLL
 * stores a one-based floor number and the record index, then calls ReLoad. ReLoad selects the
 * record with LoadLL and copies scalars, five rebar strings, a hoop flag and one position list
 * into fields. Accessors only return those fields. The owning Hi_RcPcWall is attached separately
 * through SetRcPcWall and is not touched by ReLoad.
 */
using System;
using System.Collections.Generic;

using RevitMiddle;
using RevitGeo;

namespace RevitData {
    public class Hi_PcWallLL {
  /// <summary>
  /// Floor index plus one, so index 0 becomes floor 1.
  /// </summary>
  private int                       m_FlrNo;
        private int                     m_ID;
        private int                     m_Idx;
        private Hi_RcPcWall         m_RcPcWall;

        private double                  m_StartDis;
        private double                  m_EndDis;

        private double                  m_HiddfB;
        private double                  m_HiddfT;

        private double                  m_Cover;

        private String                  m_BRein;               // 底筋
        private String                  m_TRein;               // 顶筋
        private String                  m_YRein;               // Y向筋
        private String                  m_LRein;               // 拉结筋
        private String                  m_VRein;               // V向筋

        private int                     m_VNum;
        private int                     m_YInterval;           // Y向筋间距
        private int                     m_YLeftExt;
        private int                     m_YRightExt;
        private int                     m_BLeftExt;
        private int                     m_BRightExt;
        private double                  m_VOutTop;             // V筋距离墙体顶部的距离

        /// <summary>
        /// Kept as the raw integer from the source; no conversion to bool is done.
        /// </summary>
        private int                     m_CloseHoop;

        /// <summary>
        /// Sizes the arrays passed to BReinPos and bounds the copy loop.
        /// </summary>
        private int                     m_BReinNum;
        private List<Mi_XYZ>            m_BReinPos;

    public static Hi_PcWallLL LoadPcWallLL(int nFlrIdx, int nIdx)
    {
        // The index is set before ReLoad because ReLoad passes m_Idx to LoadLL.
        Hi_PcWallLL wallLL = new Hi_PcWallLL { m_FlrNo = nFlrIdx + 1, m_Idx = nIdx };

        wallLL.ReLoad();

        return wallLL;
    }

    // ----------------------------------------

    public void ReLoad()
        {
            // The getters that follow take no index, so this selection must run first.
            Hi_DtlPcWallLL.LoadLL( m_Idx );

            m_ID                 = Hi_DtlPcWallLL.ID();
            m_StartDis           = Hi_DtlPcWallLL.StartDis();
            m_EndDis             = Hi_DtlPcWallLL.EndDis();
            m_HiddfB             = Hi_DtlPcWallLL.HiddfB();
            m_HiddfT             = Hi_DtlPcWallLL.HiddfT();

            m_Cover              = Hi_DtlPcWallLL.Cover();

            m_BRein              = Hi_DtlPcWallLL.BRein();
            m_TRein              = Hi_DtlPcWallLL.TRein();
            m_YRein              = Hi_DtlPcWallLL.YRein();
            m_LRein              = Hi_DtlPcWallLL.LRein();
            m_VRein              = Hi_DtlPcWallLL.VRein();

            m_VNum               = Hi_DtlPcWallLL.VNum();
            m_YInterval          = Hi_DtlPcWallLL.YInterval();
            m_YLeftExt           = Hi_DtlPcWallLL.YLeftExt();
            m_YRightExt          = Hi_DtlPcWallLL.YRightExt();
            m_BLeftExt           = Hi_DtlPcWallLL.BLeftExt();
            m_BRightExt          = Hi_DtlPcWallLL.BRightExt();

            m_VOutTop            = Hi_DtlPcWallLL.VOutTop();
            m_CloseHoop          = Hi_DtlPcWallLL.CloseHoop();

            m_BReinNum           = Hi_DtlPcWallLL.BReinNum();
            // A count of 0 gives empty arrays and an empty list; a negative count makes the
            // allocation throw.
            int[]       pos_X    = new int[m_BReinNum];
            int[]       pos_Y    = new int[m_BReinNum];

            // The arrays are filled by this call and read only afterwards.
            Hi_DtlPcWallLL.BReinPos(pos_X, pos_Y);

            m_BReinPos           = new List<Mi_XYZ>();
            for( int i = 0; i < m_BReinNum; ++i )
            {
                // Each integer pair becomes a point with Z set to 0; for example (450, 30) gives
                // (450, 30, 0).
                Mi_XYZ                 tmp = new Mi_XYZ(pos_X[i], pos_Y[i], 0);
                m_BReinPos.Add( tmp );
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

        // -----------

        public double VOutTop() {
            return m_VOutTop;
        }

        /// <summary>
        /// Raw integer flag; callers decide which values count as set.
        /// </summary>
        public int CloseHoop() {
            return m_CloseHoop;
        }

        // ---------

        public int BReinNum() {
            return m_BReinNum;
        }

        /// <summary>
        /// Returns the internal list, so caller edits are visible here until the next ReLoad swaps
        /// it out.
        /// </summary>
        public List<Mi_XYZ> BReinPos() {
            return m_BReinPos;
        }
    };

}
