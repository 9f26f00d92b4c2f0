/*
 * Holds the cast-in-place and precast members of one floor. Each kind is loaded on demand into its
 * own list and then looked up by index, ID or geometry. LoadFlrRcData creates the object from the
 * zero-based floor index and, when the CST file exists, reads the floor table to find this floor's
 * database ID. Each Load...Data method clears its lists, has Hi_LoadYJKFile prepare the data for
 * the floor, then fetches members one by one by index, so the lookups only see what the last load
 * left in the lists. The slab loader instead reads its own database and keeps rows whose FlrNo
 * equals the stored floor ID. The project path comes from the static Hi_LoadRcData.m_CurYJKPath.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using RevitGeo;
using RevitMiddle;
using RevitTool;


namespace RevitData
{ 
    ///<summary> 楼层数据 </summary>
    public class Hi_LoadFlrRcData
    {
        /// <summary>
        /// m_nCurFlrId keeps its default of 0 when the CST file is missing or no floor row matches,
        /// and LoadRcPcSlabData then filters slab rows against 0.
        /// </summary>
        public static Hi_LoadFlrRcData LoadFlrRcData(int nFlrIdx)
        {
            Hi_LoadFlrRcData flrRc = new Hi_LoadFlrRcData();
            flrRc.m_nCurFlr = nFlrIdx;
            // Without the CST file no database is opened and only the floor index is set.
            if (File.Exists(Hi_TFilePath.ReturnFilePath(Hi_LoadRcData.m_CurYJKPath, EN_FILETYPE.FIL_CST)))
            {
                Hi_DbModelReadInfo pDbModelReadInfo = new Hi_DbModelReadInfo();
                pDbModelReadInfo.OpenDataBase(Hi_LoadRcData.m_CurYJKPath);
                // The finally closes the database even if ReadTable throws; ReturnData is read
                // only after closing, from what ReadTable already loaded.
                try
                {
                    pDbModelReadInfo.ReadTable((int)ENUM_DBMDL.TABLE_FLOOR);//读取楼层数据
                }
                finally
                {
                    pDbModelReadInfo.CloseDataBase();
                }
                // Floor numbers in the table are one-based: index 2 matches the row with No 3. If
                // several rows share that No, the first one wins.
                Mdl_Floor mdl_floor = pDbModelReadInfo.ReturnData().m_Floor.
                    FirstOrDefault(e => e.No.Equals(nFlrIdx + 1));
                if (mdl_floor != null)
                    flrRc.m_nCurFlrId = mdl_floor.ID;
            }
            return flrRc;
        }
        public Hi_BuildFloor LoadFloorInfo()
        {
            return Hi_BuildFloor.BdrFloorInfo(m_nCurFlr);
        }
        /// <summary>
        /// With the default bReLoad true the cache is cleared and always rebuilt. With false, beams
        /// already loaded are kept and true is returned without reading; an empty list is still
        /// loaded. If LoadBeamCst fails, false is returned and the list stays empty.
        /// </summary>
        public Boolean LoadRcBeamData(bool bReLoad = true)
        {
            if (bReLoad)
                m_RcCntBeam.Clear();
            if (m_RcCntBeam.Count > 0)
                return true;
            if (!Hi_LoadYJKFile.LoadBeamCst(m_nCurFlr))
                return false;
            // The count comes from the detail data for this floor, and indices 0 to num-1 are each
            // loaded in order.
            int num = Hi_DtlRcCntBeam.RcCntBeamNum(m_nCurFlr);
            for (int i = 0; i < num; i++)
            {
                Hi_RcCntBeam rcCntBeam = Hi_RcCntBeam.LoadRcCntBeam(m_nCurFlr, i);
                m_RcCntBeam.Add(rcCntBeam);
            }
            return true;
        }
        /// <summary>
        /// All four wall-related lists are cleared before the single LoadWallCst call, so on
        /// failure they are all empty. Edge members, wall bodies, wall beams and 边框柱 columns are
        /// then filled from that one load.
        /// </summary>
        public Boolean LoadRcWallData()
        {
            m_RcEdgeM.Clear();
            m_RcWallBody.Clear();
            m_RcWallBeam.Clear();
            m_RcBKZ.Clear();
            if (!Hi_LoadYJKFile.LoadWallCst(m_nCurFlr))
                return false;
            int nEmNum = Hi_DtlRcCntEdgeM.RcCntEdgeMNum(m_nCurFlr);
            for (int i = 0; i < nEmNum; i++)
            {
                Hi_RcEdgeM rcEm = Hi_RcEdgeM.LoadRcEdgeM(m_nCurFlr, i);
                m_RcEdgeM.Add(rcEm);
            }
            int nWbNum = Hi_DtlRcWallBody.RcWallBodyNum(m_nCurFlr);
            for (int i = 0; i < nWbNum; i++)
            {
                Hi_RcWallBody rcWb = Hi_RcWallBody.LoadRcWallBody(m_nCurFlr, i);
                m_RcWallBody.Add(rcWb);
            }
            int nWaNum = Hi_DtlRcWallBeam.RcWallBeamNum(m_nCurFlr);
            for (int i = 0; i < nWaNum; i++)
            {
                Hi_RcWallBeam rcWa = Hi_RcWallBeam.LoadRcWallBeam(m_nCurFlr, i);
                m_RcWallBeam.Add(rcWa);
            }
            // These columns are counted through Hi_DtlRcCntCol and kept as Hi_RcCntCol groups, the
            // same type used for cast-in columns.
            int nBkzNum = Hi_DtlRcCntCol.RcBKZNum(m_nCurFlr);
            for (int i = 0; i < nBkzNum; i++)
            {
                Hi_RcCntCol rcBkz = Hi_RcCntCol.LoadRcBKZ(m_nCurFlr, i);
                m_RcBKZ.Add(rcBkz);
            }
            return true;
        }
        //预制梁
        public Boolean LoadRcPcBeamData()
        {
            // Uses the same LoadBeamCst as LoadRcBeamData but fills only m_RcPcBeam, leaving the
            // cast-in beam list untouched.
            m_RcPcBeam.Clear();
            if (!Hi_LoadYJKFile.LoadBeamCst(m_nCurFlr))
                return false;
            int num = Hi_DtlRcPcBeam.RcPcBeamNum(m_nCurFlr);
            for (int i = 0; i < num; i++)
            {
                Hi_RcPcBeam rcPcBeam = Hi_RcPcBeam.LoadRcPcBeam(m_nCurFlr, i);
                m_RcPcBeam.Add(rcPcBeam);
            }
            return true;
        }
        //预制柱
        public Boolean LoadRcPcColumnData()
        {
            m_RcPcColumn.Clear();
            // LoadColCst takes no floor argument, unlike the beam and wall loaders. The
            // floor-specific step follows.
            if (!Hi_LoadYJKFile.LoadColCst())
                return false;
            // Any nonzero return from the project loader counts as failure.
            if (Hi_LoadProject.LoadRcPcColumnData(m_nCurFlr) != 0)
                return false;
            int nRcPcColNum = Hi_DtlRcPcColumn.NumRcPcCol(m_nCurFlr);
            for (int i = 0; i < nRcPcColNum; i++)
            {
                Hi_RcPcColumn rcPcCol = Hi_RcPcColumn.LoadRcPcColumn(m_nCurFlr, i);
                m_RcPcColumn.Add(rcPcCol);
            }
            return true;
        }
        //预制墙
        public Boolean LoadRcPcWallData()
        {
            m_RcPcWall.Clear();
            if (!Hi_LoadYJKFile.LoadWallCst(m_nCurFlr))
                return false;
            int nPwNum = Hi_DtlRcPcWall.RcPcWallNum(m_nCurFlr);
            for (int i = 0; i < nPwNum; i++)
            {
                Hi_RcPcWall rcPw = Hi_RcPcWall.LoadRcPcWall(m_nCurFlr, i);
                m_RcPcWall.Add(rcPw);
            }
            return true;
        }
        /// <summary>
        /// Clears all four slab lists, then returns false when the SYJ file is missing. Otherwise
        /// it reads the precast-slab database directly rather than through Hi_LoadYJKFile.
        /// </summary>
        public Boolean LoadRcPcSlabData()
        {
            m_RcPcSlab.Clear();
            m_PcSlab.Clear();
            m_RcPsRoom.Clear();
            m_PsRoom.Clear();
            if (!File.Exists(Hi_TFilePath.ReturnFilePath(Hi_LoadRcData.m_CurYJKPath, EN_FILETYPE.FIL_SYJ)))
                return false;
            // Declared as the base reader type but created as the precast-slab reader, which
            // provides ReturnDtlRcPcSlab.
            Hi_DbReadInfo pDbReadInfo = new Hi_DbCstPcSlabReadInfo();
            pDbReadInfo.OpenDataBase(Hi_LoadRcData.m_CurYJKPath);
            // The read rows stay in memory, so the database is closed before the slabs are built.
            try
            {
                pDbReadInfo.ReadDataBase();
            }
            finally
            {
                //清理
                pDbReadInfo.CloseDataBase();
            }
            // All four collections hold rows for every floor and are filtered by the database
            // floor ID m_nCurFlrId, not by the index m_nCurFlr.
            Hi_DbCstPcSlabData pSlabData = pDbReadInfo.ReturnDtlRcPcSlab();
            foreach (PrecastSlabDef psiPcSlab in pSlabData.m_PcSlabDef)
            {
                if (psiPcSlab.FlrNo == m_nCurFlrId)
                {
                    Hi_RcPcSlab rcPcSlab = Hi_RcPcSlab.LoadRcPcSlab(psiPcSlab);
                    m_RcPcSlab.Add(rcPcSlab);
                }
            }
            foreach (PrecastSlabLay psiPcSlabLay in pSlabData.m_PcSlabLay)
            {
                if (psiPcSlabLay.FlrNo == m_nCurFlrId)
                {
                    Hi_PcSlab pcSlab = Hi_PcSlab.LoadPcSlab(psiPcSlabLay);
                    // Each laid slab is handed the full rebar collection, which is not filtered by
                    // floor here.
                    pcSlab.Load3DRebar(pSlabData.m_PcSlabRebar);
                    m_PcSlab.Add(pcSlab);
                }
            }
            foreach (PcSlabCntRoom psiPcSlabCntRoom in pSlabData.m_PcSlabCntRoom)
            {
                if (psiPcSlabCntRoom.FlrNo == m_nCurFlrId)
                {
                    Hi_RcPcSlabRoom rcPsRoom = Hi_RcPcSlabRoom.LoadRcPcSlabRoom(psiPcSlabCntRoom);
                    m_RcPsRoom.Add(rcPsRoom);
                }
            }
            foreach (PcSlabRoom psiPcSlabRoom in pSlabData.m_PcSlabRoom)
            {
                if (psiPcSlabRoom.FlrNo == m_nCurFlrId)
                {
                    Hi_PcSlabRoom psRoom = Hi_PcSlabRoom.LoadPcSlabRoom(psiPcSlabRoom);
                    m_PsRoom.Add(psRoom);
                }
            }
            return true;
        }
        //现浇梁
        public int NumRcCntBeam() { return m_RcCntBeam.Count; }
        /// <summary>
        /// Throws ArgumentOutOfRangeException for an index outside 0 to Count-1.
        /// </summary>
        public Hi_RcCntBeam ReturnRcCntBeam(int nIdx) { return m_RcCntBeam[nIdx]; }
        /// <summary>
        /// Linear search over every continuous beam of every group. Returns the first ID match, or
        /// null if none matches or beams are not loaded.
        /// </summary>
        public Hi_CntBeam ReturnCntBeam(int nCntBeamID)
        {
            for (int i = 0; i < NumRcCntBeam(); ++i)
            {
                Hi_RcCntBeam rcCntBeam = ReturnRcCntBeam(i);
                foreach (int cntBeamID in rcCntBeam.CntBeamIDs())
                {
                    Hi_CntBeam cntBeam = rcCntBeam.CntBeamByID(cntBeamID);
                    if (cntBeam.ID() == nCntBeamID)
                        return cntBeam;
                }
            }
            return null;
        }
        /// <summary>
        /// Passes a null tolerance, so each span's own width is used.
        /// </summary>
        public Hi_BeamSpan FindBeamSpanBySegGeo(Mi_Curve cvBeam)
        {
            return FindBeamSpanBySegGeo(cvBeam, null);
        }

        /// <summary>
        /// The curve's point at parameter 0.5 must lie on a span's curve within tolerance. The span
        /// then matches if its whole curve is parallel to cvBeam, or if one of its segments
        /// contains the point, is parallel, and the point's Z lies within the span's end heights.
        /// The first match in load order is returned.
        /// </summary>
        public Hi_BeamSpan FindBeamSpanBySegGeo(Mi_Curve cvBeam, Mi_Devi Devi)
        {
            Mi_XYZ ptBeamMid = cvBeam.PointAt3D(0.5);
            // The null check is taken once, because Devi is overwritten inside the loop. Testing
            // Devi directly would make every later span reuse the first span's width.
            bool bNoDevi = Devi == null;
            for (int i = 0; i < NumRcCntBeam(); ++i)
            {
                Hi_RcCntBeam rcCntBeam = ReturnRcCntBeam(i);
                foreach (int cntBeamID in rcCntBeam.CntBeamIDs())
                {
                    Hi_CntBeam cntBeam = rcCntBeam.CntBeamByID(cntBeamID);
                    for (int j = 0; j < cntBeam.NumSpan(); ++j)
                    {
                        Hi_BeamSpan beamSpan = cntBeam.BeamSpanAt(j);
                        // With no tolerance given, each span's own width B sets the distance
                        // tolerance.
                        if (bNoDevi)
                            Devi = new Mi_Devi(beamSpan.B(), 0.000001);
						//首先线在线上
                        if (beamSpan.Curve(false).PtOn3D(ptBeamMid, Devi))
                        {
							//然后对平行
							if(beamSpan.Curve(false).IsParallelTo(cvBeam, new Mi_Devi(Devi.A(), 0.01)))
						        return beamSpan;
						    //其次是实际梁段对平行
							foreach (var seg in beamSpan.BeamSegs())
							{
								// This fallback covers spans whose full curve is not parallel to
								// cvBeam but which have a segment that is.
								if(seg.Curve.PtOn(ptBeamMid, Devi))
								{
									double z1 = beamSpan.Curve(false).EndPoint1.Z;
									double z2 = beamSpan.Curve(false).EndPoint2.Z;
									
									double zmax = z1 > z2 ? z1 : z2;
									double zmin = z1 < z2 ? z1 : z2;
									
									// The Z range is widened by the distance tolerance. Ends at Z
									// 3000 and 3600 with tolerance 300 accept a midpoint Z from
									// 2700 to 3900.
									if (ptBeamMid.Z <= zmax + Devi.A() && ptBeamMid.Z >= zmin - Devi.A() &&
										seg.Curve.IsParallelTo(cvBeam, new Mi_Devi(Devi.A(), 0.01)))
										return beamSpan;
								}
							}
						}
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// True only when StatBeam returns 1; any other value gives false.
        /// </summary>
        public bool BeamStat()
        {
            int curSta = Hi_LoadFloor.StatBeam(m_nCurFlr);
            if (curSta == 1)
                return true;
            return false;
        }
        //预制梁
        public int NumRcPcBeam() { return m_RcPcBeam.Count; }
        public Hi_RcPcBeam ReturnRcPcBeam(int nIdx) { return m_RcPcBeam[nIdx]; }
        /// <summary>
        /// Scans each group's ID list and fetches the beam by ID on the first match; null if none
        /// matches.
        /// </summary>
        public Hi_PcBeam ReturnPcBeamByID(int nID)
        {
            for (int i = 0; i < NumRcPcBeam(); ++i)
            {
                Hi_RcPcBeam rcPcBeam = ReturnRcPcBeam(i);
                foreach (int pcBeamId in rcPcBeam.PcBeamIDs())
                {
                    if (pcBeamId == nID)
                        return rcPcBeam.PcBeamByID(pcBeamId);
                }
            }
            return null;
        }
        //预制柱
        public int NumRcPcColumn() { return m_RcPcColumn.Count; }
        public Hi_RcPcColumn ReturnRcPcColumn(int nIdx) { return m_RcPcColumn[nIdx]; }
        public Hi_PcColumn ReturnPcColumnByID(int nID)
        {
            for (int i = 0; i < NumRcPcColumn(); ++i)
            {
                Hi_RcPcColumn rcPcCol = ReturnRcPcColumn(i);
                foreach (int pcColumnId in rcPcCol.PcColumnIDs())
                {
                    if (pcColumnId == nID)
                        return rcPcCol.PcColumnByID(pcColumnId);
                }
            }
            return null;
        }
        //预制墙
        public int NumRcPcWall() { return m_RcPcWall.Count; }
        public Hi_RcPcWall ReturnRcPcWall(int nIdx) { return m_RcPcWall[nIdx]; }
        /// <summary>
        /// Default tolerance of 50.0 for distance and 0.01 for the second value.
        /// </summary>
        public Hi_PcWall FindPcWallByGeo(Mi_XYZ ptWall)
        {
            return FindPcWallByGeo(ptWall, new Mi_Devi(50.0, 0.01));
        }
        /// <summary>
        /// Returns the first wall whose curve passes within the tolerance of the point.
        /// </summary>
        public Hi_PcWall FindPcWallByGeo(Mi_XYZ ptWall, Mi_Devi Devi)
        {
            for (int i = 0; i < NumRcPcWall(); ++i)
            {
                Hi_RcPcWall pcwa = ReturnRcPcWall(i);
                foreach (Hi_PcWall wall in pcwa.PcWalls())
                {
                    if (wall.Curve().PtOn(ptWall, Devi))
                        return wall;
                }
            }
            return null;
        }
        /// <summary>
        /// A wall matches when both ends of its curve lie on waLine within tolerance, that is, when
        /// the wall runs along the line. This overload has no default tolerance.
        /// </summary>
        public Hi_PcWall FindPcWallByGeo(Mi_Line waLine, Mi_Devi Devi)
        {
            for (int i = 0; i < NumRcPcWall(); ++i)
            {
                Hi_RcPcWall pcwa = ReturnRcPcWall(i);
                foreach (Hi_PcWall wall in pcwa.PcWalls())
                {
                    bool b1 = waLine.PtOn(wall.Curve().EndPoint1, Devi);
                    bool b2 = waLine.PtOn(wall.Curve().EndPoint2, Devi);
                    if (b1 && b2)
                        return wall;
                }
            }
            return null;
        }
        public Hi_PcWall FindPcWallByID(int nID)
        {
            for (int i = 0; i < NumRcPcWall(); ++i)
            {
                Hi_RcPcWall pcwa = ReturnRcPcWall(i);
                foreach (Hi_PcWall wall in pcwa.PcWalls())
                {
                    if(wall.ID() == nID)
                        return wall;
                }
            }
            return null;
        }
        //墙
        //暗柱
        public int NumRcCntEdgeM() { return m_RcEdgeM.Count; }
        public Hi_RcEdgeM ReturnRcCntEdgeM(int nIdx) { return m_RcEdgeM[nIdx]; }
        /// <summary>
        /// Returns the first edge member with the ID across all groups, or null.
        /// </summary>
        public Hi_CntEdgeM ReturnEdgeM(int nEdgeMID)
        {
            for (int i = 0; i < NumRcCntEdgeM(); ++i)
            {
                foreach (Hi_CntEdgeM cntEdgeM in ReturnRcCntEdgeM(i).CntEdgeM())
                {
                    if (cntEdgeM.ID() == nEdgeMID)
                        return cntEdgeM;
                }
            }
            return null;
        }
        public Hi_CntEdgeM FindEdgeMemberByGeo(Mi_XYZ emPoint)
        {
            // The default distance of 500.0 is ten times the 50.0 used for walls and 边框柱 columns.
            return FindEdgeMemberByGeo(emPoint, new Mi_Devi(500.0, 0.01));
        }
        /// <summary>
        /// Matches on Equal2D between each edge member's Poid and the point, using only Devi.A();
        /// the second value of Devi plays no part.
        /// </summary>
        public Hi_CntEdgeM FindEdgeMemberByGeo(Mi_XYZ emPoint, Mi_Devi Devi)
        {
            for (int i = 0; i < NumRcCntEdgeM(); ++i)
            {
                foreach (Hi_CntEdgeM cntEdgeM in ReturnRcCntEdgeM(i).CntEdgeM())
                {
                    if (cntEdgeM.Poid().Equal2D(emPoint, Devi.A()))
                        return cntEdgeM;
                }
            }
            return null;
        }
        //墙柱
        public int NumRcWallBodyNum() { return m_RcWallBody.Count; }
        public Hi_RcWallBody ReturnRcWallBody(int nIdx) { return m_RcWallBody[nIdx]; }
        public Hi_WallBody ReturnWallBody(int nWbID)
        {
            for (int i = 0; i < NumRcWallBodyNum(); ++i)
            {
                foreach (Hi_WallBody wb in ReturnRcWallBody(i).WallBody())
                {
                    if(wb.ID() == nWbID)
                        return wb;
                }
            }
            return null;
        }
        public Hi_WallBody FindWallbodyByGeo(Mi_Curve cvWallBody)
        {
            return FindWallbodyByGeo(cvWallBody, null);
        }
        /// <summary>
        /// Unlike the beam search, the same Devi is given to both PtOn and IsParallelTo. With no
        /// tolerance passed, the parallel check therefore uses 0.000001 as its second value.
        /// </summary>
        public Hi_WallBody FindWallbodyByGeo(Mi_Curve cvWallBody, Mi_Devi Devi)
        {
            Mi_XYZ ptWallBodyMid = cvWallBody.PointAt3D(0.5);
            bool bNoDevi = Devi == null;
            for (int i = 0; i < NumRcWallBodyNum(); ++i)
            {
                foreach (Hi_WallBody wb in ReturnRcWallBody(i).WallBody())
                {
                    // As with beams, each wall body's own thickness B is the tolerance when none
                    // is passed.
                    if (bNoDevi)
                        Devi = new Mi_Devi(wb.B(), 0.000001);
                    if (wb.Curve().PtOn(ptWallBodyMid, Devi) &&	wb.Curve().IsParallelTo(cvWallBody, Devi))
                        return wb;
                }
            }
            return null;
        }
        //墙梁
        public int NumRcWallBeamNum() { return m_RcWallBeam.Count; }
        public Hi_RcWallBeam ReturnRcWallBeam(int nIdx) { return m_RcWallBeam[nIdx]; }
        public Hi_WallBeam ReturnWallBeam(int nWbID)
        {
            for (int i = 0; i < NumRcWallBeamNum(); ++i)
            {
                foreach (Hi_WallBeam wb in ReturnRcWallBeam(i).WallBeam())
                {
                    if(wb.ID() == nWbID)
                        return wb;
                }
            }
            return null;
        }
        public Hi_WallBeam FindWallbeamByGeo(Mi_Curve cvWallBeam)
        {
            return FindWallbeamByGeo(cvWallBeam, null);
        }
        /// <summary>
        /// Same rule as the wall-body search: the midpoint must lie on the curve, the curves must
        /// be parallel, and each wall beam's own B is the tolerance when none is passed.
        /// </summary>
        public Hi_WallBeam FindWallbeamByGeo(Mi_Curve cvWallBeam, Mi_Devi Devi)
        {
            Mi_XYZ ptWallBeamMid = cvWallBeam.PointAt3D(0.5);
            bool bNoDevi = Devi == null;
            for (int i = 0; i < NumRcWallBeamNum(); ++i)
            {
                foreach (Hi_WallBeam wb in ReturnRcWallBeam(i).WallBeam())
                {
                    if (bNoDevi)
                        Devi = new Mi_Devi(wb.B(), 0.000001);
                    if (wb.Curve().PtOn(ptWallBeamMid, Devi) &&	wb.Curve().IsParallelTo(cvWallBeam, Devi))
                        return wb;
                }
            }
            return null;
        }
        //构件
        //边框柱
        public int NumRcBKZNum() { return m_RcBKZ.Count; }
        public Hi_RcCntCol ReturnRcBKZ(int nIdx) { return m_RcBKZ[nIdx]; }
        public Hi_ColSpan FindBKZBySegGeo(Mi_XYZ pt)
        {
            // This overload always passes a tolerance, so the per-column tolerance below applies
            // only when a caller passes null explicitly.
            return FindBKZBySegGeo(pt, new Mi_Devi(50.0, 0.0));
        }
        /// <summary>
        /// Compares the point with each column span's BasePoint via Equal2D. Without a tolerance,
        /// the mean of B and H is used: B 400 and H 600 give 500.
        /// </summary>
        public Hi_ColSpan FindBKZBySegGeo(Mi_XYZ pt, Mi_Devi Devi)
        {
            bool bNoDevi = Devi == null;
            foreach (var rcBkz in m_RcBKZ)
            {
                foreach (int cntColId in rcBkz.CntColIDs())
                {
                    var cntCol = rcBkz.CntColByID(cntColId);
                    for (int i = 0; i < cntCol.NumSpan(); i++)
                    {
                        var col = cntCol.ColSpanAt(i);
                        if (bNoDevi)
                            Devi = new Mi_Devi((col.B()+col.H())*0.5, 0.000001);
                        if (pt.Equal2D(col.BasePoint(), Devi.A()))
                            return col;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the first definition slab with the ID, or null when none matches.
        /// </summary>
        public Hi_RcPcSlab ReturnRcPcSlabByID(int nID)
        {
            var q = m_RcPcSlab.Where(rcPs => rcPs.ID == nID);
            if (q.Count() == 0)
                return null;
            return q.First();
        }
        public Hi_PcSlab ReturnPcSlabByID(int nID)
        {
            var q = m_PcSlab.Where(Ps => Ps.ID == nID);
            if (q.Count() == 0)
                return null;
            return q.First();
        }
        public Hi_RcPcSlabRoom ReturnRcPsRoomByID(int nID)
        {
            var q = m_RcPsRoom.Where(rcPr => rcPr.ID == nID);
            if (q.Count() == 0)
                return null;
            return q.First();
        }
        public Hi_PcSlabRoom ReturnPsRoomByID(int nID)
        {
            var q = m_PsRoom.Where(rcPr => rcPr.ID == nID);
            if (q.Count() == 0)
                return null;
            return q.First();
        }
        public int RcPcSlabNum()
        {
            return m_RcPcSlab.Count;
        }
        public Hi_RcPcSlab ReturnRcPcSlabByIdx(int nIdx)
        {
            return m_RcPcSlab[nIdx];
        }
        public int PcSlabNum()
        {
            return m_PcSlab.Count;
        }
        public Hi_PcSlab ReturnPcSlabByIdx(int nIdx)
        {
            return m_PcSlab[nIdx];
        }
        public int PsCntRoomNum()
        {
            return m_RcPsRoom.Count;
        }
        public Hi_RcPcSlabRoom ReturnPsCntRoomByIdx(int nIdx)
        {
            return m_RcPsRoom[nIdx];
        }
        public int PsRoomNum()
        {
            return m_PsRoom.Count;
        }
        /// <summary>
        /// Unlike the other index accessors this returns null for an index at or beyond Count; a
        /// negative index still throws.
        /// </summary>
        public Hi_PcSlabRoom ReturnPsRoomByIdx(int nIdx)
        {
            if (m_PsRoom.Count <= nIdx)
                return null;
            return m_PsRoom[nIdx];
        }
        /// <summary>
        /// True only when StatWall returns 1.
        /// </summary>
        public bool WallStat()
        {
            int curSta = Hi_LoadFloor.StatWall(m_nCurFlr);
            if (curSta == 1)
                return true;
            return false;
        }

        /// <summary>
        /// Zero-based floor index passed to every per-floor loader and status call.
        /// </summary>
        private int m_nCurFlr;
        /// <summary>
        /// Database floor ID taken from the floor table; used only to filter slab rows.
        /// </summary>
        private int m_nCurFlrId;

        //现浇梁
        private List<Hi_RcCntBeam> m_RcCntBeam = new List<Hi_RcCntBeam>();
        
        //墙
        private List<Hi_RcEdgeM> m_RcEdgeM = new List<Hi_RcEdgeM>();   //暗柱
        private List<Hi_RcWallBody> m_RcWallBody = new List<Hi_RcWallBody>();  //墙柱
        private List<Hi_RcWallBeam> m_RcWallBeam = new List<Hi_RcWallBeam>();  //墙梁

        //构件
        private List<Hi_RcCntCol> m_RcBKZ = new List<Hi_RcCntCol>();		//边框柱

        //预制梁
        private List<Hi_RcPcBeam> m_RcPcBeam = new List<Hi_RcPcBeam>();

        //预制柱
        private List<Hi_RcPcColumn> m_RcPcColumn = new List<Hi_RcPcColumn>();

        //预制墙
        private List<Hi_RcPcWall> m_RcPcWall = new List<Hi_RcPcWall>();

        //预制楼板
        private List<Hi_RcPcSlab> m_RcPcSlab = new List<Hi_RcPcSlab>();
        /// <summary>
        /// Built from the laid-slab rows, each with its 3D rebar; m_RcPcSlab holds the slab
        /// definitions.
        /// </summary>
        private List<Hi_PcSlab> m_PcSlab = new List<Hi_PcSlab>();
        /// <summary>
        /// Built from the slab-connected room rows, while m_PsRoom below is built from the plain
        /// slab room rows.
        /// </summary>
        private List<Hi_RcPcSlabRoom> m_RcPsRoom = new List<Hi_RcPcSlabRoom>();
        private List<Hi_PcSlabRoom> m_PsRoom = new List<Hi_PcSlabRoom>();
    };
}
