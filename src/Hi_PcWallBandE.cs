/*
 * Holds one band element of a precast wall as an in-memory snapshot of values read from
 * RevitMiddle.Hi_DtlPcWallBandE. LoadPcWallBandE builds an instance from a floor index and a
 * record index. It then calls ReLoad, which selects that record with LoadBE and copies each
 * scalar, rebar string and position list into private fields. Every accessor only returns a field,
 * so the data changes only when ReLoad runs again. The owning Hi_RcPcWall is not loaded here; it
 * is attached separately through SetRcPcWall.
 */
using System;
using System.Collections.Generic;

using RevitGeo;

namespace RevitData {
    /// <summary>
    /// Instances are meant to come from LoadPcWallBandE. The implicit public constructor leaves
    /// every field at zero, false or null, and creates no list until ReLoad runs.
    /// </summary>
    public class Hi_PcWallBandE {
        /// <summary>
        /// One-based floor number: LoadPcWallBandE stores the zero-based floor index plus one, so
        /// index 0 becomes floor 1.
        /// </summary>
        private int                     m_FlrNo;
        /// <summary>
        /// Identifier returned by the source for the loaded record, kept apart from m_Idx, which is
        /// the index passed to LoadBE to select that record.
        /// </summary>
        private int                     m_ID;
        private int                     m_Idx;
        /// <summary>
        /// Owning wall; ReLoad never sets it, so it stays null until SetRcPcWall is called.
        /// </summary>
        private Hi_RcPcWall             m_RcPcWall;

        private int                     m_ElemType;
        private double                  m_StartDis;
        private double                  m_EndDis;

        private double                  m_HiddfB;
        private double                  m_HiddfT;

        private double                  m_Cover;

        private double                  m_TTDia;
        private double                  m_TTHeight;
        private double                  m_TTBtmInto;
        private double                  m_TTUpInto;

        private String                  m_RebarH;
        private double                  m_RebarHIntvl;
        private double                  m_RebarHDenseItvl;
        private double                  m_RebarHPosDense;
        private double                  m_RebarHExtLeft;
        private double                  m_RebarHExtRight;
        private double                  m_RebarHBarPosS;
        private double                  m_RebarHBarInTTPos;
        private String                  m_RebarV;
        private double                  m_RebarVIntvl;
        private String                  m_RebarVshort;
        private String                  m_RebarVAddDia;
        private double                  m_RebarVFirstPos;
        private String                  m_RebarL;
        private double                  m_RebarLIntvl;

        /// <summary>
        /// Count read from the source; it sizes the two arrays handed to ZJPos and bounds the loop
        /// that copies them.
        /// </summary>
        private int                     m_ZJPosNum;
        /// <summary>
        /// Built from integer X/Y pairs with Z fixed at 0, in the order the source fills the
        /// arrays.
        /// </summary>
        private List<Mi_XYZ>            m_ZJPos;

        /// <summary>
        /// Flag read as an int; only the value 1 makes ReLoad read the ExtEm fields below, and any
        /// other value leaves them untouched.
        /// </summary>
        private int                     m_HasExtEm;
        private double                  m_ExtEmPt1X;
        private double                  m_ExtEmPt1Y;
        private double                  m_ExtEmPt2X;
        private double                  m_ExtEmPt2Y;
        private double                  m_ExtEmWidth;

        private String                  m_ExtEmRebarH;
        private String                  m_ExtEmRebarV;
        private double                  m_ExtEmTTBtmInto;
        private double                  m_ExtEmTTUpInto;
        private double                  m_ExtEmTTDia;
        private double                  m_ExtEmTTHeight;

        private int                     m_ExtEmZJPosNum;
        private List<Mi_XYZ>            m_ExtEmZJPos;

        /// <summary>
        /// True when the source returns any non-zero value, false for zero.
        /// </summary>
        private bool                    m_Ge1Chu1; 

        /// <summary>
        /// Builds and fills an instance in one step, so the returned object already holds the data
        /// for record nIdx.
        /// </summary>
        public static Hi_PcWallBandE LoadPcWallBandE( int nFlrIdx, int nIdx ) {
            // Both indexes are set before ReLoad because ReLoad reads m_Idx to choose the record.
            Hi_PcWallBandE         bandE  = new Hi_PcWallBandE { m_FlrNo = nFlrIdx + 1, m_Idx = nIdx };

            bandE.ReLoad();

            return bandE;
        }

        // ----------------------------------------

        public void ReLoad() {
            // The getters that follow take no index, so this method relies on LoadBE having
            // selected record m_Idx before any of them is read; this call has to stay first.
            RevitMiddle.Hi_DtlPcWallBandE.LoadBE( m_Idx );

            m_ID                            = RevitMiddle.Hi_DtlPcWallBandE.ID();
            m_ElemType                      = RevitMiddle.Hi_DtlPcWallBandE.ElemType();
            m_StartDis                      = RevitMiddle.Hi_DtlPcWallBandE.StartDis();
            m_EndDis                        = RevitMiddle.Hi_DtlPcWallBandE.EndDis();
            m_HiddfB                        = RevitMiddle.Hi_DtlPcWallBandE.HiddfB();
            m_HiddfT                        = RevitMiddle.Hi_DtlPcWallBandE.HiddfT();

            m_Cover                         = RevitMiddle.Hi_DtlPcWallBandE.Cover();

            m_TTDia                         = RevitMiddle.Hi_DtlPcWallBandE.TTDia();
            m_TTHeight                      = RevitMiddle.Hi_DtlPcWallBandE.TTHeight();
            m_TTBtmInto                     = RevitMiddle.Hi_DtlPcWallBandE.TTBtmInto();
            m_TTUpInto                      = RevitMiddle.Hi_DtlPcWallBandE.TTUpInto();

            m_RebarH                        = RevitMiddle.Hi_DtlPcWallBandE.RebarH();
            m_RebarHIntvl                   = RevitMiddle.Hi_DtlPcWallBandE.RebarHIntvl();
            m_RebarHDenseItvl               = RevitMiddle.Hi_DtlPcWallBandE.RebarHDenseItvl();
            m_RebarHPosDense                = RevitMiddle.Hi_DtlPcWallBandE.RebarHPosDense();
            m_RebarHExtLeft                 = RevitMiddle.Hi_DtlPcWallBandE.RebarHExtLeft();
            m_RebarHExtRight                = RevitMiddle.Hi_DtlPcWallBandE.RebarHExtRight();
            m_RebarHBarPosS                 = RevitMiddle.Hi_DtlPcWallBandE.RebarHBarPosS();
            m_RebarHBarInTTPos              = RevitMiddle.Hi_DtlPcWallBandE.RebarHBarInTTPos();

            m_RebarV                        = RevitMiddle.Hi_DtlPcWallBandE.RebarV();
            m_RebarVIntvl                   = RevitMiddle.Hi_DtlPcWallBandE.RebarVIntvl();
            m_RebarVshort                   = RevitMiddle.Hi_DtlPcWallBandE.RebarVshort();
            m_RebarVAddDia                  = RevitMiddle.Hi_DtlPcWallBandE.RebarVAddDia();
            m_RebarVFirstPos                = RevitMiddle.Hi_DtlPcWallBandE.RebarVFirstPos();

            m_RebarL                        = RevitMiddle.Hi_DtlPcWallBandE.RebarL();
            m_RebarLIntvl                   = RevitMiddle.Hi_DtlPcWallBandE.RebarLIntvl();

            m_ZJPosNum                      = RevitMiddle.Hi_DtlPcWallBandE.ZJPosNum();
            m_ZJPos                         = new List<Mi_XYZ>();

            // Both arrays are sized from the count just read. With a count of 0 they are empty and
            // the list stays empty; a negative count makes the array allocation throw.
            int[]               pos_X       = new int[m_ZJPosNum];
            int[]               pos_Y       = new int[m_ZJPosNum];
            // The arrays are passed in to be filled, so they are allocated before this call and
            // read only after it.
            RevitMiddle.Hi_DtlPcWallBandE.ZJPos( pos_X, pos_Y );

            for( int i = 0; i < m_ZJPosNum; ++i )
            {
                // Each integer pair becomes a point with Z set to 0; for example pos_X[2] = 150
                // and pos_Y[2] = 40 give (150, 40, 0).
                Mi_XYZ                 tmp = new Mi_XYZ(pos_X[i], pos_Y[i], 0);
                m_ZJPos.Add( tmp );
            }

            m_HasExtEm                      = RevitMiddle.Hi_DtlPcWallBandE.HasExtEm();

            // Exactly 1 is required; 0 or 2 both skip the branch. Skipping leaves the ExtEm values
            // from any earlier ReLoad, or their defaults of 0 and null on a first load.
            if( m_HasExtEm == 1 ) {
                m_ExtEmPt1X                         = RevitMiddle.Hi_DtlPcWallBandE.ExtEmPt1X();
                m_ExtEmPt1Y                         = RevitMiddle.Hi_DtlPcWallBandE.ExtEmPt1Y();
                m_ExtEmPt2X                         = RevitMiddle.Hi_DtlPcWallBandE.ExtEmPt2X();
                m_ExtEmPt2Y                         = RevitMiddle.Hi_DtlPcWallBandE.ExtEmPt2Y();
                m_ExtEmWidth                        = RevitMiddle.Hi_DtlPcWallBandE.ExtEmWidth();

                m_ExtEmRebarH                       = RevitMiddle.Hi_DtlPcWallBandE.ExtEmRebarH();
            m_ExtEmRebarV                       = RevitMiddle.Hi_DtlPcWallBandE.ExtEmRebarV();
                m_ExtEmTTBtmInto                    = RevitMiddle.Hi_DtlPcWallBandE.ExtEmTTBtmInto();
                m_ExtEmTTUpInto                     = RevitMiddle.Hi_DtlPcWallBandE.ExtEmTTUpInto();
                m_ExtEmTTDia                        = RevitMiddle.Hi_DtlPcWallBandE.ExtEmTTDia();
                m_ExtEmTTHeight                     = RevitMiddle.Hi_DtlPcWallBandE.ExtEmTTHeight();

                m_ExtEmZJPosNum                     = RevitMiddle.Hi_DtlPcWallBandE.ExtEmZJPosNum();


                // Same fill pattern as the main position list, sized by the count read just above.
                int[]               extZJ_X       = new int[m_ExtEmZJPosNum];
                int[]               extZJ_Y       = new int[m_ExtEmZJPosNum];
                RevitMiddle.Hi_DtlPcWallBandE.ExtEmZJPos( extZJ_X, extZJ_Y );

                // Created only inside this branch, so ExtEmZJPos returns null when the flag has
                // never been 1 for this instance.
                m_ExtEmZJPos            = new List<Mi_XYZ>();
                for( int i = 0; i < m_ExtEmZJPosNum; ++i )
                {
                    Mi_XYZ                 tmp = new Mi_XYZ(extZJ_X[i], extZJ_Y[i], 0);
                    m_ExtEmZJPos.Add( tmp );
                }
            }
            // Converts the integer to bool: 0 gives false, and any other value, such as 1 or -1,
            // gives true. It sits outside the ExtEm branch, so it is refreshed on every call.
            m_Ge1Chu1 = RevitMiddle.Hi_DtlPcWallBandE.Ge1Chu1() == 0 ? false : true; 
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
            // Only stores the reference; nothing is reloaded.
            m_RcPcWall = rcPcWall;
        }

        public Hi_RcPcWall RcPcWall() {
            return m_RcPcWall;
        }

       
        public int ElemType() {
            return m_ElemType;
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

        public double TTDia() {
            return m_TTDia;
        }

        public double TTHeight() {
            return m_TTHeight;
        }

        public double TTBtmInto() {
            return m_TTBtmInto;
        }

        public double TTUpInto() {
            return m_TTUpInto;
        }

        // -----------

        public String RebarH() {
            return m_RebarH;
        }

        public double RebarHIntvl() {
            return m_RebarHIntvl;
        }

        public double RebarHDenseItvl() {
            return m_RebarHDenseItvl;
        }

        public double RebarHPosDense() {
            return m_RebarHPosDense;
        }

        public double RebarHExtLeft() {
            return m_RebarHExtLeft;
        }

        public double RebarHExtRight() {
            return m_RebarHExtRight;
        }

        public double RebarHBarPosS() {
            return m_RebarHBarPosS;
        }

        public double RebarHBarInTTPos() {
            return m_RebarHBarInTTPos;
        }

        public String RebarV() {
            return m_RebarV;
        }

        public double RebarVIntvl() {
            return m_RebarVIntvl;
        }

        public String RebarVshort() {
            return m_RebarVshort;
        }

        public String RebarVAddDia() {
            return m_RebarVAddDia;
        }

        public double RebarVFirstPos() {
            return m_RebarVFirstPos;
        }

        public String RebarL() {
            return m_RebarL;
        }

        public double RebarLIntvl() {
            return m_RebarLIntvl;
        }

        // -----------

        public int ZJPosNum() {
            return m_ZJPosNum;
        }

        /// <summary>
        /// Returns the internal list itself, so changes a caller makes to it show up in this object
        /// until the next ReLoad swaps in a new list.
        /// </summary>
        public List<Mi_XYZ> ZJPos() {
            return m_ZJPos;
        }

        // ---------

        public int HasExtEm() {
            return m_HasExtEm;
        }

        public double ExtEmPt1X() {
            return m_ExtEmPt1X;
        }

        public double ExtEmPt1Y() {
            return m_ExtEmPt1Y;
        }

        public double ExtEmPt2X() {
            return m_ExtEmPt2X;
        }

        public double ExtEmPt2Y() {
            return m_ExtEmPt2Y;
        }

        public double ExtEmWidth() {
            return m_ExtEmWidth;
        }

        // ---------

        public String ExtEmRebarH() {
            return m_ExtEmRebarH;
        }

        public String ExtEmRebarV() {
            return m_ExtEmRebarV;
        }

        public double ExtEmTTBtmInto() {
            return m_ExtEmTTBtmInto;
        }

        public double ExtEmTTUpInto() {
            return m_ExtEmTTUpInto;
        }

        public double ExtEmTTDia() {
            return m_ExtEmTTDia;
        }

        public double ExtEmTTHeight() {
            return m_ExtEmTTHeight;
        }

        // ---------

        public int ExtEmZJPosNum() {
            return m_ExtEmZJPosNum;
        }

        public List<Mi_XYZ> ExtEmZJPos() {
            return m_ExtEmZJPos;
        }

        /// <summary>
        /// Already converted to bool at load time; the raw integer is not kept.
        /// </summary>
        public bool Ge1Chu1() {
            return m_Ge1Chu1;
        }
    };
}
