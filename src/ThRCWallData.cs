/*
 * Plain value-type records hold reinforced-concrete wall data: floors, reinforcement floors, wall
 * spans, bodies, legs, beams, edge members and column segments. Each record has an ID and points
 * to other records through integer fields such as FloorID, ReinFlrID, SpanID, EMID, RcBodyID and
 * RcBeamID. No type has methods. The three enums at the end hold bit codes: their combined members
 * are sums of single-bit members and are read back by masking.
 */
using System;

namespace RevitData
{
    public struct RcWall_ColSeg
    {
        public int ID;
        public int FloorID;
        public string SectDef;
        public float JointX;
        public float JointY;
        public float EccX;
        public float EccY;
        public float Rotation;
        public int EMID;
    };
    public struct RcWall_EdgeMember
    {
        public int ID;
        public int FloorID;
        public int Type;
        public int Attrib;
        /// <summary>
        /// A six-float array gives three vertices. Copying the struct copies only the array
        /// reference, so the copies share one array. In a default instance the field is null.
        /// </summary>
        public float[] Boundary;   //每两个数为一个顶点
        public int RcEMID;
    };
    public struct RcWall_Floor
    {
        public int ID;
        public int StdFlrID;
        public int ReinFlrID;
        public string Name;
        public float LevelB;
        public float Height;
    };
    public struct RcWall_RcEdgeMember
    {
        public int ID;
        public int ReinFlrID;
        public string Name;
        public string MainBar;
        public string HoopBar;
        public int Flags;
    };
    public struct RcWall_RcWallBeam
    {
        public int ID;
        public int ReinFlrID;
        public string Name;
        public string TopBar;
        public string BottomBar;
        public string HoopBar;
        public string YaoBar;
        public string YaoLaBar;
        public string CrossBar;
        public string CrossLaBar;
        public int CrossBarType;
    };
    public struct RcWall_RcWallBody
    {
        public int ID;
        public int ReinFlrID;
        public string Name;
        public int B;           //厚度
        public int NumRow;      //数量
        public string HoriBar;  //水平筋
        public string VertBar;  //竖向筋
        public string TieBar;   //拉结筋
        public int TieBarType;  //拉结筋布置方式
    };
    public struct RcWall_RcWallPara
    {
        public int ID;
        public string ParaVal;
    };
    public struct RcWall_ReinFloor
    {
        public int ID;
        public string Name;
        public int FloorID;
    };
    public struct RcWall_WallBeam
    {
        public int ID;
        public int FloorID;
        public float B;
        public float H;
        public float HDiff;
        public float Len;
        /// <summary>
        /// 起点坐标
        /// </summary>
        public float X1;
        public float Y1;
        /// <summary>
        /// 终点坐标
        /// </summary>
        public float X2;
        public float Y2;
        public int RcBeamID;
        public float XC;
        public float YC;
        public Int32 PcID;
    };
    public struct RcWall_WallBody
    {
        public int ID;
        public int SpanID;
        public float B;
        public float Len;
        public float X1;
        public float Y1;
        public float X2;
        public float Y2;
        public int RcBodyID;
        /// <summary>
        /// Like GridCurve below, this array is null in a default instance, and struct copies share
        /// the same array.
        /// </summary>
        public int[] AllSpanIDs;
        public int PcID;
        public float Ecc;
        public float[] GridCurve;
    };
    public struct RcWall_WallLeg
    {
        public int ID;
        public int SpanID;
        public float B;
        public float Len;
        public float X1;
        public float Y1;
        public float X2;
        public float Y2;
        public int EMID;
        public string LcHS;
        public string LcVS;
        public string LcHE;
        public string LcVE;
    };
    public struct RcWall_WallSpan
    {
        public int ID;
        public int FloorID;
        public int CalcID;
        public float B;
        public float Len;
        public float X1;
        public float Y1;
        public float X2;
        public float Y2;
    }
    /// <summary>
    /// The low three bits 1, 2 and 4 add up to kbscFullConnect. kbscConnectMask has the same value,
    /// 7, and is used to pull those bits out. kbscEvalFlag, 8, sits above the mask. For example, 12
    /// &amp; 7 gives 4, which is kbscStraight, and the eval bit is also set.
    /// </summary>
    public enum _ENUM_BEAM_SUP_CONNECT : short
    {
        kbscIndependent  = 0,
        kbscpCanConnect  = 1,
        kbscRangeEqual   = 2,
        kbscStraight     = 4,
        kbscFullConnect  = 7,
        kbscConnectMask  = 7,
        kbscEvalFlag     = 8
    };
    /// <summary>
    /// kbsupTypeAll, 15, equals 1|2|4|8, so it covers every bit used by the other members.
    /// </summary>
    public enum _ENUM_BEAM_SUP_TYPE
    {
        kbsupTypeUnknown    = 0,
        kbsupTypeCol        = 1,
        kbsupTypeWall       = 2,
        kbsupTypeBeam       = 3,
        kbsupTypePerpWall   = 4,
        kbsupTypeGZCol      = 5,
        kbsupTypeJoint      = 8,
        kbsupTypeAll        = 15
    }
    /// <summary>
    /// Members ending in Flag are single bits, while the rest are sums of them. For example, kbtFKL
    /// 17 = 16|1, kbtTQJZL 85 = 64|16|4|1 and kbtDKL 162 = 128|32|2. Several names share a value
    /// (1, 4 and 24), so turning a number back into a name can give either alias.
    /// </summary>
    public enum _ENUM_BEAM_TYPE
    {
        kbtUnknown      = 0,
        kbtWMLFlag       = 1,
        kbtZHLFlag       = 2,
        kbtRibLFlag      =  4,
        kbtJZLFlag       = 4,
        kbtXTLFlag       = 8,
        kbtYTLFlag       = 1,
        kbtFKLFlag       = 16,
        kbtKLFlag       = 32,
        kbtTQLFlag       = 64,
        kbtZQLFlag       = 128,
        kbtFKL           = 17,
        kbtFKZHL         = 18,
        kbtRibL          = 20,
        kbtJZL           = 21,
        kbtXTL           = 24,
        kbtZTL           = 24,
        kbtYTL           = 25,
        kbtKL            = 32,
        kbtWKL           = 33,
        kbtKZL           = 34,
        kbtTQL           = 64,
        kbtWTQL          = 65,
        kbtTQFKL         = 81,
        kbtTQJZL         = 85,
        kbtTQKL          = 96,
        kbtTQWKL         = 97,
        kbtZQL           = 128,
        kbtZGL           = 144,
        kbtDKL           = 162,
        /// <summary>
        /// Masking with 255 keeps only the low byte, which is where every flag above lies.
        /// </summary>
        kbtTypeMask      = 255
    }
}
