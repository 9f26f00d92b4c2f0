// STAND-IN for the host program's member loaders of a floor: Load*Seg(flrIdx, i) selects member i of
// floors[flrIdx] in the "model" section (Hi_ModelSection) and the getters read it. Point buffers take
// X, Y, Z (axes X, Y); an arc's third point is its centre.

namespace RevitMiddle
{
    public static class Hi_LoadAxisSeg
    {
        private static Hi_ModelAxis m_Cur;
        private static int m_nIdx;

        public static void LoadAxisSeg(int nFlrIdx, int i)
        {
            m_Cur = Hi_ModelSection.Get().floors[nFlrIdx].axes[i];
            m_nIdx = i;
        }

        public static int ID() { return m_Cur.id; }
        public static int Idx() { return m_nIdx; }
        public static string Name() { return m_Cur.name; }
        public static int IsArc() { return m_Cur.isArc; }
        public static void PointJT1(double[] buf) { Hi_ModelSection.Fill(m_Cur.p1, buf); }
        public static void PointJT2(double[] buf) { Hi_ModelSection.Fill(m_Cur.p2, buf); }
        public static void PointC(double[] buf) { Hi_ModelSection.Fill(m_Cur.pc, buf); }
    }

    public static class Hi_LoadBeamSeg
    {
        private static Hi_ModelBeam m_Cur;
        private static int m_nIdx;

        public static void LoadBeamSeg(int nFlrIdx, int i)
        {
            m_Cur = Hi_ModelSection.Get().floors[nFlrIdx].beams[i];
            m_nIdx = i;
        }

        public static int Idx() { return m_nIdx; }
        public static int ID() { return m_Cur.id; }
        public static int Material() { return m_Cur.material; }
        public static int Section() { return m_Cur.sectId; }
        public static bool IsSub() { return m_Cur.isSub; }
        public static bool IsArc() { return m_Cur.isArc; }
        public static double Ecc() { return m_Cur.ecc; }
        public static double HDiff1() { return m_Cur.hDiff1; }
        public static double HDiff2() { return m_Cur.hDiff2; }
        public static void PointJT1(double[] buf) { Hi_ModelSection.Fill(m_Cur.p1, buf); }
        public static void PointJT2(double[] buf) { Hi_ModelSection.Fill(m_Cur.p2, buf); }
        public static void PointC(double[] buf) { Hi_ModelSection.Fill(m_Cur.pc, buf); }
        public static string GradeConcrete() { return m_Cur.gradeConcrete; }
        public static int GradeSeismic() { return m_Cur.gradeSeismic; }
        public static bool IsHinging1() { return m_Cur.isHinging1; }
        public static bool IsHinging2() { return m_Cur.isHinging2; }
        public static bool IsSliding1() { return m_Cur.isSliding1; }
        public static bool IsSliding2() { return m_Cur.isSliding2; }
        public static double StiffCoef() { return m_Cur.stiffCoef; }
        public static double TorsionCoef() { return m_Cur.torsionCoef; }
        public static double MAdjustCoef() { return m_Cur.mAdjustCoef; }
        public static double NumGapLL() { return m_Cur.numGapLL; }

        /// <summary>copies the selected beam's result array strKey into buf</summary>
        private static void Result(string strKey, float[] buf)
        {
            float[] src;
            if (m_Cur.results.TryGetValue(strKey, out src))
            {
                Hi_ModelSection.Fill(src, buf);
            }
        }

        public static void ForceDead(float[] buf) { Result("forceDead", buf); }
        public static void ForceLive(float[] buf) { Result("forceLive", buf); }
        public static void ForceTop(float[] buf) { Result("forceTop", buf); }
        public static void ForceBtm(float[] buf) { Result("forceBtm", buf); }
        public static void ForceV(float[] buf) { Result("forceV", buf); }
        public static void AsTop(float[] buf) { Result("asTop", buf); }
        public static void AsBtm(float[] buf) { Result("asBtm", buf); }
        public static void Asv(float[] buf) { Result("asv", buf); }
        public static void AsvT1(float[] buf) { Result("asvT1", buf); }
        public static void AsTorsion(float[] buf) { Result("asTorsion", buf); }
        public static void AsTtCalc(float[] buf) { Result("asTtCalc", buf); }
        public static void MergedAsTop(float[] buf) { Result("mergedAsTop", buf); }
        public static void MergedAsBtm(float[] buf) { Result("mergedAsBtm", buf); }
        public static void MergedAsv(float[] buf) { Result("mergedAsv", buf); }
        public static void MergedAsvT1(float[] buf) { Result("mergedAsvT1", buf); }
        public static void MergedAsTorsion(float[] buf) { Result("mergedAsTorsion", buf); }
        public static void MergedAsTtCalc(float[] buf) { Result("mergedAsTtCalc", buf); }
        public static void MergedDsnTopM(float[] buf) { Result("mergedDsnTopM", buf); }
        public static void MergedDsnBtmM(float[] buf) { Result("mergedDsnBtmM", buf); }
        public static void MergedDsnHoopV(float[] buf) { Result("mergedDsnHoopV", buf); }
    }

    public static class Hi_LoadColumnSeg
    {
        private static Hi_ModelColumn m_Cur;
        private static int m_nIdx;
        private static int m_nFlrId;

        public static void LoadColSeg(int nFlrIdx, int i)
        {
            Hi_ModelFloor flr = Hi_ModelSection.Get().floors[nFlrIdx];
            m_Cur = flr.columns[i];
            m_nIdx = i;
            m_nFlrId = flr.id;
        }

        public static int FlrID() { return m_nFlrId; }
        public static int ID() { return m_Cur.id; }
        public static int Idx() { return m_nIdx; }
        public static int Material() { return m_Cur.material; }
        public static int Section() { return m_Cur.sectId; }
        public static double HDiffBottom() { return m_Cur.hDiffBottom; }
        public static double HDiffTop() { return m_Cur.hDiffTop; }
        public static double Rotation() { return m_Cur.rotation; }
        public static void PointAnchor(double[] buf) { Hi_ModelSection.Fill(m_Cur.p, buf); }
    }

    public static class Hi_LoadBraceSeg
    {
        private static Hi_ModelBrace m_Cur;
        private static int m_nIdx;

        public static void LoadBraceSeg(int nFlrIdx, int i)
        {
            m_Cur = Hi_ModelSection.Get().floors[nFlrIdx].braces[i];
            m_nIdx = i;
        }

        public static int ID() { return m_Cur.id; }
        public static int Idx() { return m_nIdx; }
        public static int Material() { return m_Cur.material; }
        public static int Section() { return m_Cur.sectId; }
        public static double HDiff1() { return m_Cur.hDiff1; }
        public static double HDiff2() { return m_Cur.hDiff2; }
        public static void PointAnchor1(double[] buf) { Hi_ModelSection.Fill(m_Cur.p1, buf); }
        public static void PointAnchor2(double[] buf) { Hi_ModelSection.Fill(m_Cur.p2, buf); }
    }

    public static class Hi_LoadWallSeg
    {
        private static Hi_ModelWall m_Cur;
        private static int m_nIdx;

        public static void LoadWallSeg(int nFlrIdx, int i)
        {
            m_Cur = Hi_ModelSection.Get().floors[nFlrIdx].walls[i];
            m_nIdx = i;
        }

        public static int ID() { return m_Cur.id; }
        public static int Idx() { return m_nIdx; }
        public static int SectID() { return m_Cur.sectId; }
        public static bool IsArc() { return m_Cur.isArc; }

        /// <summary>the thickness of the wall's section (wallThicks by ID), 0 when there is none</summary>
        public static int Thinkness()
        {
            Hi_ModelDef def = Hi_ModelSection.Get().wallThicks.Find(e => e.id == m_Cur.sectId);
            return def == null ? 0 : (int)def.b;
        }

        public static void PointJT1(double[] buf) { Hi_ModelSection.Fill(m_Cur.p1, buf); }
        public static void PointJT2(double[] buf) { Hi_ModelSection.Fill(m_Cur.p2, buf); }
        public static void PointC(double[] buf) { Hi_ModelSection.Fill(m_Cur.pc, buf); }
        public static double HDiffB() { return m_Cur.hDiffB; }
        public static double HDiffT1() { return m_Cur.hDiffT1; }
        public static double HDiffT2() { return m_Cur.hDiffT2; }
        public static bool HasHole() { return m_Cur.hole != null; }
        public static int HoleDef() { return m_Cur.hole.def; }
        public static double HoleHeight() { return m_Cur.hole.height; }
        public static double HoleWidth() { return m_Cur.hole.width; }
        public static double HoleXLeft() { return m_Cur.hole.xLeft; }
        public static double HoleXRight() { return m_Cur.hole.xRight; }
        public static double HoleYBottom() { return m_Cur.hole.yBottom; }
        public static double HoleYTop() { return m_Cur.hole.yTop; }
    }

    public static class Hi_LoadSlabSeg
    {
        private static Hi_ModelSlab m_Cur;
        private static int m_nIdx;
        private static bool m_bCanti;

        public static void LoadSlabSeg(int nFlrIdx, int i)
        {
            m_Cur = Hi_ModelSection.Get().floors[nFlrIdx].slabs[i];
            m_nIdx = i;
            m_bCanti = false;
        }

        public static void LoadCantiSlabSeg(int nFlrIdx, int i)
        {
            m_Cur = Hi_ModelSection.Get().floors[nFlrIdx].cantiSlabs[i];
            m_nIdx = i;
            m_bCanti = true;
        }

        public static int ID() { return m_Cur.id; }
        public static int Idx() { return m_nIdx; }
        public static double Thinkness() { return m_Cur.thickness; }
        public static double EccZ() { return m_Cur.eccZ; }
        public static bool IsCantiSlab() { return m_bCanti; }
        public static bool IsSloped() { return m_Cur.isSloped; }
        public static bool IsRoomHole() { return m_Cur.isRoomHole; }
        public static void VectorNormal(double[] buf) { Hi_ModelSection.Fill(m_Cur.normal, buf); }
        public static int EdgeCount() { return m_Cur.edges.Count; }
        public static int EdgeInCount() { return m_Cur.edgesIn.Count; }
        public static int EdgeOutCount() { return m_Cur.edgesOut.Count; }

        public static void BoundaryPlan(int i, ref bool bIsArc, double[] p1, double[] p2, double[] pc)
        {
            Edge(m_Cur.edges[i], ref bIsArc, p1, p2, pc);
        }

        public static void BoundaryPlanIn(int i, ref bool bIsArc, double[] p1, double[] p2, double[] pc)
        {
            Edge(m_Cur.edgesIn[i], ref bIsArc, p1, p2, pc);
        }

        public static void BoundaryPlanOut(int i, ref bool bIsArc, double[] p1, double[] p2, double[] pc)
        {
            Edge(m_Cur.edgesOut[i], ref bIsArc, p1, p2, pc);
        }

        /// <summary>an edge is an arc when it has a centre</summary>
        private static void Edge(Hi_ModelEdge e, ref bool bIsArc, double[] p1, double[] p2, double[] pc)
        {
            bIsArc = e.pc != null;
            Hi_ModelSection.Fill(e.p1, p1);
            Hi_ModelSection.Fill(e.p2, p2);
            Hi_ModelSection.Fill(e.pc, pc);
        }

        public static void EdgeEcc(int i, ref double dEcc) { dEcc = m_Cur.edges[i].ecc; }
        public static int HolesNum() { return m_Cur.holes.Count; }
        public static int HolesKind(int i) { return m_Cur.holes[i].kind; }

        public static void BoundaryPlanRec(int i, double[] p1, double[] p2, double[] p3, double[] p4)
        {
            double[][] p = m_Cur.holes[i].p;
            Hi_ModelSection.Fill(p[0], p1);
            Hi_ModelSection.Fill(p[1], p2);
            Hi_ModelSection.Fill(p[2], p3);
            Hi_ModelSection.Fill(p[3], p4);
        }

        public static void BoundaryPlanArc(int i, double[] pc, ref double dRadius)
        {
            Hi_ModelSection.Fill(m_Cur.holes[i].c, pc);
            dRadius = m_Cur.holes[i].r;
        }
    }
}
