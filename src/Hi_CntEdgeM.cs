/*
 * Reads one RC edge member's drawing data from the RevitMiddle layer and holds it for three
 * drawing pages and a 3D rebar view. LoadCntEdgeM builds the object and calls ReLoad. ReLoad
 * selects the member in Hi_DtlRcEdgeM by floor index and ID, then copies its outline, dimension
 * points, levels, dimension lines, bar and hoop geometry and side-section lines into fields. The
 * accessors hand those fields back as they are, and list results are the stored lists themselves,
 * so a caller's edits change this object. 3D rebar data stays null until Load3DRebar runs, and
 * ReturnActualRebar queries the calculation labels again on every call.
 */
using RevitGeo;
using RevitMiddle;
using System.Collections.Generic;

namespace RevitData
{
    // 構造図書面の端部材のデータクラスです。
    public class Hi_CntEdgeM
    {
        /// <summary>
        /// Holds a 1-based floor number, because LoadCntEdgeM adds one to the 0-based index it
        /// receives. ReLoad and ReturnActualRebar subtract the one again before calling the middle
        /// layer, while Load3DRebar passes the value unchanged.
        /// </summary>
        int m_FlrNo;                                                        // 階番号
        int m_ID;                                                           // 部材のID
        int m_RcEmIdx;                                                      // RC端部材のインスタンスの番号

        // リストカーソルデータ
        string m_Name;                              // 部材名称
        /// <summary>
        /// Built in ReLoad from straight and arc segments, in the order the middle layer returns
        /// them.
        /// </summary>
        Mi_PolyCurve m_BoundaryPlan;                // 平面性状
        /// <summary>
        /// Always holds eight points, filled at indexes 0 to 7 by ReLoad, each with Z set to 0.
        /// </summary>
        Mi_XYZ[] m_VertexCorner = new Mi_XYZ [8];   // 寸法端点
        Mi_XYZ m_PointAnchor;                       // アンカー位置
        Mi_XYZ m_Poid;                              // 重心位置
        double m_LevelTop;                          // 天端レベル
        double m_LevelBottom;                       // 底端レベル

        // 図面1ページ目のデータ
        List<Hi_EmDim> m_GetLenDim;                 // 寸法線リスト
        double m_ptLtX;                             // 書き込み矩形
        double m_ptLtY;
        double m_ptRbX;
        double m_ptRbY;
        
        // 図面2ページ目のデータ
        double m_IsDetailDraw;                              // 取り合いの縦筋を描くか
        List<Mi_XYZ> m_MainBarPos = null;                   // 主筋位置リスト
        List<double> m_MainBarDia = null;                   // 主筋径リスト
        List<Mi_PolyCurve> m_HoopBarPos = null;             // フープ位置リスト
        double m_HoopBarDia;                                // フープ径
        List<Mi_PolyCurve> m_HbLoftingPos = null;           // フープ割付リスト
        
        // 図面3ページ目のデータ
        int m_BoundaryStyle;                        // 出隅の出幅指定
        List<Mi_Line> m_WallLegCurve = null;        // 側面側断面図形リスト
        /// <summary>
        /// Stays null until Load3DRebar fills it, and ReLoad never touches it.
        /// </summary>
        List<Hi_3DRebar> m_dRebars = null;          // 3D配筋情報のリスト

        // *
        // 固定情報を読み込む
        public static Hi_CntEdgeM LoadCntEdgeM(int nFlrIdx, int nIdx, int nEmID)
        {
            Hi_CntEdgeM Edgeem = new Hi_CntEdgeM();
            // Example: nFlrIdx 0 gives m_FlrNo 1, and ReLoad then passes 1 - 1 = 0 back to the
            // middle layer.
            Edgeem.m_FlrNo = nFlrIdx + 1;
            Edgeem.m_RcEmIdx = nIdx;
            Edgeem.m_ID = nEmID;
            // Runs after the three fields are set, because ReLoad reads m_FlrNo and m_ID to pick
            // the member.
            Edgeem.ReLoad();
            return Edgeem;
        }

        // *
        // データベースから読み込み
        public void ReLoad()
        {
            int nNum;
            // Scratch buffers reused by every curve read. The middle layer fills dX with the start
            // point, dY with the end point and dR with the arc's middle point, each as X, Y, Z.
            double[] dX = new double[3];
            double[] dY = new double[3];
            double[] dR = new double[3];
            // Shared out-parameters for every two-value read below, and each read overwrites them
            // before they are used.
            double Tempdx = 0;
            double Tempdy = 0;

            // リストカーソル
            // 部材名
            int nKind = 0;

            // Selects the member whose values all later Hi_DtlRcEdgeM calls in this method return.
            RevitMiddle.Hi_DtlRcEdgeM.LoadEdgeMember(m_FlrNo - 1, m_ID);
            m_Name = RevitMiddle.Hi_DtlRcEdgeM.Name();

            // 平面形状
            List<Mi_Curve> dCurve = new List<Mi_Curve>();
            int nMax = RevitMiddle.Hi_DtlRcEdgeM.BoundaryPlanNum();
            for (int i = 0; i < nMax; i++)
            {
                RevitMiddle.Hi_DtlRcEdgeM.BoundaryPlan(i, ref nKind, dX, dY, dR);
                Mi_XYZ St = new Mi_XYZ(dX[0], dX[1], dX[2]);
                Mi_XYZ Ed = new Mi_XYZ(dY[0], dY[1], dY[2]);
                // Kind 1 builds an arc through start, middle and end. Any other kind value builds
                // a straight line from start to end and ignores dR.
                if (nKind == 1)
                {
                    // 円弧
                    Mi_XYZ Mid = new Mi_XYZ(dR[0], dR[1], dR[2]);
                    Mi_Arc Ar = new Mi_Arc(St, Ed, Mid);
                    dCurve.Add(Ar);
                }
                else
                {
                    // 直線
                    Mi_Line Ln = new Mi_Line(St, Ed);
                    dCurve.Add(Ln);
                }
            }
            // If the count is zero, the outline is a polycurve over an empty list.
            m_BoundaryPlan = new Mi_PolyCurve(dCurve);

            // 寸法の端点を返す
            for (int i = 0; i < 8; i++)
            {
                RevitMiddle.Hi_DtlRcEdgeM.VertexCorner(i, ref Tempdx, ref Tempdy);
                m_VertexCorner[i] = new Mi_XYZ(Tempdx, Tempdy, 0);
            }

            // アンカー位置
            RevitMiddle.Hi_DtlRcEdgeM.PointAnchor(ref Tempdx, ref Tempdy);
            m_PointAnchor = new Mi_XYZ(Tempdx, Tempdy, 0);

            // 重心
            RevitMiddle.Hi_DtlRcEdgeM.Poid(ref Tempdx, ref Tempdy);
            m_Poid = new Mi_XYZ(Tempdx, Tempdy, 0);

            // 天端レベル
            m_LevelTop = RevitMiddle.Hi_DtlRcEdgeM.LevelTop();

            // 底端レベル
            m_LevelBottom = RevitMiddle.Hi_DtlRcEdgeM.LevelBottom();

            // *
            // 図面1ページ目のデータ
            nNum = RevitMiddle.Hi_DtlRcEdgeM.GetLenDimNum();
            // A new list is created on each ReLoad, so a list handed out earlier keeps the old
            // data.
            m_GetLenDim = new List<Hi_EmDim>();
            for (int i = 0; i < nNum; i++)
            {
                Hi_EmDim Dim = new Hi_EmDim();
                int bAlignTop = 0;
                // Length and angle are written straight into the new Dim's fields, while the
                // position comes back through the shared temporaries.
                RevitMiddle.Hi_DtlRcEdgeM.GetLenDims(i, ref Dim.dDimLen, ref Dim.dAng, ref Tempdx, ref Tempdy, ref bAlignTop);
                Dim.pt = new Mi_XYZ(Tempdx, Tempdy, 0);
                // Only the value 1 means true, and 0 or any other integer gives false.
                if (bAlignTop == 1) { Dim.bAlignTop = true; }
                else { Dim.bAlignTop = false; }
                m_GetLenDim.Add(Dim);
            }

            // 書き込み矩形
            RevitMiddle.Hi_DtlRcEdgeM.RectBound(ref m_ptLtX, ref m_ptLtY, ref m_ptRbX, ref m_ptRbY);

            // *
            // 図面2ページ目のデータ
            m_IsDetailDraw = RevitMiddle.Hi_DtlRcEdgeM.IsDetailDraw();

            nNum = RevitMiddle.Hi_DtlRcEdgeM.MainBarPosNum();
            m_MainBarPos = new List<Mi_XYZ>();
            m_MainBarDia = new List<double>();
            for (int i = 0; i < nNum; i++)
            {
                double TempDia = 0.0;
                // Position and diameter come from the same index, so the two lists stay the same
                // length and index i of one matches index i of the other.
                RevitMiddle.Hi_DtlRcEdgeM.GetMainBarPos(i, ref Tempdx, ref Tempdy, ref TempDia);
                Mi_XYZ pt = new Mi_XYZ(Tempdx, Tempdy, 0);
                m_MainBarPos.Add(pt);
                m_MainBarDia.Add(TempDia);
            }

            m_HoopBarDia = RevitMiddle.Hi_DtlRcEdgeM.HoopBarDia();

            // nMax is reused here and from this point holds the hoop count, which the lofting loop
            // below also uses as its bound.
            nMax = RevitMiddle.Hi_DtlRcEdgeM.HoopBarPosNum();
            m_HoopBarPos = new List<Mi_PolyCurve>();
            for (int i = 0; i < nMax; i++)
            {
                int nNumPc = RevitMiddle.Hi_DtlRcEdgeM.HoopBarPosPcNum(i);
                List<Mi_Curve> dPcCurve = new List<Mi_Curve>();
                for (int j = 0; j < nNumPc; j++)
                {
                    RevitMiddle.Hi_DtlRcEdgeM.HoopBarPosPos(i, j, ref nKind, dX, dY, dR);
                    Mi_XYZ St = new Mi_XYZ(dX[0], dX[1], dX[2]);
                    Mi_XYZ Ed = new Mi_XYZ(dY[0], dY[1], dY[2]);
                    // Segments shorter than 50 in plan are dropped. Example: start (0,0) and end
                    // (30,40) give exactly 50 and are kept, while (0,0) to (30,30) gives about
                    // 42.4 and is skipped. A hoop whose segments are all dropped still adds a
                    // polycurve built from an empty list.
                    if (St.Distance2D(Ed) < 50)
                    { continue; }

                    if (nKind == 1)
                    {
                        // 円弧
                        Mi_XYZ Mid = new Mi_XYZ(dR[0], dR[1], dR[2]);
                        Mi_Arc Ar = new Mi_Arc(St, Ed, Mid);
                        dPcCurve.Add(Ar);
                    }
                    else
                    {
                        // 直線
                        Mi_Line Ln = new Mi_Line(St, Ed);
                        dPcCurve.Add(Ln);
                    }
                }
                Mi_PolyCurve pc = new Mi_PolyCurve(dPcCurve);
                m_HoopBarPos.Add(pc);
            }

            // フープ割付はフープ位置と同じ数だけ読み込む
            nNum = RevitMiddle.Hi_DtlRcEdgeM.HbLoftingPosNum();
            m_HbLoftingPos = new List<Mi_PolyCurve>();
            for (int i = 0; i < nMax; i++)
            {
                int nNumPc = RevitMiddle.Hi_DtlRcEdgeM.HbLoftingPosPcNum(i);
                List<Mi_Curve> dPcCurve = new List<Mi_Curve>();
                for (int j = 0; j < nNumPc; j++)
                {
                    // Unlike the hoop loop, no short segments are filtered here, so every segment
                    // read becomes a curve.
                    RevitMiddle.Hi_DtlRcEdgeM.HbLoftingPos(i, j, ref nKind, dX, dY, dR);
                    Mi_XYZ St = new Mi_XYZ(dX[0], dX[1], dX[2]);
                    Mi_XYZ Ed = new Mi_XYZ(dY[0], dY[1], dY[2]);

                    if (nKind == 1)
                    {
                        // 円弧
                        Mi_XYZ Mid = new Mi_XYZ(dR[0], dR[1], dR[2]);
                        Mi_Arc Ar = new Mi_Arc(St, Ed, Mid);
                        dPcCurve.Add(Ar);
                    }
                    else
                    {
                        // 直線
                        Mi_Line Ln = new Mi_Line(St, Ed);
                        dPcCurve.Add(Ln);
                    }
                }
                Mi_PolyCurve pc = new Mi_PolyCurve(dPcCurve);
                m_HbLoftingPos.Add(pc);
            }

            // *
            // 図面3ページ目のデータ
            m_BoundaryStyle = RevitMiddle.Hi_DtlRcEdgeM.BoundaryStyle();

            nNum = RevitMiddle.Hi_DtlRcEdgeM.WallLegNum();
            m_WallLegCurve = new List<Mi_Line>();
            for (int i = 0; i < nNum; i++)
            {
                double dStPtX = 0;
                double dStPtY = 0;
                double dEdPtX = 0;
                double dEdPtY = 0;
                RevitMiddle.Hi_DtlRcEdgeM.WallLegPt(i, ref dStPtX, ref dStPtY, ref dEdPtX, ref dEdPtY);
                // Only X and Y are read, and both ends get Z set to 0.
                Mi_Line Ln = new Mi_Line(new Mi_XYZ(dStPtX, dStPtY, 0.0), new Mi_XYZ(dEdPtX, dEdPtY, 0.0));
                m_WallLegCurve.Add(Ln);
            }
        }

        #region 紐付いたデータを返します。

        // *
        // 階番号を返す
        public int FlrNo()
        {
            return m_FlrNo;
        }

        // *
        // IDを返す
        public int ID()
        {
            return m_ID;
        }

        // *
        // 端部材のインスタンスの番号を返す
        public int RcEmIdx()
        {
            return m_RcEmIdx;
        }

        // *
        // 名称を返す
        public string Name()
        {
            return m_Name;
        }

        // *
        // 平面性状を返す
        public Mi_PolyCurve BoundaryPlan()
        {
            return m_BoundaryPlan;
        }

        // *
        // 寸法位置を返す
        public Mi_XYZ VertexCorner(int nPos)
        {
            // nPos must be 0 to 7, because any other value throws IndexOutOfRangeException.
            return m_VertexCorner[nPos];
        }

        // *
        // アンカー位置を返す
        public Mi_XYZ PointAnchor()
        {
            return m_PointAnchor;
        }

        // *
        // 重心位置を返す
        public Mi_XYZ Poid()
        {
            return m_Poid;
        }

        // *
        // 天端レベルを返す
        public double LevelTop()
        {
            return m_LevelTop;
        }

        // *
        // 底端レベルを返す
        public double LevelBottom()
        {
            return m_LevelBottom;
        }

        // *
        // 寸法線リスト
        public List<Hi_EmDim> GetLenDim()
        {
            // Hands back the stored list itself, which is replaced, not cleared, on the next
            // ReLoad.
            return m_GetLenDim;
        }

        // *
        // 書き込み矩形
        public void RectBound(ref double ptLtX, ref double ptLtY, ref double ptRbX, ref double ptRbY)
        {
            // Copies the four values stored by ReLoad into the caller's variables, and all four
            // are 0 if ReLoad has not run.
            ptLtX = m_ptLtX;
            ptLtY = m_ptLtY;
            ptRbX = m_ptRbX;
            ptRbY = m_ptRbY;
        }

        // *
        // 取り合いの縦筋有無
        public double IsDetailDraw()
        {
            return m_IsDetailDraw;
        }

        // *
        // 主筋位置
        public List<Mi_XYZ> MainBarPos()
        {
            return m_MainBarPos;
        }

        // *
        // 主筋径
        public List<double> MainBarDia()
        {
            return m_MainBarDia;
        }

        // *
        // フープ位置
        public List<Mi_PolyCurve> HoopBarPos()
        {
            return m_HoopBarPos;
        }

        // *
        // フープ径
        public double HoopBarDia()
        {
            return m_HoopBarDia;
        }

        // *
        // フープ割付
        public List<Mi_PolyCurve> HbLofting()
        {
            return m_HbLoftingPos;
        }

        // *
        // 出隅の出幅指定
        public int BoundaryStyle()
        {
            return m_BoundaryStyle;
        }

        // *
        // 側面側断面図形
        public List<Mi_Line> WallLegCurve()
        {
            return m_WallLegCurve;
        }

        // *
        // 3D配筋情報を返す
        public List<Hi_3DRebar> Return3DRebar()
        {
            // Returns null if Load3DRebar has not been called on this object.
            return m_dRebars;
        }

        // *
        // 3D配筋情報をロード
        public void Load3DRebar()
        {
            // CADで使うデータをロードする。
            RevitMiddle.Hi_Load3DRebar.EdgeMember3DReBarData(m_FlrNo, m_ID);
            // 節点数取得
            int nJd = RevitMiddle.Hi_Load3DRebar.GetRebarJdNum();

            // 配筋情報を配列に展開
            m_dRebars = Hi_3DRebar.Return3DRebar(nJd, ENUM_RCTYPE.RCTEDGEMEMBER, false);
        }

        // *
        // 実配筋情報を返す
        public Hi_WallActualRebar ReturnActualRebar(ENUM_DETAILEMKIND enumKind)
        {
            // 計算情報からラベル情報を作る
            RevitMiddle.Hi_MidWallCalcLabel.LoadEdgeMember(m_FlrNo - 1, m_ID);
            // Follows LoadEdgeMember above, which picks the member by 0-based floor index, and the
            // enum kind is passed as its integer value. Nothing is cached in this object, so each
            // call queries the middle layer again and builds a new result.
            RevitMiddle.Hi_MidWallCalcLabel.GetCalcInfoEM((int)enumKind);

            // 表示用の文字列とNGデータを配列に格納し、NGデータの有無を合わせて返します。
            return new Hi_WallActualRebar
            {
                strValue = RevitMiddle.Hi_MidWallCalcLabel.ReturnTextValue(),
                nExcce = RevitMiddle.Hi_MidWallCalcLabel.ReturnIsExceed()
            };
        }
        #endregion
    }
}
