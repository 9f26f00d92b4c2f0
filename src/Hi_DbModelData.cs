/*
 * Holds the model database in memory as one public list per table, and declares a plain record
 * class per table whose fields stand for that table's columns. The reader fills these lists by
 * reflection: table tblXxx goes into list m_Xxx, and each column goes into the record field with
 * the same name, matched without regard to case. Renaming a list therefore makes reading its table
 * fail, and renaming a field leaves its column unread without any error. Every list starts empty
 * and is never null.
 */
using System.Collections.Generic;

namespace RevitData
{
    /// <summary>
    /// 模型数据库的内容, 每表一个列表 (Hi_DbModelWtInfo 写入, Hi_DbModelReadInfo 读出)
    /// </summary>
    public class Hi_DbModelData
    {
        public List<Mdl_ProjectPara> m_ProjectPara = new List<Mdl_ProjectPara>();
        public List<Mdl_StdFlrPara> m_StdFlrPara = new List<Mdl_StdFlrPara>();
        public List<Mdl_StdFlr> m_StdFlr = new List<Mdl_StdFlr>();
        public List<Mdl_Floor> m_Floor = new List<Mdl_Floor>();
        public List<Mdl_Joint> m_Joint = new List<Mdl_Joint>();
        public List<Mdl_Axis> m_Axis = new List<Mdl_Axis>();
        public List<Mdl_Grid> m_Grid = new List<Mdl_Grid>();
        public List<Mdl_WallSect> m_WallSect = new List<Mdl_WallSect>();
        public List<Mdl_WallHoleDef> m_WallHoleDef = new List<Mdl_WallHoleDef>();
        public List<Mdl_SlabHoleDef> m_SlabHoleDef = new List<Mdl_SlabHoleDef>();
        /// <summary>
        /// Beam, column and brace sections share the record type Mdl_Sect, so the reader tells them
        /// apart only by the list name: m_BeamSect, m_ColSect or m_BraceSect.
        /// </summary>
        public List<Mdl_Sect> m_BeamSect = new List<Mdl_Sect>();
        public List<Mdl_Sect> m_ColSect = new List<Mdl_Sect>();
        public List<Mdl_Sect> m_BraceSect = new List<Mdl_Sect>();
        public List<Mdl_ColSeg> m_ColSeg = new List<Mdl_ColSeg>();
        public List<Mdl_BraceSeg> m_BraceSeg = new List<Mdl_BraceSeg>();
        public List<Mdl_BeamSeg> m_BeamSeg = new List<Mdl_BeamSeg>();
        public List<Mdl_WallSeg> m_WallSeg = new List<Mdl_WallSeg>();
        public List<Mdl_WallHole> m_WallHole = new List<Mdl_WallHole>();
        public List<Mdl_Slab> m_Slab = new List<Mdl_Slab>();
        public List<Mdl_SlabHole> m_SlabHole = new List<Mdl_SlabHole>();
        public List<Mdl_StairDef> m_StairDef = new List<Mdl_StairDef>();
        public List<Mdl_StairSeg> m_StairSeg = new List<Mdl_StairSeg>();
        /// <summary>
        /// Load definitions and load placements are separate lists; a Mdl_LoadSeg refers to its
        /// definition through SectID.
        /// </summary>
        public List<Mdl_LoadSect> m_LoadSect = new List<Mdl_LoadSect>();
        public List<Mdl_LoadSeg> m_LoadSeg = new List<Mdl_LoadSeg>();
    }

    /// <summary>项目参数 (ParaVal 原样写入 SQL, 须为 SQL 字面量)</summary>
    public class Mdl_ProjectPara
    {
        public int ID;
        /// <summary>
        /// Stored as text and never converted: a NULL column becomes "" when read.
        /// </summary>
        public string ParaVal;
    }

    /// <summary>标准层参数</summary>
    public class Mdl_StdFlrPara
    {
        /// <summary>
        /// These names carry n and d prefixes that the columns lack. The reader maps column
        /// StdFlrID to nStdFlrID, Kind to nKind and ParaVal to dParas.
        /// </summary>
        public int nStdFlrID;
        public int nKind;
        public double dParas;
    }

    /// <summary>标准层</summary>
    public class Mdl_StdFlr
    {
        /// <summary>
        /// Columns are matched by name, not by position, so the order of fields on this line does
        /// not matter.
        /// </summary>
        public int ID, No, Height;
    }

    /// <summary>自然层</summary>
    public class Mdl_Floor
    {
        public int ID, No;
        public string Name;
        public int StdFlrID;
        /// <summary>
        /// Database values reach float fields through Convert.ChangeType, so a REAL column read as
        /// a double is narrowed to float precision.
        /// </summary>
        public float LevelB, Height;
    }

    /// <summary>节点</summary>
    public class Mdl_Joint
    {
        public int ID, No, StdFlrID;
        public float X, Y, HDiff;
    }

    /// <summary>轴线 (Jt1ID 为负时是圆弧, -Jt1ID 为圆心节点)</summary>
    public class Mdl_Axis
    {
        /// <summary>
        /// By the rule above, Jt1ID = -5 means an arc whose centre is joint 5, with Jt2ID as an
        /// ordinary joint ID.
        /// </summary>
        public int ID, No, StdFlrID, Jt1ID, Jt2ID;
        public string Name;
    }

    /// <summary>网格</summary>
    public class Mdl_Grid
    {
        public int ID, No, StdFlrID, Jt1ID, Jt2ID, AxisID;
    }

    /// <summary>墙截面</summary>
    public class Mdl_WallSect
    {
        public int ID, No, Mat, Kind, B;
    }

    /// <summary>墙洞定义</summary>
    public class Mdl_WallHoleDef
    {
        public int ID, No, B, H;
    }

    /// <summary>板洞定义</summary>
    public class Mdl_SlabHoleDef
    {
        public int ID, No, Kind;
        public string ShapeVal;
    }

    /// <summary>梁, 柱, 支撑截面</summary>
    public class Mdl_Sect
    {
        public int ID, No;
        public string Name;
        public int Mat, Kind;
        public string ShapeVal, ShapeVal1;
    }

    /// <summary>柱布置</summary>
    public class Mdl_ColSeg
    {
        /// <summary>
        /// The column table spells its number column as No_; the reader drops trailing underscores,
        /// so it still fills No here and in every other record.
        /// </summary>
        public int ID, No, StdFlrID, SectID, JtID, EccX, EccY;
        public float Rotation;
        public int HDiffB;
    }

    /// <summary>支撑布置</summary>
    public class Mdl_BraceSeg
    {
        public int ID, No, StdFlrID, SectID, Jt1ID, Jt2ID, EccX1, EccY1, HDiff1, EccX2, EccY2, HDiff2;
        public float Rotation;
    }

    /// <summary>梁布置</summary>
    public class Mdl_BeamSeg
    {
        public int ID, No, StdFlrID, SectID, GridID, Ecc, HDiff1, HDiff2;
        public float Rotation;
    }

    /// <summary>墙布置</summary>
    public class Mdl_WallSeg
    {
        public int ID, No, StdFlrID, SectID, GridID, Ecc, HDiff1, HDiff2, HDiffB;
    }

    /// <summary>墙洞布置</summary>
    public class Mdl_WallHole
    {
        public int ID, No, StdFlrID, SectID, GridID, Ecc, HDiff;
    }

    /// <summary>楼板</summary>
    public class Mdl_Slab
    {
        public int ID, No, StdFlrID;
        /// <summary>
        /// Grid IDs and vertex coordinates are kept as strings, and a NULL column reads as ""
        /// rather than null.
        /// </summary>
        public string GridsID, VertexX, VertexY, VertexZ;
        /// <summary>
        /// Int and float slab fields read a NULL column as 0.
        /// </summary>
        public int RoomIsHole, Thickness, cc;
        public float dead, live;
        public int TransWay;
        public float Ang1, Ang2;
        public int nEdge;
        public string EdgeSupport;
        public int Shape;
        public float xc, yc;
        public int HollowSlabID;
        public string PrecastSlabID, PrecastSlabRebarPara;
        public int SingleSeamB, SingleSeamBMax, PairSeamB, PairSeamBMax, TwoWaySlab;
        public float PrecastSlabLastL;
        public int PrecastSlabRotate, PrecastSlabStyle_PK, PrecastSlabOffsetX, PrecastSlabOffsetY;
        public string PrecastSlabX, PrecastSlabY;
        public int PrecastSlabIndex, PrecastSlabCount;
        public string PrecastSlabArrangeNo, PrecastSlabArrangeWidth, precastSlabSpace, PrecastSlabParaArr;
        public int ProfilSlabDefId;
        public float ProfilSlabAng, ProfilSlabConcertW, ProfilSlabWorkLoad, ProfilSlabbhou;
    }

    /// <summary>板洞布置</summary>
    public class Mdl_SlabHole
    {
        public int ID, No, StdFlrID, SectID, JtID, SlabID, EccX, EccY;
        public float Rotation;
    }

    /// <summary>楼梯定义 (Col2 至 Col71)</summary>
    public class Mdl_StairDef
    {
        /// <summary>
        /// A column named ColN fills the field ColN, for N from 2 to 71. A table column with no
        /// matching field is skipped.
        /// </summary>
        public int ID, No,
            Col2, Col3, Col4, Col5, Col6, Col7, Col8, Col9, Col10, Col11, Col12, Col13, Col14, Col15,
            Col16, Col17, Col18, Col19, Col20, Col21, Col22, Col23, Col24, Col25, Col26, Col27, Col28, Col29,
            Col30, Col31, Col32, Col33, Col34, Col35, Col36, Col37, Col38, Col39, Col40, Col41, Col42, Col43,
            Col44, Col45, Col46, Col47, Col48, Col49, Col50, Col51, Col52, Col53, Col54, Col55, Col56, Col57,
            Col58, Col59, Col60, Col61, Col62, Col63, Col64, Col65, Col66, Col67, Col68, Col69, Col70, Col71;
    }

    /// <summary>楼梯布置</summary>
    public class Mdl_StairSeg
    {
        public int ID, No, StdFlrID, SectionID, SlabID, StartNode, AntiClockwise;
    }

    /// <summary>荷载定义</summary>
    public class Mdl_LoadSect
    {
        public int ID, No, ElementKind;
        public string ShapeVal;
    }

    /// <summary>荷载布置</summary>
    public class Mdl_LoadSeg
    {
        public int ID, No, SectID, Type, ElementID;
        public string strParas1;
        public int nPtCnt;
        /// <summary>
        /// The lower-case stdFlrID still matches a StdFlrID column, because the reader's field
        /// lookup ignores case.
        /// </summary>
        public int stdFlrID;
    }
}
