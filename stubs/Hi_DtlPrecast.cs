// STAND-IN for the host program's precast detailing: precast beam, column and wall groups (Hi_DtlRcPcBeam,
// Hi_DtlRcPcColumn, Hi_DtlRcPcWall), members (Hi_DtlPcBeam, Hi_DtlPcColumn, Hi_DtlPcWall) and the items of a wall
// group (Hi_DtlPcWallBandE, Hi_DtlPcWallLL, Hi_DtlPcWallCxq), served from "detailing".precast[floor].
using Newtonsoft.Json.Linq;

namespace RevitMiddle
{
    /// <summary>precast beam group; RcPcBeamNum selects the floor (the beam floor shared with the beam groups)</summary>
    public class Hi_DtlRcPcBeam : Hi_DtlCurRec<Hi_DtlRcPcBeam>
    {
        public static int RcPcBeamNum(int nFlr)
        {
            Hi_DtlSection.Get().BeamFlr = nFlr;
            return PcFlr(nFlr).BeamGroups.Count;
        }
        public static void LoadRcPcBeam(int nIdx) { Pick(PcFlr(Hi_DtlSection.Get().BeamFlr).BeamGroups, nIdx); }
        public static double B() { return D(); }
        public static int ID() { return I("Id"); }
        public static string Name() { return S(); }
        public static int NumPcBeam() { return N("PcBeamIDs"); }
        public static void PcBeamIDs(int[] nIDs) { Fill("PcBeamIDs", nIDs); }
        public static int Start2Edge() { return I(); }
        public static int End2Edge() { return I(); }
    }

    /// <summary>precast beam, by (floor, id); the per-end values are [start, end] pairs</summary>
    public class Hi_DtlPcBeam : Hi_DtlCurRec<Hi_DtlPcBeam>
    {
        public static void LoadPcBeam(int nFlr, int nID) { m_Cur = ById(PcFlr(nFlr).PcBeams, nID); }
        public static int BeamSpanIdx() { return I(); }
        public static int CntBeamID() { return I(); }
        public static int HasTopGroove() { return I(); }
        public static int TopGrooveB() { return I(); }
        public static int TopGrooveH() { return I(); }
        public static double B() { return D(); }
        public static double H() { return D(); }
        public static double PcH() { return D(); }
        public static double LenJointStart() { return D(); }
        public static double LenJointEnd() { return D(); }
        public static int HasShearGroove(int e) { return End(e); }
        public static int ShearGrooveDepth(int e) { return End(e); }
        public static int ShearGrooveWidth(int e) { return End(e); }
        public static int ShearGrooveSide(int e) { return End(e); }
        public static int ShearGrooveBottom(int e) { return End(e); }
        public static int ShearGrooveTop(int e) { return End(e); }
        public static int ShearGrooveShrink(int e) { return End(e); }
        public static int ShearGrooveCount(int e) { return End(e); }
        public static int ShearGrooveGap(int e) { return End(e); }
        public static void StartPoint(ref double x, ref double y, ref double z) { Xyz(A("StartPoint"), ref x, ref y, ref z); }
        public static void EndPoint(ref double x, ref double y, ref double z) { Xyz(A("EndPoint"), ref x, ref y, ref z); }
        public static int CrossBeamSegNum() { return N("CrossBeamSegID"); }
        public static int CrossBeamSegID(int i) { return (int)At("CrossBeamSegID", i); }

        private static int End(int e, [System.Runtime.CompilerServices.CallerMemberName] string k = null)
        {
            return N(k) > e ? (int)At(k, e) : 0;
        }

        private static void Xyz(JArray p, ref double x, ref double y, ref double z)
        {
            Xy(p, ref x, ref y);
            z = (double)p[2];
        }
    }

    /// <summary>precast column group; NumRcPcCol selects the floor</summary>
    public class Hi_DtlRcPcColumn : Hi_DtlCurRec<Hi_DtlRcPcColumn>
    {
        private static Hi_DtlPcFloor m_Flr = new Hi_DtlPcFloor();

        public static int NumRcPcCol(int nFlr)
        {
            m_Flr = PcFlr(nFlr);
            return m_Flr.ColGroups.Count;
        }
        public static void LoadRcPcColumn(int nIdx) { Pick(m_Flr.ColGroups, nIdx); }
        public static string Name() { return S(); }
        public static int NumPcColumn() { return N("PcColumnIDs"); }
        public static void PcColumnIDs(int[] nIDs) { Fill("PcColumnIDs", nIDs); }
        /// <summary>GrooveInfo: [depth, width, gap]</summary>
        public static void GrooveInfo(ref int nDepth, ref int nWidth, ref int nGap)
        {
            JArray g = A("GrooveInfo");
            nDepth = (int)g[0];
            nWidth = (int)g[1];
            nGap = (int)g[2];
        }
    }

    /// <summary>precast column, by (floor, id)</summary>
    public class Hi_DtlPcColumn : Hi_DtlCurRec<Hi_DtlPcColumn>
    {
        public static void LoadPcColumn(int nFlr, int nID) { m_Cur = ById(PcFlr(nFlr).PcCols, nID); }
        public static int ColSpanIdx() { return I(); }
        public static int CntColID() { return I(); }
        public static int CrossColNum() { return N("CrossColID"); }
        public static int CrossColID(int i) { return (int)At("CrossColID", i); }
        public static double LevelPcB() { return D(); }
        public static double LevelPcT() { return D(); }
        /// <summary>radians</summary>
        public static double Rotation() { return D(); }
        public static void BasePoint(ref double x, ref double y) { Xy(A("BasePoint"), ref x, ref y); }
    }

    /// <summary>precast wall group; RcPcWallNum selects the floor</summary>
    public class Hi_DtlRcPcWall : Hi_DtlCurRec<Hi_DtlRcPcWall>
    {
        private static Hi_DtlPcFloor m_Flr = new Hi_DtlPcFloor();

        public static int RcPcWallNum(int nFlr)
        {
            m_Flr = PcFlr(nFlr);
            return m_Flr.WallGroups.Count;
        }
        public static void LoadRcPcWall(int nIdx) { Pick(m_Flr.WallGroups, nIdx); }
        public static double B() { return D(); }
        public static string Name() { return S(); }
        public static int ExtStyle() { return I(); }
        /// <summary>JbbCoord: [[xs, ys, xe, ye]]</summary>
        public static int JbbNum() { return N("JbbCoord"); }
        public static int JbbB() { return I(); }
        public static void JbbCoord(double[] xs, double[] ys, double[] xe, double[] ye)
        {
            Col("JbbCoord", 0, xs);
            Col("JbbCoord", 1, ys);
            Col("JbbCoord", 2, xe);
            Col("JbbCoord", 3, ye);
        }
        public static int DPosNum() { return N("DPosCoord"); }
        public static void DPosCoord(double[] xs, double[] ys) { Pts("DPosCoord", xs, ys); }
        /// <summary>DxhInfo: [[x, y, b, h]]</summary>
        public static int DxhNum() { return N("DxhInfo"); }
        public static void DxhInfo(int i, ref double x, ref double y, ref double b, ref double h)
        {
            Xy(At("DxhInfo", i), ref x, ref y);
            Xy(At("DxhInfo", i), ref b, ref h, 2);
        }
        public static int BWHThan() { return I(); }
        public static int PcWallNum() { return N("PcWallID"); }
        public static void PcWallID(int[] nIDs) { Fill("PcWallID", nIDs); }
        public static bool IsTwSd() { return I() == 1; }
        public static int TwSd_OutterB() { return I(); }
        public static int TwSd_OutterHeight() { return I(); }
        public static int TwSd_InnerB() { return I(); }
        public static int TwSd_InnerHeight() { return I(); }
        public static int TwSd_Interval() { return I(); }
        public static int TwSd_BtmLen() { return I(); }
        public static int TwSd_Height() { return I(); }
        public static int TwSd_B() { return I(); }
        public static int TwSd_Cover() { return I(); }
        public static string TwSd_barB() { return S(); }
        public static string TwSd_barT() { return S(); }
        public static string TwSd_barWeb() { return S(); }
    }

    /// <summary>precast wall, by (floor, id)</summary>
    public class Hi_DtlPcWall : Hi_DtlCurRec<Hi_DtlPcWall>
    {
        public static void LoadPcWall(int nFlr, int nID) { m_Cur = ById(PcFlr(nFlr).PcWalls, nID); }
        /// <summary>Curve: [sx, sy, tx, ty, cx, cy]; cx = cy = -10000 for a line</summary>
        public static void Curve(ref int sx, ref int sy, ref int tx, ref int ty, ref int cx, ref int cy)
        {
            int[] c = new int[6];
            Fill("Curve", c);
            sx = c[0]; sy = c[1]; tx = c[2]; ty = c[3]; cx = c[4]; cy = c[5];
        }
        public static int OutDir() { return I(); }
        public static int WaiQiang() { return I(); }
        public static int DrChQ() { return I(); }
        public static int NameByQLen() { return I(); }
        public static int QiKou() { return I(); }
        public static double Height() { return D(); }
        public static double B() { return D(); }
        public static double Length() { return D(); }
        public static double LevelTop() { return D(); }
        public static double LevelBottom() { return D(); }
        public static double LeftHoistPos() { return D(); }
        public static double RightHoistPos() { return D(); }
        public static double SectHoistPos() { return D(); }
        public static double DgDia() { return D(); }
        public static double TopHJThick() { return D(); }
        public static double BtmHJThick() { return D(); }
        public static double WGThick() { return D(); }
        public static double WGWgt() { return D(); }
        public static double BWThick() { return D(); }
        public static double BWWgt() { return D(); }
        public static double WGStartDis() { return D(); }
        public static double WGEndDis() { return D(); }
        public static double ZdLeft() { return D(); }
        public static double ZdRight() { return D(); }
        public static double ZdTop() { return D(); }
        public static double ZdBtm() { return D(); }
        public static double BWStartShrnk() { return D(); }
        public static double BWEndShrnk() { return D(); }
        /// <summary>WallHoles: [[left, right, top, bottom]]</summary>
        public static int WallHoleNum() { return N("WallHoles"); }
        public static void WallHoleCrossed(int i, ref double dLeft, ref double dRight, ref double dTop, ref double dBottom)
        {
            Xy(At("WallHoles", i), ref dLeft, ref dRight);
            Xy(At("WallHoles", i), ref dTop, ref dBottom, 2);
        }
        public static int CrossWallSegNum() { return N("CrossWallSegID"); }
        public static int CrossWallSegID(int i) { return (int)At("CrossWallSegID", i); }
    }

    /// <summary>
    /// An item list of one precast wall group (key BandE, LL or Cxq): the count call selects (floor, group) and
    /// Load picks an item of that list.
    /// </summary>
    public class Hi_DtlPcWallItem<T> : Hi_DtlCurRec<T>
    {
        private static JArray m_Items = new JArray();

        protected static int Select(int nFlr, int nWallIdx, string strKey)
        {
            m_Items = Key(Hi_DtlSection.At(PcFlr(nFlr).WallGroups, nWallIdx), strKey) as JArray ?? new JArray();
            return m_Items.Count;
        }
        protected static void Load(int i) { m_Cur = (JObject)m_Items[i]; }

        public static int ID() { return I("Id"); }
        public static double StartDis() { return D(); }
        public static double EndDis() { return D(); }
        public static double HiddfB() { return D(); }
        public static double HiddfT() { return D(); }
        public static double Cover() { return D(); }
    }

    /// <summary>coupling beam (LL) or sill wall (Cxq) item: bars and the bottom-bar positions</summary>
    public class Hi_DtlPcWallBar<T> : Hi_DtlPcWallItem<T>
    {
        public static string BRein() { return S(); }
        public static string TRein() { return S(); }
        public static string YRein() { return S(); }
        public static string LRein() { return S(); }
        public static string VRein() { return S(); }
        public static int VNum() { return I(); }
        public static int YInterval() { return I(); }
        public static int YLeftExt() { return I(); }
        public static int YRightExt() { return I(); }
        public static int BLeftExt() { return I(); }
        public static int BRightExt() { return I(); }
        /// <summary>BReinPos: [[x, y]]</summary>
        public static int BReinNum() { return N("BReinPos"); }
        public static void BReinPos(int[] xs, int[] ys) { Pts("BReinPos", xs, ys); }
    }

    /// <summary>band / edge item of a precast wall group</summary>
    public class Hi_DtlPcWallBandE : Hi_DtlPcWallItem<Hi_DtlPcWallBandE>
    {
        public static int BENum(int nFlr, int nWallIdx) { return Select(nFlr, nWallIdx, "BandE"); }
        public static void LoadBE(int i) { Load(i); }
        public static int ElemType() { return I(); }
        public static int HasExtEm() { return I(); }
        public static int Ge1Chu1() { return I(); }
        public static string RebarH() { return S(); }
        public static string RebarV() { return S(); }
        public static string RebarVshort() { return S(); }
        public static string RebarVAddDia() { return S(); }
        public static string RebarL() { return S(); }
        public static string ExtEmRebarH() { return S(); }
        public static string ExtEmRebarV() { return S(); }
        public static double TTDia() { return D(); }
        public static double TTHeight() { return D(); }
        public static double TTBtmInto() { return D(); }
        public static double TTUpInto() { return D(); }
        public static double RebarHIntvl() { return D(); }
        public static double RebarHDenseItvl() { return D(); }
        public static double RebarHPosDense() { return D(); }
        public static double RebarHExtLeft() { return D(); }
        public static double RebarHExtRight() { return D(); }
        public static double RebarHBarPosS() { return D(); }
        public static double RebarHBarInTTPos() { return D(); }
        public static double RebarVIntvl() { return D(); }
        public static double RebarVFirstPos() { return D(); }
        public static double RebarLIntvl() { return D(); }
        public static double ExtEmPt1X() { return D(); }
        public static double ExtEmPt1Y() { return D(); }
        public static double ExtEmPt2X() { return D(); }
        public static double ExtEmPt2Y() { return D(); }
        public static double ExtEmWidth() { return D(); }
        public static double ExtEmTTBtmInto() { return D(); }
        public static double ExtEmTTUpInto() { return D(); }
        public static double ExtEmTTDia() { return D(); }
        public static double ExtEmTTHeight() { return D(); }
        /// <summary>ZJPos, ExtEmZJPos: [[x, y]]</summary>
        public static int ZJPosNum() { return N("ZJPos"); }
        public static void ZJPos(int[] xs, int[] ys) { Pts("ZJPos", xs, ys); }
        public static int ExtEmZJPosNum() { return N("ExtEmZJPos"); }
        public static void ExtEmZJPos(int[] xs, int[] ys) { Pts("ExtEmZJPos", xs, ys); }
    }

    /// <summary>coupling-beam item of a precast wall group</summary>
    public class Hi_DtlPcWallLL : Hi_DtlPcWallBar<Hi_DtlPcWallLL>
    {
        public static int LLNum(int nFlr, int nWallIdx) { return Select(nFlr, nWallIdx, "LL"); }
        public static void LoadLL(int i) { Load(i); }
        public static int CloseHoop() { return I(); }
        public static double VOutTop() { return D(); }
    }

    /// <summary>sill-wall item of a precast wall group</summary>
    public class Hi_DtlPcWallCxq : Hi_DtlPcWallBar<Hi_DtlPcWallCxq>
    {
        public static int CXQNum(int nFlr, int nWallIdx) { return Select(nFlr, nWallIdx, "Cxq"); }
        public static void LoadCXQ(int i) { Load(i); }
        public static double TLeftExt() { return D(); }
        public static double TRightExt() { return D(); }
        public static int LIntvl() { return I(); }
        /// <summary>TReinPos: [[x, y]]</summary>
        public static int TReinNum() { return N("TReinPos"); }
        public static void TReinPos(int[] xs, int[] ys) { Pts("TReinPos", xs, ys); }
    }
}
