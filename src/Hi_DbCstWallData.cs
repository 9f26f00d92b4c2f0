/*
 * Holds the rows of the wall tables as twelve public lists, one per table, each created empty
 * along with the object. Hi_DbCstWallReadInfo appends to them and hands out this same instance
 * through ReturnData, so the lists fill only as its reads run.
 */
using System.Collections.Generic;

namespace RevitData
{
    public class Hi_DbCstWallData
    {
        public List<RcWall_RcWallPara> m_RwRwp = new List<RcWall_RcWallPara>();
        public List<RcWall_Floor> m_RwFlr = new List<RcWall_Floor>();
        public List<RcWall_ReinFloor> m_RwRf = new List<RcWall_ReinFloor>();
        public List<RcWall_WallSpan> m_RwWs = new List<RcWall_WallSpan>();
        public List<RcWall_ColSeg> m_RwCs = new List<RcWall_ColSeg>();
        public List<RcWall_WallLeg> m_RwWl = new List<RcWall_WallLeg>();
        public List<RcWall_EdgeMember> m_RwEm = new List<RcWall_EdgeMember>();
        public List<RcWall_WallBody> m_RwWb = new List<RcWall_WallBody>();
        public List<RcWall_WallBeam> m_RwBe = new List<RcWall_WallBeam>();
        public List<RcWall_RcEdgeMember> m_RwRem = new List<RcWall_RcEdgeMember>();
        public List<RcWall_RcWallBody> m_RwRwb = new List<RcWall_RcWallBody>();
        public List<RcWall_RcWallBeam> m_RwRbe = new List<RcWall_RcWallBeam>();
    }
}
