// STAND-IN for the host program's wall detailing: edge-member groups and members (Hi_DtlRcCntEdgeM, Hi_DtlRcEdgeM),
// wall-body and wall-beam groups (Hi_DtlRcWallBody, Hi_DtlRcWallBeam) and members (Hi_DtlRcCntWallBody,
// Hi_DtlRcCntWallBeam), and the wall audits (rMid_AudiWall), served from "detailing".walls[floor].
// The ...Num(flr) calls select the one wall floor all these classes share.
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace RevitMiddle
{
    /// <summary>edge-member group</summary>
    public class Hi_DtlRcCntEdgeM : Hi_DtlCurRec<Hi_DtlRcCntEdgeM>
    {
        public static int RcCntEdgeMNum(int nFlr) { return SelectWallFlr(nFlr).EdgeGroups.Count; }
        public static void LoadRcCntEdgeM(int nIdx) { Pick(CurWallFlr().EdgeGroups, nIdx); }
        public static string RcCntEdgeMName() { return S("Name"); }
        public static string FormatMainBar() { return S(); }
        public static string FormatLsHoopBar() { return S(); }
        /// <summary>LcHoopBars: [[text, x, y]]</summary>
        public static int FormatLcHoopBarNum() { return N("LcHoopBars"); }
        public static string FormatLcHoopBarText(int i) { return (string)At("LcHoopBars", i)[0]; }
        public static void FormatLcHoopBarPt(int i, ref double x, ref double y)
        {
            Xy(At("LcHoopBars", i), ref x, ref y, 1);
        }
        public static int NumRcCntEdgeM() { return N("EdgeMemberIDs"); }
        public static void EdgeMemberIDs(int[] nIDs) { Fill("EdgeMemberIDs", nIDs); }
        public static int DelegateEM() { return I(); }
        public static int SetMainBar(string strText) { return Set("FormatMainBar", strText); }
        public static int SetHoopBar(string strText) { return Set("FormatLsHoopBar", strText); }
    }

    /// <summary>edge member, by (floor, id)</summary>
    public class Hi_DtlRcEdgeM : Hi_DtlCurRec<Hi_DtlRcEdgeM>
    {
        public static void LoadEdgeMember(int nFlr, int nID) { m_Cur = ById(WallFlr(nFlr).EdgeMembers, nID); }
        public static string Name() { return S(); }
        /// <summary>BoundaryPlan: segments (see Seg)</summary>
        public static int BoundaryPlanNum() { return N("BoundaryPlan"); }
        public static void BoundaryPlan(int i, ref int nKind, double[] st, double[] ed, double[] c) { Seg(At("BoundaryPlan", i), ref nKind, st, ed, c); }
        public static void VertexCorner(int i, ref double x, ref double y) { Xy(At("VertexCorner", i), ref x, ref y); }
        public static void PointAnchor(ref double x, ref double y) { Xy(A("PointAnchor"), ref x, ref y); }
        public static void Poid(ref double x, ref double y) { Xy(A("Poid"), ref x, ref y); }
        public static double LevelTop() { return D(); }
        public static double LevelBottom() { return D(); }
        /// <summary>LenDims: [[len, ang, x, y, alignTop]]</summary>
        public static int GetLenDimNum() { return N("LenDims"); }
        public static void GetLenDims(int i, ref double dLen, ref double dAng, ref double x, ref double y, ref int nAlignTop)
        {
            JToken d = At("LenDims", i);
            dLen = (double)d[0];
            dAng = (double)d[1];
            Xy(d, ref x, ref y, 2);
            nAlignTop = (int)d[4];
        }
        public static void RectBound(ref double ltX, ref double ltY, ref double rbX, ref double rbY)
        {
            JArray r = A("RectBound");
            Xy(r, ref ltX, ref ltY);
            Xy(r, ref rbX, ref rbY, 2);
        }
        public static int IsDetailDraw() { return I(); }
        /// <summary>MainBarPos: [[x, y, dia]]</summary>
        public static int MainBarPosNum() { return N("MainBarPos"); }
        public static void GetMainBarPos(int i, ref double x, ref double y, ref double dDia)
        {
            Xy(At("MainBarPos", i), ref x, ref y);
            dDia = (double)At("MainBarPos", i)[2];
        }
        public static double HoopBarDia() { return D(); }
        /// <summary>HoopBarPos and HbLoftingPos: polylines of segments</summary>
        public static int HoopBarPosNum() { return N("HoopBarPos"); }
        public static int HoopBarPosPcNum(int i) { return ((JArray)At("HoopBarPos", i)).Count; }
        public static void HoopBarPosPos(int i, int j, ref int nKind, double[] st, double[] ed, double[] c) { Seg(At("HoopBarPos", i)[j], ref nKind, st, ed, c); }
        public static int HbLoftingPosNum() { return N("HbLoftingPos"); }
        public static int HbLoftingPosPcNum(int i) { return ((JArray)At("HbLoftingPos", i)).Count; }
        public static void HbLoftingPos(int i, int j, ref int nKind, double[] st, double[] ed, double[] c) { Seg(At("HbLoftingPos", i)[j], ref nKind, st, ed, c); }
        public static int BoundaryStyle() { return I(); }
        /// <summary>WallLegs: [[sx, sy, ex, ey]]</summary>
        public static int WallLegNum() { return N("WallLegs"); }
        public static void WallLegPt(int i, ref double sx, ref double sy, ref double ex, ref double ey)
        {
            JToken l = At("WallLegs", i);
            Xy(l, ref sx, ref sy);
            Xy(l, ref ex, ref ey, 2);
        }
    }

    /// <summary>wall-body group</summary>
    public class Hi_DtlRcWallBody : Hi_DtlCurRec<Hi_DtlRcWallBody>
    {
        public static int RcWallBodyNum(int nFlr) { return SelectWallFlr(nFlr).BodyGroups.Count; }
        public static void LoadRcWallBody(int nIdx) { Pick(CurWallFlr().BodyGroups, nIdx); }
        public static string Name() { return S(); }
        public static int NumWallBody() { return N("WallBodyIDs"); }
        public static void WallBodyIDs(int[] nIDs) { Fill("WallBodyIDs", nIDs); }
        public static int BodyDelegateID() { return I(); }
        public static string NameWithRow() { return S(); }
        public static string HoriBar() { return S(); }
        public static string HoriBarOS() { return S(); }
        public static string HoriBarIS() { return S(); }
        public static string HoriBarIn() { return S(); }
        public static string VertBar() { return S(); }
        public static string VertBarOS() { return S(); }
        public static string VertBarIS() { return S(); }
        public static string VertBarIn() { return S(); }
        public static string TieBarSpec() { return S(); }
        public static string TieBarType() { return S(); }
        public static int NumRow() { return I(); }
        public static int SetHoriBar(string strText) { return Set("HoriBar", strText); }
        public static int SetHoriBarOS(string strText) { return Set("HoriBarOS", strText); }
        public static int SetHoriBarIS(string strText) { return Set("HoriBarIS", strText); }
        public static int SetHoriBarIn(string strText) { return Set("HoriBarIn", strText); }
        public static int SetVertBar(string strText) { return Set("VertBar", strText); }
        public static int SetVertBarOS(string strText) { return Set("VertBarOS", strText); }
        public static int SetVertBarIS(string strText) { return Set("VertBarIS", strText); }
        public static int SetVertBarIn(string strText) { return Set("VertBarIn", strText); }
        public static int SetTieBar(string strText) { return Set("TieBarSpec", strText); }
        /// <summary>the type code is kept as the text TieBarType returns</summary>
        public static int SetTieBarType(int nType) { return Set("TieBarType", nType.ToString()); }
        public static int SetNumRow(int nNumRow) { return Set("NumRow", nNumRow); }
    }

    /// <summary>wall-beam group</summary>
    public class Hi_DtlRcWallBeam : Hi_DtlCurRec<Hi_DtlRcWallBeam>
    {
        public static int RcWallBeamNum(int nFlr) { return SelectWallFlr(nFlr).BeamGroups.Count; }
        public static void LoadRcWallBeam(int nIdx) { Pick(CurWallFlr().BeamGroups, nIdx); }
        public static int NumWallBeam() { return N("WallBeamIDs"); }
        public static int WallBeamAt(int i) { return (int)At("WallBeamIDs", i); }
        public static int DelegateBeamID() { return I(); }
        public static string Name() { return S(); }
        public static string FormatLabel(int i) { return (string)At("FormatLabel", i); }
        public static int SetLabelString(int i, string strText)
        {
            A("FormatLabel")[i] = strText;
            return 0;
        }
    }

    /// <summary>wall beam or body member: its line (Point1, Point2; PointC = centre when IsArc is 1)</summary>
    public class Hi_DtlWallSeg<T> : Hi_DtlCurRec<T>
    {
        public static int IsArc() { return I(); }
        public static double B() { return D(); }
        public static double LevelBottom() { return D(); }
        public static void Point1(ref double x, ref double y) { Xy(A("Point1"), ref x, ref y); }
        public static void Point2(ref double x, ref double y) { Xy(A("Point2"), ref x, ref y); }
        public static void PointC(ref double x, ref double y) { Xy(A("PointC"), ref x, ref y); }
    }

    /// <summary>wall beam member, by (floor, id)</summary>
    public class Hi_DtlRcCntWallBeam : Hi_DtlWallSeg<Hi_DtlRcCntWallBeam>
    {
        public static void LoadWallBeam(int nFlr, int nID) { m_Cur = ById(WallFlr(nFlr).Beams, nID); }
        public static int IsDelegateBeam() { return I(); }
        public static int WallSeg() { return I(); }
        public static int IsBeamSegs() { return I(); }
        public static int IsWallHole() { return I(); }
        public static double H() { return D(); }
        public static double LevelTop() { return D(); }
        public static double HDiff() { return D(); }
    }

    /// <summary>wall body member, by (floor, id)</summary>
    public class Hi_DtlRcCntWallBody : Hi_DtlWallSeg<Hi_DtlRcCntWallBody>
    {
        public static void LoadWallBody(int nFlr, int nID) { m_Cur = ById(WallFlr(nFlr).Bodies, nID); }
        public static int SegDelegate() { return I(); }
        public static int IsDelegateBody() { return I(); }
        public static int Cover() { return I(); }
        public static int CanBeReinforced() { return I(); }
        public static int IsBaseOuter() { return I(); }
        public static int HasAsZ() { return I(); }
        public static double Height() { return D(); }

        /// <summary>PolyCurve: vertices [[x, y, arcType, cx, cy]]; n segments join n + 1 vertices</summary>
        public static void PolyCurve(ref int nNum, double[] xs, double[] ys, int[] arcType, double[] cxs, double[] cys)
        {
            nNum = System.Math.Max(N("PolyCurve") - 1, 0);
            Col("PolyCurve", 0, xs);
            Col("PolyCurve", 1, ys);
            Col("PolyCurve", 2, arcType);
            Col("PolyCurve", 3, cxs);
            Col("PolyCurve", 4, cys);
        }
    }

    /// <summary>wall audits: a check makes the member's "Audit" findings under the check's name current</summary>
    public class rMid_AudiWall : Hi_DtlFindings<rMid_AudiWall>
    {
        public static void WBe_LoadData(int nFlr, int nID) { Load(Hi_DtlWallPcData.WallFlr(nFlr).Beams, nID); }
        public static void WBdy_LoadData(int nFlr, int nID) { Load(Hi_DtlWallPcData.WallFlr(nFlr).Bodies, nID); }
        public static void WEdgeM_LoadData(int nFlr, int nID) { Load(Hi_DtlWallPcData.WallFlr(nFlr).EdgeMembers, nID); }
        public static string DetailInfo(int i) { return Detail(i); }

        private static void Load(List<JObject> members, int nID)
        {
            Load(Hi_DtlWallPcData.Part<Dictionary<string, List<Hi_DtlFinding>>>(Hi_DtlWallPcData.ById(members, nID), "Audit"));
        }

        public static void WBdy_VerDia() { Run(); }
        public static void WBdy_HorDia() { Run(); }
        public static void WBdy_HorRatio() { Run(); }
        public static void WBdy_VerRatio() { Run(); }
        public static void WBdy_HorRowDis() { Run(); }
        public static void WBdy_VerRowDis() { Run(); }
        public static void WBdy_FBRowNum() { Run(); }
        public static void WBdy_LaDia() { Run(); }
        public static void WBdy_LaDis() { Run(); }
        public static void WBdy_HorJSArea() { Run(); }
        public static void WBdy_VerJSArea() { Run(); }
        public static void WBe_HoopDia() { Run(); }
        public static void WBe_HoopZhiDis() { Run(); }
        public static void WBe_HoopDis() { Run(); }
        public static void WBe_MBDia() { Run(); }
        public static void WBe_MBRatio() { Run(); }
        public static void WBe_YaoDia() { Run(); }
        public static void WBe_YaoRatio() { Run(); }
        public static void WBe_YaoDis() { Run(); }
        public static void WBe_CrossDia() { Run(); }
        public static void WBe_CrossNum() { Run(); }
        public static void WBe_JS1() { Run(); }
        public static void WBe_JS2() { Run(); }
        public static void WBe_JS3() { Run(); }
        public static void WBe_JS4() { Run(); }
        public static void WEdgM_HoopDia() { Run(); }
        public static void WEdgM_HoopGap() { Run(); }
        public static void WEdgM_HoopRatio() { Run(); }
        public static void WEdgM_MBDia() { Run(); }
        public static void WEdgM_MBNum() { Run(); }
        public static void WEdgM_MBRatio() { Run(); }
        public static void WEdgM_JS() { Run(); }
    }
}
