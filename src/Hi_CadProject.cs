/*
 * Wraps one structural project opened through the RevitMiddle.Hi_LoadYJKCad layer. OpenProject or
 * NewProject sets up the backend and the read-only flag, LoadData copies element definitions and,
 * on request, floors into in-memory lists, and CloseProject uses that flag to decide whether to
 * close the database and save. The Num, ByIdx and ByID accessors only read those lists, so they
 * return empty results until LoadData has run and afterwards reflect the backend as of that call.
 * The static Add...Def methods send a definition straight to the backend and leave the lists
 * alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RevitData
{
    public class Hi_CadProject : Hi_CadEntity
    {
        /// <summary>
        /// Backend state is cleared before the open. The database is opened only for writable
        /// access, and m_bReadOnly records the choice for CloseProject.
        /// </summary>
        public void OpenProject(string strPath, bool bReadOnly = true)
        {
            RevitMiddle.Hi_LoadYJKCad.yjkClearAll();
            RevitMiddle.Hi_LoadYJKCad.yjkOpenProjectWithoutScreen(strPath);
            if(!bReadOnly)
            {
                RevitMiddle.Hi_LoadYJKCad.yjkOpenDatabase();
            }
            m_bReadOnly = bReadOnly;
        }
        /// <summary>
        /// A new project is always writable: the flag is set false and the database opened, so
        /// CloseProject will later close it and save.
        /// </summary>
        public void NewProject(string strPath)
        {
            RevitMiddle.Hi_LoadYJKCad.yjkClearAll();
            RevitMiddle.Hi_LoadYJKCad.yjkNewProject(strPath);
            m_bReadOnly = false;
            RevitMiddle.Hi_LoadYJKCad.yjkOpenDatabase();
        }
        /// <summary>
        /// Only a writable session closes the database and saves, closing the database before the
        /// save; a read-only session just closes the project. The shared current-project name on
        /// Hi_LoadYJKFile is cleared in both cases.
        /// </summary>
        public void CloseProject()
        {
            if(!m_bReadOnly)
            {
                RevitMiddle.Hi_LoadYJKCad.yjkCloseDatabase();
                RevitMiddle.Hi_LoadYJKCad.yjkSaveProject();
            }
            RevitMiddle.Hi_LoadYJKCad.yjkCloseProjectWithoutScreen();
            Hi_LoadYJKFile.strCurPrjName = "";
        }

        /// <summary>
        /// Element definitions are reloaded on every call. Floors are rebuilt only when bLoadFloor
        /// is true; otherwise m_stdFlr and m_ntrFlr keep whatever an earlier call left, possibly
        /// nothing.
        /// </summary>
        public void LoadData(bool bLoadFloor = false)
        {
            RevitMiddle.Hi_LoadYJKCad.yjkRedlyr(0);
            LoadElementDef();
            int nGCnt = 0;
            int nJCnt = 0;
            int nNCnt = 0;
            // Fixed 1000-entry output buffers for yjkGetLayerEx, one slot per natural floor; they
            // are allocated whether or not floors are loaded.
            int[] nIndex = new int[1000];
            int[] nHei = new int[1000];
            int[] nBaseLayer = new int[1000];
            int[] nTheRelDefID = new int[1000];
            double[] fBasEle = new double[1000];
            char[,] cFlrName = new char[1000, 100];
            if (bLoadFloor)
            {
                m_stdFlr.Clear();
                // Standard floors are numbered from 1, and StandardFlrNum asks the backend again
                // on each evaluation of the loop test.
                for (int i = 0; i < StandardFlrNum(); i++)
                {
                    Hi_CadStdFloor stdFlrInfo = LoadStdFloorInfo(i + 1);
                    m_stdFlr.Add(stdFlrInfo);
                }
                // Fills the counts and the parallel per-floor arrays, where index i describes
                // natural floor i + 1.
                RevitMiddle.Hi_LoadYJKCad.yjkGetLayerEx(ref nGCnt, ref nJCnt, ref nNCnt, nIndex, nHei, nBaseLayer, nTheRelDefID, fBasEle, cFlrName);
                m_ntrFlr.Clear();
                for (int i = 0; i < nNCnt; i++)
                {
                    Hi_CadNaturlFloor ntrlFlrInfo = LoadNaturlFloorInfo(i + 1, nTheRelDefID[i]);
                    // nIndex holds a 1-based standard floor number, hence the - 1: a value of 3
                    // links to m_stdFlr[2], while 0 or a value above the standard floor count
                    // throws ArgumentOutOfRangeException.
                    int nLinkToStd = nIndex[i];
                    ntrlFlrInfo.StandardFloor = m_stdFlr[nLinkToStd - 1];
                    ntrlFlrInfo.Height = nHei[i];
                    // Base elevation is scaled by 1000 while height is copied as given; for
                    // example, 3.5 becomes 3500.
                    ntrlFlrInfo.BaseElevation = fBasEle[i] * 1000;
                    m_ntrFlr.Add(ntrlFlrInfo);
                }
            }
        }
        /// <summary>
        /// Counts the loaded list, so the result stays 0 until LoadData(true) has run, unlike
        /// StandardFlrNum, which asks the backend each time.
        /// </summary>
        public int NaturalFlrNum()
        {
            return m_ntrFlr.Count;
        }
        public int StandardFlrNum()
        {
            int nStdFlrCnt = 0;
            RevitMiddle.Hi_LoadYJKCad.yjkGetKjb(ref nStdFlrCnt);
            return nStdFlrCnt;
        }
        /// <summary>
        /// Zero-based: index 0 is standard floor number 1.
        /// </summary>
        public Hi_CadStdFloor StdFloorAt(int index)
        {
            return m_stdFlr[index];
        }
        public Hi_CadNaturlFloor NtrlFloorAt(int index)
        {
            return m_ntrFlr[index];
        }

        /// <summary>
        /// The owner is set before the floor's own LoadData runs.
        /// </summary>
        private Hi_CadStdFloor LoadStdFloorInfo(int nNo)
        {
            Hi_CadStdFloor stdFlrInfo = new Hi_CadStdFloor(nNo);
            stdFlrInfo.SetOwner(this);
            stdFlrInfo.LoadData();
            return stdFlrInfo;
        }
        /// <summary>
        /// Gets No = nNo and the backend's related ID; LoadData fills in the standard floor, height
        /// and elevation afterwards.
        /// </summary>
        private Hi_CadNaturlFloor LoadNaturlFloorInfo(int nNo, int nID)
        {
            Hi_CadNaturlFloor ntrlFlr = new Hi_CadNaturlFloor(nNo, nID);
            ntrlFlr.SetOwner(this);
            return ntrlFlr;
        }

        /// <summary>
        /// For each definition kind, reads the backend count, clears the matching list and fetches
        /// entries by 0-based index into a fresh 13-int buffer per entry. Column, beam and brace
        /// getters return a value that becomes the def's first constructor argument; the other
        /// kinds pass an empty string there.
        /// </summary>
        private void LoadElementDef()
        {
            int nCnt = RevitMiddle.Hi_LoadYJKCad.yjkGetNCol();
            m_columnDef.Clear();
            for (int i = 0; i < nCnt; i++)
            {
                int[] nOth = new int[13];
                Hi_CadElementDef def = new Hi_CadElementDef(RevitMiddle.Hi_LoadYJKCad.yjkGetCol(i, nOth), nOth);
                def.SetOwner(this);
                m_columnDef.Add(def);
            }
            nCnt = RevitMiddle.Hi_LoadYJKCad.yjkGetNBem();
            m_beamDef.Clear();
            for (int i = 0; i < nCnt; i++)
            {
                int[] nOth = new int[13];
                Hi_CadElementDef def = new Hi_CadElementDef(RevitMiddle.Hi_LoadYJKCad.yjkGetBem(i, nOth), nOth);
                def.SetOwner(this);
                m_beamDef.Add(def);
            }
            nCnt = RevitMiddle.Hi_LoadYJKCad.yjkGetNC3d();
            m_braceDef.Clear();
            for (int i = 0; i < nCnt; i++)
            {
                int[] nOth = new int[13];
                Hi_CadElementDef def = new Hi_CadElementDef(RevitMiddle.Hi_LoadYJKCad.yjkGetC3d(i, nOth), nOth);
                def.SetOwner(this);
                m_braceDef.Add(def);
            }
            nCnt = RevitMiddle.Hi_LoadYJKCad.yjkGetNWal();
            m_wallDef.Clear();
            for (int i = 0; i < nCnt; i++)
            {
                int[] nOth = new int[13];
                RevitMiddle.Hi_LoadYJKCad.yjkGetWal(i, nOth);
                Hi_CadElementDef def = new Hi_CadElementDef("", nOth);
                def.SetOwner(this);
                m_wallDef.Add(def);
            }
            nCnt = RevitMiddle.Hi_LoadYJKCad.yjkGetNWdr();
            m_waHoleDef.Clear();
            for (int i = 0; i < nCnt; i++)
            {
                int[] nOth = new int[13];
                RevitMiddle.Hi_LoadYJKCad.yjkGetWdr(i, nOth);
                Hi_CadElementDef def = new Hi_CadElementDef("", nOth);
                def.SetOwner(this);
                m_waHoleDef.Add(def);
            }
            nCnt = RevitMiddle.Hi_LoadYJKCad.yjkGetNHol();
            m_sbHoleDef.Clear();
            for (int i = 0; i < nCnt; i++)
            {
                int[] nOth = new int[13];
                RevitMiddle.Hi_LoadYJKCad.yjkGetHol(i, nOth);
                Hi_CadElementDef def = new Hi_CadElementDef("", nOth);
                def.SetOwner(this);
                m_sbHoleDef.Add(def);
            }
            nCnt = RevitMiddle.Hi_LoadYJKCad.yjkGetNPlo();
            m_ctSlabDef.Clear();
            for (int i = 0; i < nCnt; i++)
            {
                int[] nOth = new int[13];
                RevitMiddle.Hi_LoadYJKCad.yjkGetPlo(i, nOth);
                Hi_CadElementDef def = new Hi_CadElementDef("", nOth);
                def.SetOwner(this);
                m_ctSlabDef.Add(def);
            }
            // Reuses nCnt, which still holds the yjkGetNPlo count from the loop above, so nothing
            // may reassign it in between. Each plate def is fetched again and nOth[12] is passed
            // as the ID to Hi_yjkGetPlaoDefPara.
            m_spCtSlabDef.Clear();
            for (int i = 0; i < nCnt; i++)
            {
                int[] nOth = new int[13];
                RevitMiddle.Hi_LoadYJKCad.yjkGetPlo(i, nOth);
                int[] nSecData = new int[100];
                int nSpCnt = 0;
                YJKDatadll.Hi_YJKDatadll.Hi_yjkGetPlaoDefPara(nOth[12], ref nSpCnt, nSecData);
                // Only defs with a nonzero returned count become Hi_CadPiaoDef entries, so this
                // list can be shorter than m_ctSlabDef; nKind keeps that count, and only the first
                // 70 of the 100 buffer ints are copied.
                if (nSpCnt != 0)
                {
                    Hi_CadPiaoDef def = new Hi_CadPiaoDef();
                    def.nID = nOth[12];
                    def.nKind = nSpCnt;
                    for (int j = 0; j < 70; j++) def.nData[j] = nSecData[j];
                    m_spCtSlabDef.Add(def);
                }
            }
            int nStrCnt = 0;
            // Stair defs come from YJKDatadll.Hi_YJKDatadll by 1-based index; for example, i = 0
            // requests index 1, which is stored as nNo 1 with the returned ID.
            YJKDatadll.Hi_YJKDatadll.Hi_yjkStairDefNum(ref nStrCnt);
            m_ctStairDef.Clear();
            for (int i = 0; i < nStrCnt; i++)
            {
                Hi_CadStairDef def = new Hi_CadStairDef();
                int[] nSecData = new int[100];
                int nStrId = 0;
                YJKDatadll.Hi_YJKDatadll.Hi_yjkStairDefByIndex(i + 1, ref nStrId, nSecData);
                def.nID = nStrId;
                def.nNo = i + 1;
                for (int j = 0; j < 70; j++) def.nData[j] = nSecData[j];
                m_ctStairDef.Add(def);
            }
        }
        public int ColumnDefNum()
        {
            return m_columnDef.Count;
        }
        public Hi_CadElementDef ColumnDefByIdx(int nIdx)
        {
            return m_columnDef[nIdx];
        }
        /// <summary>
        /// Linear scan of the cached defs: returns null when no def has that ID and the first in
        /// load order when several do. Every ByID lookup below follows the same pattern.
        /// </summary>
        public Hi_CadElementDef ColumnDefByID(int nID)
        {
            var q = from def in m_columnDef
                    where def.ID == nID
                    select def;
            if(q.Count() == 0) return null;
            return q.First();
        }

        /// <summary>
        /// Static, so it touches no instance's cached lists; ByIdx and ByID lookups see only what
        /// the last LoadElementDef read.
        /// </summary>
        public static void AddColumnDef(Hi_CadElementDef Def)
        {
            int nID = 0;
            RevitMiddle.Hi_LoadYJKCad.yjkAddColumnDef(Def.Kind, Def.B, Def.H, Def.U, Def.T, Def.D, Def.F, Def.L, Def.M, Def.P, ref nID);
        }
        public int BeamDefNum()
        {
            return m_beamDef.Count;
        }
        public Hi_CadElementDef BeamDefByIdx(int nIdx)
        {
            return m_beamDef[nIdx];
        }
        public Hi_CadElementDef BeamDefByID(int nID)
        {
            var q = from def in m_beamDef
                    where def.ID == nID
                    select def;
            if (q.Count() == 0) return null;
            return q.First();
        }
        public static void AddBeamDef(Hi_CadElementDef Def)
        {
            int nID = 0;
            RevitMiddle.Hi_LoadYJKCad.yjkAddBeamDef(Def.Kind, Def.B, Def.H, Def.U, Def.T, Def.D, Def.F, Def.L, Def.M, Def.P, ref nID);
        }
        public int BraceDefNum()
        {
            return m_braceDef.Count;
        }
        public Hi_CadElementDef BraceDefByIdx(int nIdx)
        {
            return m_braceDef[nIdx];
        }
        public Hi_CadElementDef BraceDefByID(int nID)
        {
            var q = from def in m_braceDef
                    where def.ID == nID
                    select def;
            if (q.Count() == 0) return null;
            return q.First();
        }
        public static void AddBraceDef(Hi_CadElementDef Def)
        {
            int nID = 0;
            RevitMiddle.Hi_LoadYJKCad.yjkAddBraceDef(Def.Kind, Def.B, Def.H, Def.U, Def.T, Def.D, Def.F, Def.L, Def.M, Def.P, ref nID);
        }

        public int WallDefNum()
        {
            return m_wallDef.Count;
        }
        public Hi_CadElementDef WallDefByIdx(int nIdx)
        {
            return m_wallDef[nIdx];
        }
        public Hi_CadElementDef WallDefByID(int nID)
        {
            var q = from def in m_wallDef
                    where def.ID == nID
                    select def;
            if (q.Count() == 0) return null;
            return q.First();
        }
        /// <summary>
        /// Only Kind, B and M are passed for walls.
        /// </summary>
        public static void AddWallDef(Hi_CadElementDef Def)
        {
            int nID = 0;
            RevitMiddle.Hi_LoadYJKCad.yjkAddWallDef(Def.Kind, Def.B, Def.M, ref nID);
        }

        public int WallHoleDefNum()
        {
            return m_waHoleDef.Count;
        }
        public Hi_CadElementDef WallHoleDefByIdx(int nIdx)
        {
            return m_waHoleDef[nIdx];
        }
        public Hi_CadElementDef WallHoleDefByID(int nID)
        {
            var q = from def in m_waHoleDef
                    where def.ID == nID
                    select def;
            if (q.Count() == 0) return null;
            return q.First();
        }
        /// <summary>
        /// Wall hole defs go to yjkAddWindowDef with Kind, B and H.
        /// </summary>
        public static void AddWallHoleDef(Hi_CadElementDef Def)
        {
            int nID = 0;
            RevitMiddle.Hi_LoadYJKCad.yjkAddWindowDef(Def.Kind, Def.B, Def.H, ref nID);
        }

        public int SlabHoleDefNum()
        {
            return m_sbHoleDef.Count;
        }
        public Hi_CadElementDef SlabHoleDefByIdx(int nIdx)
        {
            return m_sbHoleDef[nIdx];
        }
        public Hi_CadElementDef SlabHoleDefByID(int nID)
        {
            var q = from def in m_sbHoleDef
                    where def.ID == nID
                    select def;
            if (q.Count() == 0) return null;
            return q.First();
        }
        /// <summary>
        /// Slab hole defs go to yjkAddHoleDef with Kind, B and H.
        /// </summary>
        public static void AddSlabHoleDef(Hi_CadElementDef Def)
        {
            int nID = 0;
            RevitMiddle.Hi_LoadYJKCad.yjkAddHoleDef(Def.Kind, Def.B, Def.H, ref nID);
        }

        public int CantiSlabDefNum()
        {
            return m_ctSlabDef.Count;
        }
        public Hi_CadElementDef CantiSlabDefByIdx(int nIdx)
        {
            return m_ctSlabDef[nIdx];
        }
        public Hi_CadElementDef CantiSlabDefByID(int nID)
        {
            var q = from def in m_ctSlabDef
                    where def.ID == nID
                    select def;
            if (q.Count() == 0) return null;
            return q.First();
        }
        /// <summary>
        /// Passes Kind, B, H, T and M to yjkAddPlaoDef.
        /// </summary>
        public static void AddCantiSlabDef(Hi_CadElementDef Def)
        {
            int nID = 0;
            RevitMiddle.Hi_LoadYJKCad.yjkAddPlaoDef(Def.Kind, Def.B, Def.H, Def.T, Def.M, ref nID);
        }
        public int StairDefNum()
        {
            return m_ctStairDef.Count;
        }
        /// <summary>
        /// Stair and spCtSlab defs are matched on their nID field, which LoadElementDef sets from
        /// the backend ID.
        /// </summary>
        public Hi_CadStairDef StairDefByID(int nID)
        {
            var q = from def in m_ctStairDef
                    where def.nID == nID
                    select def;
            if (q.Count() == 0) return null;
            return q.First();
        }
        public Hi_CadStairDef StairDefByIdx(int nIdx)
        {
            return m_ctStairDef[nIdx];
        }
        /// <summary>
        /// Counts only the plate defs that returned nonzero extra data, not all plate defs.
        /// </summary>
        public int spCtSlabDefNum()
        {
            return m_spCtSlabDef.Count;
        }
        public Hi_CadPiaoDef spCtSlabDefByID(int nID)
        {
            var q = from def in m_spCtSlabDef
                    where def.nID == nID
                    select def;
            if (q.Count() == 0) return null;
            return q.First();
        }
        public Hi_CadPiaoDef spCtSlabDefByIdx(int nIdx)
        {
            return m_spCtSlabDef[nIdx];
        }
        /// <summary>
        /// Starts true, so calling CloseProject on an object that was never opened writable skips
        /// the database close and the save.
        /// </summary>
        private bool m_bReadOnly = true;

        /// <summary>
        /// One cache list per definition kind, each refilled by LoadElementDef; the two floor lists
        /// at the end are refilled only by LoadData(true).
        /// </summary>
        private List<Hi_CadElementDef> m_columnDef = new List<Hi_CadElementDef>();
        private List<Hi_CadElementDef> m_beamDef = new List<Hi_CadElementDef>();
        private List<Hi_CadElementDef> m_braceDef = new List<Hi_CadElementDef>();
        private List<Hi_CadElementDef> m_wallDef = new List<Hi_CadElementDef>();
        private List<Hi_CadElementDef> m_waHoleDef = new List<Hi_CadElementDef>();
        private List<Hi_CadElementDef> m_sbHoleDef = new List<Hi_CadElementDef>();
        private List<Hi_CadElementDef> m_ctSlabDef = new List<Hi_CadElementDef>();
        private List<Hi_CadPiaoDef> m_spCtSlabDef = new List<Hi_CadPiaoDef>();
        private List<Hi_CadStairDef> m_ctStairDef = new List<Hi_CadStairDef>();
        private List<Hi_CadStdFloor> m_stdFlr = new List<Hi_CadStdFloor>();
        private List<Hi_CadNaturlFloor> m_ntrFlr = new List<Hi_CadNaturlFloor>();
    }
}
