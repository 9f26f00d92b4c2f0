// STAND-IN for the host program's wall calc labels (Hi_MidWallCalcLabel), edge member, wall beam and wall body part:
// a select call picks the member's "Calc" record ("detailing" section, Walls), GetCalcInfo* picks one kind of it.
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace RevitMiddle
{
    public static partial class Hi_MidWallCalcLabel
    {
        public static void LoadEdgeMember(int flr, int id) { SelectMember(Hi_DtlWallPcData.WallFlr(flr).EdgeMembers, id); }
        public static void LoadWallBeam(int flr, int id) { SelectMember(Hi_DtlWallPcData.WallFlr(flr).Beams, id); }
        public static void LoadWallBody(int flr, int id) { SelectMember(Hi_DtlWallPcData.WallFlr(flr).Bodies, id); }

        public static void GetCalcInfoEM(int kind) { SelectCalc(kind); }
        public static void GetCalcInfoWB(int kind) { SelectCalc(kind); }
        public static void GetCalcInfoWD(int kind) { SelectCalc(kind); }

        private static void SelectMember(List<JObject> members, int id)
        {
            m_Calc = Hi_DtlWallPcData.Part<Dictionary<int, Hi_DtlCalcText>>(Hi_DtlWallPcData.ById(members, id), "Calc");
        }
    }
}
