using RevitGeo;
using RevitMiddle;
using RevitTool;
using System.Collections.Generic;

namespace RevitData
{
    public class Hi_AudiInfo
    {
        public int IsOnGroup;
        public string ReasonBrief;
        public string ReasonDetail;
        public string ReasonLevel;
        public string ReasonCode;
    }

    public class Hi_AudiBeamInfo
    {
        /// <summary>
        /// Loads this span into the engine's shared beam check state. Every check method below
        /// works on whichever span was loaded last, so creating a second instance retargets checks
        /// already made through the first. The engine takes a zero-based floor index, so floor 3 is
        /// passed as 2.
        /// </summary>
        public Hi_AudiBeamInfo(Hi_BeamSpan beSpan)
        {
            int nFlrIdx = beSpan.FlrNo() - 1;
            int nSpanNo = beSpan.SpanNo();
            int nID = beSpan.CntBeamID();
            Hi_AudiBeam.LoadBeamSpan(nFlrIdx, nSpanNo, nID);
        }

        /// <summary>
        /// Reads the findings of the most recent check run by the engine. It holds one shared
        /// result set, so this must follow the check call directly; another check or beam load in
        /// between replaces the results. Zero results gives an empty list.
        /// </summary>
        private List<Hi_AudiInfo> ScrapeAudiInfo()
        {
            List<Hi_AudiInfo> res = new List<Hi_AudiInfo>();
            int num = Hi_AudiBeam.ResultNum();

            for (int i = 0; i < num; i++)
            {
                Hi_AudiInfo info = new Hi_AudiInfo();
                info.ReasonDetail = Hi_AudiBeam.ReasonDetail(i);
                info.ReasonLevel = Hi_AudiBeam.ReasonLevel(i);
                info.ReasonCode = Hi_AudiBeam.ReasonCode(i);
                // Line breaks are stripped from the code only; detail and level text keep theirs.
                // A code of "A\r\nB" becomes "AB".
                info.ReasonCode = info.ReasonCode.Replace("\r\n", "");
                res.Add(info);
            }
            return res;
        }

        /// <summary>
        /// Each check method below runs one engine check on the loaded span and returns only that
        /// check's findings, as a fresh list.
        /// </summary>
        public List<Hi_AudiInfo> AudiBeamHoopDia()
        {
            Hi_AudiBeam.AudiBeamHoopDia();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamHoopSpace()
        {
            Hi_AudiBeam.AudiBeamHoopSpace();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamHoopZhiSpace()
        {
            Hi_AudiBeam.AudiBeamHoopZhiSpace();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamSupWidth()
        {
            Hi_AudiBeam.AudiBeamSupWidth();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamSup2()
        {
            Hi_AudiBeam.AudiBeamSup2();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamSup3()
        {
            Hi_AudiBeam.AudiBeamSup3();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamSup4()
        {
            Hi_AudiBeam.AudiBeamSup4();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamSup5()
        {
            Hi_AudiBeam.AudiBeamSup5();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamSup6()
        {
            Hi_AudiBeam.AudiBeamSup6();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamSup7()
        {
            Hi_AudiBeam.AudiBeamSup7();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamSup8()
        {
            Hi_AudiBeam.AudiBeamSup8();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamSupBtmDivTop()
        {
            Hi_AudiBeam.AudiBeamSupBtmDivTop();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamTong()
        {
            Hi_AudiBeam.AudiBeamTong();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamTongDivSup()
        {
            Hi_AudiBeam.AudiBeamTongDivSup();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamJiaLi()
        {
            Hi_AudiBeam.AudiBeamJiaLi();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamMB()
        {
            Hi_AudiBeam.AudiBeamMB();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamMB2()
        {
            Hi_AudiBeam.AudiBeamMB2();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamMB3()
        {
            Hi_AudiBeam.AudiBeamMB3();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamMB4()
        {
            Hi_AudiBeam.AudiBeamMB4();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamYao()
        {
            Hi_AudiBeam.AudiBeamYao();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamYao2()
        {
            Hi_AudiBeam.AudiBeamYao2();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamCrack()
        {
            Hi_AudiBeam.AudiBeamCrack();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamCrack2()
        {
            Hi_AudiBeam.AudiBeamCrack2();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamCrack3()
        {
            Hi_AudiBeam.AudiBeamCrack3();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamCrack4()
        {
            Hi_AudiBeam.AudiBeamCrack4();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamSR()
        {
            Hi_AudiBeam.AudiBeamSR();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamSR2()
        {
            Hi_AudiBeam.AudiBeamSR2();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamSR3()
        {
            Hi_AudiBeam.AudiBeamSR3();
            return ScrapeAudiInfo();
        }

        /// <summary>
        /// The engine calls for support ratios have no "Beam" in their names, unlike the other
        /// checks.
        /// </summary>
        public List<Hi_AudiInfo> AudiBeamSupMaxRatio()
        {
            Hi_AudiBeam.AudiSupMaxRatio();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamSupMinRatio()
        {
            Hi_AudiBeam.AudiSupMinRatio();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamBtmMaxRatio()
        {
            Hi_AudiBeam.AudiBeamBtmMaxRatio();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamBtmMinRatio()
        {
            Hi_AudiBeam.AudiBeamBtmMinRatio();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamMainRbSpace()
        {
            Hi_AudiBeam.AudiBeamMainRbSpace();
            return ScrapeAudiInfo();
        }
        
    }


    public class Hi_PcColumn
    {
        private int m_FlrNo;
        private int m_ID;  // 编号
        private int m_ColumnSpanIdx;
        private int m_CntColumnID;
        Hi_RcPcColumn m_RcPcColumn;

        private double m_LevelPcB;		// 预制柱底标高  单位cm
        private double m_LevelPcT;	// 预制柱顶标高  单位cm
        private Mi_XYZ m_BasePoint;	// 基准点（柱的中点）  单位cm
        private Mi_Angle m_Rotation;			// 旋转角度

        private List<int> m_CrossColIDs = new List<int>();		// 交叉柱的ID
        private List<Hi_3DRebar> m_dRebars;

		private List<Hi_Sleeve> m_Sleeve;

        /// <summary>
        /// Floors are stored one-based here and passed zero-based to the engine, so index 0 becomes
        /// floor 1 and is converted back in ReLoad.
        /// </summary>
        public static Hi_PcColumn LoadPcColumn(int nFlrIdx, int nID)      // 加载预制柱信息
        {
            Hi_PcColumn column = new Hi_PcColumn();
            column.m_FlrNo = nFlrIdx + 1;
            column.m_ID = nID;

            column.ReLoad();

            return column;
        }

        /// <summary>
        /// Loads the column into the engine's shared detail state, then reads every value from it.
        /// No other engine load may run between these calls, or later reads describe a different
        /// column. Crossing IDs are cleared first so a reload replaces them instead of appending.
        /// </summary>
        public void ReLoad()
        {
            Hi_DtlPcColumn.LoadPcColumn(m_FlrNo - 1, m_ID);
            m_ColumnSpanIdx = Hi_DtlPcColumn.ColSpanIdx();
            m_CntColumnID = Hi_DtlPcColumn.CntColID();
            m_LevelPcB = Hi_DtlPcColumn.LevelPcB();
            m_LevelPcT = Hi_DtlPcColumn.LevelPcT();
            m_Rotation = Hi_DtlPcColumn.Rotation();

            m_BasePoint = new Mi_XYZ();
            double dx = 0, dy = 0;
            Hi_DtlPcColumn.BasePoint(ref dx, ref dy);
            m_BasePoint.X = dx;
            m_BasePoint.Y = dy;
            // The engine gives only a plan position, so Z is always 0 and heights come from the
            // two levels.
            m_BasePoint.Z = 0;

            m_CrossColIDs.Clear();
            int nNum = Hi_DtlPcColumn.CrossColNum();
            for (int i = 0; i < nNum; i++)
            {
                int nID;
                nID = Hi_DtlPcColumn.CrossColID(i);
                m_CrossColIDs.Add(nID);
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

        public int ColumnSpanIdx()
        {
            return m_ColumnSpanIdx;
        }

        public int CntColumnID()
        {
            return m_CntColumnID;
        }


        public void SetRcPcColumn(Hi_RcPcColumn rcPcColumn)
        {
            m_RcPcColumn = rcPcColumn;
        }

        public Hi_RcPcColumn RcPcColumn()
        {
            return m_RcPcColumn;
        }

        public double LevelPcB()
        {
            return m_LevelPcB;
        }

        public double LevelPcT()
        {
            return m_LevelPcT;
        }



        public Mi_XYZ BasePoint()
        {
            return m_BasePoint;
        }

        public Mi_Angle Rotation()
        {
            return m_Rotation;
        }

        public List<int> CrossColIDs()
        {
            return m_CrossColIDs;
        }

        public List<Hi_3DRebar> Return3DRebar()
        {
            return m_dRebars;
        }

        public List<Hi_Sleeve> ReturnSleeve()
        {
            return m_Sleeve;
        }

        /// <summary>
        /// Unlike the detail loads, the rebar loader takes the one-based floor number. The sleeve
        /// list is read from the same rebar load and must stay right after it. Until this runs,
        /// both rebar and sleeve lists are null.
        /// </summary>
        public void Load3DRebar()
        {
            m_dRebars = new List<Hi_3DRebar>();

            Hi_Load3DRebar.PcCol3DReBarData(m_FlrNo, m_ID);
            int jdj_num = Hi_Load3DRebar.GetRebarJdNum();

            m_dRebars = Hi_3DRebar.Return3DRebar(jdj_num, ENUM_RCTYPE.RCTCOLUMN, false);

            m_Sleeve = Hi_Sleeve.ReturnSleeve();
        }
    }

    public class Hi_RcPcColumn       // 配环预制柱类
    {
        private int m_FlrNo; // 楼层
        private int m_Index; // 配筋体系id
        private string m_Name; // 名称
        private List<int> m_PcColumnIDs = null; // 一级预制柱 id
        private int m_GrooveDepth;
        private int m_GrooveWidth;
        private int m_GrooveGap;
        private Dictionary<int, Hi_PcColumn> m_dPcColumn = new Dictionary<int, Hi_PcColumn>();

        /// <summary>
        /// Floor stored one-based as in Hi_PcColumn; the engine load in ReLoad uses only the index,
        /// not the floor.
        /// </summary>
        public static Hi_RcPcColumn LoadRcPcColumn(int nFlrIdx, int nIdx)
        {
            Hi_RcPcColumn column = new Hi_RcPcColumn();
            column.m_FlrNo = nFlrIdx + 1;
            column.m_Index = nIdx;

            column.ReLoad();

            return column;
        }

        /// <summary>
        /// Each member column is built and linked back to this group. The dictionary is cleared
        /// first so a reload replaces its columns; a duplicate ID from the engine still throws on
        /// Add. Each column load reuses the engine's shared detail state, so
        /// the groove values are read last through their own call.
        /// </summary>
        public void ReLoad()
        {
            Hi_DtlRcPcColumn.LoadRcPcColumn(m_Index);
            m_Name = Hi_DtlRcPcColumn.Name();
            // The array is sized from the engine's count and then filled by it, so the count and
            // the ID fill must describe the same loaded group.
            int[] pcColumnIDs = new int[Hi_DtlRcPcColumn.NumPcColumn()];
            Hi_DtlRcPcColumn.PcColumnIDs(pcColumnIDs);

            m_PcColumnIDs = new List<int>(pcColumnIDs);
            m_dPcColumn.Clear();
            foreach (int nId in PcColumnIDs())
            {
                Hi_PcColumn column = Hi_PcColumn.LoadPcColumn(m_FlrNo - 1, nId);
                column.SetRcPcColumn(this);

                m_dPcColumn.Add(nId, column);
            }

            Hi_DtlRcPcColumn.GrooveInfo(ref m_GrooveDepth, ref m_GrooveWidth, ref m_GrooveGap);
        }

        public int FlrNo()
        {
            return m_FlrNo;
        }

        public int Index()
        {
            return m_Index;
        }

        public string Name()
        {
            return m_Name;
        }

        public List<int> PcColumnIDs()
        {
            return m_PcColumnIDs;
        }

        /// <summary>
        /// Throws KeyNotFoundException for an ID outside this group.
        /// </summary>
        public Hi_PcColumn PcColumnByID(int nID)
        {
            return m_dPcColumn[nID];
        }

        public int GrooveDepth()
        {
            return m_GrooveDepth;
        }

        public int GrooveWidth()
        {
            return m_GrooveWidth;
        }

        public int GrooveGap()
        {
            return m_GrooveGap;
        }
    }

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

        /// <summary>
        /// Floor stored one-based; ReLoad passes it back zero-based.
        /// </summary>
        public static Hi_PcWall LoadPcWall(int nFlrIdx, int nID)      // 加载预制墙信息
        {
            Hi_PcWall wall = new Hi_PcWall();
            wall.m_FlrNo = nFlrIdx + 1;
            wall.m_ID = nID;

            wall.ReLoad();

            return wall;
        }

        /// <summary>
        /// Reads every wall value from the engine's shared state after one load, so no other engine
        /// load may come between them. Hole and crossing lists are cleared first so a reload
        /// replaces them.
        /// </summary>
        public void ReLoad() // 重新加载
        {
            Hi_DtlPcWall.LoadPcWall(m_FlrNo - 1, m_ID);
            m_Height = Hi_DtlPcWall.Height();
            m_B = Hi_DtlPcWall.B();
            m_OutDir = Hi_DtlPcWall.OutDir();
            int sx = 0, sy = 0, tx = 0, ty = 0, cx = 0, cy = 0;
            // The engine returns the wall curve as integer coordinates, so any fraction of a
            // centimetre is lost before the points are built with Z fixed at 0.
            Hi_DtlPcWall.Curve(ref sx, ref sy, ref tx, ref ty, ref cx, ref cy);
            Mi_XYZ pntS = new Mi_XYZ(sx, sy, 0);
            Mi_XYZ pntT = new Mi_XYZ(tx, ty, 0);
            Mi_XYZ pntC = new Mi_XYZ(cx, cy, 0);

            // The engine reports a straight wall by giving -10000 for both centre coordinates; any
            // other centre makes the wall an arc through start, end and centre. Only the exact
            // pair triggers the line case, so a centre with just one coordinate at -10000 still
            // builds an arc.
            if (cx == -10000 && cy == -10000)
            {
                m_Curve = new Mi_Line(pntS, pntT);
            }
            else
            {
                m_Curve = new Mi_Arc(pntS, pntT, pntC);
            }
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
            m_HoleLeft.Clear();
            m_HoleRight.Clear();
            m_HoleTop.Clear();
            m_HoleBottom.Clear();
            // The four hole lists are filled in step, so one index gives one hole across all four.
            for (int i = 0; i < m_HoleNum; i++)
            {
                double dLeft = 0, dRight = 0, dTop = 0, dBottom = 0;
                Hi_DtlPcWall.WallHoleCrossed(i, ref dLeft, ref dRight, ref dTop, ref dBottom);
                m_HoleLeft.Add(dLeft);
                m_HoleRight.Add(dRight);
                m_HoleTop.Add(dTop);
                m_HoleBottom.Add(dBottom);
            }

            int nNum = Hi_DtlPcWall.CrossWallSegNum();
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
        /// nIdx must be below HoleNum; otherwise the list access throws
        /// ArgumentOutOfRangeException.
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

        /// <summary>
        /// Uses the one-based floor number, as the rebar loader does. The list is null until this
        /// runs.
        /// </summary>
        public void LoadWq3DRebar()
        {
            m_dWqRebars = new List<Hi_3DRebar>();

            Hi_Load3DRebar.PcWallWq3DReBarData(m_FlrNo, m_ID);
            int jdj_num = Hi_Load3DRebar.GetRebarJdNum();

            m_dWqRebars = Hi_3DRebar.Return3DRebar(jdj_num, ENUM_RCTYPE.RCTWALLBODY, true);
        }

        public List<Hi_3DRebar> ReturnBandE3DRebar()
        {
            return m_dBandERebars;
        }

        /// <summary>
        /// Needs SetRcPcWall first; with no owner set this throws NullReferenceException. The wall
        /// is loaded once per band entry of the owner, and the results are joined in index order.
        /// An owner with no entries gives an empty list.
        /// </summary>
        public void LoadBandE3DRebar()
        {
            int num = m_RcPcWall.PcWallBandEs().Count;
            m_dBandERebars = new List<Hi_3DRebar>();

            for (int i = 0; i < num; i++)
            {
                List<Hi_3DRebar> rebars = new List<Hi_3DRebar>();
                Hi_Load3DRebar.PcWallBandE3DReBarData(m_FlrNo, m_ID, i);

                int jdj_num = Hi_Load3DRebar.GetRebarJdNum();
                rebars = Hi_3DRebar.Return3DRebar(jdj_num, ENUM_RCTYPE.RCTWALLBODY, true);

                m_dBandERebars.AddRange(rebars);
            }
        }

        public List<Hi_3DRebar> ReturnExtBandE3DRebar()
        {
            return m_dExtBandERebars;
        }

        /// <summary>
        /// Same order rule as LoadBandE3DRebar: owner set first, one load per owner band entry,
        /// results joined in index order.
        /// </summary>
        public void LoadExtBandE3DRebar()
        {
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

        /// <summary>
        /// One load per link beam entry of the owner, in index order. The owner must be set before
        /// this runs.
        /// </summary>
        public void LoadLL3DRebar()
        {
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

        /// <summary>
        /// Loaded as wall beam rebar, one load per owner entry in index order. The owner must be
        /// set before this runs.
        /// </summary>
        public void LoadCxq3DRebar()
        {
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
