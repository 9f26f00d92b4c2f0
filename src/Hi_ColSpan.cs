/*
 * Loads one column span, either a column-drawing span or a BKZ span, from the
 * RevitMiddle.Hi_DtlRcColSpan layer into plain fields and hands them out through getters. Each
 * static Load method first selects the span in that layer. ReLoad then reads the size, outline
 * curves, member segments, cover, bar label texts and bar point sets through getters that take no
 * span ID. SetMainBar, SetHoopBar and Load3DRebar pick their select call by m_IsColumnDrawing,
 * while the calculation queries select through their own label classes. Load3DRebar fills the
 * rebar list that Return3DRebar hands back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RevitGeo;

namespace RevitData
{
    public class Hi_ColSpan
    {
        /// <summary>
        /// Floor numbers come from the middle layer's FlrNo1 and FlrNo2. SetMainBar, SetHoopBar and
        /// the wall calc query pass m_FlrNo - 1 as a floor index, and Load3DRebar passes m_FlrNo
        /// itself.
        /// </summary>
        int m_FlrNo;
        int m_FlrNo1;
        /// <summary>
        /// True for spans made by LoadColSpan and false for LoadBKZSpan; later calls read it to
        /// repeat the matching select call.
        /// </summary>
        bool m_IsColumnDrawing;
        int m_ID;
        string m_Name;
        /// <summary>
        /// Set only through SetCntCol; ReLoad leaves it untouched, so it stays null until a caller
        /// links it.
        /// </summary>
        Hi_CntCol m_CntCol;
        bool m_IsColCstBKZ;
        /// <summary>
        /// Holds one entry per segment reported by ColSegNum; an entry is null when its source code
        /// is neither 0 nor 1.
        /// </summary>
        List<Hi_LineSeg> m_ColSeg;
        int m_CntColID;
        int m_ColSegSteel;
        double m_LevelB;
        double m_LevelT;
        Mi_XYZ m_BasePoint;
        int m_SectType;
        String m_FormatSeciton;
        double m_B;
        double m_H;
        double m_EccX;
        double m_EccY;
        double m_Rotation;

        Mi_Area m_OutLine;

        //1.Get Rect
        float m_fB1;
        /// <summary>
        /// GetRect in ReLoad fills these four as floats; the public GetRect copies them out as
        /// doubles.
        /// </summary>
        float m_fB2;
        float m_fH1;
        float m_fH2;

        //3.Get Cover
        int m_Cover;

        //4.Get HoopBarType For Table
        int m_HoopBarTypeForTable;
        /// <summary>
        /// These label strings, through m_IsPcCol, stay null on a first load when
        /// HoopBarTypeForTable returns -10000.
        /// </summary>
        String m_MainBarCorner;
        String m_MainBarB;
        String m_MainBarH;
        String m_MainBarTotal;
        String m_MainBarFix;
        String m_MainBarFB;
        int m_IsMainBarSameDia;
        String m_GetTotalMainBar;
        String m_HoopBarB;
        String m_HoopBarH;
        double m_HoopBarDia;
        String m_FormatHoopBar;
        String m_FormatHoopBarNum;
        int m_IsPcCol;

        //5.Get MainBar Pts
        List<Mi_XYZ> m_MainBarPts;
        /// <summary>
        /// Parallel to m_MainBarPts: entry i is the diameter of the bar at point i.
        /// </summary>
        List<double> m_MainBarDia;

        //6.Get HoopBar Pts
        int m_HoopBarNum;
        /// <summary>
        /// Kept as the raw int; isDelegate reports true only for the value 1.
        /// </summary>
        int m_bIsDelegate;
        /// <summary>
        /// Holds one point list per hoop, m_HoopBarNum lists in all after a full load.
        /// </summary>
        List<List<Mi_XYZ>> m_HoopBarPts;

        /// <summary>
        /// Null until Load3DRebar runs; from then on it is at least an empty list.
        /// </summary>
        List<Hi_3DRebar> m_dRebars = null;

        /// <summary>
        /// ReLoad's getters take no span ID, so this selection has to run before ReLoad.
        /// </summary>
        public static Hi_ColSpan LoadColSpan(int nColSpanID,int nCntColID )
        {
            RevitMiddle.Hi_DtlRcColSpan.LoadColSpan( nColSpanID, nCntColID );
            Hi_ColSpan rst = new Hi_ColSpan();
            rst.m_ID = nColSpanID;
            rst.m_CntColID = nCntColID;
            rst.m_IsColumnDrawing = true;
            rst.ReLoad();
            
            return rst;
        }
        
        /// <summary>
        /// Same sequence for a BKZ span. nFlrIdx goes only to the middle-layer call and is not
        /// stored; m_FlrNo is read later from FlrNo1.
        /// </summary>
        public static Hi_ColSpan LoadBKZSpan(int nFlrIdx,int nColSpanID,int nCntColID )
        {
            RevitMiddle.Hi_DtlRcColSpan.LoadBKZSpan( nFlrIdx, nColSpanID, nCntColID );
            Hi_ColSpan rst = new Hi_ColSpan();
            rst.m_ID = nColSpanID;
            rst.m_CntColID = nCntColID;
            rst.m_IsColumnDrawing = false;
            rst.ReLoad();
            
            return rst;
        }

        /// <summary>
        /// Refreshes the fields from the current middle-layer selection without selecting anything
        /// itself, so call it right after a matching select call. Fields are overwritten in place,
        /// so after an early return the bar fields keep the values of any earlier load.
        /// </summary>
        public void ReLoad()
        {
            m_FlrNo = RevitMiddle.Hi_DtlRcColSpan.FlrNo1();
            m_FlrNo1 = RevitMiddle.Hi_DtlRcColSpan.FlrNo2();
            m_ColSegSteel = RevitMiddle.Hi_DtlRcColSpan.ColSegSteel();
            
            m_IsColCstBKZ = RevitMiddle.Hi_DtlRcColSpan.IsBKZ() == 1;
            m_Name = RevitMiddle.Hi_DtlRcColSpan.Name();
            m_LevelB = RevitMiddle.Hi_DtlRcColSpan.LevelB();
            m_LevelT = RevitMiddle.Hi_DtlRcColSpan.LevelT();

            // The base point is planar: BasePoint supplies only X and Y, and Z is fixed at 0.
            double dX = 0, dY = 0;
            RevitMiddle.Hi_DtlRcColSpan.BasePoint( ref dX, ref dY );
            m_BasePoint = new Mi_XYZ( dX,dY,0 );

            m_SectType = RevitMiddle.Hi_DtlRcColSpan.SectType();
            m_B = RevitMiddle.Hi_DtlRcColSpan.B();
            m_H = RevitMiddle.Hi_DtlRcColSpan.H();
            m_EccX = RevitMiddle.Hi_DtlRcColSpan.EccX();
            m_EccY = RevitMiddle.Hi_DtlRcColSpan.EccY();
            m_Rotation = RevitMiddle.Hi_DtlRcColSpan.Rotation();

            m_bIsDelegate = RevitMiddle.Hi_DtlRcColSpan.isDelegateColSpan();

            RevitMiddle.Hi_DtlRcColSpan.GetRect( ref m_fB1, ref m_fB2, ref m_fH1, ref m_fH2 );

            int nEdgeKind = 0;
            // These arrays are reused for every edge. Each OutLineNumPos call overwrites them, and
            // arrArcMidPt is read only for arc edges.
            double[] arrEdgePoint1 = new double[3],
                     arrEdgePoint2 = new double[3],
                     arrArcMidPt   = new double[3];

            int nOutLine = RevitMiddle.Hi_DtlRcColSpan.OutLineNum();

            List<Mi_Curve> listCurve = new List<Mi_Curve>();

            for (int i = 0; i < nOutLine; i++)
            {
                RevitMiddle.Hi_DtlRcColSpan.OutLineNumPos(i, ref nEdgeKind, arrEdgePoint1, arrEdgePoint2, arrArcMidPt);

                Mi_XYZ ptPoint1 = new Mi_XYZ(arrEdgePoint1[0], arrEdgePoint1[1], arrEdgePoint1[2]);
                Mi_XYZ ptPoint2 = new Mi_XYZ(arrEdgePoint2[0], arrEdgePoint2[1], arrEdgePoint2[2]);

                // Edge kind 1 builds an arc through its two end points and the mid point; every
                // other kind becomes a straight line from point 1 to point 2.
                if (nEdgeKind == 1)
                {
                    Mi_XYZ ptMidPt = new Mi_XYZ(arrArcMidPt[0], arrArcMidPt[1], arrArcMidPt[2]);
                    Mi_Arc circleLine = new Mi_Arc(ptPoint1, ptPoint2, ptMidPt);
                    listCurve.Add(circleLine);
                }
                else
                {
                    Mi_Line straightLine = new Mi_Line(ptPoint1, ptPoint2);
                    listCurve.Add(straightLine);
                }
            }
            // When nOutLine is 0, the area is built from an empty curve list.
            m_OutLine = new Mi_Area(listCurve);

            //--------------------------------------------------------------------------

            m_ColSeg = new List<Hi_LineSeg>();

            int nColSegCount = RevitMiddle.Hi_DtlRcColSpan.ColSegNum();

            // Three parallel arrays, sized by ColSegNum and filled in one ColSegInfo call; index i
            // describes segment i.
            int[] arrColSegIdx = new int[nColSegCount];
            int[] arrMemberKind = new int[nColSegCount];
            int[] arrMemberSrc = new int[nColSegCount];

            RevitMiddle.Hi_DtlRcColSpan.ColSegInfo(arrColSegIdx, arrMemberKind, arrMemberSrc);

            for (int i = 0; i < nColSegCount; i++)
            {
                Hi_LineSeg lineSeg = null;
                // Source 0 loads the entry as a column segment and source 1 as a brace segment.
                // Each branch selects the segment in the middle layer before the matching static
                // loader reads it. Any other source leaves lineSeg null, and that null is still
                // added.
                if (arrMemberSrc[i] == 0)
                {
                    RevitMiddle.Hi_LoadColumnSeg.LoadColSeg(arrColSegIdx[i], arrMemberKind[i]);
                    lineSeg = Hi_ColumnSeg.LoadColumnSeg();
                }
                if (arrMemberSrc[i] == 1)
                {
                    RevitMiddle.Hi_LoadBraceSeg.LoadBraceSeg(arrColSegIdx[i], arrMemberKind[i]);
                    lineSeg = Hi_BraceSeg.LoadBraceSeg();
                }
                m_ColSeg.Add(lineSeg);
            }

            //--------------------------------------------------------------------------

            m_Cover = RevitMiddle.Hi_DtlRcColSpan.Cover();

            m_HoopBarTypeForTable = RevitMiddle.Hi_DtlRcColSpan.HoopBarTypeForTable();
            // -10000 marks a span without bar data, and ReLoad stops here without reading the
            // section format, bar labels or point lists. On a first load, MainBarPts then returns
            // null and HoopBarPts throws NullReferenceException.
            if( m_HoopBarTypeForTable == -10000 )
                return;
            m_FormatSeciton = RevitMiddle.Hi_DtlRcColSpan.FomatSection();
            m_MainBarCorner = RevitMiddle.Hi_DtlRcColSpan.MainBarCorner();
            m_MainBarB = RevitMiddle.Hi_DtlRcColSpan.MainBarB();
            m_MainBarH = RevitMiddle.Hi_DtlRcColSpan.MainBarH();
            m_MainBarTotal = RevitMiddle.Hi_DtlRcColSpan.MainBarTotal();
            m_MainBarFix = RevitMiddle.Hi_DtlRcColSpan.MainBarFix();
            m_MainBarFB = RevitMiddle.Hi_DtlRcColSpan.MainBarFB();
            m_IsMainBarSameDia = RevitMiddle.Hi_DtlRcColSpan.IsMainBarSameDia();
            m_GetTotalMainBar = RevitMiddle.Hi_DtlRcColSpan.GetTotalMainBar();
            m_HoopBarB = RevitMiddle.Hi_DtlRcColSpan.HoopBarB();
            m_HoopBarH = RevitMiddle.Hi_DtlRcColSpan.HoopBarH();
            m_HoopBarDia = RevitMiddle.Hi_DtlRcColSpan.HoopBarDia();
            m_FormatHoopBar = RevitMiddle.Hi_DtlRcColSpan.FormatHoopBar();
            m_FormatHoopBarNum = RevitMiddle.Hi_DtlRcColSpan.FormatHoopBarNum();
            m_IsPcCol = RevitMiddle.Hi_DtlRcColSpan.IsPcCol();

            // The main bar and hoop point counts and coordinates below are read after this call.
            RevitMiddle.Hi_DtlRcColSpan.LoadRebarDraw();
            int nMainBarPtNum = RevitMiddle.Hi_DtlRcColSpan.MainBarPtNum();
            m_MainBarPts = new List<Mi_XYZ>();
            m_MainBarDia = new List<double>();
            // For each main bar, its point (with Z 0) and its diameter are appended at the same
            // index of the two lists.
            for (int i = 0; i < nMainBarPtNum; i++)
            {
                double dX1 = 0, dY1 = 0;
                RevitMiddle.Hi_DtlRcColSpan.MainBarPts(i, ref dX1, ref dY1);
                Mi_XYZ ptCenter = new Mi_XYZ(dX1, dY1, 0);
                m_MainBarPts.Add(ptCenter);

                double dDia = RevitMiddle.Hi_DtlRcColSpan.MainBarDia(i);
                m_MainBarDia.Add(dDia);
            }

            m_HoopBarNum = RevitMiddle.Hi_DtlRcColSpan.HoopBarPtNum();

            m_HoopBarPts = new List<List<Mi_XYZ>>();
            // For each hoop, the point count sizes two coordinate arrays that HoopBarPts fills,
            // and the points become one list with Z 0. A hoop with 0 points adds an empty list.
            for (int i = 0; i < m_HoopBarNum; i++)
            {
                List<Mi_XYZ> listPt = new List<Mi_XYZ>();
                int nPtNum = RevitMiddle.Hi_DtlRcColSpan.HoopBarSinglePtNum(i);
                double[] arrPtX = new double[nPtNum];
                double[] arrPtY = new double[nPtNum];
                RevitMiddle.Hi_DtlRcColSpan.HoopBarPts(i, arrPtX, arrPtY);
                
                for(int j=0;j<nPtNum;j++)
                {
                    Mi_XYZ ptPt = new Mi_XYZ(arrPtX[j],arrPtY[j],0);
                    listPt.Add(ptPt);
                }

                m_HoopBarPts.Add(listPt);
            }
        }

        public int FlrNo()
        {
            return m_FlrNo;
        }
        public int FlrNo1()
        {
            return m_FlrNo1;
        }
        public bool IsColumnDrawing()
        {
            return m_IsColumnDrawing;
        }
        public int ID()
        {
            return m_ID;
        }

        public String Name()
        {
            return m_Name;
        }
        public Hi_CntCol CntCol()
        {
            return m_CntCol;
        }
        public void SetCntCol(Hi_CntCol cntCol)
        {
            m_CntCol = cntCol;
        }
        
        public bool IsBKZ()
        {
            return m_IsColCstBKZ;
        }

        public List<Hi_LineSeg> ColSeg()
        {
            return m_ColSeg;
        }
        
        public int CntColID()
        {
            return m_CntColID;
        }
        
        public Int32 ColSegSteel()
        {
            return m_ColSegSteel;
        }
        
        public double LevelB()
        {
            return m_LevelB;
        }
        
        public double LevelT()
        {
            return m_LevelT;
        }
        
        public Mi_XYZ BasePoint()
        {
            return m_BasePoint;
        }
        
        public int SectType()
        {
            return m_SectType;
        }
        public String FormatSeciton()
        {
            return m_FormatSeciton;
        }
        public double B()
        {
            return m_B;
        }
        public double H()
        {
            return m_H;
        }
        public double EccX()
        {
            return m_EccX;
        }
        public double EccY()
        {
            return m_EccY;
        }
        public double Rotation()
        {
            return m_Rotation;
        }
        public Mi_Area OutLine()
        {
            return m_OutLine;
        }
        /// <summary>
        /// Copies the four float rectangle values into the double arguments; widening float to
        /// double loses nothing.
        /// </summary>
        public void GetRect( ref double fB1, ref double fB2, ref double fH1, ref double fH2 )
        {
            fB1 = m_fB1;
            fB2 = m_fB2;
            fH1 = m_fH1;
            fH2 = m_fH2;
        }
        public int Cover()
        {
            return m_Cover;
        }

        public int HoopBarTypeForTable()
        {
            return m_HoopBarTypeForTable;
        }
        public String MainBarCorner()
        {
            return m_MainBarCorner;
        }
        public String MainBarB()
        {
            return m_MainBarB;
        }
        public String MainBarH()
        {
            return m_MainBarH;
        }
        public String MainBarTotal()
        {
            return m_MainBarTotal;
        }
        public String MainBarFix()
        {
            return m_MainBarFix;
        }
        public String MainBarFB()
        {
            return m_MainBarFB;
        }
        public int IsMainBarSameDia()
        {
            return m_IsMainBarSameDia;
        }
        public String GetTotalMainBar()
        {
            return m_GetTotalMainBar;
        }
        public String HoopBarB()
        {
            return m_HoopBarB;
        }
        public String HoopBarH()
        {
            return m_HoopBarH;
        }
        public double HoopBarDia()
        {
            return m_HoopBarDia;
        }
        public String FormatHoopBar()
        {
            return m_FormatHoopBar;
        }
        public String FormatHoopBarNum()
        {
            return m_FormatHoopBarNum;
        }
        public int IsPcCol()
        {
            return m_IsPcCol;
        }
        public List<Mi_XYZ> MainBarPts()
        {
            return m_MainBarPts;
        }
        public List<double> MainBarDia()
        {
            return m_MainBarDia;
        }
        public int HoopBarNum()
        {
            return m_HoopBarNum;
        }
        /// <summary>
        /// Any stored value other than 1, including 0 and negatives, gives false.
        /// </summary>
        public bool isDelegate()
        {
            return m_bIsDelegate == 1;
        }
        /// <summary>
        /// nIdx must lie from 0 to HoopBarNum() - 1; outside that range List indexing throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public List<Mi_XYZ> HoopBarPts(int nIdx)
        {
            return m_HoopBarPts[nIdx];
        }

        /// <summary>
        /// Selects this span again by its stored IDs before writing, with the BKZ path passing
        /// m_FlrNo - 1 as the floor index. Returns the middle layer's result. The cached label
        /// fields such as m_MainBarB keep their old text until ReLoad.
        /// </summary>
        public int SetMainBar( ENUM_RCCOLMBLABEL enRcCol,string strText )
        {
            if( m_IsColumnDrawing )
            {
                RevitMiddle.Hi_DtlRcColSpan.LoadColSpan( m_ID, m_CntColID );
            }
            else
            {
                RevitMiddle.Hi_DtlRcColSpan.LoadBKZSpan( m_FlrNo - 1, m_ID, m_CntColID );
            }

            return RevitMiddle.Hi_DtlRcColSpan.SetMainBar( (int)enRcCol, strText );
        }
        /// <summary>
        /// Same selection as SetMainBar, then writes the hoop bar label; cached hoop fields keep
        /// their old text until ReLoad.
        /// </summary>
        public int SetHoopBar( ENUM_RCCOLHBLABEL enRcCol,string strText )
        {
            if( m_IsColumnDrawing )
            {
                RevitMiddle.Hi_DtlRcColSpan.LoadColSpan( m_ID, m_CntColID );
            }
            else
            {
                RevitMiddle.Hi_DtlRcColSpan.LoadBKZSpan( m_FlrNo - 1, m_ID, m_CntColID );
            }

            return RevitMiddle.Hi_DtlRcColSpan.SetHoopBar( (int)enRcCol, strText );
        }

        /// <summary>
        /// Returns null if Load3DRebar has not run.
        /// </summary>
        public List<Hi_3DRebar> Return3DRebar()
        {
            return m_dRebars;
        }
        /// <summary>
        /// Loads the 3D rebar data for this span, as a column or a BKZ span by m_IsColumnDrawing,
        /// and builds Hi_3DRebar objects from it. The list is reset first, so a rebar count of 0
        /// yields an empty list rather than null or the previous rebars.
        /// </summary>
        public void Load3DRebar()
        {
            m_dRebars = new List<Hi_3DRebar>();

            if( m_IsColumnDrawing )
            {
                RevitMiddle.Hi_Load3DRebar.Column3DReBarData( m_CntColID, m_ID );
            }
            else
            {
                // The BKZ path passes m_FlrNo itself as its first argument.
                RevitMiddle.Hi_Load3DRebar.BKZ3DReBarData( m_FlrNo, m_CntColID );
            }

            int nJDNum = RevitMiddle.Hi_Load3DRebar.GetRebarJdNum();

            if( nJDNum == 0 )
                return;
            m_dRebars = Hi_3DRebar.Return3DRebar( nJDNum, ENUM_RCTYPE.RCTCOLUMN, false );

            // Holds the EndPointC of each arc hoop already rewritten, so later hoops can be
            // matched against them.
            List<Mi_XYZ> ptExisting = new List<Mi_XYZ>();

            List<int> listHoopBarIdx = new List<int>();

            int nRebarIndex = 0;
            
            foreach( Hi_3DRebar rebar in m_dRebars )
            {
                // Only KCARCHB rebars whose path has exactly two segments, with an Mi_Arc first,
                // are handled; all others keep their paths.
                if( rebar.Kind() == (int)ENUM_RCCOLUMN3DREBAR.KCARCHB )
                {
                    Mi_PolyCurve path = rebar.RebarPath();

                    if( path.SegNum != 2 )
                        continue;

                    Mi_Arc arc1 = path.GetSegCurve( 0 ) as Mi_Arc;
                    if(arc1 == null)
                        continue;

                    // A match by Equal3D, with 1d as its second argument, against a recorded point
                    // keeps this rebar's path and records its index. For example, with two arc
                    // hoops sharing an EndPointC, the first is rewritten and its point recorded,
                    // and the second then matches and keeps its two-segment path.
                    if( ptExisting.FirstOrDefault( e => e.Equal3D( arc1.EndPointC, 1d ) ) != null )
                    {
                        listHoopBarIdx.Add( nRebarIndex );
                    }
                    else
                    {
                        // Otherwise the two-segment path is replaced by a single Mi_Arc built with
                        // arc1.EndPoint1 as both end arguments and arc1.EndPointC as the third.
                        Mi_Arc arc2 = new Mi_Arc( arc1.EndPoint1, arc1.EndPoint1, arc1.EndPointC );

                        List<Mi_Curve> listCurve = new List<Mi_Curve>() { arc2 };

                        Mi_PolyCurve pathNew = new Mi_PolyCurve( listCurve );

                        rebar.SetPath( pathNew );

                        ptExisting.Add( arc2.EndPointC );
                    }
                }

                nRebarIndex++;
            }
        }

        /// <summary>
        /// Both calc-area queries select through Hi_MidColCalcLabel.LoadColSpan with m_ID and
        /// m_CntColID, for either kind of span, then read the area for nKind.
        /// </summary>
        public double ReturnMainBarCalcArea( int nKind )
        {
            RevitMiddle.Hi_MidColCalcLabel.LoadColSpan( m_ID, m_CntColID );
            return RevitMiddle.Hi_MidColCalcLabel.GetMainBarCalcArea( nKind );
        }
        public double ReturnHoopBarCalcArea( int nKind )
        {
            RevitMiddle.Hi_MidColCalcLabel.LoadColSpan( m_ID, m_CntColID );
            return RevitMiddle.Hi_MidColCalcLabel.GetHoopBarCalcArea( nKind );
        }
        /// <summary>
        /// The span is selected again on each call, so the results follow the IDs stored here.
        /// </summary>
        public List<Hi_ColActualRebar> ReturnActualRebar( ENUM_DETAILCOLKIND enumKind )
        {
            RevitMiddle.Hi_MidColCalcLabel.LoadColSpan( m_ID, m_CntColID );

            List<Hi_ColActualRebar> listResult = new List<Hi_ColActualRebar>();

            // The first call selects the quantity to compute. The range tests below then choose
            // the calc or real strings. Enum values 0 and KASCSUM or above, or any kind not named
            // above, yield an empty list.
            if( enumKind == ENUM_DETAILCOLKIND.KASCCALCAS || enumKind == ENUM_DETAILCOLKIND.KASCREALAS )
            {
                RevitMiddle.Hi_MidColCalcLabel.GetColSpanMainBarArea();
            }
            else if( enumKind == ENUM_DETAILCOLKIND.KASCCALCRATIO || enumKind == ENUM_DETAILCOLKIND.KASCREALRATIO )
            {
                RevitMiddle.Hi_MidColCalcLabel.GetColSpanMainBarRatio();
            }
            else if( enumKind == ENUM_DETAILCOLKIND.KASCCALCHB || enumKind == ENUM_DETAILCOLKIND.KASCREALHB )
            {
                RevitMiddle.Hi_MidColCalcLabel.GetColSpanHoopBarAsv();
            }
            else if( enumKind == ENUM_DETAILCOLKIND.KASCCALCRSV || enumKind == ENUM_DETAILCOLKIND.KASCREALRSV )
            {
                RevitMiddle.Hi_MidColCalcLabel.GetColSpanHoopBarRsv();
            }

            if( enumKind > 0 && enumKind < ENUM_DETAILCOLKIND.KASCREALAS )
            {
                // GetRstNum is read at every loop test. Calc kinds get nPos 1 and GetCalcString
                // text, each with its flag from GetExcced.
                for( int i = 0; i < RevitMiddle.Hi_MidColCalcLabel.GetRstNum(); i++ )
                {
                    Hi_ColActualRebar data = new Hi_ColActualRebar();
                    data.nPos = 1;
                    data.strValue = RevitMiddle.Hi_MidColCalcLabel.GetCalcString( i );
                    data.nExceet = RevitMiddle.Hi_MidColCalcLabel.GetExcced( i );

                    listResult.Add( data );
                }
            }
            else if( enumKind >= ENUM_DETAILCOLKIND.KASCREALAS && enumKind < ENUM_DETAILCOLKIND.KASCSUM )
            {
                // Real kinds get nPos 0 and GetRealString text; this range stops just below
                // KASCSUM.
                for( int i = 0; i < RevitMiddle.Hi_MidColCalcLabel.GetRstNum(); i++ )
                {
                    Hi_ColActualRebar data = new Hi_ColActualRebar();
                    data.nPos = 0;
                    data.strValue = RevitMiddle.Hi_MidColCalcLabel.GetRealString( i );
                    data.nExceet = RevitMiddle.Hi_MidColCalcLabel.GetExcced( i );

                    listResult.Add( data );
                }
            }

            return listResult;
        }
        /// <summary>
        /// Selects this span as a BKZ through the wall calc label with m_FlrNo - 1, m_ID and
        /// m_CntColID. It then asks for enumKind's info and returns the text with its exceed flag
        /// in one object.
        /// </summary>
        public Hi_WallActualRebar ReturnActualRebar( ENUM_DETAILEMKIND enumKind )
        {
            RevitMiddle.Hi_MidWallCalcLabel.LoadBKZ( m_FlrNo - 1, m_ID, m_CntColID );
            RevitMiddle.Hi_MidWallCalcLabel.GetCalcInfoBKZ( (int)enumKind );

            return new Hi_WallActualRebar()
            {
                strValue = RevitMiddle.Hi_MidWallCalcLabel.ReturnTextValue(),
                nExcce = RevitMiddle.Hi_MidWallCalcLabel.ReturnIsExceed()
            };
        }
    }
}
