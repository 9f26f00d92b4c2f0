/*
 * Defines the shared base data for structural elements and floors. Hi_Entity holds an id and an
 * index, Hi_ElementSeg adds floor, section and material ids, and Hi_AreaSeg and Hi_LineSeg add a
 * thickness or line geometry for the segment types built on them. Apart from bdrFloor, fields are
 * protected and exposed through read-only properties, so only code in derived classes can set
 * them, as the static loaders do. Hi_Floor.LoadFloor is one such loader, filled from
 * Hi_LoadFloor's parameterless getters.
 */
using System;
using System.Collections.Generic;
using RevitMiddle;
using RevitGeo;

namespace RevitData
{
    public class Hi_Section
    {
        protected int m_nKind;

        protected List<double> m_Size;

        public int Kind { get { return m_nKind; } }
        public List<double> Size { get { return m_Size; } }

    }
    //楼层信息类
    public class Hi_Floor : Hi_Entity
    {
        protected String m_Name;  //层名
        protected double m_Height;  //层高
        protected double m_LevelBottom;   //楼层面绝对标高
        protected double m_LevelTop;  //楼面顶部绝对标高
        protected int m_StdFlrIndex;  //标准层的从属楼层  
        protected int m_StdFlrID;  //楼层绑定的标准层ID 
        protected int m_IsBasement; //是否是地下室 -1是地下室

        public static Hi_Floor LoadFloor()
        {
            // Builds the floor in one object initializer. Height and both levels pass through
            // Math.Round, which rounds to the nearest whole number and sends exact halves to the
            // even neighbour, so 2999.5 becomes 3000 and 3000.5 also becomes 3000.
            return new Hi_Floor()
            {
                m_nId = Hi_LoadFloor.ID(),
                m_nIdx = Hi_LoadFloor.No(),
                m_Name = Hi_LoadFloor.Name(),
                m_Height = Math.Round(Hi_LoadFloor.Height()),
                m_LevelBottom = Math.Round(Hi_LoadFloor.LevelBottom()),
                m_LevelTop = Math.Round(Hi_LoadFloor.LevelTop()),
                m_StdFlrIndex = Hi_LoadFloor.StdFlrIndex(),
                m_StdFlrID = Hi_LoadFloor.StdFlrID(),
                m_IsBasement = Hi_LoadFloor.IsBasement()
            };
        }
        public String Name { get { return this.m_Name; } }
        public double Height { get { return this.m_Height; } }
        public double LevelBottom { get { return this.m_LevelBottom; } }
        public double LevelTop { get { return this.m_LevelTop; } }
        public int StdFlrIndex { get { return this.m_StdFlrIndex; } }
        public int StdFlrID { get { return this.m_StdFlrID; } }
        public int IsBasement { get { return this.m_IsBasement; } }
    }
    /// <summary>
    /// Area element info class
    /// </summary>
    public class Hi_AreaSeg : Hi_ElementSeg
    {
        protected int m_nThickness;

        public int Thickness { get { return m_nThickness; } }
    }

    /// <summary>
    /// Structure element info class
    /// </summary>
    public class Hi_ElementSeg : Hi_Entity
    {
        protected int m_nFlrId;  //floor Id
        protected int m_nSectionId;   //Section Id

        protected int m_nMaterial; //--此为cips material class

        private Hi_BuildFloor m_bdrFloor;

        public int FlrID { get { return m_nFlrId; } }
        public int Material { get { return m_nMaterial; } }
        public int SectionID { get { return m_nSectionId; } }

        /// <summary>
        /// This is the only member with a public setter. No loader in these files fills it, so it
        /// stays null until a caller assigns it.
        /// </summary>
        public Hi_BuildFloor bdrFloor { get { return m_bdrFloor; } set { m_bdrFloor = value; } }
    }

    /// <summary>
    /// line element info class
    /// </summary>
    public class Hi_LineSeg : Hi_ElementSeg
    {
        /// <summary>
        /// Columns fill m_Point from their anchor and leave m_Curve unassigned, while beams fill
        /// m_Curve and leave m_Point unassigned.
        /// </summary>
        protected Mi_XYZ m_Point;
        protected Mi_Curve m_Curve;
        protected double m_Rotation;
        /// <summary>
        /// Hiddf1 and Hiddf2 come from HDiffBottom and HDiffTop for columns, and from HDiff1 and
        /// HDiff2 for beams.
        /// </summary>
        protected double m_Hiddf1;
        protected double m_Hiddf2;

        public Mi_XYZ Point { get { return this.m_Point; } }
        public Mi_Curve Curve { get { return this.m_Curve; } }
        public double Rotation { get { return this.m_Rotation; } }
        public double Hiddf1 { get { return this.m_Hiddf1; } }
        public double Hiddf2 { get { return this.m_Hiddf2; } }
    }

    /// <summary>
    /// root info of an element(Id and Idx)
    /// </summary>
    public class Hi_Entity
    {
        protected int m_nId;
        protected int m_nIdx;

        public int ID { get { return m_nId; } }

        public int Idx { get { return m_nIdx; } }
    }
}
