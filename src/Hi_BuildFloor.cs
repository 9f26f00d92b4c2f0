/*
 * Collects one floor's structural members (axes, beams, columns, braces, regular and cantilever
 * slabs, walls) from the RevitMiddle loaders into ID-keyed dictionaries, and answers lookups by
 * position, by ID and by geometric match. BdrFloorInfo is the full entry path: BuilderFloor loads
 * the floor record, then LoadModelInfo repositions Hi_LoadFloor on that floor and walks each
 * member kind. Each member is read by first pointing its kind's loader at (floor index, item
 * index) and then calling the matching static Load method, which reads from that loader, so the
 * two calls stay paired and in that order. The geometric finders compare an input curve with
 * stored member curves using elevation, parallel-offset, overlap and point-on-curve tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using RevitGeo;

using RevitMiddle;
namespace RevitData
{
    public class Hi_BuildFloor
    {
        /// <summary>
        /// Starts as an empty Hi_Floor until BuilderFloor replaces it; its Idx selects the floor
        /// for every later loader call.
        /// </summary>
        private Hi_Floor m_dFloor = new Hi_Floor();
        /// <summary>
        /// Each dictionary is keyed by member ID; the first member loaded with a given ID is kept
        /// and later ones are dropped. The Find*ByIndex methods count through these dictionaries'
        /// values.
        /// </summary>
        private Dictionary<int, Hi_AxisSeg> m_dAxis = new Dictionary<int, Hi_AxisSeg>();
        private Dictionary<int, Hi_BeamSeg> m_dBeams = new Dictionary<int, Hi_BeamSeg>();
        private Dictionary<int, Hi_BraceSeg> m_dBraces = new Dictionary<int, Hi_BraceSeg>();
        private Dictionary<int, Hi_ColumnSeg> m_dColumns = new Dictionary<int, Hi_ColumnSeg>();
        /// <summary>
        /// Shared by regular and cantilever slabs, so SlabSegNum counts both, and a cantilever slab
        /// whose ID matches an already stored slab is not kept.
        /// </summary>
        private Dictionary<int, Hi_SlabSeg> m_dSlabs = new Dictionary<int, Hi_SlabSeg>();
        private Dictionary<int, Hi_WallSeg> m_dWalls = new Dictionary<int, Hi_WallSeg>();
        public Hi_BuildFloor()
        {
        }

        /// <summary>
        /// Returns an empty builder rather than null when the floor cannot be loaded; such a
        /// builder has zero in every count and a default Hi_Floor. On success it loads misc info
        /// and then all members.
        /// </summary>
        public static Hi_BuildFloor BdrFloorInfo(int nFlrNo)
        {
            Hi_BuildFloor dBdrFlr = BuilderFloor(nFlrNo);
            if (dBdrFlr == null)
            {
                return new Hi_BuildFloor();
            }
            Hi_LoadFloor.LoadMiscInfo();
            dBdrFlr.LoadModelInfo();
            return dBdrFlr;
        }

        /// <summary>
        /// Returns null when Hi_LoadFloor.LoadFloor rejects the number; otherwise only the floor
        /// record is read and no members are loaded yet.
        /// </summary>
        public static Hi_BuildFloor BuilderFloor(int nFlrNo)
        {
            Hi_BuildFloor dBdrFlr = new Hi_BuildFloor();
            if (!Hi_LoadFloor.LoadFloor(nFlrNo))
            {
                return null;
            }
            dBdrFlr.m_dFloor = Hi_Floor.LoadFloor();
            return dBdrFlr;
        }
        /// <summary>
        /// Repositions Hi_LoadFloor on this floor's Idx and loads its full info before reading any
        /// member count; if that fails nothing is added. The body does in one pass what LoadFlrInfo
        /// followed by the single-kind Load*Info methods does, in the same kind order.
        /// </summary>
        public void LoadModelInfo()
        {
            if (!Hi_LoadFloor.LoadFloor(this.m_dFloor.Idx))
            {
                return;
            }
            // The Num* counts read below come from the floor state set here.
            Hi_LoadFloor.LoadFullInfo();

            //轴网初始化
            {
                int nTemp = Hi_LoadFloor.NumAxis();
                for (int i = 0; i < nTemp; i++)
                {
                    // Positions the axis loader on this floor and item; LoadAxisSeg on the next
                    // line reads from it, so these two calls must stay together and in this order.
                    Hi_LoadAxisSeg.LoadAxisSeg(this.m_dFloor.Idx, i);
                    Hi_AxisSeg hAxisSeg = Hi_AxisSeg.LoadAxisSeg();
                    // The back-reference is set before the duplicate check, so a dropped duplicate
                    // still points at this builder.
                    hAxisSeg.bdrFloor = this;
                    // When IDs repeat within a floor, the first is kept, so the stored count can
                    // end below nTemp.
                    if (!this.m_dAxis.ContainsKey(hAxisSeg.ID))
                    {
                        this.m_dAxis.Add(hAxisSeg.ID, hAxisSeg);
                    }
                }
            }
            //梁初始化
            {
                int nTemp = Hi_LoadFloor.NumBeamSeg();
                for (int j = 0; j < nTemp; j++)
                {
                    Hi_LoadBeamSeg.LoadBeamSeg(this.m_dFloor.Idx, j);
                    Hi_BeamSeg hBeamSeg = Hi_BeamSeg.LoadBeamSeg();
                    hBeamSeg.bdrFloor = this;
                    if (!this.m_dBeams.ContainsKey(hBeamSeg.ID))
                    {
                        this.m_dBeams.Add(hBeamSeg.ID, hBeamSeg);
                    }
                }
            }
            //柱初始化
            {
                int nTemp = Hi_LoadFloor.NumColSeg();
                for (int k = 0; k < nTemp; k++)
                {
                    Hi_LoadColumnSeg.LoadColSeg(this.m_dFloor.Idx, k);
                    Hi_ColumnSeg hColumnSeg = Hi_ColumnSeg.LoadColumnSeg();
                    hColumnSeg.bdrFloor = this;
                    if (!this.m_dColumns.ContainsKey(hColumnSeg.ID))
                    {
                        this.m_dColumns.Add(hColumnSeg.ID, hColumnSeg);
                    }
                }
            }
            //斜撑初始化
            {
                int nTemp = Hi_LoadFloor.NumBraceSeg();
                for (int l = 0; l < nTemp; l++)
                {
                    Hi_LoadBraceSeg.LoadBraceSeg(this.m_dFloor.Idx, l);
                    Hi_BraceSeg hBraceSeg = Hi_BraceSeg.LoadBraceSeg();
                    hBraceSeg.bdrFloor = this;
                    if (!this.m_dBraces.ContainsKey(hBraceSeg.ID))
                    {
                        this.m_dBraces.Add(hBraceSeg.ID, hBraceSeg);
                    }
                }
            }
            ////楼板初始化
            {
                int nTemp = Hi_LoadFloor.NumSlab();
                for (int m = 0; m < nTemp; m++)
                {
                    Hi_LoadSlabSeg.LoadSlabSeg(this.m_dFloor.Idx, m);
                    Hi_SlabSeg hSlab = Hi_SlabSeg.LoadSlabSeg();
                    hSlab.bdrFloor = this;
                    if (!this.m_dSlabs.ContainsKey(hSlab.ID))
                    {
                        this.m_dSlabs.Add(hSlab.ID, hSlab);
                    }
                }
            }
            ////悬挑板初始化
            {
                int nTemp = Hi_LoadFloor.NumCantiSlab();
                for (int m = 0; m < nTemp; m++)
                {
                    // Cantilever slabs are positioned by their own loader call but read with the
                    // same Hi_SlabSeg.LoadSlabSeg and stored alongside regular slabs.
                    Hi_LoadSlabSeg.LoadCantiSlabSeg(this.m_dFloor.Idx, m);
                    Hi_SlabSeg hSlab = Hi_SlabSeg.LoadSlabSeg();
                    hSlab.bdrFloor = this;
                    if (!this.m_dSlabs.ContainsKey(hSlab.ID))
                    {
                        this.m_dSlabs.Add(hSlab.ID, hSlab);
                    }
                }
            }
            //墙初始化
            {
                int nTemp = Hi_LoadFloor.NumWallSeg();
                for (int n = 0; n < nTemp; n++)
                {
                    Hi_LoadWallSeg.LoadWallSeg(this.m_dFloor.Idx, n);
                    Hi_WallSeg hSeg = Hi_WallSeg.LoadWallSeg();
                    hSeg.bdrFloor = this;
                    if (!this.m_dWalls.ContainsKey(hSeg.ID))
                    {
                        this.m_dWalls.Add(hSeg.ID, hSeg);
                    }
                }
            }
        }
        /// <summary>
        /// Only positions Hi_LoadFloor on this floor and loads its full info. The single-kind
        /// Load*Info methods below do not do this themselves and read counts from whatever floor
        /// Hi_LoadFloor holds, so this call comes first.
        /// </summary>
        public void LoadFlrInfo()
        {
            if (!Hi_LoadFloor.LoadFloor(this.m_dFloor.Idx))
            {
                return;
            }
            Hi_LoadFloor.LoadFullInfo();
        }
        /// <summary>
        /// Calling it again adds no duplicates, since IDs already stored are skipped; the same
        /// holds for the other Load*Info methods.
        /// </summary>
        public void LoadAxisInfo()
        {
            int nTemp = Hi_LoadFloor.NumAxis();
            for (int i = 0; i < nTemp; i++)
            {
                Hi_LoadAxisSeg.LoadAxisSeg(this.m_dFloor.Idx, i);
                Hi_AxisSeg hAxisSeg = Hi_AxisSeg.LoadAxisSeg();
                hAxisSeg.bdrFloor = this;
                if (!this.m_dAxis.ContainsKey(hAxisSeg.ID))
                {
                    this.m_dAxis.Add(hAxisSeg.ID, hAxisSeg);
                }
            }
        }
        public void LoadBeamInfo()
        {
            int nTemp = Hi_LoadFloor.NumBeamSeg();
            for (int j = 0; j < nTemp; j++)
            {
                Hi_LoadBeamSeg.LoadBeamSeg(this.m_dFloor.Idx, j);
                Hi_BeamSeg hBeamSeg = Hi_BeamSeg.LoadBeamSeg();
                hBeamSeg.bdrFloor = this;
                if (!this.m_dBeams.ContainsKey(hBeamSeg.ID))
                {
                    this.m_dBeams.Add(hBeamSeg.ID, hBeamSeg);
                }
            }
        }
        public void LoadColumnInfo()
        {
            int nTemp = Hi_LoadFloor.NumColSeg();
            for (int k = 0; k < nTemp; k++)
            {
                Hi_LoadColumnSeg.LoadColSeg(this.m_dFloor.Idx, k);
                Hi_ColumnSeg hColumnSeg = Hi_ColumnSeg.LoadColumnSeg();
                hColumnSeg.bdrFloor = this;
                if (!this.m_dColumns.ContainsKey(hColumnSeg.ID))
                {
                    this.m_dColumns.Add(hColumnSeg.ID, hColumnSeg);
                }
            }
        }
        public void LoadBraceInfo()
        {
            int nTemp = Hi_LoadFloor.NumBraceSeg();
            for (int l = 0; l < nTemp; l++)
            {
                Hi_LoadBraceSeg.LoadBraceSeg(this.m_dFloor.Idx, l);
                Hi_BraceSeg hBraceSeg = Hi_BraceSeg.LoadBraceSeg();
                hBraceSeg.bdrFloor = this;
                if (!this.m_dBraces.ContainsKey(hBraceSeg.ID))
                {
                    this.m_dBraces.Add(hBraceSeg.ID, hBraceSeg);
                }
            }
        }
        /// <summary>
        /// Loads regular slabs before cantilever slabs into one dictionary, so on an ID clash the
        /// regular slab is the one kept.
        /// </summary>
        public void LoadSlabInfo()
        {
            ////楼板初始化
            {
                int nTemp = Hi_LoadFloor.NumSlab();
                for (int m = 0; m < nTemp; m++)
                {
                    Hi_LoadSlabSeg.LoadSlabSeg(this.m_dFloor.Idx, m);
                    Hi_SlabSeg hSlab = Hi_SlabSeg.LoadSlabSeg();
                    hSlab.bdrFloor = this;
                    if (!this.m_dSlabs.ContainsKey(hSlab.ID))
                    {
                        this.m_dSlabs.Add(hSlab.ID, hSlab);
                    }
                }
            }
            ////悬挑板初始化
            {
                int nTemp = Hi_LoadFloor.NumCantiSlab();
                for (int m = 0; m < nTemp; m++)
                {
                    Hi_LoadSlabSeg.LoadCantiSlabSeg(this.m_dFloor.Idx, m);
                    Hi_SlabSeg hSlab = Hi_SlabSeg.LoadSlabSeg();
                    hSlab.bdrFloor = this;
                    if (!this.m_dSlabs.ContainsKey(hSlab.ID))
                    {
                        this.m_dSlabs.Add(hSlab.ID, hSlab);
                    }
                }
            }
        }
        public void LoadWallInfo()
        {
            int nTemp = Hi_LoadFloor.NumWallSeg();
            for (int n = 0; n < nTemp; n++)
            {
                Hi_LoadWallSeg.LoadWallSeg(this.m_dFloor.Idx, n);
                Hi_WallSeg hSeg = Hi_WallSeg.LoadWallSeg();
                hSeg.bdrFloor = this;
                if (!this.m_dWalls.ContainsKey(hSeg.ID))
                {
                    this.m_dWalls.Add(hSeg.ID, hSeg);
                }
            }
        }
        /// <summary>
        /// Returns the stored floor object itself, not a copy.
        /// </summary>
        public Hi_Floor FloorInfo()
        {
            return this.m_dFloor;
        }

        /// <summary>
        /// These counts are of unique IDs stored, which can be lower than the loader's Num* values.
        /// </summary>
        public int AxisSegNum()
        {
            return this.m_dAxis.Count;
        }

        public int BeamSegNum()
        {
            return this.m_dBeams.Count;
        }

        public int BraceSegNum()
        {
            return this.m_dBraces.Count;
        }

        public int ColumnSegNum()
        {
            return this.m_dColumns.Count;
        }

        public int SlabSegNum()
        {
            return this.m_dSlabs.Count;
        }

        public int WallSegNum()
        {
            return this.m_dWalls.Count;
        }

        /// <summary>
        /// Copies the dictionary values to a new list on every call and indexes into it, returning
        /// null for a negative index or one at or past the count; positions follow the dictionary's
        /// enumeration order. The other Find*ByIndex methods below work the same way.
        /// </summary>
        public Hi_AxisSeg FindAxisSegByIndex(int nIdx)
        {
            var allDataValues = this.m_dAxis.Values.ToList();
            if (nIdx > allDataValues.Count - 1 || nIdx < 0)
            {
                return null;
            }
            return allDataValues[nIdx];
        }

        public Hi_BeamSeg FindBeamSegByIndex(int nIdx)
        {
            var allDataValues = this.m_dBeams.Values.ToList();
            if (nIdx > allDataValues.Count - 1 || nIdx < 0)
            {
                return null;
            }
            return allDataValues[nIdx];
        }

        public Hi_BraceSeg FindBraceSegByIndex(int nIdx)
        {
            var allDataValues = this.m_dBraces.Values.ToList();
            if (nIdx > allDataValues.Count - 1 || nIdx < 0)
            {
                return null;
            }
            return allDataValues[nIdx];
        }

        public Hi_ColumnSeg FindColumnSegByIndex(int nIdx)
        {
            var allDataValues = this.m_dColumns.Values.ToList();
            if (nIdx > allDataValues.Count - 1 || nIdx < 0)
            {
                return null;
            }
            return allDataValues[nIdx];
        }

        public Hi_SlabSeg FindSlabSegByIndex(int nIdx)
        {
            var allDataValues = this.m_dSlabs.Values.ToList();
            if (nIdx > allDataValues.Count - 1 || nIdx < 0)
            {
                return null;
            }
            return allDataValues[nIdx];
        }

        public Hi_WallSeg FindWallSegByIndex(int nIdx)
        {
            var allDataValues = this.m_dWalls.Values.ToList();
            if (nIdx > allDataValues.Count - 1 || nIdx < 0)
            {
                return null;
            }
            return allDataValues[nIdx];
        }

        /// <summary>
        /// Returns null when no member with that ID was loaded; the other Find*ByID methods behave
        /// the same.
        /// </summary>
        public Hi_AxisSeg FindAxisSegByID(int nID)
        {
            if (this.m_dAxis.ContainsKey(nID))
            {
                return this.m_dAxis[nID];
            }
            return null;
        }

        public Hi_BeamSeg FindBeamSegByID(int nID)
        {
            if (this.m_dBeams.ContainsKey(nID))
            {
                return this.m_dBeams[nID];
            }
            return null;
        }

        public Hi_BraceSeg FindBraceSegByID(int nID)
        {
            if (this.m_dBraces.ContainsKey(nID))
            {
                return this.m_dBraces[nID];
            }
            return null;
        }

        public Hi_ColumnSeg FindColumnSegByID(int nID)
        {
            if (this.m_dColumns.ContainsKey(nID))
            {
                return this.m_dColumns[nID];
            }
            return null;
        }

        public Hi_SlabSeg FindSlabSegByID(int nID)
        {
            if (this.m_dSlabs.ContainsKey(nID))
            {
                return this.m_dSlabs[nID];
            }
            return null;
        }

        public Hi_WallSeg FindWallSegByID(int nID)
        {
            if (this.m_dWalls.ContainsKey(nID))
            {
                return this.m_dWalls[nID];
            }
            return null;
        }

        /// <summary>
        /// Returns the first beam, in dictionary order, whose curve matches inCurve in kind,
        /// elevation, parallel offset and overlap, or null if none does; dDevi bounds the allowed
        /// parallel offset.
        /// </summary>
        public Hi_BeamSeg FindBeamByGeo(Mi_Curve inCurve, double dDevi)
        {
            var allDataValues = this.m_dBeams.Values.ToList();
            for (int i = 0; i < allDataValues.Count; i++)
            {
                Hi_BeamSeg curBeam = allDataValues[i];
                Mi_Curve curCurve = curBeam.Curve;
                // Lines match only lines and arcs match only arcs.
                if (curCurve.IsArc != inCurve.IsArc)
                {
                    continue;
                }
                // Compares the beam's mean elevation with the input's mean Z: with LevelTop 3000
                // and Hiddf1 = Hiddf2 = -100 the beam sits at 2900, and an input with end Zs 2920
                // and 2880 averages 2900, a difference of 0, within the fixed limit of 50.
                double flrE = (curBeam.Hiddf1 + curBeam.Hiddf2) * 0.5 + this.m_dFloor.LevelTop;
                double eE = (inCurve.EndPoint1.Z + inCurve.EndPoint2.Z) * 0.5;
                if (Math.Abs(flrE - eE) > 50.0)
                {
                    continue;
                }
                // Called on the caller's curve for every candidate that gets this far, not once
                // before the loop.
                inCurve.AdjustTerminal(true);
                // For arcs the tolerance's A value becomes 5% of the input radius, for example 100
                // for a radius of 2000.
                Mi_Devi pt1Deviation = Mi_Devi.ModelDefault();
                if (inCurve.IsArc)
                {
                    Mi_Arc tmpArc = inCurve as Mi_Arc;
                    pt1Deviation.SetA(tmpArc.Radius * 0.05);
                }

                double dDeviation = 0;
                // IsParallelTo also returns the signed offset between the two curves in
                // dDeviation; its magnitude must not exceed dDevi.
                if (!inCurve.IsParallelTo(curCurve, pt1Deviation, ref dDeviation))
                {
                    continue;
                }
                if (Math.Abs(dDeviation) > dDevi)
                {
                    continue;
                }
                // The candidate curve is shifted by that offset, with the sign flipped for lines
                // and kept for arcs, then copied before the overlap test.
                int nOffGeneDime = inCurve.IsArc ? 1 : -1;
                Mi_Curve newCurve = curCurve.OffsetBy(dDeviation * nOffGeneDime).Copy();
                Mi_XYZ overPt1 = new Mi_XYZ();
                Mi_XYZ overPt2 = new Mi_XYZ();
                if (!inCurve.IsOverlapTo(newCurve, pt1Deviation, ref overPt1, ref overPt2))
                {
                    continue;
                }
                double dDis = overPt1.Distance2D(overPt2);
                // A candidate is dropped only when the overlap is shorter than half of both
                // curves: for a 6000 beam and a 2000 input, a 1500 overlap is under 3000 but not
                // under 1000, so the beam is kept.
                if (dDis < curCurve.Length() * 0.5 && dDis < inCurve.Length() * 0.5)
                {
                    continue;
                }
                return curBeam;
            }
            return null;
        }

        /// <summary>
        /// Applies the same tests as FindBeamByGeo but collects every matching beam; the list is
        /// empty when none match.
        /// </summary>
        public List<Hi_BeamSeg> FindBeamsByGeo(Mi_Curve inCurve, double dDevi)
        {
            var allDataValues = this.m_dBeams.Values.ToList();
            List<Hi_BeamSeg> retBeams = new List<Hi_BeamSeg>();
            for (int i = 0; i < allDataValues.Count; i++)
            {
                Hi_BeamSeg curBeam = allDataValues[i];
                Mi_Curve curCurve = curBeam.Curve;
                if (curCurve.IsArc != inCurve.IsArc)
                {
                    continue;
                }
                double flrE = (curBeam.Hiddf1 + curBeam.Hiddf2) * 0.5 + this.m_dFloor.LevelTop;
                double eE = (inCurve.EndPoint1.Z + inCurve.EndPoint2.Z) * 0.5;
                if (Math.Abs(flrE - eE) > 50.0)
                {
                    continue;
                }
                inCurve.AdjustTerminal(true);
                Mi_Devi pt1Deviation = Mi_Devi.ModelDefault();
                if (inCurve.IsArc)
                {
                    Mi_Arc tmpArc = inCurve as Mi_Arc;
                    pt1Deviation.SetA(tmpArc.Radius * 0.05);
                }

                double dDeviation = 0;
                if (!inCurve.IsParallelTo(curCurve, pt1Deviation, ref dDeviation))
                {
                    continue;
                }
                if (Math.Abs(dDeviation) > dDevi)
                {
                    continue;
                }
                int nOffGeneDime = inCurve.IsArc ? 1 : -1;
                Mi_Curve newCurve = curCurve.OffsetBy(dDeviation * nOffGeneDime).Copy();
                Mi_XYZ overPt1 = new Mi_XYZ();
                Mi_XYZ overPt2 = new Mi_XYZ();
                if (!inCurve.IsOverlapTo(newCurve, pt1Deviation, ref overPt1, ref overPt2))
                {
                    continue;
                }
                double dDis = overPt1.Distance2D(overPt2);
                if (dDis < curCurve.Length() * 0.5 && dDis < inCurve.Length() * 0.5)
                {
                    continue;
                }
                retBeams.Add(curBeam);
            }
            return retBeams;
        }

        /// <summary>
        /// Takes EndPoint1.Z as the input's bottom and EndPoint2.Z as its top. A column passes when
        /// the input top is at or above LevelBottom + Hiddf1, LevelTop + Hiddf2 is at or above the
        /// input bottom, and EndPoint1 lies within dDevi of the column's Point in plan; the first
        /// passing column is returned, or null.
        /// </summary>
        public Hi_ColumnSeg FindColumnByGeo(Mi_Line inCurve, double dDevi)
        {
            var allDataValues = this.m_dColumns.Values.ToList();
            double flrTopHgt = inCurve.EndPoint2.Z;
            double flrBottomHgt = inCurve.EndPoint1.Z;
            for (int i = 0; i < allDataValues.Count; i++)
            {
                Hi_ColumnSeg curCol = allDataValues[i];
                // With LevelBottom 0, LevelTop 3000 and both differences 0, hToTop is 0 and
                // hToBottom is 3000, so an input running from Z 0 to Z 3000 passes both height
                // tests.
                double hToTop = this.m_dFloor.LevelBottom + curCol.Hiddf1;
                double hToBottom = this.m_dFloor.LevelTop + curCol.Hiddf2;
                if (flrTopHgt < hToTop)
                {
                    continue;
                }
                if (hToBottom < flrBottomHgt)
                {
                    continue;
                }
                if (inCurve.EndPoint1.Distance2D(curCol.Point) > dDevi)
                {
                    continue;
                }
                return curCol;
            }
            return null;
        }

        /// <summary>
        /// Matches when the point at parameter 0.5 of either curve lies on the other curve in 3D
        /// within dDevi; no elevation or parallel test is made. Returns the first match, or null.
        /// </summary>
        public Hi_BraceSeg FindBraceByGeo(Mi_Line inCurve, double dDevi)
        {
            var allDataValues = this.m_dBraces.Values.ToList();
            double flrTopHgt = inCurve.EndPoint2.Z;
            double flrBottomHgt = inCurve.EndPoint1.Z;
            for (int i = 0; i < allDataValues.Count; i++)
            {
                Hi_BraceSeg curBrace = allDataValues[i];
                Mi_Curve curCurve = curBrace.Curve;
                if (inCurve.PtOn3D(curCurve.PointAt(0.5, 0), new Mi_Devi(dDevi)) || curCurve.PtOn3D(inCurve.PointAt(0.5, 0), new Mi_Devi(dDevi)))
                {
                    return curBrace;
                }
            }
            return null;
        }

        /// <summary>
        /// Uses the same tests as FindBeamByGeo except the elevation check, which walls skip; the
        /// first matching wall is returned, or null.
        /// </summary>
        public Hi_WallSeg FindWallByGeo(Mi_Curve inCurve, double dDevi)
        {
            var allDataValues = this.m_dWalls.Values.ToList();
            for (int i = 0; i < allDataValues.Count; i++)
            {
                Hi_WallSeg curWall = allDataValues[i];
                Mi_Curve curCurve = curWall.Curve;
                if (curCurve.IsArc != inCurve.IsArc)
                {
                    continue;
                }
                inCurve.AdjustTerminal(true);
                Mi_Devi pt1Deviation = Mi_Devi.ModelDefault();
                if (inCurve.IsArc)
                {
                    Mi_Arc tmpArc = inCurve as Mi_Arc;
                    pt1Deviation.SetA(tmpArc.Radius * 0.05);
                }

                double dDeviation = 0;
                if (!inCurve.IsParallelTo(curCurve, pt1Deviation, ref dDeviation))
                {
                    continue;
                }
                if (Math.Abs(dDeviation) > dDevi)
                {
                    continue;
                }
                int nOffGeneDime = inCurve.IsArc ? 1 : -1;
                Mi_Curve newCurve = curCurve.OffsetBy(dDeviation * nOffGeneDime).Copy();
                Mi_XYZ overPt1 = new Mi_XYZ();
                Mi_XYZ overPt2 = new Mi_XYZ();
                if (!inCurve.IsOverlapTo(newCurve, pt1Deviation, ref overPt1, ref overPt2))
                {
                    continue;
                }
                double dDis = overPt1.Distance2D(overPt2);
                if (dDis < curCurve.Length() * 0.5 && dDis < inCurve.Length() * 0.5)
                {
                    continue;
                }
                return curWall;
            }
            return null;
        }

        /// <summary>
        /// Collects every wall that passes the FindWallByGeo tests; the list is empty when none do.
        /// </summary>
        public List<Hi_WallSeg> FindWallsByGeo(Mi_Curve inCurve, double dDevi)
        {
            var allDataValues = this.m_dWalls.Values.ToList();
            List<Hi_WallSeg> retWalls = new List<Hi_WallSeg>();
            for (int i = 0; i < allDataValues.Count; i++)
            {
                Hi_WallSeg curWall = allDataValues[i];
                Mi_Curve curCurve = curWall.Curve;
                if (curCurve.IsArc != inCurve.IsArc)
                {
                    continue;
                }
                inCurve.AdjustTerminal(true);
                Mi_Devi pt1Deviation = Mi_Devi.ModelDefault();
                if (inCurve.IsArc)
                {
                    Mi_Arc tmpArc = inCurve as Mi_Arc;
                    pt1Deviation.SetA(tmpArc.Radius * 0.05);
                }

                double dDeviation = 0;
                if (!inCurve.IsParallelTo(curCurve, pt1Deviation, ref dDeviation))
                {
                    continue;
                }
                if (Math.Abs(dDeviation) > dDevi)
                {
                    continue;
                }
                int nOffGeneDime = inCurve.IsArc ? 1 : -1;
                Mi_Curve newCurve = curCurve.OffsetBy(dDeviation * nOffGeneDime).Copy();
                Mi_XYZ overPt1 = new Mi_XYZ();
                Mi_XYZ overPt2 = new Mi_XYZ();
                if (!inCurve.IsOverlapTo(newCurve, pt1Deviation, ref overPt1, ref overPt2))
                {
                    continue;
                }
                double dDis = overPt1.Distance2D(overPt2);
                if (dDis < curCurve.Length() * 0.5 && dDis < inCurve.Length() * 0.5)
                {
                    continue;
                }
                retWalls.Add(curWall);
            }
            return retWalls;
        }
    }
}
