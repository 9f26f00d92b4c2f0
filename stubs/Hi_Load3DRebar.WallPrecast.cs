// STAND-IN for the host program's 3D bar export (Hi_Load3DRebar), wall and precast part: a select call makes the
// member's "Rebar3d" bar set current ("detailing" section, Walls and Precast; flrNo is one-based), and the
// getters of the column/beam part hand it out. Precast columns also select their "Sleeves" [[x, y, z, down, up, r]].
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace RevitMiddle
{
    public static partial class Hi_Load3DRebar
    {
        private static JArray m_Sleeves = new JArray();

        public static void EdgeMember3DReBarData(int flrNo, int id) { SelectMember(Hi_DtlWallPcData.WallFlr(flrNo - 1).EdgeMembers, id, 2); }
        public static void WallBeam3DReBarData(int flrNo, int id) { SelectMember(Hi_DtlWallPcData.WallFlr(flrNo - 1).Beams, id, 8); }
        public static void WallBody3DReBarData(int flrNo, int id) { SelectMember(Hi_DtlWallPcData.WallFlr(flrNo - 1).Bodies, id, 7); }
        public static void PcBeam3DReBarData(int flrNo, int id) { SelectMember(Hi_DtlWallPcData.PcFlr(flrNo - 1).PcBeams, id, 12); }

        public static void PcCol3DReBarData(int flrNo, int id)
        {
            m_Sleeves = Hi_DtlWallPcData.Key(SelectMember(Hi_DtlWallPcData.PcFlr(flrNo - 1).PcCols, id, 3), "Sleeves") as JArray ?? new JArray();
        }

        /// <summary>a precast wall's bar sets: Rebar3d {Wq: bars, BandE / ExtBandE / LL / Cxq: bars per item}</summary>
        public static void PcWallWq3DReBarData(int flrNo, int id) { SelectPcWall(flrNo, id, "Wq", -1, 7); }
        public static void PcWallBandE3DReBarData(int flrNo, int id, int i) { SelectPcWall(flrNo, id, "BandE", i, 7); }
        public static void PcWallExtBandE3DReBarData(int flrNo, int id, int i) { SelectPcWall(flrNo, id, "ExtBandE", i, 7); }
        public static void PcWallWb3DReBarData(int flrNo, int id, int i) { SelectPcWall(flrNo, id, "LL", i, 8); }
        public static void PcWallCxq3DReBarData(int flrNo, int id, int i) { SelectPcWall(flrNo, id, "Cxq", i, 8); }

        public static int GetSleeveNum() { return m_Sleeves.Count; }

        public static void GetSleeveData(int[] xs, int[] ys, int[] zs, double[] downs, double[] ups, double[] radius)
        {
            for (int i = 0; i < m_Sleeves.Count && i < xs.Length; i++)
            {
                JToken s = m_Sleeves[i];
                xs[i] = (int)s[0];
                ys[i] = (int)s[1];
                zs[i] = (int)s[2];
                downs[i] = (double)s[3];
                ups[i] = (double)s[4];
                radius[i] = (double)s[5];
            }
        }

        /// <summary>makes the bar set of member id current and returns the member</summary>
        private static JObject SelectMember(List<JObject> members, int id, int nType)
        {
            JObject member = Hi_DtlWallPcData.ById(members, id);
            Select(Hi_DtlWallPcData.Part<List<Hi_DtlBar3D>>(member, "Rebar3d"), nType, false);
            return member;
        }

        /// <summary>one set of a precast wall, per-bar layout; i is the item index (-1: the set is not per item)</summary>
        private static void SelectPcWall(int flrNo, int id, string strSet, int i, int nType)
        {
            JObject wall = Hi_DtlWallPcData.ById(Hi_DtlWallPcData.PcFlr(flrNo - 1).PcWalls, id);
            JToken set = Hi_DtlWallPcData.Key(Hi_DtlWallPcData.Part<JObject>(wall, "Rebar3d"), strSet);
            if (i >= 0)
                set = set is JArray a && i < a.Count ? a[i] : null;
            Select(set?.ToObject<List<Hi_DtlBar3D>>() ?? new List<Hi_DtlBar3D>(), nType, true);
        }
    }
}
