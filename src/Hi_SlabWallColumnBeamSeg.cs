/*
 * Loads slab, wall, column and beam segments. Each static Load method creates an empty object and
 * fills its inherited fields from the matching Hi_Load getters. Apart from a few getters indexed
 * by edge or hole number, these getters take no element key, so which element is read is decided
 * inside those sources, not by these methods. Slabs build three boundaries through
 * GetSlabBoundary, take one eccentricity per outer edge and rebuild holes as closed loops of lines
 * or arcs. Beams also copy calculation settings and fixed-length force and reinforcement arrays.
 */
using System;
using System.Collections.Generic;
using RevitGeo;
using RevitMiddle;

namespace RevitData
{
    /// <summary>
    /// Adds EccZ, three flags, a normal vector, three boundaries, one eccentricity per outer edge
    /// and a list of hole areas to the inherited thickness.
    /// </summary>
    public class Hi_SlabSeg : Hi_AreaSeg
    {
        protected double m_dEccZ = 0;
        protected bool m_bIsSloped = false;
        protected bool m_bIsRoomHole = false;
        protected bool m_bIsCantiSlab = false;
        protected Mi_XYZ m_VectorNormal;
        protected Mi_Area m_BoundaryPlan;
        protected Mi_Area m_BoundaryPlanIn;
        protected Mi_Area m_BoundaryPlanOut;
        protected List<Mi_Area> m_SlabHoleBoundary;
        protected List<double> m_SlabEdgeEccs;
        /// <summary>
        /// PlaoType stays 0 for slabs that are not cantilevered, because LoadSlabSeg queries it
        /// only when IsCantiSlab is true.
        /// </summary>
        protected int m_PlaoType = 0;
        /// <summary>
        /// Reads the slab in a fixed order: scalar values, the normal, the three boundaries, one
        /// eccentricity per outer edge, then the holes. Each three-element array handed to a getter
        /// receives x, y and z at indexes 0 to 2.
        /// </summary>
        public static Hi_SlabSeg LoadSlabSeg()
        {
            Hi_SlabSeg slabSeg = new Hi_SlabSeg();

            //--slab info
            slabSeg.m_nId = Hi_LoadSlabSeg.ID();
            slabSeg.m_nIdx = Hi_LoadSlabSeg.Idx();
            // Thickness is rounded before the int cast, so 119.6 becomes 120 instead of truncating
            // to 119. An exact half such as 120.5 rounds to the even value, 120.
            slabSeg.m_nThickness = (int)Math.Round(Hi_LoadSlabSeg.Thinkness());
            slabSeg.m_dEccZ = Hi_LoadSlabSeg.EccZ();
            slabSeg.m_bIsCantiSlab = Hi_LoadSlabSeg.IsCantiSlab();
            if (slabSeg.m_bIsCantiSlab)
            {
                // The id must already be assigned here, because the cantilever lookup is keyed by
                // m_nId.
                slabSeg.m_PlaoType = Hi_LoadYJKCad.yjkGetPlaoAddDataById(slabSeg.m_nId);
            }
            slabSeg.m_bIsSloped = Hi_LoadSlabSeg.IsSloped();
            slabSeg.m_bIsRoomHole = Hi_LoadSlabSeg.IsRoomHole();

            //--plan
            double[] vN = new double[3];
            // The getter fills vN in place with the normal's x, y and z.
            Hi_LoadSlabSeg.VectorNormal(vN);
            slabSeg.m_VectorNormal = new Mi_XYZ(vN[0], vN[1], vN[2]);
            // The outer boundary must be built before the eccentricity loop, because that loop
            // takes its count from BoundaryPlan.SegNum.
            slabSeg.m_BoundaryPlan = new Mi_Area(slabSeg.GetSlabBoundary(0));

            //outer edges eccentricities
            slabSeg.m_SlabEdgeEccs = new List<double>();
            int nEdgeNum = slabSeg.BoundaryPlan.SegNum;
            for (int i = 0; i < nEdgeNum; ++i)
            {
                // dEdgeEcc is reset to 0 on every pass, so an edge whose getter leaves the ref
                // value untouched records 0 rather than the previous edge's value. SlabEdgeEccs[i]
                // lines up with outer edge i.
                double dEdgeEcc = 0;
                Hi_LoadSlabSeg.EdgeEcc(i, ref dEdgeEcc);
                slabSeg.m_SlabEdgeEccs.Add(dEdgeEcc);
            }

            //inner plan
            slabSeg.m_BoundaryPlanIn = new Mi_Area(slabSeg.GetSlabBoundary(1));

            //outer plan
            slabSeg.m_BoundaryPlanOut = new Mi_Area(slabSeg.GetSlabBoundary(2));

            //board holes
            slabSeg.m_SlabHoleBoundary = new List<Mi_Area>();
            // Each hole index adds exactly one area, so SlabHoleBoundary.Count equals HolesNum
            // when that is positive and is 0 otherwise.
            int iHoleNum = Hi_LoadSlabSeg.HolesNum();
            for (int i = 0; i < iHoleNum; ++i)
            {
                int nHoleShp = Hi_LoadSlabSeg.HolesKind(i);
                List<Mi_Curve> lsEdge = new List<Mi_Curve>();
                Mi_Area hole;
                // Kind 1 is read as four corners joined p1 to p2 to p3 to p4 and back to p1, which
                // closes the rectangle. Kinds other than 1 and 3 leave lsEdge empty, yet an area
                // with no edges is still added.
                if (nHoleShp == 1)
                {
                    double[] p1 = new double[3];
                    double[] p2 = new double[3];
                    double[] p3 = new double[3];
                    double[] p4 = new double[3];
                    Hi_LoadSlabSeg.BoundaryPlanRec(i, p1, p2, p3, p4);
                    Mi_XYZ mP1 = new Mi_XYZ(p1[0], p1[1], p1[2]);
                    Mi_XYZ mP2 = new Mi_XYZ(p2[0], p2[1], p2[2]);
                    Mi_XYZ mP3 = new Mi_XYZ(p3[0], p3[1], p3[2]);
                    Mi_XYZ mP4 = new Mi_XYZ(p4[0], p4[1], p4[2]);
                    Mi_Line l1 = new Mi_Line(mP1, mP2);
                    lsEdge.Add(l1);
                    Mi_Line l2 = new Mi_Line(mP2, mP3);
                    lsEdge.Add(l2);
                    Mi_Line l3 = new Mi_Line(mP3, mP4);
                    lsEdge.Add(l3);
                    Mi_Line l4 = new Mi_Line(mP4, mP1);
                    lsEdge.Add(l4);
                }
                else if (nHoleShp == 3)
                {
                    double dRadius = 0;
                    double[] dMid = new double[3];
                    // dMid receives the circle's centre and dRadius its radius, both through
                    // output parameters.
                    Hi_LoadSlabSeg.BoundaryPlanArc(i, dMid, ref dRadius);
                    // The circle is split into two half arcs at the points one radius left and right
                    // of the centre. For example, centre (1000, 500, 0) with radius 200 gives end
                    // points (800, 500, 0) and (1200, 500, 0).
                    Mi_XYZ mStart = new Mi_XYZ(dMid[0] - dRadius, dMid[1], dMid[2]);
                    Mi_XYZ mEnd = new Mi_XYZ(dMid[0] + dRadius, dMid[1], dMid[2]);
                    Mi_XYZ mMid = new Mi_XYZ(dMid[0], dMid[1], dMid[2]);
                    Mi_Arc tempArc1 = new Mi_Arc(mStart, mEnd, mMid);
                    lsEdge.Add(tempArc1);
                    // The second arc runs from mEnd back to mStart with the same third point, so
                    // the two arcs meet end to end and close the loop.
                    Mi_Arc tempArc2 = new Mi_Arc(mEnd, mStart, mMid);
                    lsEdge.Add(tempArc2);
                }
                hole = new Mi_Area(lsEdge);
                slabSeg.m_SlabHoleBoundary.Add(hole);
            }
            return slabSeg;
        }
        public double EccZ { get { return this.m_dEccZ; } }
        public bool IsSloped { get { return this.m_bIsSloped; } }
        public bool IsRoomHole { get { return this.m_bIsRoomHole; } }
        public bool IsCantiSlab { get { return this.m_bIsCantiSlab; } }
        public Mi_XYZ VectorNormal { get { return m_VectorNormal; } }
        public Mi_Area BoundaryPlan { get { return m_BoundaryPlan; } }
        public Mi_Area BoundaryPlanIn { get { return m_BoundaryPlanIn; } }
        public Mi_Area BoundaryPlanOut { get { return m_BoundaryPlanOut; } }
        public List<Mi_Area> SlabHoleBoundary { get { return m_SlabHoleBoundary; } }
        public List<double> SlabEdgeEccs { get { return m_SlabEdgeEccs; } }
        public int PlaoType { get { return m_PlaoType; } }
        /// <summary>
        /// Builds one boundary as an ordered list of lines and arcs. nType 0 reads the outer set
        /// through EdgeCount and BoundaryPlan, 1 reads the In set and 2 reads the Out set. Any
        /// other nType leaves count at 0 and returns an empty list.
        /// </summary>
        private List<Mi_Curve> GetSlabBoundary(int nType)
        {
            List<Mi_Curve> Polyline = new List<Mi_Curve>();
            int count = 0;
            if (nType == 0)
            {
                count = Hi_LoadSlabSeg.EdgeCount();
            }
            else if (nType == 1)
            {
                count = Hi_LoadSlabSeg.EdgeInCount();
            }
            else if (nType == 2)
            {
                count = Hi_LoadSlabSeg.EdgeOutCount();
            }
            for (int i = 0; i < count; i++)
            {
                bool bIsArc = false;
                // The three buffers are allocated fresh on each pass, so a segment never inherits
                // coordinates from the previous one.
                double[] vecStart = new double[3];
                double[] vecEnd = new double[3];
                double[] vecArcMid = new double[3];
                if (nType == 0)
                {
                    // vecArcMid receives the arc's third point, which is used only when bIsArc is set.
                    Hi_LoadSlabSeg.BoundaryPlan(i, ref bIsArc, vecStart, vecEnd, vecArcMid);
                }
                else if (nType == 1)
                {
                    Hi_LoadSlabSeg.BoundaryPlanIn(i, ref bIsArc, vecStart, vecEnd, vecArcMid);
                }
                else if (nType == 2)
                {
                    Hi_LoadSlabSeg.BoundaryPlanOut(i, ref bIsArc, vecStart, vecEnd, vecArcMid);
                }
                Mi_Curve curveSeg;
                if (bIsArc)
                {
                    // Only arcs get a third point. Both kinds then receive EndPoint1 and EndPoint2
                    // through the shared Mi_Curve members, so the getter's start and end order is
                    // kept.
                    curveSeg = new Mi_Arc() { EndPointC = new Mi_XYZ(vecArcMid[0], vecArcMid[1], vecArcMid[2]) };
                }
                else
                {
                    curveSeg = new Mi_Line();
                }
                curveSeg.EndPoint1 = new Mi_XYZ(vecStart[0], vecStart[1], vecStart[2]);
                curveSeg.EndPoint2 = new Mi_XYZ(vecEnd[0], vecEnd[1], vecEnd[2]);
                Polyline.Add(curveSeg);
            }
            return Polyline;
        }
    }

    /// <summary>
    /// A wall segment is a line or arc between JT1 and JT2, with height differences and at most one
    /// hole described by scalar fields.
    /// </summary>
    public class Hi_WallSeg : Hi_AreaSeg
    {
        protected bool m_bIsArcWall = false;
        protected Mi_XYZ m_PointJT1;
        protected Mi_XYZ m_PointJT2;
        protected Mi_XYZ m_PointC;
        protected Mi_Curve m_Curve;
        protected double m_dHDiffB;
        protected double m_dHDiffT1;
        protected double m_dHDiffT2;
        protected bool m_bHasHole;
        protected int m_nHoleDef;
        protected double m_dHoleHeight;
        protected double m_dHoleWidth;
        protected double m_dHoleXLeft;
        protected double m_dHoleXRight;
        protected double m_dHoleYBottom;
        protected double m_dHoleYTop;
        /// <summary>
        /// Load a wall entity information from database
        /// </summary>
        /// <returns> a Hi_WallSeg object </returns>
        public static Hi_WallSeg LoadWallSeg()
        {
            Hi_WallSeg wallSeg = new Hi_WallSeg();

            wallSeg.m_nId = Hi_LoadWallSeg.ID();
            wallSeg.m_nIdx = Hi_LoadWallSeg.Idx();

            wallSeg.m_nSectionId = Hi_LoadWallSeg.SectID();

            wallSeg.m_bIsArcWall = Hi_LoadWallSeg.IsArc();
            // Thinkness is assigned to the int field directly, with no Math.Round as in the slab
            // loader.
            wallSeg.m_nThickness = Hi_LoadWallSeg.Thinkness();
            double[] pJT1 = new double[3];
            double[] pJT2 = new double[3];
            double[] pC = new double[3];
            Hi_LoadWallSeg.PointJT1(pJT1);
            wallSeg.m_PointJT1 = new Mi_XYZ(pJT1[0], pJT1[1], pJT1[2]);
            Hi_LoadWallSeg.PointJT2(pJT2);
            wallSeg.m_PointJT2 = new Mi_XYZ(pJT2[0], pJT2[1], pJT2[2]);
            // PointC is read and stored for every wall, straight or arched, but only arched walls
            // use it in the curve.
            Hi_LoadWallSeg.PointC(pC);
            wallSeg.m_PointC = new Mi_XYZ(pC[0], pC[1], pC[2]);
            // Arched walls become an Mi_Arc through JT1, JT2 and C, and straight walls become an
            // Mi_Line from JT1 to JT2. Curve's runtime type therefore matches IsArcWall.
            if (wallSeg.m_bIsArcWall)
            {
                //vector mi arc from three points
                Mi_Arc TempArc = new Mi_Arc();
                TempArc.EndPoint1 = new Mi_XYZ(pJT1[0], pJT1[1], pJT1[2]);
                TempArc.EndPoint2 = new Mi_XYZ(pJT2[0], pJT2[1], pJT2[2]);
                TempArc.EndPointC = new Mi_XYZ(pC[0], pC[1], pC[2]);

                wallSeg.m_Curve = new Mi_Arc();
                wallSeg.m_Curve = TempArc;
            }
            else
            {
                //vector mi line from two points
                Mi_Line TempLine = new Mi_Line();
                TempLine.EndPoint1 = new Mi_XYZ(pJT1[0], pJT1[1], pJT1[2]);
                TempLine.EndPoint2 = new Mi_XYZ(pJT2[0], pJT2[1], pJT2[2]);
                wallSeg.m_Curve = TempLine;
            }
            // The three height differences are read for every wall, whatever its shape.
            wallSeg.m_dHDiffB = Hi_LoadWallSeg.HDiffB();
            wallSeg.m_dHDiffT1 = Hi_LoadWallSeg.HDiffT1();
            wallSeg.m_dHDiffT2 = Hi_LoadWallSeg.HDiffT2();

            wallSeg.m_bHasHole = Hi_LoadWallSeg.HasHole();
            // Hole fields are read only when HasHole is true. Otherwise they keep their default 0,
            // so HasHole must be checked before using them.
            if (wallSeg.m_bHasHole)
            {
                wallSeg.m_nHoleDef = Hi_LoadWallSeg.HoleDef();
                wallSeg.m_dHoleHeight = Hi_LoadWallSeg.HoleHeight();
                wallSeg.m_dHoleWidth = Hi_LoadWallSeg.HoleWidth();
                wallSeg.m_dHoleXLeft = Hi_LoadWallSeg.HoleXLeft();
                wallSeg.m_dHoleXRight = Hi_LoadWallSeg.HoleXRight();
                wallSeg.m_dHoleYBottom = Hi_LoadWallSeg.HoleYBottom();
                wallSeg.m_dHoleYTop = Hi_LoadWallSeg.HoleYTop();
            }
            return wallSeg;
        }

        public bool IsArcWall { get { return this.m_bIsArcWall; } }
        public Mi_XYZ PointJT1 { get { return this.m_PointJT1; } }
        public Mi_XYZ PointJT2 { get { return this.m_PointJT2; } }
        public Mi_XYZ PointC { get { return this.m_PointC; } }
        public Mi_Curve Curve { get { return this.m_Curve; } }
        public double HDiffB { get { return this.m_dHDiffB; } }
        public double HDiffT1 { get { return this.m_dHDiffT1; } }
        public double HDiffT2 { get { return this.m_dHDiffT2; } }
        public bool HasHole { get { return this.m_bHasHole; } }
        public int HoleDef { get { return this.m_nHoleDef; } }
        public double HoleHeight { get { return this.m_dHoleHeight; } }
        public double HoleWidth { get { return this.m_dHoleWidth; } }
        public double HoleXLeft { get { return this.m_dHoleXLeft; } }
        public double HoleXRight { get { return this.m_dHoleXRight; } }
        public double HoleYBottom { get { return this.m_dHoleYBottom; } }
        public double HoleYTop { get { return this.m_dHoleYTop; } }
    }

    /// <summary>
    /// Adds no fields; it only supplies a loader that fills the Hi_LineSeg members.
    /// </summary>
    public class Hi_ColumnSeg : Hi_LineSeg
    {
        public static Hi_ColumnSeg LoadColumnSeg()
        {
            // The object initializer calls the Hi_LoadColumnSeg getters in the order listed, from
            // FlrID to Section. Only this loader fills the floor id, so FlrID stays 0 for the
            // other segment kinds.
            Hi_ColumnSeg columnSeg = new Hi_ColumnSeg()
            {
                m_nFlrId = Hi_LoadColumnSeg.FlrID(),
                m_nId = Hi_LoadColumnSeg.ID(),
                m_nIdx = Hi_LoadColumnSeg.Idx(),
                m_nMaterial = Hi_LoadColumnSeg.Material(),
                m_Hiddf1 = Hi_LoadColumnSeg.HDiffBottom(),
                m_Hiddf2 = Hi_LoadColumnSeg.HDiffTop(),
                m_Rotation = Hi_LoadColumnSeg.Rotation(),
                m_nSectionId = Hi_LoadColumnSeg.Section()
            };
            double[] p = new double[3];
            // The anchor point is read after the initializer, and Curve is left unassigned for
            // columns.
            Hi_LoadColumnSeg.PointAnchor(p);
            columnSeg.m_Point = new Mi_XYZ(p[0], p[1], p[2]);
            return columnSeg;
        }
    }

    public class Hi_BeamSeg : Hi_LineSeg
    {
        private bool m_bIsSub;
        private double m_dEcc;
        private string m_GradeConcrete;
        private int m_GradeSeismic;
        /// <summary>
        /// Force arrays hold 54 values and reinforcement arrays hold 9. They are allocated when the
        /// object is constructed, so ReadForce can pass them to the getters to fill in place. Their
        /// lengths are fixed here, not by the getters.
        /// </summary>
        private float[] m_ForceDead = new float[54];
        private float[] m_ForceLive = new float[54];
        private float[] m_ForceTop = new float[54];
        private float[] m_ForceBtm = new float[54];
        private float[] m_ForceV = new float[54];
        private float[] m_AsTop = new float[9];
        private float[] m_AsBtm = new float[9];
        private float[] m_Asv = new float[9];
        private float[] m_AsvT1 = new float[9];
        private float[] m_AsTorsion = new float[9];
        private float[] m_AsTtCalc = new float[9];
        private float[] m_MergedAsTop = new float[9];
        private float[] m_MergedAsBtm = new float[9];
        private float[] m_MergedAsv = new float[9];
        private float[] m_MergedAsvT1 = new float[9];
        private float[] m_MergedAsTorsion = new float[9];
        private float[] m_MergedAsTtCalc = new float[9];
        private float[] m_MergedDsnTopM = new float[9];
        private float[] m_MergedDsnBtmM = new float[9];
        private float[] m_MergedDsnHoopV = new float[9];
        private bool m_IsHinging1;
        private bool m_IsHinging2;
        private bool m_IsSliding1;
        private bool m_IsSliding2;
        private double m_StiffCoef;
        private double m_TorsionCoef;
        private double m_MAdjustCoef;
        private double m_NumGapLL;

        public static Hi_BeamSeg LoadBeamSeg()
        {
            Hi_BeamSeg beamSeg = new Hi_BeamSeg();
            double[] p1 = new double[3];
            double[] p2 = new double[3];
            double[] pa = new double[3];

            beamSeg.m_nIdx = Hi_LoadBeamSeg.Idx();
            beamSeg.m_nId = Hi_LoadBeamSeg.ID();
            beamSeg.m_bIsSub = Hi_LoadBeamSeg.IsSub();

            beamSeg.m_nMaterial = Hi_LoadBeamSeg.Material();
            beamSeg.m_nSectionId = Hi_LoadBeamSeg.Section();

            beamSeg.m_dEcc = Hi_LoadBeamSeg.Ecc();

            Hi_LoadBeamSeg.PointJT1(p1);
            Hi_LoadBeamSeg.PointJT2(p2);
            // IsArc is queried directly rather than stored. PointC is read only for arc beams, so
            // it is never called for a straight beam.
            if (Hi_LoadBeamSeg.IsArc())
            {
                //vector mi arc from three points
                Mi_Arc TempArc = new Mi_Arc();
                TempArc.EndPoint1 = new Mi_XYZ(p1[0], p1[1], p1[2]);
                TempArc.EndPoint2 = new Mi_XYZ(p2[0], p2[1], p2[2]);
                Hi_LoadBeamSeg.PointC(pa);
                TempArc.EndPointC = new Mi_XYZ(pa[0], pa[1], pa[2]);

                beamSeg.m_Curve = new Mi_Arc();
                beamSeg.m_Curve = TempArc;
            }
            else
            {
                //vector mi line from two points
                Mi_Line TempLine = new Mi_Line();
                TempLine.EndPoint1 = new Mi_XYZ(p1[0], p1[1], p1[2]);
                TempLine.EndPoint2 = new Mi_XYZ(p2[0], p2[1], p2[2]);
                beamSeg.m_Curve = TempLine;
            }
            beamSeg.m_Hiddf1 = Hi_LoadBeamSeg.HDiff1();
            beamSeg.m_Hiddf2 = Hi_LoadBeamSeg.HDiff2();
            // The calculation settings and then the force and reinforcement arrays are read after
            // the geometry, through the two helpers below, which touch only this beam's own
            // fields.
            beamSeg.ReadCalcInfo();
            beamSeg.ReadForce();
            return beamSeg;
        }

        /// <summary>
        /// Copies scalar settings in one pass; none of them is checked or derived.
        /// </summary>
        private void ReadCalcInfo()
        {
            m_GradeConcrete = Hi_LoadBeamSeg.GradeConcrete();
            m_GradeSeismic = Hi_LoadBeamSeg.GradeSeismic();

            m_IsHinging1 = Hi_LoadBeamSeg.IsHinging1();
            m_IsHinging2 = Hi_LoadBeamSeg.IsHinging2();
            m_IsSliding1 = Hi_LoadBeamSeg.IsSliding1();
            m_IsSliding2 = Hi_LoadBeamSeg.IsSliding2();

            m_StiffCoef = Hi_LoadBeamSeg.StiffCoef();
            m_TorsionCoef = Hi_LoadBeamSeg.TorsionCoef();
            m_MAdjustCoef = Hi_LoadBeamSeg.MAdjustCoef();
            m_NumGapLL = Hi_LoadBeamSeg.NumGapLL();
        }

        /// <summary>
        /// Each array is filled in place, so its reference never changes after construction.
        /// </summary>
        private void ReadForce()
        {
            Hi_LoadBeamSeg.ForceDead(m_ForceDead);
            Hi_LoadBeamSeg.ForceLive(m_ForceLive);
            Hi_LoadBeamSeg.ForceTop(m_ForceTop);
            Hi_LoadBeamSeg.ForceBtm(m_ForceBtm);
            Hi_LoadBeamSeg.ForceV(m_ForceV);

            Hi_LoadBeamSeg.AsTop(m_AsTop);
            Hi_LoadBeamSeg.AsBtm(m_AsBtm);
            Hi_LoadBeamSeg.Asv(m_Asv);
            Hi_LoadBeamSeg.AsvT1(m_AsvT1);
            Hi_LoadBeamSeg.AsTorsion(m_AsTorsion);
            Hi_LoadBeamSeg.AsTtCalc(m_AsTtCalc);

            Hi_LoadBeamSeg.MergedAsTop(m_MergedAsTop);
            Hi_LoadBeamSeg.MergedAsBtm(m_MergedAsBtm);
            Hi_LoadBeamSeg.MergedAsv(m_MergedAsv);
            Hi_LoadBeamSeg.MergedAsvT1(m_MergedAsvT1);
            Hi_LoadBeamSeg.MergedAsTorsion(m_MergedAsTorsion);
            Hi_LoadBeamSeg.MergedAsTtCalc(m_MergedAsTtCalc);

            Hi_LoadBeamSeg.MergedDsnTopM(m_MergedDsnTopM);
            Hi_LoadBeamSeg.MergedDsnBtmM(m_MergedDsnBtmM);
            Hi_LoadBeamSeg.MergedDsnHoopV(m_MergedDsnHoopV);
        }

        public bool IsSub { get { return this.m_bIsSub; } }
        public double Ecc { get { return this.m_dEcc; } }

        /// <summary>
        /// Calculation values are exposed as methods rather than properties, and each returns what
        /// ReadCalcInfo stored during loading.
        /// </summary>
        public string GradeConcrete() { return m_GradeConcrete; }
        public int GradeSeismic() { return m_GradeSeismic; }

        public bool IsHinging1() { return m_IsHinging1; }
        public bool IsHinging2() { return m_IsHinging2; }
        public bool IsSliding1() { return m_IsSliding1; }
        public bool IsSliding2() { return m_IsSliding2; }

        public double StiffCoef() { return m_StiffCoef; }
        public double TorsionCoef() { return m_TorsionCoef; }
        public double MAdjustCoef() { return m_MAdjustCoef; }
        public double NumGapLL() { return m_NumGapLL; }

        /// <summary>
        /// These accessors return the internal arrays themselves, not copies, so a caller that
        /// writes into one changes the beam's stored data.
        /// </summary>
        public float[] ForceDead() { return m_ForceDead; }
        public float[] ForceLive() { return m_ForceLive; }
        public float[] ForceTop() { return m_ForceTop; }
        public float[] ForceBtm() { return m_ForceBtm; }
        public float[] ForceV() { return m_ForceV; }

        public float[] AsTop() { return m_AsTop; }
        public float[] AsBtm() { return m_AsBtm; }
        public float[] Asv() { return m_Asv; }
        public float[] AsvT1() { return m_AsvT1; }
        public float[] AsTorsion() { return m_AsTorsion; }
        public float[] AsTtCalc() { return m_AsTtCalc; }

        public float[] MergedAsTop() { return m_MergedAsTop; }
        public float[] MergedAsBtm() { return m_MergedAsBtm; }
        public float[] MergedAsv() { return m_MergedAsv; }
        public float[] MergedAsvT1() { return m_MergedAsvT1; }
        public float[] MergedAsTorsion() { return m_MergedAsTorsion; }
        public float[] MergedAsTtCalc() { return m_MergedAsTtCalc; }

        public float[] MergedDsnTopM() { return m_MergedDsnTopM; }
        public float[] MergedDsnBtmM() { return m_MergedDsnBtmM; }
        public float[] MergedDsnHoopV() { return m_MergedDsnHoopV; }
    }
}
