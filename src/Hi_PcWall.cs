/*
 * Keeps one precast wall's data, copied from the Hi_DtlPcWall calls: its curve, levels, hoist
 * positions, thicknesses, holes and crossing walls. LoadPcWall records the floor and ID and calls
 * ReLoad, which loads the wall into Hi_DtlPcWall and copies each value into a field, so the
 * getters return the values from the last ReLoad. The rebar groups are fetched only when a Load
 * method is called, and each getter returns null until its load has run. The BandE, ExtBandE, LL
 * and Cxq loads take their counts from the Hi_RcPcWall given to SetRcPcWall, so SetRcPcWall must
 * be called before any of them.
 */
using RevitGeo;
using RevitMiddle;
using RevitTool;
using System.Collections.Generic;

namespace RevitData
{
    // 预制墙
    public class Hi_PcWall
    {
        private int m_FlrNo;
        private int m_ID;

        Hi_RcPcWall m_RcPcWall;

        // 墙属性
        private double m_Height;		// 墙高	单位cm
        private double m_B;				// 墙宽	单位cm
        private int m_OutDir;			// 外侧方向（指墙体实体指向外侧的方向）
        private Mi_Curve m_Curve;		// 墙线	单位cm
        private double m_Length;		// 墙长	单位cm
        private double m_LevelTop;		// 墙顶标高		单位cm
        private double m_LevelBottom;	// 墙底标高		单位CM
        private int m_WaiQiang;			//外墙

        //竖向抗侧
        int m_DrChQ;			// 判断墙是否为短肢墙
        double m_LeftHoistPos;	// 左侧吊点位置	单位cm
        double m_RightHoistPos; // 右侧吊点位置 单位cm	
        double m_SectHoistPos;	// 中间吊点位置 单位cm

        // 吊环定义
        double m_DgDia;         // 吊环直径	mm

        //后浇段信息相关变量
        double m_TopHJThick;
        double m_BtmHJThick;

        //配筋信息
        int m_NameByQLen; // 按墙门窗洞口长编号

        //门窗洞相关（后浇带）信息
        double m_WGThick;
        double m_WGWgt;
        double m_BWThick;
        double m_BWWgt;
        double m_WGStartDis;
        double m_WGEndDis;

        //起口信息
        int m_QiKou;
        double m_ZdLeft;
        double m_ZdRight;
        double m_ZdTop;
        double m_ZdBtm;
        double m_BWStartShrnk;
        double m_BWEndShrnk;

        //本预制墙上门窗洞口的信息
        private int m_HoleNum;
        List<double> m_HoleLeft = new List<double>();	// 洞口的左边起始位置 单位：cm
        List<double> m_HoleRight = new List<double>();	// 洞口右边起始位置 单位：cm
        List<double> m_HoleTop = new List<double>();	// 洞顶距墙底距离 单位：cm
        List<double> m_HoleBottom = new List<double>();	// 洞口底部距离墙体底部距离 单位：cm

        // 交错墙体ID
        private List<int> m_CrossWallIDs = new List<int>();

        private List<Hi_3DRebar> m_dWqRebars;
        private List<Hi_3DRebar> m_dBandERebars;
        private List<Hi_3DRebar> m_dExtBandERebars;//连梁预埋筋
        private List<Hi_3DRebar> m_dLLRebars;
        private List<Hi_3DRebar> m_dCxqRebars;

        public static Hi_PcWall LoadPcWall(int nFlrIdx, int nID)      // 加载预制墙信息
        {
            Hi_PcWall wall = new Hi_PcWall();
            // The floor is kept one-based; ReLoad passes m_FlrNo - 1 back to Hi_DtlPcWall.
            wall.m_FlrNo = nFlrIdx + 1;
            wall.m_ID = nID;

            wall.ReLoad();

            return wall;
        }

        public void ReLoad() // 重新加载
        {
            // Every Hi_DtlPcWall getter below reads the wall loaded by this call, so it must stay
            // first.
            Hi_DtlPcWall.LoadPcWall(m_FlrNo - 1, m_ID);
            m_Height = Hi_DtlPcWall.Height();
            m_B = Hi_DtlPcWall.B();
            m_OutDir = Hi_DtlPcWall.OutDir();
            // The curve points arrive as integers, so the Mi_XYZ points built from them have
            // whole-number coordinates.
            int sx = 0, sy = 0, tx = 0, ty = 0, cx = 0, cy = 0;
            Hi_DtlPcWall.Curve(ref sx, ref sy, ref tx, ref ty, ref cx, ref cy);
            Mi_XYZ pntS = new Mi_XYZ(sx, sy, 0);
            Mi_XYZ pntT = new Mi_XYZ(tx, ty, 0);
            Mi_XYZ pntC = new Mi_XYZ(cx, cy, 0);

            // A centre of (-10000, -10000) marks a straight wall; any other centre makes an arc
            // through start, end and centre. For example, S(0,0), T(600,0) and C(-10000,-10000)
            // give a straight wall 600 cm long.
            if (cx == -10000 && cy == -10000)
            {
                m_Curve = new Mi_Line(pntS, pntT);
            }
            else
            {
                m_Curve = new Mi_Arc(pntS, pntT, pntC);
            }
            // The length is read from Hi_DtlPcWall, not worked out from m_Curve.
            m_Length = Hi_DtlPcWall.Length();
            m_LevelTop = Hi_DtlPcWall.LevelTop();
            m_LevelBottom = Hi_DtlPcWall.LevelBottom();

            m_WaiQiang = Hi_DtlPcWall.WaiQiang();
            m_DrChQ = Hi_DtlPcWall.DrChQ();
            m_LeftHoistPos = Hi_DtlPcWall.LeftHoistPos();
            m_RightHoistPos = Hi_DtlPcWall.RightHoistPos();
            m_SectHoistPos = Hi_DtlPcWall.SectHoistPos();

            m_DgDia = Hi_DtlPcWall.DgDia();

            m_TopHJThick = Hi_DtlPcWall.TopHJThick();
            m_BtmHJThick = Hi_DtlPcWall.BtmHJThick();

            m_NameByQLen = Hi_DtlPcWall.NameByQLen();

            m_WGThick = Hi_DtlPcWall.WGThick();
            m_WGWgt = Hi_DtlPcWall.WGWgt();
            m_BWThick = Hi_DtlPcWall.BWThick();
            m_BWWgt = Hi_DtlPcWall.BWWgt();
            m_WGStartDis = Hi_DtlPcWall.WGStartDis();
            m_WGEndDis = Hi_DtlPcWall.WGEndDis();

            m_QiKou = Hi_DtlPcWall.QiKou();
            m_ZdLeft = Hi_DtlPcWall.ZdLeft();
            m_ZdRight = Hi_DtlPcWall.ZdRight();
            m_ZdTop = Hi_DtlPcWall.ZdTop();
            m_ZdBtm = Hi_DtlPcWall.ZdBtm();
            m_BWStartShrnk = Hi_DtlPcWall.BWStartShrnk();
            m_BWEndShrnk = Hi_DtlPcWall.BWEndShrnk();

            m_HoleNum = Hi_DtlPcWall.WallHoleNum();
            // The four hole lists are cleared before they are refilled, so repeated ReLoad calls
            // do not append. The entries at one index describe one hole.
            m_HoleLeft.Clear();
            m_HoleRight.Clear();
            m_HoleTop.Clear();
            m_HoleBottom.Clear();
            for (int i = 0; i < m_HoleNum; i++)
            {
                double dLeft = 0, dRight = 0, dTop = 0, dBottom = 0;
                // Each hole's left, right, top and bottom values come from one call and go into
                // the four lists at the same index i.
                Hi_DtlPcWall.WallHoleCrossed(i, ref dLeft, ref dRight, ref dTop, ref dBottom);
                m_HoleLeft.Add(dLeft);
                m_HoleRight.Add(dRight);
                m_HoleTop.Add(dTop);
                m_HoleBottom.Add(dBottom);
            }

            int nNum = Hi_DtlPcWall.CrossWallSegNum();
            // Cleared and refilled in place, so a list a caller obtained from CrossWallIDs()
            // earlier shows the new IDs after ReLoad.
            m_CrossWallIDs.Clear();
            for (int i = 0; i < nNum; i++)
            {
                int nID;
                nID = Hi_DtlPcWall.CrossWallSegID(i);
                m_CrossWallIDs.Add(nID);
            }
        }

        public int FlrNo()
        {
            return m_FlrNo;
        }

        public int ID()
        {
            return m_ID;
        }

        public void SetRcPcWall(Hi_RcPcWall rcPcWall)
        {
            m_RcPcWall = rcPcWall;
        }

        public Hi_RcPcWall RcPcWall()
        {
            return m_RcPcWall;
        }

        public double Height()
        {
            return m_Height;
        }

        public double B()
        {
            return m_B;
        }

        public int OutDir()
        {
            return m_OutDir;
        }

        public Mi_Curve Curve()
        {
            return m_Curve;
        }

        public double Length()
        {
            return m_Length;
        }

        public double LevelTop()
        {
            return m_LevelTop;
        }

        public double LevelBottom()
        {
            return m_LevelBottom;
        }

        public int WaiQiang()
        {
            return m_WaiQiang;
        }

        public int DrChQ()
        {
            return m_DrChQ;
        }

        public double LeftHoistPos()
        {
            return m_LeftHoistPos;
        }

        public double RightHoistPos()
        {
            return m_RightHoistPos;
        }

        public double SectHoistPos()
        {
            return m_SectHoistPos;
        }

        public double DgDia()
        {
            return m_DgDia;
        }

        public double TopHJThick()
        {
            return m_TopHJThick;
        }

        public double BtmHJThick()
        {
            return m_BtmHJThick;
        }

        // 配筋属性
        public int NameByQLen()
        {
            return m_NameByQLen;
        }

        public double WGThick()
        {
            return m_WGThick;
        }

        public double WGWgt()
        {
            return m_WGWgt;
        }

        public double BWThick()
        {
            return m_BWThick;
        }

        public double BWWgt()
        {
            return m_BWWgt;
        }

        public double WGStartDis()
        {
            return m_WGStartDis;
        }

        public double WGEndDis()
        {
            return m_WGEndDis;
        }

        public int QiKou()
        {
            return m_QiKou;
        }

        public double ZdLeft()
        {
            return m_ZdLeft;
        }

        public double ZdRight()
        {
            return m_ZdRight;
        }

        public double ZdTop()
        {
            return m_ZdTop;
        }

        public double ZdBtm()
        {
            return m_ZdBtm;
        }

        public double BWStartShrnk()
        {
            return m_BWStartShrnk;
        }

        public double BWEndShrnk()
        {
            return m_BWEndShrnk;
        }

        public int HoleNum()
        {
            return m_HoleNum;
        }

        /// <summary>
        /// nIdx must lie in 0..HoleNum()-1; any other index throws ArgumentOutOfRangeException from
        /// the list indexer.
        /// </summary>
        public void HoleInfo(int nIdx,
            ref double Left, ref double Right, ref double Top, ref double Bottom)
        {
            Left = m_HoleLeft[nIdx];
            Right = m_HoleRight[nIdx];
            Top = m_HoleTop[nIdx];
            Bottom = m_HoleBottom[nIdx];
        }

        public List<int> CrossWallIDs()
        {
            return m_CrossWallIDs;
        }

        public List<Hi_3DRebar> ReturnWq3DRebar()
        {
            return m_dWqRebars;
        }

        public void LoadWq3DRebar()
        {
            m_dWqRebars = new List<Hi_3DRebar>();

            // The rebar loaders take the one-based floor number, unlike Hi_DtlPcWall.LoadPcWall,
            // which gets m_FlrNo - 1.
            Hi_Load3DRebar.PcWallWq3DReBarData(m_FlrNo, m_ID);
            int jdj_num = Hi_Load3DRebar.GetRebarJdNum();

            // The wall-body bars use RCTWALLBODY with the last argument true, while Hi_PcColumn
            // passes false; the list created above is replaced here.
            m_dWqRebars = Hi_3DRebar.Return3DRebar(jdj_num, ENUM_RCTYPE.RCTWALLBODY, true);
        }

        public List<Hi_3DRebar> ReturnBandE3DRebar()
        {
            return m_dBandERebars;
        }

        public void LoadBandE3DRebar()
        {
            // m_RcPcWall must already be set by SetRcPcWall; if it is null, this line throws
            // NullReferenceException.
            int num = m_RcPcWall.PcWallBandEs().Count;
            m_dBandERebars = new List<Hi_3DRebar>();

            for (int i = 0; i < num; i++)
            {
                List<Hi_3DRebar> rebars = new List<Hi_3DRebar>();
                // Loads the rebars of entry i of PcWallBandEs. The results are appended in index
                // order, so two entries with 3 and 4 bars give one list of 7.
                Hi_Load3DRebar.PcWallBandE3DReBarData(m_FlrNo, m_ID, i);

                // GetRebarJdNum is read right after each per-index load and before the next one,
                // so the count belongs to entry i.
                int jdj_num = Hi_Load3DRebar.GetRebarJdNum();
                rebars = Hi_3DRebar.Return3DRebar(jdj_num, ENUM_RCTYPE.RCTWALLBODY, true);

                m_dBandERebars.AddRange(rebars);
            }
        }

        public List<Hi_3DRebar> ReturnExtBandE3DRebar()
        {
            return m_dExtBandERebars;
        }

        public void LoadExtBandE3DRebar()
        {
            // Uses the same entry count as LoadBandE3DRebar but a different loader, which gives
            // one ExtBandE load per entry.
            int num = m_RcPcWall.PcWallBandEs().Count;
            m_dExtBandERebars = new List<Hi_3DRebar>();

            for (int i = 0; i < num; i++)
            {
                List<Hi_3DRebar> rebars = new List<Hi_3DRebar>();
                Hi_Load3DRebar.PcWallExtBandE3DReBarData(m_FlrNo, m_ID, i);

                int jdj_num = Hi_Load3DRebar.GetRebarJdNum();
                rebars = Hi_3DRebar.Return3DRebar(jdj_num, ENUM_RCTYPE.RCTWALLBODY, true);

                m_dExtBandERebars.AddRange(rebars);
            }
        }

        public List<Hi_3DRebar> ReturnLL3DRebar()
        {
            return m_dLLRebars;
        }

        public void LoadLL3DRebar()
        {
            // The count comes from PcWallLLs, and each LL load is read as RCTWALLBEAM rather than
            // as wall body.
            int num = m_RcPcWall.PcWallLLs().Count;
            m_dLLRebars = new List<Hi_3DRebar>();

            for (int i = 0; i < num; i++)
            {
                List<Hi_3DRebar> rebars = new List<Hi_3DRebar>();
                Hi_Load3DRebar.PcWallWb3DReBarData(m_FlrNo, m_ID, i);

                int jdj_num = Hi_Load3DRebar.GetRebarJdNum();
                rebars = Hi_3DRebar.Return3DRebar(jdj_num, ENUM_RCTYPE.RCTWALLBEAM, true);

                m_dLLRebars.AddRange(rebars);
            }
        }

        public List<Hi_3DRebar> ReturnCxq3DRebar()
        {
            return m_dCxqRebars;
        }

        public void LoadCxq3DRebar()
        {
            // The count comes from PcWallCxqs, and these bars are also read as RCTWALLBEAM and
            // concatenated in index order.
            int num = m_RcPcWall.PcWallCxqs().Count;
            m_dCxqRebars = new List<Hi_3DRebar>();

            for (int i = 0; i < num; i++)
            {
                List<Hi_3DRebar> rebars = new List<Hi_3DRebar>();
                Hi_Load3DRebar.PcWallCxq3DReBarData(m_FlrNo, m_ID, i);

                int jdj_num = Hi_Load3DRebar.GetRebarJdNum();
                rebars = Hi_3DRebar.Return3DRebar(jdj_num, ENUM_RCTYPE.RCTWALLBEAM, true);

                m_dCxqRebars.AddRange(rebars);
            }
        }
    }
}
