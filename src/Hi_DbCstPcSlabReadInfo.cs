/*
 * Reads the precast slab tables from a .ydb database into one Hi_DbCstPcSlabData instance.
 * OpenDataBase resolves the .ydb file from a project path and opens it. ReadDataBase then walks
 * every table index below TABLE_SUM, and ReadTable sends each index to a reader. Each reader runs
 * SELECT * through the inherited m_Comm and appends one record per row to the matching list. Blob
 * columns are decoded to float lists by ReturnFloatList, and ReturnData and ReturnDtlRcPcSlab hand
 * out the collected data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RevitTool;

namespace RevitData
{
    public class Hi_DbCstPcSlabReadInfo : Hi_DbReadInfo
    {
        /// <summary>
        /// This is the shared result container. Nothing in this class clears its lists, so reading
        /// a table twice appends its rows twice.
        /// </summary>
        Hi_DbCstPcSlabData m_Ds = new Hi_DbCstPcSlabData();

        public override void OpenDataBase(string strYjkPath)
        {
            string strYdbFile = Hi_TFilePath.ReturnFilePath(strYjkPath, EN_FILETYPE.YJK_NAME_YDB);
            OpenDataBaseFromYdb(strYdbFile);
        }

        public override void ReadTable(int nTableIdx)
        {
            // An index that matches none of the five cases falls through the switch and reads
            // nothing.
            switch (nTableIdx)
            {
                case (int)ENUM_DBCSTPCSLAB.TABLE_TBLREVITPCSLABCNTROOM:
                    ReadPcSlabCntRoom();
                    break;
                case (int)ENUM_DBCSTPCSLAB.TABLE_TBLREVITPCSLABROOM:
                    ReadPcSlabRoom();
                    break;
                case (int)ENUM_DBCSTPCSLAB.TABLE_TBLREVITPCSLABREBAR:
                    ReadPcSlabRebar();
                    break;
                case (int)ENUM_DBCSTPCSLAB.TABLE_TBLREVITPRECASTSLABDEF:
                    ReadPrecastSlabDef();
                    break;
                case (int)ENUM_DBCSTPCSLAB.TABLE_TBLREVITPRECASTSLABLAY:
                    ReadPrecastSlabLay();
                    break;
            }
        }

        public override void ReadDataBase()
        {
            // Tables are read in enum order, and each reader fills only its own list, so the order
            // does not change the results. An exception from any reader stops the loop and leaves
            // the later tables unread.
            for (int i = 0; i < (int)ENUM_DBCSTPCSLAB.TABLE_SUM; i++)
            {
                ReadTable(i);
            }
        }

        /// <summary>
        /// Both accessors return the same m_Ds object rather than a copy, so callers also see rows
        /// added by any later read.
        /// </summary>
        public Hi_DbCstPcSlabData ReturnData() { return m_Ds; }
        public override Hi_DbCstPcSlabData ReturnDtlRcPcSlab() { return m_Ds; }

        private void ReadPrecastSlabDef()
        {
            const string strQuery = "SELECT * FROM tblRevitPrecastSlabDef";
            m_Comm.CommandText = strQuery;
            m_Comm.CommandType = CommandType.Text;
            // The using block closes the reader before the next table reuses m_Comm.
            using (IDataReader dr = m_Comm.ExecuteReader())
            {
                while (dr.Read())
                {
                    PrecastSlabDef psDef = new PrecastSlabDef();
                    // These are required columns: a null or non-numeric value here throws out of
                    // the method, and rows read before it stay in the list.
                    psDef.ID = Convert.ToInt32(dr["ID"]);
                    psDef.FlrNo = Convert.ToInt32(dr["FlrNo"]);
                    psDef.bIsDoublt = Convert.ToInt32(dr["bIsDoublt"]);
                    psDef.strName = Convert.ToString(dr["strName"]);
                    psDef.strJFName = Convert.ToString(dr["strJFName"]);
                    psDef.nMarkLen = Convert.ToInt32(dr["nMarkLen"]);
                    psDef.nRealLen = Convert.ToInt32(dr["nRealLen"]);
                    psDef.nRealWeight = Convert.ToInt32(dr["nRealWeight"]);
                    psDef.nBanOff = Convert.ToInt32(dr["nBanOff"]);
                    psDef.nJFWidth = Convert.ToInt32(dr["nJFWidth"]);
                    psDef.nPcThick = Convert.ToInt32(dr["nPcThick"]);
                    psDef.nStThick = Convert.ToInt32(dr["nStThick"]);
                    psDef.strBarX = Convert.ToString(dr["strBarX"]);
                    psDef.strBarY = Convert.ToString(dr["strBarY"]);
                    // Each optional column falls back to a fixed default when null, so a null
                    // HjjDis gives 300f. If a column is missing or will not convert, the catch
                    // skips the rest of this block and the row is still added, with the remaining
                    // fields as constructed.
                    try
                    {
                        psDef.hangjiah = Convert.ToSingle(dr["hangjiah"] == DBNull.Value ? 80 : dr["hangjiah"]);
                        psDef.HjjDis = Convert.ToSingle(dr["HjjDis"] == DBNull.Value ? 300 : dr["HjjDis"]);
                        psDef.HjjDis0 = Convert.ToSingle(dr["HjjDis0"] == DBNull.Value ? 200 : dr["HjjDis0"]); 
                        psDef.dSteelDiaWeb = Convert.ToSingle(dr["dSteelDiaWeb"] == DBNull.Value ? 6 : dr["dSteelDiaWeb"]);
                        psDef.dSteelDiaUpChord = Convert.ToSingle(dr["dSteelDiaUpChord"] == DBNull.Value ? 8 : dr["dSteelDiaUpChord"]);
                        psDef.dSteelDiaBotChord = Convert.ToSingle(dr["dSteelDiaBotChord"] == DBNull.Value ? 8 : dr["dSteelDiaBotChord"]);
                        psDef.nSteelWebLevel = Convert.ToInt32(dr["nSteelWebLevel"] == DBNull.Value ? 6 : dr["nSteelWebLevel"]);
                        psDef.nSteelChordLevel = Convert.ToInt32(dr["nSteelChordLevel"] == DBNull.Value ? 2 : dr["nSteelChordLevel"]);
                    }
                    catch { }
                    m_Ds.m_PcSlabDef.Add(psDef);
                }
            }
        }
        private void ReadPrecastSlabLay()
        {
            const string strQuery = "SELECT * FROM tblRevitPrecastSlabLay";
            m_Comm.CommandText = strQuery;
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader dr = m_Comm.ExecuteReader())
            {
                while (dr.Read())
                {
                    PrecastSlabLay psLay;
                    psLay = new PrecastSlabLay();
                    psLay.ID = Convert.ToInt32(dr["ID"]);
                    psLay.FlrNo = Convert.ToInt32(dr["FlrNo"]);
                    psLay.nDefID = Convert.ToInt32(dr["nDefID"]);
                    psLay.bDelegate = Convert.ToInt32(dr["bDelegate"]);
                    psLay.nRoomIdx = Convert.ToInt32(dr["nRoomIdx"]);
                    psLay.strRoomName = Convert.ToString(dr["strRoomName"]);
                    psLay.LineStart = Convert.ToString(dr["LineStart"]);
                    psLay.LineEnd = Convert.ToString(dr["LineEnd"]);
                    psLay.LineJF = Convert.ToString(dr["LineJF"]);
                    psLay.dBeamBn = Convert.ToSingle(dr["dBeamBn"]);
                    psLay.dBeamBp = Convert.ToSingle(dr["dBeamBp"]);
                    psLay.bFirst = Convert.ToInt32(dr["bFirst"]);
                    psLay.nStartBeamDis = Convert.ToInt32(dr["nStartBeamDis"]);
                    psLay.bEnd = Convert.ToInt32(dr["bEnd"]);
                    psLay.nEndBeamDis = Convert.ToInt32(dr["nEndBeamDis"]);

                    // Both lists start empty so they are non-null even if the try block below
                    // fails before assigning them.
                    psLay.arrHoles = new List<float>();
                    psLay.arrHXianHes = new List<float>();
                    // As in ReadPrecastSlabDef, a missing or unconvertible column ends this block
                    // early without dropping the row. Null TopQiejiao and BtmQiejiao values become
                    // 0, and null blobs become empty lists.
                    try
                    {
                        psLay.arrHoles = ReturnFloatList(dr["arrHoles"]);
                        psLay.TopQiejiao = Convert.ToInt32(dr["TopQiejiao"] == DBNull.Value ? 0 : dr["TopQiejiao"]);
                        psLay.BtmQiejiao = Convert.ToInt32(dr["BtmQiejiao"] == DBNull.Value ? 0 : dr["BtmQiejiao"]);
                        psLay.arrHXianHes = ReturnFloatList(dr["arrHXianHes"]);
                        psLay.BanPoly = Convert.ToString(dr["BanPoly"]);
                    }
                    catch { }

                    m_Ds.m_PcSlabLay.Add(psLay);
                }
            }
        }
        private void ReadPcSlabCntRoom()
        {
            const string strQuery = "SELECT * FROM tblRevitPcSlabCntRoom";
            m_Comm.CommandText = strQuery;
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader dr = m_Comm.ExecuteReader())
            {
                while (dr.Read())
                {
                    PcSlabCntRoom pcr;
                    pcr = new PcSlabCntRoom();
                    pcr.ID = Convert.ToInt32(dr["ID"]);
                    pcr.FlrNo = Convert.ToInt32(dr["FlrNo"]);
                    pcr.nLen = Convert.ToInt32(dr["nLen"]);
                    pcr.nWidth = Convert.ToInt32(dr["nWidth"]); 
                    pcr.bIsDoublt = Convert.ToInt32(dr["bIsDoublt"]);
                    m_Ds.m_PcSlabCntRoom.Add(pcr);
                }
            }
        }
        private void ReadPcSlabRoom()
        {
            const string strQuery = "SELECT * FROM tblRevitPcSlabRoom";
            m_Comm.CommandText = strQuery;
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader dr = m_Comm.ExecuteReader())
            {
                while (dr.Read())
                {
                    PcSlabRoom pcr;
                    pcr = new PcSlabRoom();
                    pcr.ID = Convert.ToInt32(dr["ID"]);
                    pcr.FlrNo = Convert.ToInt32(dr["FlrNo"]);
                    pcr.nCntRoomID = Convert.ToInt32(dr["nCntRoomID"]);
                    pcr.bDelegate = Convert.ToInt32(dr["bDelegate"]);
                    // Corner coordinates and owner ids stay as comma-separated text here;
                    // Hi_PcSlabRoom.LoadPcSlabRoom splits and converts them later.
                    pcr.CornerX = Convert.ToString(dr["CornerX"]);
                    pcr.CornerY = Convert.ToString(dr["CornerY"]);
                    pcr.dAng = Convert.ToSingle(dr["dAng"]);
                    pcr.OwnerPs = Convert.ToString(dr["OwnerPs"]);
                    m_Ds.m_PcSlabRoom.Add(pcr);
                }
            }
        }
        private void ReadPcSlabRebar()
        {
            const string strQuery = "SELECT * FROM tblRevitPcSlabRebar";
            m_Comm.CommandText = strQuery;
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader dr = m_Comm.ExecuteReader())
            {
                while (dr.Read())
                {
                    PcSlabRebar pcRebar;
                    pcRebar = new PcSlabRebar();
                    pcRebar.ID = Convert.ToInt32(dr["ID"]);
                    pcRebar.FlrNo = Convert.ToInt32(dr["FlrNo"]);
                    // The column names differ from the field names: nSlabID, nKind, Poly and
                    // BarSpec. Hi_PcSlab.Load3DRebar matches SlabID and FlrNo against a slab's ID
                    // and floor.
                    pcRebar.SlabID = Convert.ToInt32(dr["nSlabID"]);
                    pcRebar.Kind = Convert.ToInt32(dr["nKind"]);
                    // Poly is a float blob that Hi_PcSlab.Load3DRebar reads as consecutive x, y, z
                    // triples. This reader has no try block, so any bad value throws out of the
                    // method.
                    pcRebar.pts = ReturnFloatList(dr["Poly"]);
                    pcRebar.Spec = Convert.ToDouble(dr["BarSpec"]);
                    m_Ds.m_PcSlabRebar.Add(pcRebar);
                }
            }
        }

        /// <summary>
        /// Decodes a blob of packed 4-byte floats in the machine's byte order using BitConverter.
        /// DBNull gives an empty list, and a value that is not byte[] throws InvalidCastException.
        /// Trailing bytes short of a full float are ignored, so 14 bytes yield 3 floats.
        /// </summary>
        private List<float> ReturnFloatList(object data)
        {
            List<float> lst = new List<float>();
            if (data == DBNull.Value)
            {
                return lst;
            }
            byte[] tBytes = (byte[])data;
            int nNumPts = tBytes.Length / 4;
            for (int idx = 0; idx < nNumPts; idx++)
            {
                lst.Add(BitConverter.ToSingle(tBytes, idx * 4));
            }
            return lst;
        }
    }
}
