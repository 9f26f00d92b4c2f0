/*
 * Loads a structural project through static loader calls and keeps it as an in-memory object. The
 * factory reads the project name, path and floor count. It then fills one ID-keyed dictionary for
 * each kind of section, wall thickness and hole definition, and builds one floor object per floor
 * index. Each item is loaded in two steps: an indexed call prepares shared loader state, then a
 * parameterless call reads the item from it, so the pair must stay together and in that order.
 * Callers then look items up by position or by ID, and load floor model details separately through
 * LoadFloorInfoAll.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RevitMiddle;

namespace RevitData {
    public class Hi_BuildProject { // 工程
        /// <summary>
        /// Keyed by each section's ID; Dictionary.Add throws on a duplicate ID, so the loader must
        /// yield unique IDs within each kind, and the same holds for the dictionaries below.
        /// </summary>
        private Dictionary<int, Hi_BarSection> m_dBeamSecs = new Dictionary<int, Hi_BarSection>();
        private Dictionary<int, Hi_BarSection> m_dColumnSecs = new Dictionary<int, Hi_BarSection>();
        private Dictionary<int, Hi_BarSection> m_dBraceSecs = new Dictionary<int, Hi_BarSection>();
        private Dictionary<int, Hi_WallThick> m_dWallThicks = new Dictionary<int, Hi_WallThick>();
        private Dictionary<int, Hi_SlabHoleDef> m_dSlabHoleDefs = new Dictionary<int, Hi_SlabHoleDef>();
        private Dictionary<int, Hi_WallHoleDef> m_dWallHoleDefs = new Dictionary<int, Hi_WallHoleDef>();
        /// <summary>
        /// Floors are added in load-index order, so position i in this list is floor index i.
        /// </summary>
        private List<Hi_BuildFloor> m_dBuildFloors = new List<Hi_BuildFloor>();
        /// <summary>
        /// Set once from the loader's floor count; LoadFloorInfoAll assumes it equals this list's
        /// length.
        /// </summary>
        private int m_nFlrNum;
        private string m_ProjectName;
        private string m_ProjectPath;
        public static Hi_BuildProject BdrProjectInfo(string strPath, bool bReLoad = false) {
            // When a reload is requested, the loader's stored current project name is cleared
            // before the project data is loaded.
            if (bReLoad) {
                Hi_LoadYJKFile.strCurPrjName = "";
            }
            // Must run before every count and item query below, since they all read from the data
            // it loads.
            Hi_LoadYJKFile.LoadPrjData(strPath, false);
            Hi_BuildProject pRet = new Hi_BuildProject();
            pRet.m_ProjectName = Hi_LoadProject.ProjectName();
            pRet.m_ProjectPath = Hi_LoadProject.ProjectPath();
            pRet.m_nFlrNum = Hi_LoadProject.NumFloor();
            // 构件
            {
                int nOpt = Hi_LoadProject.NumBeamSect();
                // LoadBarSec(i, kind) prepares item i of one kind (2 here, 1 for columns, 3 for
                // braces), and LoadBarSection then reads that prepared item, so any other loader
                // call between the two would read the wrong item.
                for (int i = 0; i < nOpt; ++i) {
                    Hi_LoadBarSec.LoadBarSec(i, 2);
                    Hi_BarSection pBar = Hi_BarSection.LoadBarSection();
                    pRet.m_dBeamSecs.Add(pBar.ID, pBar);
                }
            }
            {
                int nOpt = Hi_LoadProject.NumColSect();
                for (int i = 0; i < nOpt; ++i) {
                    Hi_LoadBarSec.LoadBarSec(i, 1);
                    Hi_BarSection pBar = Hi_BarSection.LoadBarSection();
                    pRet.m_dColumnSecs.Add(pBar.ID, pBar);
                }
            }
            {
                int nOpt = Hi_LoadProject.NumBraceSect();
                for (int i = 0; i < nOpt; ++i) {
                    Hi_LoadBarSec.LoadBarSec(i, 3);
                    Hi_BarSection pBar = Hi_BarSection.LoadBarSection();
                    pRet.m_dBraceSecs.Add(pBar.ID, pBar);
                }
            }
            {
                int nOpt = Hi_LoadProject.NumWallSect();
                for (int i = 0; i < nOpt; ++i) {
                    Hi_LoadWallThick.LoadWallThick(i);
                    Hi_WallThick pThick = Hi_WallThick.LoadWallThick();
                    pRet.m_dWallThicks.Add(pThick.ID, pThick);
                }
            }
            {
                int nOpt = Hi_LoadProject.NumWallHoleDef();
                for (int i = 0; i < nOpt; ++i) {
                    Hi_LoadWallHoleDef.LoadWaHoleSec(i);
                    Hi_WallHoleDef pHoleDef = Hi_WallHoleDef.LoadWallHoleDef();
                    // Definitions with ID 0 are dropped, so WallHoleDefNum can be smaller than the
                    // loader's NumWallHoleDef count.
                    if(pHoleDef.ID != 0) { // 跳过那些洞口
                        pRet.m_dWallHoleDefs.Add(pHoleDef.ID, pHoleDef);
                    }
                }
            }
            {
                int nOpt = Hi_LoadProject.NumSlabHoleDef();
                for (int i = 0; i < nOpt; ++i) {
                    Hi_LoadSlabHoleDef.LoadSlabHoleSec(i);
                    Hi_SlabHoleDef pHoleDef = Hi_SlabHoleDef.LoadSlabHoleDef();
                    pRet.m_dSlabHoleDefs.Add(pHoleDef.ID, pHoleDef);
                }
            }
            {
                // The floor count is queried again rather than taken from m_nFlrNum; both values
                // come from the same loader call.
                int nOpt = Hi_LoadProject.NumFloor();
                for (int i = 0; i < nOpt; ++i) {
                    Hi_BuildFloor pFloor = Hi_BuildFloor.BuilderFloor(i);
                    pRet.m_dBuildFloors.Add(pFloor);
                }
            }
            return pRet;
        }
        public string ProjectName() { return m_ProjectName; }
        public string ProjectPath() { return m_ProjectPath; }
        public int FloorNum() { return m_nFlrNum; }
        public Hi_BuildFloor FindBuildFloorByIdx(int nIdx) { return m_dBuildFloors[nIdx]; }
        /// <summary>
        /// Linear scan over the floors; returns the default value instead of throwing when no
        /// floor's info has the given ID.
        /// </summary>
        public Hi_BuildFloor FindBuildFloorByID(int nID) { return m_dBuildFloors.FirstOrDefault(e => e.FloorInfo().ID.Equals(nID)); }
        /// <summary>
        /// Loads each floor's model details; indexing up to m_nFlrNum throws if the list holds
        /// fewer floors.
        /// </summary>
        public void LoadFloorInfoAll() { for (int i = 0; i < m_nFlrNum; ++i) {
                m_dBuildFloors[i].LoadModelInfo();
            }
        }
        public int BeamSectNum() { return m_dBeamSecs.Values.Count; }
        public int ColumnSectNum() { return m_dColumnSecs.Values.Count; }
        public int BraceSectNum() { return m_dBraceSecs.Values.Count; }
        public int WallThickNum() { return m_dWallThicks.Values.Count; }
        public int SlabHoleDefNum() { return m_dSlabHoleDefs.Values.Count; }
        public int WallHoleDefNum() { return m_dWallHoleDefs.Values.Count; }
        /// <summary>
        /// Copies all values into a new list on every call, so each index lookup costs time
        /// proportional to the count. The order is the dictionary's enumeration order, which
        /// Dictionary does not document as insertion order.
        /// </summary>
        public Hi_BarSection FindBeamSectByIndex(int nIdx) { return m_dBeamSecs.Values.ToList()[nIdx]; }
        public Hi_BarSection FindColumnSectByIndex(int nIdx) { return m_dColumnSecs.Values.ToList()[nIdx]; }
        public Hi_BarSection FindBraceSectByIndex(int nIdx) { return m_dBraceSecs.Values.ToList()[nIdx]; }
        public Hi_WallThick FindWallThickByIndex(int nIdx) { return m_dWallThicks.Values.ToList()[nIdx]; }
        public Hi_SlabHoleDef FindSlabHoleDefByIndex(int nIdx) { return m_dSlabHoleDefs.Values.ToList()[nIdx]; }
        public Hi_WallHoleDef FindWallHoleDefByIndex(int nIdx) { return m_dWallHoleDefs.Values.ToList()[nIdx]; }
        /// <summary>
        /// Despite the parameter name, the argument is the ID key, not a position; a missing key
        /// throws KeyNotFoundException.
        /// </summary>
        public Hi_BarSection FindBeamSectByID(int nIdx) { return m_dBeamSecs[nIdx]; }
        public Hi_BarSection FindColumnSectByID(int nIdx) { return m_dColumnSecs[nIdx]; }
        public Hi_BarSection FindBraceSectByID(int nIdx) { return m_dBraceSecs[nIdx]; }
        public Hi_WallThick FindWallThickByID(int nIdx) { return m_dWallThicks[nIdx]; }
        public Hi_SlabHoleDef FindSlabHoleDefByID(int nIdx) { return m_dSlabHoleDefs[nIdx]; }
        public Hi_WallHoleDef FindWallHoleDefByID(int nIdx) { return m_dWallHoleDefs[nIdx]; }
    }
}
