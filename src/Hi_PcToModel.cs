/*
 * Opens the model database and the RC data at one path with the precast module switched on, then
 * walks the floors by 0-based index. For each floor it collects the cross IDs listed by the
 * precast beam, column and wall records, reading each category only when its file exists and
 * loads. It matches each precast slab room outline to a model slab of the same standard floor by
 * testing the slab centre. The resulting ID lists are stored per floor and returned by the four
 * Return methods, which need LoadData to have run first.
 */
using System.Collections.Generic;
using System.IO;
using RevitGeo;
using RevitData;
using RevitTool;

namespace RevitData
{
    public class Hi_PcToModel
    {
        /// <summary>
        /// Lists keyed by 0-based floor index; LoadData adds a key for every floor even when
        /// nothing is found, so the Return methods work for any index below FloorNum.
        /// </summary>
        private Dictionary<int, List<int>> m_dWalls = new Dictionary<int, List<int>>();
        private Dictionary<int, List<int>> m_dBeams = new Dictionary<int, List<int>>();
        private Dictionary<int, List<int>> m_dSlabs = new Dictionary<int, List<int>>();
        private Dictionary<int, List<int>> m_dColumns = new Dictionary<int, List<int>>();

        /// <summary>
        /// Call once per instance: a second call adds the same floor keys again and Dictionary.Add
        /// throws.
        /// </summary>
        public void LoadData(string yjkPath)
        {
            
            Hi_DbModelReadInfo dbReadDtl = new Hi_DbModelReadInfo();
            dbReadDtl.OpenDataBase(yjkPath);
            dbReadDtl.ReadDataBase();
            Hi_DbModelData dbModel = dbReadDtl.ReturnDtlModel();
            
            Hi_LoadRcData loadRcData = Hi_LoadRcData.LoadRcData(yjkPath);
            // Precast mode is switched on for the whole floor loop and switched off after it.
            loadRcData.SetUsePrecastModule(true);
            int nNumFlr = loadRcData.FloorNum();
            for (int nFlr = 0; nFlr < nNumFlr; nFlr++)
            {
                // Floor records use a 1-based No, so floor index 0 looks up No 1, and its standard
                // floor ID later filters slabs. If no record matches, Find returns null and the
                // StdFlrID access throws.
                int nSdID = dbModel.m_Floor.Find(e => e.No == nFlr + 1).StdFlrID;
                List<int> wallIDs = new List<int>();
                m_dWalls.Add(nFlr, wallIDs);
                List<int> beamIDs = new List<int>();
                m_dBeams.Add(nFlr, beamIDs);
                List<int> slabIDs = new List<int>();
                m_dSlabs.Add(nFlr, slabIDs);
                List<int> colIDs = new List<int>();
                m_dColumns.Add(nFlr, colIDs);
                Hi_LoadFlrRcData flrRcData = loadRcData.FlrRcDataAt(nFlr);
                string strHPC = Hi_TFilePath.ReturnFilePath(yjkPath, EN_FILETYPE.HPC);
                // The && short-circuits, so beam data is loaded only when the file exists; the
                // column, wall and slab blocks follow the same pattern.
                if (File.Exists(strHPC) && flrRcData.LoadRcPcBeamData())
                {
                    for (int nRcBeam = 0; nRcBeam < flrRcData.NumRcPcBeam(); nRcBeam++)
                    {
                        Hi_RcPcBeam rcPcBeam = flrRcData.ReturnRcPcBeam(nRcBeam);
                        var pcBeamIDs = rcPcBeam.PcBeamIDs();
                        foreach(var beamID in pcBeamIDs)
                        {
                            // Every cross segment ID of every precast beam is appended, with no
                            // check for repeats.
                            var crossIds = rcPcBeam.PcBeamByID(beamID).CrossBeamSegID();
                            for (int i = 0; i < crossIds.Count; i++)
                            {
                                m_dBeams[nFlr].Add(crossIds[i]);
                            }
                        }
                    }
                }
                string strCPC = Hi_TFilePath.ReturnFilePath(yjkPath, EN_FILETYPE.CPC);
                if (File.Exists(strCPC) && flrRcData.LoadRcPcColumnData())
                {
                    for (int nRcCol = 0; nRcCol < flrRcData.NumRcPcColumn(); nRcCol++)
                    {
                        Hi_RcPcColumn rcPcCol = flrRcData.ReturnRcPcColumn(nRcCol);
                        var pcColumnIDs = rcPcCol.PcColumnIDs();
                        foreach (var colID in pcColumnIDs)
                        {
                            var crossIds = rcPcCol.PcColumnByID(colID).CrossColIDs();
                            for (int i = 0; i < crossIds.Count; i++)
                            {
                                m_dColumns[nFlr].Add(crossIds[i]);
                            }
                        }
                    }
                }
                string strADPC = Hi_TFilePath.ReturnFilePath(yjkPath, EN_FILETYPE.ADPC);
                if (File.Exists(strADPC) && flrRcData.LoadRcPcWallData())
                {
                    for (int nRcWall = 0; nRcWall < flrRcData.NumRcPcWall(); nRcWall++)
                    {
                        Hi_RcPcWall rcPcWall = flrRcData.ReturnRcPcWall(nRcWall);
                        foreach (Hi_PcWall pcWall in rcPcWall.PcWalls())
                        {
                            var wallIds = pcWall.CrossWallIDs();
                            for (int i = 0; i < wallIds.Count; i++)
                            {
                                m_dWalls[nFlr].Add(wallIds[i]);
                            }
                        }
                    }
                }
                // Only slabs whose standard floor ID matches this floor are candidates for the
                // room test below.
                List<Mdl_Slab> modelsls = new List<Mdl_Slab>();
                foreach (Mdl_Slab eSlab in dbModel.m_Slab)
                {
                    if (eSlab.StdFlrID != nSdID)
                    {
                        continue;
                    }
                    modelsls.Add(eSlab);
                }
                string strPCB = Hi_TFilePath.ReturnFilePath(yjkPath, EN_FILETYPE.PCB);
                if (File.Exists(strPCB) && flrRcData.LoadRcPcSlabData())
                {
                    for (int nIdx = 0; nIdx < flrRcData.PsRoomNum(); nIdx++)
                    {
                        Hi_PcSlabRoom psRoom = flrRcData.ReturnPsRoomByIdx(nIdx);
                        List<Mi_Curve> curves = new List<Mi_Curve>();
                        for (int i = 0; i < psRoom.Corner.Count; i++)
                        {
                            // Links the last corner back to the first so the outline is closed:
                            // with four corners the edges are 0-1, 1-2, 2-3 and 3-0.
                            int spot = i == psRoom.Corner.Count - 1 ? 0 : i + 1;
                            Mi_Line line = new Mi_Line(psRoom.Corner[i], psRoom.Corner[spot]);
                            curves.Add(line);
                        }
                        Mi_Area area = new Mi_Area(curves);
                        foreach (Mdl_Slab eSlab in modelsls)
                        {
                            Mi_XYZ pt = new Mi_XYZ(eSlab.xc, eSlab.yc, 0);
                            // The slab centre is tested at z = 0 with 50.0 as PtIn's second
                            // argument. The break keeps at most one slab per room, the first match
                            // in model order, but one slab may still be added for several rooms.
                            if (area.PtIn(pt, 50.0))
                            {
                                m_dSlabs[nFlr].Add(eSlab.ID);
                                break;
                            }
                        }
                    }
                }

            }
            loadRcData.SetUsePrecastModule(false);
        }

        /// <summary>
        /// Returns the stored list itself, so changes made by the caller alter this object's data;
        /// an index without a key throws KeyNotFoundException.
        /// </summary>
        public List<int> ReturnWallIDs(int nFlrIdx)
        {
            return m_dWalls[nFlrIdx];
        }

        public List<int> ReturnBeamIDs(int nFlrIdx)
        {
            return m_dBeams[nFlrIdx];
        }

        /// <summary>
        /// Holds model slab ID values, not positions in a list.
        /// </summary>
        public List<int> ReturnSlabIdxs(int nFlrIdx)
        {
            return m_dSlabs[nFlrIdx];
        }

        public List<int> ReturnColumnIDs(int nFlrIdx)
        {
            return m_dColumns[nFlrIdx];
        }

    }
}
