// STAND-IN for the host program's design-information (Spre) readers: Hi_SpreLoadData, Hi_SpreParamter,
// Hi_SpreTower and the per-member readers Hi_SpreBeam, Hi_SpreColumn, Hi_SpreBrace, Hi_SpreSlab,
// Hi_SpreWallBeam, Hi_SpreWallColumn. They serve the "design" section of the host-project JSON.
// A member record is picked by its result ID ("id") and floor ("flr"); every other field is stored under the
// name of the getter that returns it (e.g. "BeamKZDJ": 2, "BeamMat": [6, 30, 0], "IsSpecColumn": [1],
// "WallColumnONO": [[20, 0]] as model number and position pairs).
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using static RevitMiddle.Hi_SpreData;

namespace RevitMiddle
{
    /// <summary>one record: a member's design information (and its results in "des"), a tower floor or the parameters</summary>
    public class Hi_SpreRec
    {
        public int id;
        public int flr;
        public Hi_DesRec des;
        [JsonExtensionData]
        public Dictionary<string, JToken> x = new Dictionary<string, JToken>();
    }

    /// <summary>the "design" section</summary>
    public class Hi_DesignSection
    {
        public List<Hi_SpreRec> beams = new List<Hi_SpreRec>();
        public List<Hi_SpreRec> columns = new List<Hi_SpreRec>();
        public List<Hi_SpreRec> braces = new List<Hi_SpreRec>();
        public List<Hi_SpreRec> slabs = new List<Hi_SpreRec>();
        public List<Hi_SpreRec> wallBeams = new List<Hi_SpreRec>();
        public List<Hi_SpreRec> wallColumns = new List<Hi_SpreRec>();
        public List<Hi_SpreRec> towerFloors = new List<Hi_SpreRec>();
        public Hi_SpreRec param = new Hi_SpreRec();
        public List<Hi_DesLoadCase> loadCases = new List<Hi_DesLoadCase>();
    }

    /// <summary>record lookups shared by the readers</summary>
    internal static class Hi_SpreData
    {
        public static Hi_DesignSection Sec { get { return Hi_HostStore.Section<Hi_DesignSection>("design"); } }

        /// <summary>the record of result ID id; an empty one (all zero) if there is none</summary>
        public static Hi_SpreRec R(List<Hi_SpreRec> l, int id)
        {
            return l.FirstOrDefault(r => r.id == id) ?? new Hi_SpreRec();
        }

        public static int N(List<Hi_SpreRec> l, int nFlr)
        {
            return l.Count(r => r.flr == nFlr);
        }

        /// <summary>fills ids in place with the floor's result IDs, in stored order</summary>
        public static void Ids(List<Hi_SpreRec> l, int nFlr, int[] ids)
        {
            int i = 0;
            foreach (Hi_SpreRec r in l.Where(r => r.flr == nFlr).Take(ids.Length))
                ids[i++] = r.id;
        }

        /// <summary>the field named s (the calling getter's name), 0 if absent</summary>
        public static double V(Hi_SpreRec r, [CallerMemberName] string s = null)
        {
            JToken t;
            return r.x.TryGetValue(s, out t) ? t.Value<double>() : 0;
        }

        public static int I(Hi_SpreRec r, [CallerMemberName] string s = null)
        {
            return (int)V(r, s);
        }

        /// <summary>item k of the array field named s, 0 if absent</summary>
        public static float F(Hi_SpreRec r, int k, [CallerMemberName] string s = null)
        {
            JToken t;
            return r.x.TryGetValue(s, out t) && t is JArray a && k < a.Count ? a[k].Value<float>() : 0;
        }

        /// <summary>1 if the list field named s holds n</summary>
        public static int Has(Hi_SpreRec r, int n, [CallerMemberName] string s = null)
        {
            JToken t;
            return r.x.TryGetValue(s, out t) && t.Values<int>().Contains(n) ? 1 : 0;
        }
    }

    public static class Hi_SpreLoadData
    {
        /// <summary>the section is read from the open project on first use; 1 if a project is open</summary>
        public static int LoadData()
        {
            return Hi_HostStore.IsOpen ? 1 : 0;
        }
    }

    public static class Hi_SpreParamter
    {
        public static double LGJD() { return V(Sec.param); }
        public static double ZGJD() { return V(Sec.param); }
        public static double QHRD() { return V(Sec.param); }
        public static double QVTROU() { return V(Sec.param); }
        public static int QGDFlr() { return I(Sec.param); }
        public static int BasementFlr() { return I(Sec.param); }
    }

    public static class Hi_SpreTower
    {
        private static Hi_SpreRec m_Flr = new Hi_SpreRec();

        public static void LoadData() { m_Flr = new Hi_SpreRec(); }
        /// <summary>selects tower-floor record nFlrIdx (0-based)</summary>
        public static void LoadFlrInfo(int nFlrIdx) { m_Flr = Sec.towerFloors.ElementAtOrDefault(nFlrIdx) ?? new Hi_SpreRec(); }
        public static int SlabConcreteGrade() { return I(m_Flr); }
    }

    public static class Hi_SpreBeam
    {
        private static List<Hi_SpreRec> L { get { return Sec.beams; } }

        public static int NBeam(int nFlr) { return N(L, nFlr); }
        public static void FlrBeams(int nFlr, int[] ids) { Ids(L, nFlr, ids); }
        public static int BeamFlr(int id) { return R(L, id).flr; }
        public static int BeamTow(int id) { return I(R(L, id)); }
        public static int BeamOFlr(int id) { return I(R(L, id)); }
        public static int BeamONO(int id) { return I(R(L, id)); }
        /// <summary>"BeamMat": [material code, concrete grade, steel grade]</summary>
        public static void BeamMat(int id, ref int nMat, ref float fGrade, ref float fRibGrade)
        {
            Hi_SpreRec r = R(L, id);
            nMat = (int)F(r, 0); fGrade = F(r, 1); fRibGrade = F(r, 2);
        }
        public static int BeamIsTiaofu(int id) { return I(R(L, id)); }
        public static int BeamIsLianLiang(int id) { return I(R(L, id)); }
        public static int BeamIsZhuanHuan(int id) { return I(R(L, id)); }
        public static int BeamIsMenGang(int id) { return I(R(L, id)); }
        public static int BeamIsHaoNeng(int id) { return I(R(L, id)); }
        public static int BeamIsZuHe(int id) { return I(R(L, id)); }
        public static void BeamZHLData(int id, ref int be, ref int hc1, ref int hc2, ref int tb, ref int bb)
        {
            Hi_SpreRec r = R(L, id);
            be = (int)F(r, 0); hc1 = (int)F(r, 1); hc2 = (int)F(r, 2); tb = (int)F(r, 3); bb = (int)F(r, 4);
        }
        public static double BeamTiaoFuCoef(int id) { return V(R(L, id)); }
        public static double BeamNiuZhuanCoef(int id) { return V(R(L, id)); }
        public static double BeamGangDuCoef(int id) { return V(R(L, id)); }
        public static int BeamKZDJ(int id) { return I(R(L, id)); }
        public static int BeamGZKZDJ(int id) { return I(R(L, id)); }
        public static void BeamRest(int id, ref int nPt1, ref int nPt2) { Hi_SpreRec r = R(L, id); nPt1 = (int)F(r, 0); nPt2 = (int)F(r, 1); }
        public static int BeamWallStlType(int id) { return I(R(L, id)); }
        public static int BeamStlCover(int id) { return I(R(L, id)); }
        public static int BeamMainStl(int id) { return I(R(L, id)); }
        public static int BeamHoopStl(int id) { return I(R(L, id)); }
        public static int IsBeamSolid(int id) { return I(R(L, id)); }
        public static double BeamMianwai(int id) { return V(R(L, id)); }
        public static void BeamRigid(int id, ref float rig1, ref float rig2) { Hi_SpreRec r = R(L, id); rig1 = F(r, 0); rig2 = F(r, 1); }
        public static void BeamDKF(int id, ref float fd, ref float fl) { Hi_SpreRec r = R(L, id); fd = F(r, 0); fl = F(r, 1); }
        public static double BeamHHZJXS(int id) { return V(R(L, id)); }
        public static double BeamHHGEXS(int id) { return V(R(L, id)); }
        public static int IsBeamEnvelope(int id) { return I(R(L, id)); }
        public static double BeamEta(int id) { return V(R(L, id)); }
        public static int IsBeamAd(int id) { return I(R(L, id)); }
        public static int BeamPerformType(int id) { return I(R(L, id)); }
    }

    public static class Hi_SpreColumn
    {
        private static List<Hi_SpreRec> L { get { return Sec.columns; } }

        public static int NColumn(int nFlr) { return N(L, nFlr); }
        public static void FlrColumns(int nFlr, int[] ids) { Ids(L, nFlr, ids); }
        public static int ColumnFlr(int id) { return R(L, id).flr; }
        public static int ColumnTow(int id) { return I(R(L, id)); }
        public static int ColumnOFlr(int id) { return I(R(L, id)); }
        public static int ColumnONO(int id) { return I(R(L, id)); }
        /// <summary>"ColumnMat": [material code, concrete grade, steel grade, grade M]</summary>
        public static void ColumnMat(int id, ref int nMat, ref float fSite, ref float fLL, ref float fGradeM)
        {
            Hi_SpreRec r = R(L, id);
            nMat = (int)F(r, 0); fSite = F(r, 1); fLL = F(r, 2); fGradeM = F(r, 3);
        }
        public static int ColumnKZDJ(int id) { return I(R(L, id)); }
        public static int ColumnGZKZDJ(int id) { return I(R(L, id)); }
        public static void ColumnCL(int id, ref float mux_cy, ref float muy_cy, ref float mux_ncy, ref float muy_ncy, ref float clx, ref float cly)
        {
            Hi_SpreRec r = R(L, id);
            mux_cy = F(r, 0); muy_cy = F(r, 1); mux_ncy = F(r, 2); muy_ncy = F(r, 3); clx = F(r, 4); cly = F(r, 5);
        }
        public static int IsSpecColumn(int id, int nKind) { return Has(R(L, id), nKind); }
        public static int ColumnBK(int id) { return I(R(L, id)); }
        public static void ColumnRest(int id, ref int nPt1, ref int nPt2) { Hi_SpreRec r = R(L, id); nPt1 = (int)F(r, 0); nPt2 = (int)F(r, 1); }
        public static int ColumnStlCover(int id) { return I(R(L, id)); }
        public static int ColumnMainStl(int id) { return I(R(L, id)); }
        public static int ColumnHoopStl(int id) { return I(R(L, id)); }
        public static void ColumnRigid(int id, ref float rig1, ref float rig2) { Hi_SpreRec r = R(L, id); rig1 = F(r, 0); rig2 = F(r, 1); }
        public static void ColumnShear(int id, ref float shearx, ref float sheary) { Hi_SpreRec r = R(L, id); shearx = F(r, 0); sheary = F(r, 1); }
        public static double ColumnZYBZJ(int id) { return V(R(L, id)); }
        public static double ColumnHHZJXS(int id) { return V(R(L, id)); }
        public static double ColumnHHGEXS(int id) { return V(R(L, id)); }
        public static int IsColmEnvelope(int id) { return I(R(L, id)); }
        public static double ColumnEta(int id) { return V(R(L, id)); }
        public static int IsColumnAd(int id) { return I(R(L, id)); }
        public static int ColumnPerformType(int id) { return I(R(L, id)); }
        public static int IsColumnSolid(int id) { return I(R(L, id)); }
    }

    public static class Hi_SpreBrace
    {
        private static List<Hi_SpreRec> L { get { return Sec.braces; } }

        public static int NBrace(int nFlr) { return N(L, nFlr); }
        public static void FlrBraces(int nFlr, int[] ids) { Ids(L, nFlr, ids); }
        public static int BraceFlr(int id) { return R(L, id).flr; }
        public static int BraceTow(int id) { return I(R(L, id)); }
        public static int BraceOFlr(int id) { return I(R(L, id)); }
        public static int BraceONO(int id) { return I(R(L, id)); }
        /// <summary>"BraceMat": [material code, concrete grade, steel grade, steel type]</summary>
        public static void BraceMat(int id, ref int nMat, ref float fCGrade, ref float fGGrade, ref float fSteelType)
        {
            Hi_SpreRec r = R(L, id);
            nMat = (int)F(r, 0); fCGrade = F(r, 1); fGGrade = F(r, 2); fSteelType = F(r, 3);
        }
        public static int BraceKZDJ(int id) { return I(R(L, id)); }
        public static int BraceGZKZDJ(int id) { return I(R(L, id)); }
        public static void BraceCL(int id, ref float mux_cy, ref float muy_cy, ref float clx, ref float cly)
        {
            Hi_SpreRec r = R(L, id);
            mux_cy = F(r, 0); muy_cy = F(r, 1); clx = F(r, 2); cly = F(r, 3);
        }
        public static int IsSpecBrace(int id, int nKind) { return Has(R(L, id), nKind); }
        public static void BraceRest(int id, ref int nPt1, ref int nPt2) { Hi_SpreRec r = R(L, id); nPt1 = (int)F(r, 0); nPt2 = (int)F(r, 1); }
        public static int BraceStlCover(int id) { return I(R(L, id)); }
        public static int BraceMainStl(int id) { return I(R(L, id)); }
        public static int BraceHoopStl(int id) { return I(R(L, id)); }
        public static double BraceHHZJXS(int id) { return V(R(L, id)); }
        public static double BraceHHGEXS(int id) { return V(R(L, id)); }
        public static int IsBraceEnvelope(int id) { return I(R(L, id)); }
        public static int IsBraceTruss(int id) { return I(R(L, id)); }
        public static double BraceEta(int id) { return V(R(L, id)); }
        public static int IsBraceAd(int id) { return I(R(L, id)); }
        public static int BracePerformType(int id) { return I(R(L, id)); }
        public static int IsBraceSolid(int id) { return I(R(L, id)); }
    }

    public static class Hi_SpreSlab
    {
        private static List<Hi_SpreRec> L { get { return Sec.slabs; } }

        public static int NSlab(int nFlr) { return N(L, nFlr); }
        public static void FlrSlab(int nFlr, int[] ids) { Ids(L, nFlr, ids); }
        public static int SlabFlr(int id) { return R(L, id).flr; }
        public static int SlabTow(int id) { return I(R(L, id)); }
        public static int SlabONO(int id) { return I(R(L, id)); }
        public static int IsSlabAd(int id) { return I(R(L, id)); }
    }

    public static class Hi_SpreWallBeam
    {
        private static List<Hi_SpreRec> L { get { return Sec.wallBeams; } }

        public static int NWallBeam(int nFlr) { return N(L, nFlr); }
        public static void FlrWallBeam(int nFlr, int[] ids) { Ids(L, nFlr, ids); }
        public static int WallBeamFlr(int id) { return R(L, id).flr; }
        public static int WallBeamTow(int id) { return I(R(L, id)); }
        public static int WallBeamONO(int id) { return I(R(L, id)); }
        /// <summary>"WallBeamMat": [material code, concrete grade, steel grade]</summary>
        public static void WallBeamMat(int id, ref int nMat, ref float fCGrade, ref float fSteelGrade)
        {
            Hi_SpreRec r = R(L, id);
            nMat = (int)F(r, 0); fCGrade = F(r, 1); fSteelGrade = F(r, 2);
        }
        public static int WallBeamMainStl(int id) { return I(R(L, id)); }
        public static int WallBeamHoopStl(int id) { return I(R(L, id)); }
        public static int WallBeamStlCover(int id) { return I(R(L, id)); }
        public static int WallBeamKZDJ(int id) { return I(R(L, id)); }
        public static int WallBeamGZKZDJ(int id) { return I(R(L, id)); }
        public static double WallBeamGDZJ(int id) { return V(R(L, id)); }
        public static int WallBeamStlType(int id) { return I(R(L, id)); }
        public static int WallBeamStlThick(int id) { return I(R(L, id)); }
        public static double WallBeamHHZJXS(int id) { return V(R(L, id)); }
        public static double WallBeamHHGEXS(int id) { return V(R(L, id)); }
        public static int IsWBEnvelope(int id) { return I(R(L, id)); }
        public static double WallBeamEta(int id) { return V(R(L, id)); }
        public static int IsWBAd(int id) { return I(R(L, id)); }
        public static int WallBeamPerformType(int id) { return I(R(L, id)); }
        public static int IsWBSolid(int id) { return I(R(L, id)); }
    }

    public static class Hi_SpreWallColumn
    {
        private static List<Hi_SpreRec> L { get { return Sec.wallColumns; } }

        public static int NWallColumn(int nFlr) { return N(L, nFlr); }
        public static void FlrWallColumn(int nFlr, int[] ids) { Ids(L, nFlr, ids); }
        public static int WallColumnFlr(int id) { return R(L, id).flr; }
        public static int WallColumnTow(int id) { return I(R(L, id)); }
        /// <summary>fills the model numbers and positions (0..2) in place from "WallColumnONO": [[ono, pos], ...]; returns the count</summary>
        public static int WallColumnONO(int id, int[] onos, int[] pos)
        {
            JToken t;
            if (!R(L, id).x.TryGetValue("WallColumnONO", out t))
                return 0;
            int n = 0;
            foreach (JToken p in t.Take(onos.Length))
            {
                onos[n] = (int)p[0];
                pos[n++] = (int)p[1];
            }
            return n;
        }
        /// <summary>"WallColumnMat": [material code, concrete grade, steel grade]</summary>
        public static void WallColumnMat(int id, ref int nMat, ref float fCGrade, ref float fSteelGrade)
        {
            Hi_SpreRec r = R(L, id);
            nMat = (int)F(r, 0); fCGrade = F(r, 1); fSteelGrade = F(r, 2);
        }
        public static int WallColumnKZDJ(int id) { return I(R(L, id)); }
        public static int WallColumnGZKZDJ(int id) { return I(R(L, id)); }
        public static int IsSpecWall(int id, int nKind) { return Has(R(L, id), nKind); }
        public static double LinKongLoad(int id) { return V(R(L, id)); }
        public static int WallColumnMainStl(int id) { return I(R(L, id)); }
        public static int WallColumnDsStl(int id) { return I(R(L, id)); }
        public static int WallColumnVDsStl(int id) { return I(R(L, id)); }
        public static int WallEdgeHoopStl(int id) { return I(R(L, id)); }
        public static double WallColumnRou(int id) { return V(R(L, id)); }
        public static int WallColumnStlCover(int id) { return I(R(L, id)); }
        public static int WallColumnStlThick(int id) { return I(R(L, id)); }
        public static double WallColumnHHZJXS(int id) { return V(R(L, id)); }
        public static double WallColumnHHGEXS(int id) { return V(R(L, id)); }
        public static int IsWCEnvelope(int id) { return I(R(L, id)); }
        public static double WallColumnEta(int id) { return V(R(L, id)); }
        public static int IsWCAd(int id) { return I(R(L, id)); }
        public static int WallColumnPerformType(int id) { return I(R(L, id)); }
        public static int IsWCSolid(int id) { return I(R(L, id)); }
    }
}
