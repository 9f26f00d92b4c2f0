/*
 * Builds a per-floor store of one kind of structural member, chosen by EN_SPREINFOTYPE. LoadSpre
 * runs Hi_SpreLoadData.LoadData, asks the RevitMiddle count and list calls for that floor's IDs,
 * and loads an info object for each ID. Each kind is kept three ways: the ID list in the order
 * returned, a dictionary by that ID, and a dictionary by the number the info object reports from
 * its ONO method. Only the requested kind is filled (the wall kind fills both wall columns and
 * wall beams), and every other collection stays empty. The Return methods only read these
 * collections, so nothing changes after LoadSpre returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RevitMiddle;

namespace RevitData
{
    /// <summary>
    /// A store made with new rather than by LoadSpre has every collection empty, so each count is 0
    /// and each lookup returns false.
    /// </summary>
    public class Hi_LoadSpre
    { 
        /// <summary>
        /// Selects which branch LoadSpre runs; EN_SPREWALL loads two member groups, wall columns
        /// and wall beams.
        /// </summary>
        public enum EN_SPREINFOTYPE
        {
            EN_SPREBEAM,
            EN_SPRECOLUMN,
            EN_SPREBRACE,
            EN_SPRESLAB,
            EN_SPREWALL
        };
        /// <summary>
        /// Replaced by LoadSpre with a list built from the filled array. ReturnSpreBeamIDs hands
        /// out this same list object, so a caller's changes to it show here too.
        /// </summary>
        List<int> m_nBeamIDs = new List<int>();
        //楼层下所有梁，以ID号为索引
        Dictionary<int, Hi_SpreBeamInfo> m_SpreBeams = new Dictionary<int, Hi_SpreBeamInfo>();
        //楼层下所有梁，以模型编号为索引
        Dictionary<int, Hi_SpreBeamInfo> m_JMSpreBeams = new Dictionary<int, Hi_SpreBeamInfo>();

        List<int> m_nColumnIDs = new List<int>();
        //楼层下所有柱以ID号为索引
        Dictionary<int, Hi_SpreColumnInfo> m_SpreColumns = new Dictionary<int, Hi_SpreColumnInfo>();
        //楼层下所有柱以模型编号为索引
        Dictionary<int, Hi_SpreColumnInfo> m_JMSpreColumns = new Dictionary<int, Hi_SpreColumnInfo>();

        List<int> m_nBraceIDs = new List<int>();
        //楼层下所有支撑，以ID号为索引
        Dictionary<int, Hi_SpreBraceInfo> m_SpreBraces = new Dictionary<int, Hi_SpreBraceInfo>();
        //楼层下所有支撑，以模型编号为索引
        Dictionary<int, Hi_SpreBraceInfo> m_JMSpreBraces = new Dictionary<int, Hi_SpreBraceInfo>();

        List<int> m_nSlabIDs = new List<int>();
        //楼层下所有板，以ID号为索引
        Dictionary<int, Hi_SpreSlabInfo> m_SpreSlabs = new Dictionary<int, Hi_SpreSlabInfo>();
        //楼层下所有板，以模型编号为索引
        Dictionary<int, Hi_SpreSlabInfo> m_JMSpreSlabs = new Dictionary<int, Hi_SpreSlabInfo>();

        /// <summary>
        /// The by-model-number index for wall columns maps to a three-slot list, because one wall
        /// column can be filed under several model numbers, each at a slot position.
        /// </summary>
        List<int> m_nWCIDs = new List<int>();
        //楼层下所有墙柱，以ID号为索引
        Dictionary<int, Hi_SpreWallColumnInfo> m_SpreWCs = new Dictionary<int, Hi_SpreWallColumnInfo>();
        //楼层下所有边缘构件，以模型编号为索引
        Dictionary<int, List<Hi_SpreWallColumnInfo>> m_JMSpreWCs = new Dictionary<int, List<Hi_SpreWallColumnInfo>>();

        List<int> m_nWBIDs = new List<int>();
        //楼层下所有墙梁，以ID号为索引
        Dictionary<int, Hi_SpreWallBeamInfo> m_SpreWBs = new Dictionary<int, Hi_SpreWallBeamInfo>();
        //楼层下所有墙梁，以模型编号为索引
        Dictionary<int, Hi_SpreWallBeamInfo> m_JMSpreWBs = new Dictionary<int, Hi_SpreWallBeamInfo>();

        
        /// <summary>
        /// The array for each kind is sized to exactly the count reported for the floor, and the
        /// Flr call fills it. For a floor with 0 members the array is empty, nothing is loaded and
        /// every lookup returns false. An enType outside the five values matches no branch, and the
        /// result is an empty store.
        /// </summary>
        public static Hi_LoadSpre LoadSpre(int nFlr, EN_SPREINFOTYPE enType)
        {
            //读取所有存储数据
            Hi_SpreLoadData.LoadData();
            
            Hi_LoadSpre spreStore = new Hi_LoadSpre();
            if (enType == EN_SPREINFOTYPE.EN_SPREBEAM)
            {
                // The count sizes the array that FlrBeams fills, and the loop runs to this count,
                // so both calls must describe the same floor.
                int nBeamNum = Hi_SpreBeam.NBeam(nFlr);
                int[] nBeamIDs = new int[nBeamNum];
                Hi_SpreBeam.FlrBeams(nFlr, nBeamIDs);
                spreStore.m_nBeamIDs = nBeamIDs.ToList();
                for (int i = 0; i < nBeamNum; i++)
                {
                    int nBeamID = nBeamIDs[i];
                    Hi_SpreBeamInfo spreBeam = Hi_SpreBeamInfo.LoadSpreBeamInfo(nBeamID);
                    // Dictionary.Add throws ArgumentException if FlrBeams returned an ID twice, so
                    // IDs on one floor must be distinct.
                    spreStore.m_SpreBeams.Add(nBeamID, spreBeam);
                    // When several beams report the same ONO, the first in ID order is kept. For
                    // example, if IDs 7 and 9 both report ONO 3, m_JMSpreBeams[3] holds beam 7,
                    // and beam 9 can be reached only by its ID.
                    if (!spreStore.m_JMSpreBeams.ContainsKey(spreBeam.BeamONO()))
                    {
                        spreStore.m_JMSpreBeams.Add(spreBeam.BeamONO(), spreBeam);
                    }
                }
            }
            else if (enType == EN_SPREINFOTYPE.EN_SPRECOLUMN)
            {
                int nColumnNum = Hi_SpreColumn.NColumn(nFlr);
                int[] nColumnIDs = new int[nColumnNum];
                Hi_SpreColumn.FlrColumns(nFlr, nColumnIDs);
                spreStore.m_nColumnIDs = nColumnIDs.ToList();
                for (int i = 0; i < nColumnNum; i++)
                {
                    int nColumnID = nColumnIDs[i];
                    Hi_SpreColumnInfo spreColumn = Hi_SpreColumnInfo.LoadSpreColumnInfo(nColumnID);
                    // Columns, braces and slabs follow the beam rules: a repeated ID throws and,
                    // for a repeated ONO, the first one loaded wins.
                    spreStore.m_SpreColumns.Add(nColumnID, spreColumn);
                    if (!spreStore.m_JMSpreColumns.ContainsKey(spreColumn.ColumnONO()))
                    {
                        spreStore.m_JMSpreColumns.Add(spreColumn.ColumnONO(), spreColumn);
                    }
                }
            }
            else if (enType == EN_SPREINFOTYPE.EN_SPREBRACE)
            {
                int nBraceNum = Hi_SpreBrace.NBrace(nFlr);
                int[] nBraceIDs = new int[nBraceNum];
                Hi_SpreBrace.FlrBraces(nFlr, nBraceIDs);
                spreStore.m_nBraceIDs = nBraceIDs.ToList();
                for (int i = 0; i < nBraceNum; i++)
                {
                    int nBraceID = nBraceIDs[i];
                    Hi_SpreBraceInfo spreBrace = Hi_SpreBraceInfo.LoadSpreBraceInfo(nBraceID);
                    spreStore.m_SpreBraces.Add(nBraceID, spreBrace);
                    if (!spreStore.m_JMSpreBraces.ContainsKey(spreBrace.BraceONO()))
                    {
                        spreStore.m_JMSpreBraces.Add(spreBrace.BraceONO(), spreBrace);
                    }
                }
            }
            else if (enType == EN_SPREINFOTYPE.EN_SPRESLAB)
            {
                int nSlabNum = Hi_SpreSlab.NSlab(nFlr);
                int[] nSlabIDs = new int[nSlabNum];
                Hi_SpreSlab.FlrSlab(nFlr, nSlabIDs);
                spreStore.m_nSlabIDs = nSlabIDs.ToList();
                for (int i = 0; i < nSlabNum; i++)
                {
                    int nSlabID = nSlabIDs[i];

                    Hi_SpreSlabInfo spreSlab = Hi_SpreSlabInfo.LoadSpreSlabInfo(nSlabID);
                    spreStore.m_SpreSlabs.Add(nSlabID, spreSlab);
                    if (!spreStore.m_JMSpreSlabs.ContainsKey(spreSlab.SlabONO()))
                    {
                        spreStore.m_JMSpreSlabs.Add(spreSlab.SlabONO(), spreSlab);
                    }
                }
            }
            else if (enType == EN_SPREINFOTYPE.EN_SPREWALL)
            {
                //边缘构件
                int nWallColumnNum = Hi_SpreWallColumn.NWallColumn(nFlr);
                int[] nWallColumnIDs = new int[nWallColumnNum];
                Hi_SpreWallColumn.FlrWallColumn(nFlr, nWallColumnIDs);
                spreStore.m_nWCIDs = nWallColumnIDs.ToList();
                for (int i = 0; i < nWallColumnNum; i++)
                {
                    int nWCID = nWallColumnIDs[i];
                    Hi_SpreWallColumnInfo spreWC = Hi_SpreWallColumnInfo.LoadSpreWallColumnInfo(nWCID);
                    spreStore.m_SpreWCs.Add(nWCID, spreWC);
                    // WallColumnONO sets nWC to the number of model numbers for this wall column,
                    // and fills nWCs with the model numbers and nWCPts with their slot indexes.
                    // The arrays hold 100 entries and the loop reads only the first nWC.
                    int nWC = 0;
                    int[] nWCs = new int[100];
                    int[] nWCPts = new int[100];
                    spreWC.WallColumnONO(ref nWC, ref nWCs, ref nWCPts);
                    for (int j = 0; j < nWC; j++)
                    {
                        int nJM = nWCs[j];
                        int nPt = nWCPts[j];
                        if (!spreStore.m_JMSpreWCs.ContainsKey(nJM))
                        {
                            // A new model number starts with three null slots. A slot that no wall
                            // column fills stays null.
                            spreStore.m_JMSpreWCs.Add(nJM, new List<Hi_SpreWallColumnInfo> { null, null, null });
                        }
                        // The slot index must be 0, 1 or 2, or the List indexer throws
                        // ArgumentOutOfRangeException. Here the last writer wins. For example, if
                        // wall columns 4 and then 8 both give model number 12 at slot 1, slot 1
                        // holds 8.
                        spreStore.m_JMSpreWCs[nJM][nPt] = spreWC;
                    }
                }

                //墙梁
                int nWallBeamNum = Hi_SpreWallBeam.NWallBeam(nFlr);
                // Wall beams load in the same call as wall columns and use the beam rule on
                // WallBeamONO: the first one wins.
                int[] nWallBeamIDs = new int[nWallBeamNum];
                Hi_SpreWallBeam.FlrWallBeam(nFlr, nWallBeamIDs);
                spreStore.m_nWBIDs = nWallBeamIDs.ToList();
                for (int i = 0; i < nWallBeamNum; i++)
                {
                    int nWBID = nWallBeamIDs[i];
                    Hi_SpreWallBeamInfo spreWB = Hi_SpreWallBeamInfo.LoadSpreWallBeamInfo(nWBID);
                    spreStore.m_SpreWBs.Add(nWBID, spreWB);
                    if (!spreStore.m_JMSpreWBs.ContainsKey(spreWB.WallBeamONO()))
                    {
                        spreStore.m_JMSpreWBs.Add(spreWB.WallBeamONO(), spreWB);
                    }
                }
            }

            return spreStore;
        }

        /// <summary>
        /// Equals the length of ReturnSpreBeamIDs for a store loaded as beams, and is 0 for any
        /// other kind.
        /// </summary>
        public int ReturnBeamNum()
        {
            return m_SpreBeams.Count();
        }
        public List<int> ReturnSpreBeamIDs()
        {
            return m_nBeamIDs;
        }
        /// <summary>
        /// On a miss this returns false and leaves spreBeam as the caller passed it, because the
        /// parameter is ref rather than out.
        /// </summary>
        public bool ReturnSpreBeamInfoBySpreID(int nBeamID, ref Hi_SpreBeamInfo spreBeam)
        {
            if (!m_SpreBeams.ContainsKey(nBeamID))
            {
                return false;
            }
            spreBeam = m_SpreBeams[nBeamID];
            return true;
        }
        /// <summary>
        /// Finds only the first beam loaded with that ONO; other beams that share it need their ID.
        /// </summary>
        public bool ReturnSpreBeamInfoByMdlNo(int nBeamMdlNo, ref Hi_SpreBeamInfo spreBeam)
        {
            if (!m_JMSpreBeams.ContainsKey(nBeamMdlNo))
            {
                return false;
            }
            spreBeam = m_JMSpreBeams[nBeamMdlNo];
            return true;
        }
        public int ReturnColumnNum()
        {
            return m_SpreColumns.Count();
        }
        public List<int> ReturnSpreColumnIDs()
        {
            return m_nColumnIDs;
        }
        public bool ReturnSpreColumnInfoBySpreID(int nColumnID, ref Hi_SpreColumnInfo spreColumn)
        {
            if (!m_SpreColumns.ContainsKey(nColumnID))
            {
                return false;
            }
            spreColumn = m_SpreColumns[nColumnID];
            return true;
        }
        public bool ReturnSpreColumnInfoByMdlNo(int nColumnMdlNo, ref Hi_SpreColumnInfo spreColumn)
        {
            if (!m_JMSpreColumns.ContainsKey(nColumnMdlNo))
            {
                return false;
            }
            spreColumn = m_JMSpreColumns[nColumnMdlNo];
            return true;
        }
        public int ReturnBraceNum()
        {
            return m_SpreBraces.Count();
        }
        public List<int> ReturnSpreBraceIDs()
        {
            return m_nBraceIDs;
        }
        public bool ReturnSpreBraceInfoBySpreID(int nBraceID, ref Hi_SpreBraceInfo spreBrace)
        {
            if (!m_SpreBraces.ContainsKey(nBraceID))
            {
                return false;
            }
            spreBrace = m_SpreBraces[nBraceID];
            return true;
        }
        public bool ReturnSpreBraceInfoByMdlNo(int nBraceMdlNo, ref Hi_SpreBraceInfo spreBrace)
        {
            if (!m_JMSpreBraces.ContainsKey(nBraceMdlNo))
            {
                return false;
            }
            spreBrace = m_JMSpreBraces[nBraceMdlNo];
            return true;
        }

        public int ReturnSlabNum()
        {
            return m_SpreSlabs.Count();
        }
        public List<int> ReturnSpreSlabIDs()
        {
            return m_nSlabIDs;
        }
        public bool ReturnSpreSlabInfoBySpreID(int nSlabID, ref Hi_SpreSlabInfo spreSlab)
        {
            if (!m_SpreSlabs.ContainsKey(nSlabID))
            {
                return false;
            }
            spreSlab = m_SpreSlabs[nSlabID];
            return true;
        }
        public bool ReturnSpreSlabInfoByMdlNo(int nSlabMdlNo, ref Hi_SpreSlabInfo spreSlab)
        {
            if (!m_JMSpreSlabs.ContainsKey(nSlabMdlNo))
            {
                return false;
            }
            spreSlab = m_JMSpreSlabs[nSlabMdlNo];
            return true;
        }

        public int ReturnWCNum()
        {
            return m_SpreWCs.Count();
        }
        public List<int> ReturnSpreWCIDs()
        {
            return m_nWCIDs;
        }
        public bool ReturnSpreWCInfoBySpreID(int nWCID, ref Hi_SpreWallColumnInfo spreWC)
        {
            if (!m_SpreWCs.ContainsKey(nWCID))
            {
                return false;
            }
            spreWC = m_SpreWCs[nWCID];
            return true;
        }
        /// <summary>
        /// Returns the stored three-slot list itself, so writes through spreWCs change the store.
        /// Any slot may be null.
        /// </summary>
        public bool ReturnSpreWCInfoByMdlNo(int nWCMdlNo, ref List<Hi_SpreWallColumnInfo> spreWCs)
        {
            if (!m_JMSpreWCs.ContainsKey(nWCMdlNo))
            {
                return false;
            }
            spreWCs = m_JMSpreWCs[nWCMdlNo];
            return true;
        }

        /// <summary>
        /// Counts wall beams only; ReturnWCNum counts wall columns, although one EN_SPREWALL load
        /// fills both.
        /// </summary>
        public int ReturnWBNum()
        {
            return m_SpreWBs.Count();
        }
        public List<int> ReturnSpreWBIDs()
        {
            return m_nWBIDs;
        }
        public bool ReturnSpreWBInfoBySpreID(int nWBID, ref Hi_SpreWallBeamInfo spreWB)
        {
            if (!m_SpreWBs.ContainsKey(nWBID))
            {
                return false;
            }
            spreWB = m_SpreWBs[nWBID];
            return true;
        }
        public bool ReturnSpreWBInfoByMdlNo(int nWBMdlNo, ref Hi_SpreWallBeamInfo spreWB)
        {
            if (!m_JMSpreWBs.ContainsKey(nWBMdlNo))
            {
                return false;
            }
            spreWB = m_JMSpreWBs[nWBMdlNo];
            return true;
        }
    }
}
