/*
 * Reads one standard floor's structural elements from external loader calls into typed lists and
 * serves them back by count, index, number, ID or geometry. The static Create registers a new
 * standard floor definition and returns its ID. An instance is filled by LoadData, which first
 * resolves the floor's ID, passes the floor number to yjkRedlyr, and then runs each Load method in
 * a fixed order. Every Load method clears its list, asks for a count, and builds one object per
 * item, setting this floor as its owner before the object reads its own data. Before LoadData
 * runs, the lists are empty, so counts are zero and ID lookups return null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RevitGeo;
using RevitMiddle;

namespace RevitData
{
    /// <summary>
    /// Derives from Hi_CadEntity, whose inherited m_No and m_ID fields carry the floor number and
    /// the floor ID that LoadData uses.
    /// </summary>
    public class Hi_CadStdFloor : Hi_CadEntity
    {
        /// <summary>
        /// This floor owns each of the lists below, and LoadData rebuilds them rather than merging
        /// into them.
        /// </summary>
        private List<Hi_CadPoint> m_Point = new List<Hi_CadPoint>();
        private List<Hi_CadGrid> m_Grid = new List<Hi_CadGrid>();
        private List<Hi_CadAxis> m_Axis = new List<Hi_CadAxis>();
        private List<Hi_CadBeam> m_Beam = new List<Hi_CadBeam>();
        private List<Hi_CadSubBeam> m_SubBeam = new List<Hi_CadSubBeam>();
        private List<Hi_CadColumn> m_Column = new List<Hi_CadColumn>();
        private List<Hi_CadBrace> m_Brace = new List<Hi_CadBrace>();
        private List<Hi_CadWall> m_Wall = new List<Hi_CadWall>();
        private List<Hi_CadFillWall> m_FillWall = new List<Hi_CadFillWall>();
        /// <summary>
        /// Holds the same element type as m_FillWall: LoadFillWall puts items with FillDef 1 here
        /// and items with FillDef 0 there, so the two lists never share an item.
        /// </summary>
        private List<Hi_CadFillWall> m_GeWall = new List<Hi_CadFillWall>();
        private List<Hi_CadWallHole> m_WallHole = new List<Hi_CadWallHole>();
        private List<Hi_CadSlab> m_Slab = new List<Hi_CadSlab>();
        private List<Hi_CadSlabHole> m_SlabHole = new List<Hi_CadSlabHole>();
        private List<Hi_CadCantiSlab> m_CantiSlab = new List<Hi_CadCantiSlab>();
        private List<Hi_CadStair> m_Stair = new List<Hi_CadStair>();

        /// <summary>
        /// Stores only the floor number; nothing is read until LoadData is called.
        /// </summary>
        public Hi_CadStdFloor(int nFlrNo)
        {
            m_No = nFlrNo;
        }
        /// <summary>
        /// Reads the current maximum ID into nId, registers a definition under that same nId with
        /// nHeight and a fixed 30-slot integer table, and returns nId unchanged; the value is not
        /// incremented here.
        /// </summary>
        public static int Create(int nHeight)
        {
            int nId = 0;
            Hi_LoadYJKCad.yjkGetCurrentMaxId(ref nId);
            var arData = new int[30];
            arData[0] = 9999;
            arData[1] = 100;
            arData[2] = 300;
            arData[3] = 15;
            arData[4] = 300;
            arData[5] = 300;
            arData[6] = 300;
            arData[7] = 3;
            arData[8] = 3;
            arData[9] = 50;
            arData[10] = 100;
            arData[11] = 200;
            arData[12] = 3;
            arData[13] = 0;
            arData[14] = 9999;
            arData[15] = 250;
            arData[16] = 3;
            arData[17] = 3;
            arData[18] = 1;
            arData[19] = 1;
            arData[20] = 2;
            arData[21] = 235;
            // Slot 22 repeats slot 3, so editing slot 3 changes both.
            arData[22] = arData[3];
            arData[23] = 1;
            Hi_LoadYJKCad.yjkAddBzcDef(nId, nHeight, arData, 1);

            return nId;
        }
        public void LoadData()
        {
            // Resolves this floor's ID from its number into m_ID before any element is read.
            Hi_LoadYJKCad.yjkGetBzcId(m_No, ref m_ID);
            // The count and load calls that follow take no floor number, and this is the only call
            // here that passes m_No, so it has to stay ahead of them.
            Hi_LoadYJKCad.yjkRedlyr(m_No);
            // Each load below clears its list first, so calling LoadData again replaces elements
            // instead of duplicating them.
            LoadPoint();
            LoadAxis();
            LoadGrid();
            LoadBeam();
            LoadSubBeam();
            LoadColumn();
            LoadBrace();
            LoadWall();
            LoadFillWall();
            LoadWallHole();
            LoadSlab();
            LoadSlabHole();
            LoadCantiSlab();
            LoadStair();
        }

        private void LoadPoint()
        {
            m_Point.Clear();

            int npt = Hi_LoadYJKCad.yjkGetNjd();
            // Points are numbered 1 to npt, so m_Point[k] holds point k+1; PointByNo relies on
            // this layout.
            for (int i = 1; i < npt + 1; i++)
            {
                Hi_CadPoint pt = new Hi_CadPoint(i);
                pt.SetOwner(this);
                pt.bdrCadPoint();
                m_Point.Add(pt);
            }
        }
        private void LoadAxis()
        {
            m_Axis.Clear();

            int naxis = Hi_LoadYJKCad.yjkGetNzx();
            // Axes are also numbered from 1, which matches the nNo - 1 index in AxisByNo.
            for (int i = 1; i < naxis + 1; i++)
            {
                Hi_CadAxis axis = new Hi_CadAxis(i);
                axis.SetOwner(this);
                axis.bdrCadAxis();
                m_Axis.Add(axis);
            }
        }
        private void LoadGrid()
        {
            m_Grid.Clear();

            int nnet = Hi_LoadYJKCad.yjkGetNwg();
            // Grids are numbered from 1 as well; a count of zero leaves the list empty.
            for (int i = 1; i < nnet + 1; i++)
            {
                Hi_CadGrid grid = new Hi_CadGrid(i);
                grid.SetOwner(this);
                grid.bdrCadGrid();
                m_Grid.Add(grid);
            }
        }
        private void LoadBeam()
        {
            m_Beam.Clear();

            int nbeam = Hi_LoadYJKCad.yjkGetNBeam();
            // Unlike points, axes and grids, beams are indexed from 0.
            for (int i = 0; i < nbeam; i++)
            {
                Hi_CadBeam Beam = new Hi_CadBeam(i);
                Beam.SetOwner(this);
                Beam.bdrCadBeam();
                m_Beam.Add(Beam);
            }
        }
        private void LoadSubBeam()
        {
            m_SubBeam.Clear();

            // Sub-beams, columns, braces, walls and the remaining element kinds are all indexed
            // from 0, like beams.
            int nSubBeam = Hi_LoadYJKCad.yjkGetNCilg();
            for (int i = 0; i < nSubBeam; i++)
            {
                Hi_CadSubBeam SubBeam = new Hi_CadSubBeam(i);
                SubBeam.SetOwner(this);
                SubBeam.bdrSubBeam();
                m_SubBeam.Add(SubBeam);
            }
        }
        private void LoadColumn()
        {
            m_Column.Clear();

            int nColumn = Hi_LoadYJKCad.yjkGetNColm();
            for (int i = 0; i < nColumn; i++)
            {
                Hi_CadColumn Column = new Hi_CadColumn(i);
                Column.SetOwner(this);
                Column.bdrCadColumn();
                m_Column.Add(Column);
            }
        }
        private void LoadBrace()
        {
            m_Brace.Clear();

            int nBrace = Hi_LoadYJKCad.yjkGetNCl3d();
            for (int i = 0; i < nBrace; i++)
            {
                Hi_CadBrace Brace = new Hi_CadBrace(i);
                Brace.SetOwner(this);
                Brace.bdrCadBrace();
                m_Brace.Add(Brace);
            }
        }
        private void LoadWall()
        {
            m_Wall.Clear();

            int nWall = Hi_LoadYJKCad.yjkGetNWall();
            for (int i = 0; i < nWall; i++)
            {
                Hi_CadWall Wall = new Hi_CadWall(i);
                Wall.SetOwner(this);
                Wall.bdrCadWall();
                m_Wall.Add(Wall);
            }
        }
        private void LoadFillWall()
        {
            m_FillWall.Clear();
            m_GeWall.Clear();
            // All fill walls share one count; the FillDef test below decides which list each one
            // joins.
            int nWall = Hi_LoadYJKCad.yjkGetNFillWall();
            for (int i = 0; i < nWall; i++)
            {
                Hi_CadFillWall Wall = new Hi_CadFillWall(i);
                Wall.SetOwner(this);
                Wall.bdrCadFillWall();

                // 0填充墙,1玻璃幕墙
                if (Wall.FillDef == 0)
                {
                    m_FillWall.Add(Wall);
                }
                else if (Wall.FillDef == 1)
                {
                    m_GeWall.Add(Wall);
                }
            }
        }
        private void LoadWallHole()
        {
            m_WallHole.Clear();

            int nWndr = Hi_LoadYJKCad.yjkGetNWndr();
            for (int i = 0; i < nWndr; i++)
            {
                Hi_CadWallHole WallHole = new Hi_CadWallHole(i);
                WallHole.SetOwner(this);
                WallHole.bdrCadWallHole();
                m_WallHole.Add(WallHole);
            }
        }
        private void LoadSlab()
        {
            m_Slab.Clear();

            int nslab = Hi_LoadYJKCad.yjkGetRoomCnt();
            for (int i = 0; i < nslab; i++)
            {
                Hi_CadSlab slab = new Hi_CadSlab(i);
                slab.SetOwner(this);
                // Rooms whose read returns false are dropped, so list positions can differ from
                // room numbers. For example, if rooms 0, 1 and 2 are read and room 1 is dropped,
                // SlabByIdx(1) returns the object built from room 2.
                if (slab.bdrCadSlab() == true)
                {
                    m_Slab.Add(slab);
                }
            }
        }
        private void LoadSlabHole()
        {
            m_SlabHole.Clear();

            int nhole = Hi_LoadYJKCad.yjkGetNHole();
            for (int i = 0; i < nhole; i++)
            {
                Hi_CadSlabHole hole = new Hi_CadSlabHole(i);
                hole.SetOwner(this);
                // An exception while reading one hole skips only that hole and the loop continues,
                // so SlabHoleNum can be lower than the count and later holes shift down in index.
                try
                {
                    hole.bdrCadSlabHole();
                }
                catch (Exception)
                {
                    continue;
                }
                m_SlabHole.Add(hole);
            }
        }
        private void LoadCantiSlab()
        {
            m_CantiSlab.Clear();

            int ncantislab = Hi_LoadYJKCad.yjkGetNPlao();
            for (int i = 0; i < ncantislab; i++)
            {
                Hi_CadCantiSlab cantiSlab = new Hi_CadCantiSlab(i);
                cantiSlab.SetOwner(this);
                cantiSlab.bdrCadCantiSlab();
                m_CantiSlab.Add(cantiSlab);
            }
        }
        private void LoadStair()
        {
            m_Stair.Clear();

            int nStair = 0;
            // The stair count comes from a separate library call instead of the loader used for
            // the other elements.
            YJKDatadll.Hi_YJKDatadll.Hi_yjkStairNum(ref nStair);
            for (int i = 0; i < nStair; i++)
            {
                Hi_CadStair stair = new Hi_CadStair(i);
                stair.SetOwner(this);
                stair.bdrCadStair();
                m_Stair.Add(stair);
            }
        }

        public int PointNum()
        {
            return m_Point.Count;
        }
        public Hi_CadPoint PointByIdx(int nIdx)
        {
            // Zero-based; an index outside 0 to PointNum - 1 makes the List indexer throw.
            return m_Point[nIdx];
        }
        public Hi_CadPoint PointByNo(int nNo)
        {
            // nNo counts from 1 and is not range-checked, so 0 or a value above PointNum throws.
            return m_Point[nNo - 1];
        }
        public Hi_CadPoint PointByID(int nID)
        {
            // Linear search. If several points share an ID, the first one loaded is returned; if
            // none matches, the result is null.
            var arList = m_Point.Where(q => q.ID == nID);
            if (arList.Count() == 0)
            {
                return null;
            }
            if (arList.Count() > 0)
            {
                return arList.First();
            }
            return null;
        }
        public int GridNum()
        {
            return m_Grid.Count;
        }
        public Hi_CadGrid GridByIdx(int nIdx)
        {
            return m_Grid[nIdx];
        }
        public Hi_CadGrid GridByID(int nID)
        {
            // Same first-match search as PointByID, over grids.
            var arList = m_Grid.Where(q => q.ID == nID);
            if (arList.Count() == 0)
            {
                return null;
            }
            if (arList.Count() > 0)
            {
                return arList.First();
            }
            return null;
        }
        public int AxisNum()
        {
            return m_Axis.Count;
        }
        public Hi_CadAxis AxisByIdx(int nIdx)
        {
            return m_Axis[nIdx];
        }
        public Hi_CadAxis AxisByNo(int nNo)
        {
            // Unlike PointByNo, an empty list or an nNo above AxisNum returns null instead of
            // throwing.
            if (m_Axis.Count == 0)
                return null;

            if (m_Axis.Count < nNo)
                return null;

            return m_Axis[nNo - 1];
        }
        public Hi_CadAxis AxisByID(int nID)
        {
            // Same first-match search as PointByID, over axes.
            var arList = m_Axis.Where(q => q.ID == nID);
            if (arList.Count() == 0)
            {
                return null;
            }
            if (arList.Count() > 0)
            {
                return arList.First();
            }
            return null;
        }
        public int BeamNum()
        {
            return m_Beam.Count;
        }
        public Hi_CadBeam BeamByIdx(int nIdx)
        {
            return m_Beam[nIdx];
        }
        public Hi_CadBeam BeamByID(int nID)
        {
            // Same first-match search as PointByID, over beams.
            var arList = m_Beam.Where(q => q.ID == nID);
            if (arList.Count() == 0)
            {
                return null;
            }
            if (arList.Count() > 0)
            {
                return arList.First();
            }
            return null;
        }
        /// <summary>
        /// The first beam whose grid curve is parallel to inCurve within dDevi and overlaps at least
        /// half of either length (the tests of Hi_BuildFloor.FindBeamByGeo, without the elevation);
        /// null when none does.
        /// </summary>
        public Hi_CadBeam BeamByGeo(Mi_Curve inCurve, double dDevi = 500)
        {
            // The curve is normalised before any comparison, so the parallel and overlap tests
            // work on its adjusted ends.
            inCurve.AdjustTerminal(true);
            Mi_Devi devi = Mi_Devi.ModelDefault();
            if (inCurve.IsArc)
                devi.SetA((inCurve as Mi_Arc).Radius * 0.05);
            // Beams are tried in load order, so the first beam that passes is returned, even when
            // a later one lies closer.
            foreach (Hi_CadBeam beam in m_Beam)
            {
                Mi_Curve curCurve = beam.Grid.Curve;
                // A line never matches an arc, and an arc never matches a line.
                if (curCurve.IsArc != inCurve.IsArc)
                    continue;
                double dDeviation = 0;
                // dDeviation is the offset between the two parallel curves; beams farther away
                // than dDevi (500 by default) on either side are skipped.
                if (!inCurve.IsParallelTo(curCurve, devi, ref dDeviation) || Math.Abs(dDeviation) > dDevi)
                    continue;
                // Moves the beam curve onto inCurve's position before the overlap test; the offset
                // is applied with a positive sign for arcs and a negative sign for lines.
                Mi_Curve newCurve = curCurve.OffsetBy(dDeviation * (inCurve.IsArc ? 1 : -1));
                Mi_XYZ pt1 = new Mi_XYZ();
                Mi_XYZ pt2 = new Mi_XYZ();
                if (!inCurve.IsOverlapTo(newCurve, devi, ref pt1, ref pt2))
                    continue;
                // The overlap length is measured in plan between the two ends returned by the
                // overlap test.
                double dDis = pt1.Distance2D(pt2);
                // Covering half of either length is enough. For a 6000 beam and a 2000 inCurve, an
                // overlap of 1200 passes because 1200 ≥ 1000, even though it is under 3000.
                if (dDis >= curCurve.Length() * 0.5 || dDis >= inCurve.Length() * 0.5)
                    return beam;
            }
            return null;
        }

        public int SubBeamNum()
        {
            return m_SubBeam.Count;
        }
        public Hi_CadSubBeam SubBeamByIdx(int nIdx)
        {
            return m_SubBeam[nIdx];
        }
        public Hi_CadSubBeam SubBeamByID(int nID)
        {
            // Same first-match search as PointByID, over sub-beams.
            var arList = m_SubBeam.Where(q => q.ID == nID);
            if (arList.Count() == 0)
            {
                return null;
            }
            if (arList.Count() > 0)
            {
                return arList.First();
            }
            return null;
        }

        public int ColumnNum()
        {
            return m_Column.Count;
        }
        public Hi_CadColumn ColumnByIdx(int nIdx)
        {
            return m_Column[nIdx];
        }
        public Hi_CadColumn ColumnByID(int nID)
        {
            // Same first-match search as PointByID, over columns.
            var arList = m_Column.Where(q => q.ID == nID);
            if (arList.Count() == 0)
            {
                return null;
            }
            if (arList.Count() > 0)
            {
                return arList.First();
            }
            return null;
        }

        public int BraceNum()
        {
            return m_Brace.Count;
        }
        public Hi_CadBrace BraceByIdx(int nIdx)
        {
            return m_Brace[nIdx];
        }
        public Hi_CadBrace BraceByID(int nID)
        {
            // Same first-match search as PointByID, over braces.
            var arList = m_Brace.Where(q => q.ID == nID);
            if (arList.Count() == 0)
            {
                return null;
            }
            if (arList.Count() > 0)
            {
                return arList.First();
            }
            return null;
        }

        public int WallNum()
        {
            return m_Wall.Count;
        }
        /// <summary>
        /// Counts only FillDef 0 walls, not every fill wall the loader reported.
        /// </summary>
        public int FillWallNum()
        {
            return m_FillWall.Count;
        }
        /// <summary>
        /// Counts only FillDef 1 walls kept in m_GeWall.
        /// </summary>
        public int GeWallNum()
        {
            return m_GeWall.Count;
        }
        public Hi_CadWall WallByIdx(int nIdx)
        {
            return m_Wall[nIdx];
        }
        /// <summary>
        /// The index refers to the FillDef 0 list only, not to the loader's fill wall numbering.
        /// </summary>
        public Hi_CadFillWall FillWallByIdx(int nIdx)
        {
            return m_FillWall[nIdx];
        }
        /// <summary>
        /// The index refers to the FillDef 1 list only.
        /// </summary>
        public Hi_CadFillWall GeWallByIdx(int nIdx)
        {
            return m_GeWall[nIdx];
        }
        public Hi_CadWall WallByID(int nID)
        {
            // Searches m_Wall only; neither FillDef list has an ID lookup.
            var arList = m_Wall.Where(q => q.ID == nID);
            if (arList.Count() == 0)
            {
                return null;
            }
            if (arList.Count() > 0)
            {
                return arList.First();
            }
            return null;
        }

        public int WallHoleNum()
        {
            return m_WallHole.Count;
        }
        public Hi_CadWallHole WallHoleByIdx(int nIdx)
        {
            return m_WallHole[nIdx];
        }
        public Hi_CadWallHole WallHoleByID(int nID)
        {
            // Same first-match search as PointByID, over wall holes.
            var arList = m_WallHole.Where(q => q.ID == nID);
            if (arList.Count() == 0)
            {
                return null;
            }
            if (arList.Count() > 0)
            {
                return arList.First();
            }
            return null;
        }

        public int SlabNum()
        {
            return m_Slab.Count;
        }
        public Hi_CadSlab SlabByIdx(int nIdx)
        {
            // The index refers to kept slabs only; use SlabByNo to look up by room number.
            return m_Slab[nIdx];
        }
        /// <summary>
        /// The slab read as room number nNo, or null when that room was skipped.
        /// </summary>
        public Hi_CadSlab SlabByNo(int nNo)
        {
            return m_Slab.FirstOrDefault(s => s.No == nNo);
        }
        public Hi_CadSlab SlabByID(int nID)
        {
            // Same first-match search as PointByID, over kept slabs; dropped rooms are never
            // found.
            var arList = m_Slab.Where(q => q.ID == nID);
            if (arList.Count() == 0)
            {
                return null;
            }
            if (arList.Count() > 0)
            {
                return arList.First();
            }
            return null;
        }

        public int SlabHoleNum()
        {
            return m_SlabHole.Count;
        }
        public Hi_CadSlabHole SlabHoleByIdx(int nIdx)
        {
            // The index refers only to holes that were read without an exception.
            return m_SlabHole[nIdx];
        }
        public Hi_CadSlabHole SlabHoleByID(int nID)
        {
            // Same first-match search as PointByID, over holes that loaded.
            var arList = m_SlabHole.Where(q => q.ID == nID);
            if (arList.Count() == 0)
            {
                return null;
            }
            if (arList.Count() > 0)
            {
                return arList.First();
            }
            return null;
        }

        public int CantiSlabNum()
        {
            return m_CantiSlab.Count;
        }
        public Hi_CadCantiSlab CantiSlabByIdx(int nIdx)
        {
            return m_CantiSlab[nIdx];
        }
        public Hi_CadCantiSlab CantiSlabByID(int nID)
        {
            // Same first-match search as PointByID, over cantilever slabs.
            var arList = m_CantiSlab.Where(q => q.ID == nID);
            if (arList.Count() == 0)
            {
                return null;
            }
            if (arList.Count() > 0)
            {
                return arList.First();
            }
            return null;
        }

        public int StairNum()
        {
            // Reflects the separate stair count read in LoadStair.
            return m_Stair.Count;
        }
        public Hi_CadStair StairByIdx(int nIdx)
        {
            return m_Stair[nIdx];
        }
        public Hi_CadStair StairByID(int nID)
        {
            // Same first-match search as PointByID, over stairs.
            var arList = m_Stair.Where(q => q.ID == nID);
            if (arList.Count() == 0)
            {
                return null;
            }
            if (arList.Count() > 0)
            {
                return arList.First();
            }
            return null;
        }
    }
}
