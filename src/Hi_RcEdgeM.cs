/*
 * Mirrors reinforced-concrete detailing data from the RevitMiddle layer into managed objects: edge
 * member groups, wall beam groups and wall body groups, plus the single wall beams and wall bodies
 * inside them. Each RevitMiddle detail class works on a current selection, so reads and writes
 * first select a zero-based floor and then an item index before calling getters or setters. Group
 * loaders fetch a list of child IDs and call the child's static loader once per ID. Values are
 * cached at load time. Setters write straight to RevitMiddle and leave the cache alone, so the new
 * value only shows after ReLoad.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RevitGeo;
using RevitMiddle;

namespace RevitData
{
    /// <summary>
    /// Cached view of one edge member group on one floor, holding its bar format strings, local
    /// hoop labels with their positions, and the member objects that belong to it.
    /// </summary>
    public class Hi_RcEdgeM
    {
        /// <summary>
        /// Stored one-based; every RevitMiddle call gets it back as m_FlrNo - 1, so floor index 0
        /// is kept here as 1.
        /// </summary>
        private int m_FlrNo;
        private int m_Index;
        private string m_Name;
        private string m_FormatMainBar;
        private string m_FormatLsHoopBar;
        private int m_FormatLcHoopBarNum;
        /// <summary>
        /// Parallel to m_FormatLcHoopBarPt: both arrays have m_FormatLcHoopBarNum entries, and
        /// entry i of each describes the same local hoop label.
        /// </summary>
        private string[] m_FormatLcHoopBarText;
        private Mi_XYZ[] m_FormatLcHoopBarPt;
        private List<Hi_CntEdgeM> m_CntEdgeM;
        /// <summary>
        /// ID of the delegate member; DelegateEdgeM looks for a child in m_CntEdgeM whose ID equals
        /// this value.
        /// </summary>
        private int m_DelegateEM;

        /// <summary>
        /// Takes a zero-based floor index and a group index, stores the floor as one-based, and
        /// fills every cached field through ReLoad before returning.
        /// </summary>
        public static Hi_RcEdgeM LoadRcEdgeM(int nFlrIdx, int nIdx)
        {
            Hi_RcEdgeM rcEdgeM = new Hi_RcEdgeM();
            rcEdgeM.m_FlrNo = nFlrIdx + 1;
            rcEdgeM.m_Index = nIdx;
            rcEdgeM.ReLoad();
            return rcEdgeM;

        }

        /// <summary>
        /// Rebuilds every cached field and the child list from RevitMiddle; any earlier list
        /// returned by CntEdgeM is replaced, not updated in place.
        /// </summary>
        public void ReLoad()
        {
            // The floor must be selected before the group index, since the getters that follow
            // read from whatever group is selected at that moment.
            RevitMiddle.Hi_DtlRcCntEdgeM.RcCntEdgeMNum(m_FlrNo - 1);
            RevitMiddle.Hi_DtlRcCntEdgeM.LoadRcCntEdgeM(m_Index);

            this.m_Name = RevitMiddle.Hi_DtlRcCntEdgeM.RcCntEdgeMName();
            this.m_FormatMainBar = RevitMiddle.Hi_DtlRcCntEdgeM.FormatMainBar();
            this.m_FormatLsHoopBar = RevitMiddle.Hi_DtlRcCntEdgeM.FormatLsHoopBar();

            this.m_FormatLcHoopBarNum = RevitMiddle.Hi_DtlRcCntEdgeM.FormatLcHoopBarNum();

            // A count of zero gives empty arrays and skips the loop, so FormatLcHoopBarText and
            // FormatLcHoopBarPt then accept no index at all.
            this.m_FormatLcHoopBarText = new string[m_FormatLcHoopBarNum];
            this.m_FormatLcHoopBarPt = new Mi_XYZ[m_FormatLcHoopBarNum];

            for (int i = 0; i < m_FormatLcHoopBarNum; i++)
            {
                this.m_FormatLcHoopBarText[i] = RevitMiddle.Hi_DtlRcCntEdgeM.FormatLcHoopBarText(i);

                double x = 0;
                double y = 0;
                // RevitMiddle returns only x and y through the ref arguments; z is always set to
                // 0, so the label points lie in the plan.
                RevitMiddle.Hi_DtlRcCntEdgeM.FormatLcHoopBarPt(i, ref x, ref y);
                this.m_FormatLcHoopBarPt[i] = new Mi_XYZ(x, y, 0);
            }

            // The ID array is sized from NumRcCntEdgeM and then filled by EdgeMemberIDs, so it
            // holds exactly that many IDs.
            int nNumM = RevitMiddle.Hi_DtlRcCntEdgeM.NumRcCntEdgeM();
            int[] nIDs = new int[nNumM];

            RevitMiddle.Hi_DtlRcCntEdgeM.EdgeMemberIDs(nIDs);

            m_CntEdgeM = new List<Hi_CntEdgeM>();
            for (int j = 0; j < nNumM; j++)
            {
                int nID = nIDs[j];
                // Each member is loaded on its own with the zero-based floor, the group index and
                // its ID, giving one Hi_CntEdgeM per ID in the order RevitMiddle returned them.
                Hi_CntEdgeM hiCntEm = Hi_CntEdgeM.LoadCntEdgeM(m_FlrNo - 1, m_Index, nID);
                m_CntEdgeM.Add(hiCntEm);
            }


            m_DelegateEM = RevitMiddle.Hi_DtlRcCntEdgeM.DelegateEM();
        }


        public int FlrNo()
        { return m_FlrNo; }
        public int Index()
        { return m_Index; }
        public string Name()
        { return m_Name; }
        public string FormatMainBar()
        { return m_FormatMainBar; }

        /// <summary>
        /// Selects this group again before writing, because the current selection in RevitMiddle
        /// may have moved since ReLoad. Returns the RevitMiddle result code; m_FormatMainBar keeps
        /// its old value until ReLoad.
        /// </summary>
        public int SetMainBar(string strText)
        {
            RevitMiddle.Hi_DtlRcCntEdgeM.RcCntEdgeMNum(m_FlrNo-1);
            RevitMiddle.Hi_DtlRcCntEdgeM.LoadRcCntEdgeM(m_Index);
            return RevitMiddle.Hi_DtlRcCntEdgeM.SetMainBar(strText);
        }

        public string FormatLsHoopBar()
        { return m_FormatLsHoopBar; }
        /// <summary>
        /// Same select-then-write order as SetMainBar; the cached m_FormatLsHoopBar does not
        /// change.
        /// </summary>
        public int SetHoopBar(string strText)
        {
            RevitMiddle.Hi_DtlRcCntEdgeM.RcCntEdgeMNum(m_FlrNo - 1);
            RevitMiddle.Hi_DtlRcCntEdgeM.LoadRcCntEdgeM(m_Index);
            return RevitMiddle.Hi_DtlRcCntEdgeM.SetHoopBar(strText);
        }

        public int FormatLcHoopBarNum()
        { return m_FormatLcHoopBarNum; }
        /// <summary>
        /// nIdx must be in 0 to FormatLcHoopBarNum() - 1, or the array access throws
        /// IndexOutOfRangeException.
        /// </summary>
        public string FormatLcHoopBarText(int nIdx)
        { return m_FormatLcHoopBarText[nIdx]; }
        public Mi_XYZ FormatLcHoopBarPt(int nIdx)
        { return m_FormatLcHoopBarPt[nIdx]; }

        public List<Hi_CntEdgeM> CntEdgeM()
        { return m_CntEdgeM; }

        public int DelegateEM()
        { return m_DelegateEM; }

        /// <summary>
        /// Linear search of the cached members for the first whose ID equals m_DelegateEM; returns
        /// null when none matches, including when the list is empty.
        /// </summary>
        public Hi_CntEdgeM DelegateEdgeM()
        {
            foreach(var hiCntEdgeM in m_CntEdgeM)
            {
                if (hiCntEdgeM.ID() == m_DelegateEM)
                    return hiCntEdgeM;
            }

            return null;
        }

    }


    /// <summary>
    /// Cached view of one wall beam group on one floor: its member wall beams, the delegate beam
    /// ID, the name and a fixed set of label strings.
    /// </summary>
    public class Hi_RcWallBeam
    {
        private int m_FlrNo;
        private int m_Index;
        private List<Hi_WallBeam> m_WallBeam;
        private int m_DelegateBeamID;
        private string m_Name;
        /// <summary>
        /// Holds one string per EnumRcWallBeamLabel value below KWBLBCOUNT, indexed by the enum
        /// value cast to int.
        /// </summary>
        private string[] m_FormatLabel;

        /// <summary>
        /// Takes a zero-based floor index, stores it one-based, and loads everything through
        /// ReLoad.
        /// </summary>
        public static Hi_RcWallBeam LoadRcWallBeam(int nFlrIdx, int nIdx)
        {
            Hi_RcWallBeam rcWallBeam = new Hi_RcWallBeam();

            rcWallBeam.m_FlrNo = nFlrIdx + 1;
            rcWallBeam.m_Index = nIdx;

            rcWallBeam.ReLoad();

            return rcWallBeam;
        }

        /// <summary>
        /// Rebuilds the beam list and the labels from RevitMiddle after selecting floor and then
        /// group, in that order.
        /// </summary>
        public void ReLoad()
        {
            RevitMiddle.Hi_DtlRcWallBeam.RcWallBeamNum(m_FlrNo - 1);
            RevitMiddle.Hi_DtlRcWallBeam.LoadRcWallBeam(m_Index);

            int nNumWB = RevitMiddle.Hi_DtlRcWallBeam.NumWallBeam();

            m_WallBeam = new List<Hi_WallBeam>();
            for (int i = 0; i< nNumWB; i++)
            {
                // IDs are read one at a time by position with WallBeamAt, unlike the other groups,
                // which fill an ID array in a single call.
                int nID = RevitMiddle.Hi_DtlRcWallBeam.WallBeamAt(i);
                Hi_WallBeam hiWallBeam = Hi_WallBeam.LoadWallBeam(m_FlrNo - 1, m_Index, nID);
                m_WallBeam.Add(hiWallBeam);
            }
            m_DelegateBeamID = RevitMiddle.Hi_DtlRcWallBeam.DelegateBeamID();
            m_Name = RevitMiddle.Hi_DtlRcWallBeam.Name();

            // The label count comes from the enum's count member rather than from RevitMiddle, so
            // the array length matches the enum values FormatLabel accepts.
            int nNumLabel = (int)EnumRcWallBeamLabel.KWBLBCOUNT;
            m_FormatLabel = new string[nNumLabel];

            for (int j = 0; j < nNumLabel; j++)
            {
                m_FormatLabel[j] = RevitMiddle.Hi_DtlRcWallBeam.FormatLabel(j);
            }
        }

        public int FlrNo()
        { return m_FlrNo; }
        public int Index()
        { return m_Index; }
        public List<Hi_WallBeam> WallBeam()
        { return m_WallBeam; }
        public int DelegateBeamID()
        { return m_DelegateBeamID; }
        public string Name()
        { return m_Name; }
        /// <summary>
        /// Only enum values from 0 to KWBLBCOUNT - 1 index into the array; KWBLBCOUNT itself or
        /// anything higher throws IndexOutOfRangeException.
        /// </summary>
        public string FormatLabel(EnumRcWallBeamLabel enumRcWb)
        {
            return m_FormatLabel[(int)enumRcWb];
        }

        /// <summary>
        /// Selects floor and group again and then writes the label at the enum's integer position;
        /// the cached label in m_FormatLabel stays as it was until ReLoad.
        /// </summary>
        public int SetFormatLabel(EnumRcWallBeamLabel enumWb, string strText)
        {
            RevitMiddle.Hi_DtlRcWallBeam.RcWallBeamNum(m_FlrNo - 1);
            RevitMiddle.Hi_DtlRcWallBeam.LoadRcWallBeam(m_Index);

            return RevitMiddle.Hi_DtlRcWallBeam.SetLabelString((int)enumWb, strText);
        }

        /// <summary>
        /// Returns the first cached beam whose ID equals m_DelegateBeamID, or null if no beam
        /// matches or the list is empty.
        /// </summary>
        public Hi_WallBeam DelegateWallBeam()
        {
            foreach (Hi_WallBeam hiWallBeam in m_WallBeam)
            {
                if (hiWallBeam.ID() == m_DelegateBeamID)
                    return hiWallBeam;
            }

            return null;
        }
    }

    /// <summary>
    /// Cached view of one wall body group on one floor: its member wall bodies, the delegate body
    /// ID, horizontal and vertical bar strings in four variants each, tie bar data and a row count.
    /// </summary>
    public class Hi_RcWallBody
    {
        private int m_FlrNo;
        private int m_Index;
        private string m_Name;
        private List<Hi_WallBody> m_WallBody;
        private int m_BodyDelegateID;
        private string m_NameWithRow;

        private string m_HoriBar;
        private string m_HoriBarOS;
        private string m_HoriBarIS;
        private string m_HoriBarIn;
        private string m_VertBar;
        private string m_VertBarOS;
        private string m_VertBarIS;
        private string m_VertBarIn;
        private string m_TieBarSpec;
        private string m_TieBarType;
        private int m_NumRow;
        public static Hi_RcWallBody LoadRcWallBody(int nFlrIdx, int nIdx)
        {
            Hi_RcWallBody rcWallBody = new Hi_RcWallBody();
            rcWallBody.m_FlrNo = nFlrIdx+1;
            rcWallBody.m_Index = nIdx;

            rcWallBody.ReLoad();
            return rcWallBody;
        }

        /// <summary>
        /// Selects floor and then group, loads the child bodies by ID, then reads the group-level
        /// strings and the row count.
        /// </summary>
        public void ReLoad()
        {
            RevitMiddle.Hi_DtlRcWallBody.RcWallBodyNum(m_FlrNo-1);
            RevitMiddle.Hi_DtlRcWallBody.LoadRcWallBody(m_Index);
            this.m_Name = RevitMiddle.Hi_DtlRcWallBody.Name();

            int nNumWB = RevitMiddle.Hi_DtlRcWallBody.NumWallBody();
            int[] nIDs = new int[nNumWB];
            // The array is sized from NumWallBody before WallBodyIDs fills it, so a count of zero
            // leaves m_WallBody empty.
            RevitMiddle.Hi_DtlRcWallBody.WallBodyIDs(nIDs);
            m_WallBody = new List<Hi_WallBody>();
            for (int i = 0; i<nNumWB; i++)
            {
                Hi_WallBody hiWallBody = Hi_WallBody.LoadWallBody(m_FlrNo - 1, m_Index, nIDs[i]);
                m_WallBody.Add(hiWallBody) ;
            }
            m_BodyDelegateID = RevitMiddle.Hi_DtlRcWallBody.BodyDelegateID();
            m_NameWithRow = RevitMiddle.Hi_DtlRcWallBody.NameWithRow();

            m_HoriBar = RevitMiddle.Hi_DtlRcWallBody.HoriBar();
            m_HoriBarOS = RevitMiddle.Hi_DtlRcWallBody.HoriBarOS();
            m_HoriBarIS = RevitMiddle.Hi_DtlRcWallBody.HoriBarIS();
            m_HoriBarIn = RevitMiddle.Hi_DtlRcWallBody.HoriBarIn();

            m_VertBar = RevitMiddle.Hi_DtlRcWallBody.VertBar();
            m_VertBarIn = RevitMiddle.Hi_DtlRcWallBody.VertBarIn();
            m_VertBarIS = RevitMiddle.Hi_DtlRcWallBody.VertBarIS();
            m_VertBarOS = RevitMiddle.Hi_DtlRcWallBody.VertBarOS();

            m_TieBarSpec = RevitMiddle.Hi_DtlRcWallBody.TieBarSpec();
            m_TieBarType = RevitMiddle.Hi_DtlRcWallBody.TieBarType();
            m_NumRow = RevitMiddle.Hi_DtlRcWallBody.NumRow();
        }

        public int FlrNo() { return m_FlrNo; }
        public int Index() { return m_Index; }
        public string Name() { return m_Name; }
        public List<Hi_WallBody> WallBody() { return m_WallBody; }
        public int BodyDelegateID() { return m_BodyDelegateID; }
        public string NameWithRow() { return m_NameWithRow; }

        public string HoriBar()
        {return m_HoriBar; }

        /// <summary>
        /// Each setter in this class re-selects floor and group before writing and returns the
        /// RevitMiddle result code, leaving the cached value unchanged until ReLoad.
        /// </summary>
        public int SetHoriBar(string strText)
        {
            RevitMiddle.Hi_DtlRcWallBody.RcWallBodyNum(m_FlrNo - 1);
            RevitMiddle.Hi_DtlRcWallBody.LoadRcWallBody(m_Index);

            return RevitMiddle.Hi_DtlRcWallBody.SetHoriBar(strText);

        }

        public string HoriBarOS()
        { return m_HoriBarOS; }

        public int SetHoriBarOS(string strText)
        {
            RevitMiddle.Hi_DtlRcWallBody.RcWallBodyNum(m_FlrNo - 1);
            RevitMiddle.Hi_DtlRcWallBody.LoadRcWallBody(m_Index);

            return RevitMiddle.Hi_DtlRcWallBody.SetHoriBarOS(strText);

        }

        public string HoriBarIS()
        { return m_HoriBarIS; }

        public int SetHoriBarIS(string strText)
        {
            RevitMiddle.Hi_DtlRcWallBody.RcWallBodyNum(m_FlrNo - 1);
            RevitMiddle.Hi_DtlRcWallBody.LoadRcWallBody(m_Index);

            return RevitMiddle.Hi_DtlRcWallBody.SetHoriBarIS(strText);

        }

        public string HoriBarIn()
        { return m_HoriBarIn; }

        public int SetHoriBarIn(string strText)
        {
            RevitMiddle.Hi_DtlRcWallBody.RcWallBodyNum(m_FlrNo - 1);
            RevitMiddle.Hi_DtlRcWallBody.LoadRcWallBody(m_Index);

            return RevitMiddle.Hi_DtlRcWallBody.SetHoriBarIn(strText);

        }

        public string VertBar()
        { return m_VertBar; }

        public int SetVertBar(string strText)
        {
            RevitMiddle.Hi_DtlRcWallBody.RcWallBodyNum(m_FlrNo - 1);
            RevitMiddle.Hi_DtlRcWallBody.LoadRcWallBody(m_Index);

            return RevitMiddle.Hi_DtlRcWallBody.SetVertBar(strText);
        }
        public string VertBarOS()
        { return m_VertBarOS; }

        public int SetVertBarOS(string strText)
        {
            RevitMiddle.Hi_DtlRcWallBody.RcWallBodyNum(m_FlrNo - 1);
            RevitMiddle.Hi_DtlRcWallBody.LoadRcWallBody(m_Index);

            return RevitMiddle.Hi_DtlRcWallBody.SetVertBarOS(strText);
        }
        public string VertBarIS()
        { return m_VertBarIS; }

        public int SetVertBarIS(string strText)
        {
            RevitMiddle.Hi_DtlRcWallBody.RcWallBodyNum(m_FlrNo - 1);
            RevitMiddle.Hi_DtlRcWallBody.LoadRcWallBody(m_Index);

            return RevitMiddle.Hi_DtlRcWallBody.SetVertBarIS(strText);
        }

        public string VertBarIn()
        { return m_VertBarIn; }

        public int SetVertBarIn(string strText)
        {
            RevitMiddle.Hi_DtlRcWallBody.RcWallBodyNum(m_FlrNo - 1);
            RevitMiddle.Hi_DtlRcWallBody.LoadRcWallBody(m_Index);

            return RevitMiddle.Hi_DtlRcWallBody.SetVertBarIn(strText);
        }

        public string TieBarSpec()
        { return m_TieBarSpec; }

        public int SetTieBar(string strText)
        {
            RevitMiddle.Hi_DtlRcWallBody.RcWallBodyNum(m_FlrNo - 1);
            RevitMiddle.Hi_DtlRcWallBody.LoadRcWallBody(m_Index);

            return RevitMiddle.Hi_DtlRcWallBody.SetTieBar(strText);
        }
        public string TieBarType()
        { return m_TieBarType; }

        /// <summary>
        /// Takes an integer type even though TieBarType returns a string, so the value written and
        /// the value read back differ in form.
        /// </summary>
        public int SetTieBarType(int nType)
        {
            RevitMiddle.Hi_DtlRcWallBody.RcWallBodyNum(m_FlrNo - 1);
            RevitMiddle.Hi_DtlRcWallBody.LoadRcWallBody(m_Index);

            return RevitMiddle.Hi_DtlRcWallBody.SetTieBarType(nType);
        }
        public int NumRow()
        { return m_NumRow; }

        /// <summary>
        /// Writes a new row count through RevitMiddle; m_NumRow and the cached m_NameWithRow keep
        /// their old values until ReLoad.
        /// </summary>
        public int SetNumRow(int nNumRow)
        {
            RevitMiddle.Hi_DtlRcWallBody.RcWallBodyNum(m_FlrNo - 1);
            RevitMiddle.Hi_DtlRcWallBody.LoadRcWallBody(m_Index);

            return RevitMiddle.Hi_DtlRcWallBody.SetNumRow(nNumRow);
        }
    }

    /// <summary>
    /// One wall beam, loaded by floor and ID: section size, levels, flags, its plan curve and, on
    /// request, its 3D rebar and calculated reinforcement text.
    /// </summary>
    public class Hi_WallBeam
    {
        private int m_FlrNo;
        private int m_IsDelegateBeam;
        private int m_WallSeg;
        private int m_RcWallBeamIdx;
        private int m_ID;
        private int m_IsBeamSegs;
        private int m_IsWallHole;
        private double m_B;
        private double m_H;
        private double m_LevelTop;
        private double m_LevelBottom;
        private double m_HDiff;

        /// <summary>
        /// Either a Mi_Arc or a Mi_Line, chosen in ReLoad from the IsArc flag, with every point at
        /// z = 0.
        /// </summary>
        private Mi_Curve m_Curve;
        /// <summary>
        /// Stays null until Load3DRebar runs, so Return3DRebar returns null before that.
        /// </summary>
        private List<Hi_3DRebar> m_dRebars;


        /// <summary>
        /// nIdx is only stored as the owning group's index; ReLoad selects the beam by floor and ID
        /// alone.
        /// </summary>
        public static Hi_WallBeam LoadWallBeam(int nFlrIdx, int nIdx, int nWbID)
        {
            Hi_WallBeam hiWallBeam = new Hi_WallBeam();
            hiWallBeam.m_FlrNo = nFlrIdx+1;
            hiWallBeam.m_RcWallBeamIdx = nIdx;
            hiWallBeam.m_ID = nWbID;

            hiWallBeam.ReLoad();

            return hiWallBeam;
        }

        public void ReLoad()
        {
            // Loading by zero-based floor and ID selects this beam in Hi_DtlRcCntWallBeam; all
            // getters below read from that selection.
            RevitMiddle.Hi_DtlRcCntWallBeam.LoadWallBeam(m_FlrNo - 1, this.m_ID);
            m_IsDelegateBeam = RevitMiddle.Hi_DtlRcCntWallBeam.IsDelegateBeam();
            m_WallSeg = RevitMiddle.Hi_DtlRcCntWallBeam.WallSeg();
            m_IsBeamSegs = RevitMiddle.Hi_DtlRcCntWallBeam.IsBeamSegs();
            m_IsWallHole = RevitMiddle.Hi_DtlRcCntWallBeam.IsWallHole();
            m_B = RevitMiddle.Hi_DtlRcCntWallBeam.B();
            m_H = RevitMiddle.Hi_DtlRcCntWallBeam.H();
            m_LevelTop = RevitMiddle.Hi_DtlRcCntWallBeam.LevelTop();
            m_LevelBottom = RevitMiddle.Hi_DtlRcCntWallBeam.LevelBottom();
            m_HDiff = RevitMiddle.Hi_DtlRcCntWallBeam.HDiff();

            double x1 = 0;
            double y1 = 0;
            RevitMiddle.Hi_DtlRcCntWallBeam.Point1(ref x1, ref y1);
            Mi_XYZ pt1 = new Mi_XYZ(x1, y1, 0);
            double x2 = 0;
            double y2 = 0;
            RevitMiddle.Hi_DtlRcCntWallBeam.Point2(ref x2, ref y2);
            Mi_XYZ pt2 = new Mi_XYZ(x2, y2, 0);

            // Only a flag equal to 1 builds an arc through the two end points with the returned
            // centre; any other value gives a straight line between them.
            if (RevitMiddle.Hi_DtlRcCntWallBeam.IsArc() == 1)
            {
                double cx = 0;
                double cy = 0;
                RevitMiddle.Hi_DtlRcCntWallBeam.PointC(ref cx, ref cy);
                Mi_XYZ cnt = new Mi_XYZ(cx, cy, 0);
                this.m_Curve = new Mi_Arc(pt1, pt2, cnt);
            }
            else
            {
                this.m_Curve = new Mi_Line(pt1, pt2);
            }


        }

        public int FlrNo() { return m_FlrNo; }
        public int IsDelegateBeam()
        { return m_IsDelegateBeam; }
        public int WallSeg()
        { return m_WallSeg; }
        public int RcWallBeamIdx() { return m_RcWallBeamIdx; }
        public int ID()
        { return m_ID; }
        public int IsBeamSegs()
        { return m_IsBeamSegs; }
        public int IsWallHole()
        { return m_IsWallHole; }
        public double B()
        { return m_B; }
        public double H()
        { return m_H; }
        public double LevelTop()
        { return m_LevelTop; }
        public double LevelBottom()
        { return m_LevelBottom; }
        public double HDiff()
        { return m_HDiff; }
        public Mi_Curve Curve()
        { return m_Curve; }

        public List<Hi_3DRebar> Return3DRebar()
        { return m_dRebars; }
        /// <summary>
        /// Asks Hi_Load3DRebar to prepare this beam's rebar data, reads the count, and builds the
        /// list for the wall beam type; calling it again replaces the earlier list.
        /// </summary>
        public void Load3DRebar()
        {
            Hi_Load3DRebar.WallBeam3DReBarData(m_FlrNo, m_ID);
            int nNum = Hi_Load3DRebar.GetRebarJdNum();


            m_dRebars = Hi_3DRebar.Return3DRebar(nNum, ENUM_RCTYPE.RCTWALLBEAM, false);
        }

        /// <summary>
        /// The order matters: the beam is loaded first, then the calculation for the chosen kind
        /// runs, and only then are the text and the exceed flag read, both from that last
        /// calculation.
        /// </summary>
        public Hi_WallActualRebar ReturnActualRebar(ENUM_DETAILWBKIND enumKind)
        {
            Hi_MidWallCalcLabel.LoadWallBeam(m_FlrNo - 1, m_ID);
            Hi_MidWallCalcLabel.GetCalcInfoWB((int)enumKind);

            return new Hi_WallActualRebar()
            { strValue = Hi_MidWallCalcLabel.ReturnTextValue(), nExcce=Hi_MidWallCalcLabel.ReturnIsExceed() };
        }
    }

    /// <summary>
    /// One wall body, loaded by floor and ID: cover, size, level, flags, a main curve, a polycurve
    /// outline and, on request, 3D rebar and calculated reinforcement text.
    /// </summary>
    public class Hi_WallBody
    {
        private int m_FlrNo;
        private int m_RcWallBodyIdx;
        private int m_ID;
        private int m_SegDelegate;
        private int m_IsDelegateBody;
        private int m_Cover;
        private double m_Height;
        private double m_B;
        private int m_IsBaseOuter;
        private double m_LevelBottom;
        private int m_CanBeReinforced;

        private int m_HasAsZ;

        private Mi_Curve m_Curve;
        /// <summary>
        /// Built in ReLoad from the point and arc-type buffers, one segment per returned entry.
        /// </summary>
        private Mi_PolyCurve m_PolyCurve;

        private List<Hi_3DRebar> m_dRebars;

        public static Hi_WallBody LoadWallBody(int nFlrIdx, int nIdx, int nWbID)
        {
            Hi_WallBody hiWallBody = new Hi_WallBody();
            hiWallBody.m_FlrNo = nFlrIdx + 1;
            hiWallBody.m_RcWallBodyIdx = nIdx;

            hiWallBody.m_ID = nWbID;
            hiWallBody.ReLoad();

            return hiWallBody;
        }

        /// <summary>
        /// Selects this body by zero-based floor and ID, copies its scalar values, then builds the
        /// main curve and the polycurve from the same selection.
        /// </summary>
        public void ReLoad()
        {
            RevitMiddle.Hi_DtlRcCntWallBody.LoadWallBody(m_FlrNo - 1, m_ID);
            this.m_SegDelegate = RevitMiddle.Hi_DtlRcCntWallBody.SegDelegate();
            this.m_IsDelegateBody = RevitMiddle.Hi_DtlRcCntWallBody.IsDelegateBody();
            this.m_Cover = RevitMiddle.Hi_DtlRcCntWallBody.Cover();
            this.m_Height = RevitMiddle.Hi_DtlRcCntWallBody.Height();
            this.m_B = RevitMiddle.Hi_DtlRcCntWallBody.B();
            this.m_LevelBottom = RevitMiddle.Hi_DtlRcCntWallBody.LevelBottom();
            this.m_CanBeReinforced = RevitMiddle.Hi_DtlRcCntWallBody.CanBeReinforced();

            this.m_IsBaseOuter = RevitMiddle.Hi_DtlRcCntWallBody.IsBaseOuter();

            double x1 = 0;
            double y1 = 0;
            RevitMiddle.Hi_DtlRcCntWallBody.Point1(ref x1, ref y1);
            Mi_XYZ pt1 = new Mi_XYZ(x1, y1, 0);
            double x2 = 0;
            double y2 = 0;
            RevitMiddle.Hi_DtlRcCntWallBody.Point2(ref x2, ref y2);
            Mi_XYZ pt2 = new Mi_XYZ(x2, y2, 0);

            // As in Hi_WallBeam, a flag of 1 gives an arc through both end points with the centre;
            // any other value gives a line.
            if (RevitMiddle.Hi_DtlRcCntWallBody.IsArc() == 1)
            {
                double pcx = 0;
                double pcy = 0;
                RevitMiddle.Hi_DtlRcCntWallBody.PointC(ref pcx, ref pcy);
                Mi_XYZ cnt = new Mi_XYZ(pcx, pcy, 0);
                this.m_Curve = new Mi_Arc(pt1, pt2, cnt);
            }
            else
            {
                this.m_Curve = new Mi_Line(pt1, pt2);
            }

            // nNum goes in as 1 and is set by PolyCurve to the segment count; the five buffers
            // have 1000 entries each, so nNum may be at most 999 for dx[i + 1] and dy[i + 1] to
            // stay in range.
            int nNum = 1;
            double[] dx = new double[1000];
            double[] dy = new double[1000];
            int[] arctype = new int[1000];
            double[] cx = new double[1000];
            double[] cy = new double[1000];
            RevitMiddle.Hi_DtlRcCntWallBody.PolyCurve(ref nNum, dx, dy, arctype, cx, cy);
            List<Mi_Curve> crvs = new List<Mi_Curve>();
            // Segment i runs from point i to point i + 1, so n segments use n + 1 points. For
            // example, nNum = 2 uses points 0, 1 and 2, giving the segments 0 to 1 and 1 to 2.
            for (int i = 0; i < nNum; i++)
            {
                // An arc type of 0 means a straight segment; any other value makes an arc whose
                // centre is taken from cx[i], cy[i].
                if (arctype[i] == 0)
                {
                    Mi_Line crv = new Mi_Line();
                    crv.EndPoint1 = new Mi_XYZ(dx[i], dy[i], 0);
                    crv.EndPoint2 = new Mi_XYZ(dx[i + 1], dy[i + 1], 0);
                    crvs.Add(crv);
                }
                else
                {
                    Mi_Arc crv = new Mi_Arc();
                    crv.EndPoint1 = new Mi_XYZ(dx[i], dy[i], 0);
                    crv.EndPoint2 = new Mi_XYZ(dx[i + 1], dy[i + 1], 0);
                    crv.EndPointC = new Mi_XYZ(cx[i], cy[i], 0);

                    crvs.Add(crv);
                }
            }
            // With nNum returned as 0 the loop does not run and the polycurve is built from an
            // empty list.
            m_PolyCurve = new Mi_PolyCurve(crvs);

            this.m_HasAsZ = RevitMiddle.Hi_DtlRcCntWallBody.HasAsZ();
        }

        public int FlrNo() { return m_FlrNo; }
        public int RcWallBodyIdx() { return m_RcWallBodyIdx; }
        public int ID() { return m_ID; }
        public int SegDelegate() { return m_SegDelegate; }
        public int IsDelegateBody() { return m_IsDelegateBody; }
        public int Cover() { return m_Cover; }
        public double Height() { return m_Height; }
        public double B() { return m_B; }
        public int IsBaseOuter() { return m_IsBaseOuter; }
        public double LevelBottom() { return m_LevelBottom; }
        public int CanBeReinforced() { return m_CanBeReinforced; }
        public int HasAsZ() { return m_HasAsZ; }

        public Mi_Curve Curve() { return m_Curve; }
        public Mi_PolyCurve PolyCurve() { return m_PolyCurve; }

        public List<Hi_3DRebar> Return3DRebar()
        { return m_dRebars; }
        /// <summary>
        /// Like Hi_WallBeam.Load3DRebar but with the wall body loader and type; m_dRebars stays
        /// null until this runs.
        /// </summary>
        public void Load3DRebar()
        {
            Hi_Load3DRebar.WallBody3DReBarData(m_FlrNo, m_ID);
            int nNum = Hi_Load3DRebar.GetRebarJdNum();

            m_dRebars = Hi_3DRebar.Return3DRebar(nNum, ENUM_RCTYPE.RCTWALLBODY, false);
        }

        /// <summary>
        /// Loads this body into Hi_MidWallCalcLabel, runs the calculation for the chosen kind, and
        /// then reads the text and the exceed flag in that order.
        /// </summary>
        public Hi_WallActualRebar ReturnActualRebar(ENUM_DETAILWDKIND enumKind)
        {
            Hi_MidWallCalcLabel.LoadWallBody(m_FlrNo - 1, m_ID);
            Hi_MidWallCalcLabel.GetCalcInfoWD((int)enumKind);

            return new Hi_WallActualRebar()
            { strValue = Hi_MidWallCalcLabel.ReturnTextValue(), nExcce = Hi_MidWallCalcLabel.ReturnIsExceed() };
        }
    }
}
