/*
 * Loads seven column tables of one ydb file into the lists of Hi_DbCstColumnData, following the
 * same pattern as the beam reader. OpenDataBase resolves the file and opens it via the base class.
 * ReadDataBase steps through the table indices, and ReadTable sends each index to one reader. Each
 * reader runs a SELECT * over the inherited m_Comm, builds one record per row and appends it to
 * m_Dc, which ReturnData exposes.
 */
using System;
using System.Collections.Generic;

using System.Data;
using RevitTool;



namespace RevitData
{
    /// <summary>
    /// Seven lists, empty at construction, so an unread or empty table appears as an empty list and
    /// never as null.
    /// </summary>
    public class Hi_DbCstColumnData
    {
        public List<RcCol_CntCol> m_RcCc = new List<RcCol_CntCol>();     //连续柱 表

        public List<RcCol_Floor> m_RcFlr = new List<RcCol_Floor>();    //楼层表

        public List<RcCol_RcCntCol> m_RcRcc = new List<RcCol_RcCntCol>();    //连续柱信息表

        public List<RcCol_ColSpan> m_RcCs = new List<RcCol_ColSpan>();     //跨表

        public List<RcCol_RcSpan> m_RcRs = new List<RcCol_RcSpan>();    //截面表

        public List<RcCol_SegInfo> m_RcSi = new List<RcCol_SegInfo>();    //段信息表

        public List<RcCol_ReiFlr> m_RcRf = new List<RcCol_ReiFlr>();    //配筋层表
    }

    public class Hi_DbCstColumnReadInfo : Hi_DbReadInfo
    {
        public override void OpenDataBase(string strYjkPath)
        {
            // en_CSTCOLUMN picks the column file under strYjkPath, where the beam reader picks
            // en_CSTBEAM.
            string strCstColumnPath = Hi_TFilePath.ReturnFilePath(strYjkPath, EN_FILETYPE.en_CSTCOLUMN); //ydb文件
            OpenDataBaseFromYdb(strCstColumnPath);
        }

        public override void ReadTable(int nTableIdx)
        {
            // Indices outside the seven cases are ignored silently.
            switch (nTableIdx)
            {
                case (int)ENUM_DBCSTCOL.TABLE_CNTCOL:
                    //连续柱表   //根据表名，读取需要信息，并根据需求实例化
                    ReadDcCntColInfo();
                    break;
                case (int)ENUM_DBCSTCOL.TABLE_FLOOR:
                    //楼层表   //根据表名，读取需要信息，并根据需求实例化
                    ReadDcFloorInfo();
                    break;
                case (int)ENUM_DBCSTCOL.TABLE_RCCNTCOL:
                    //连续柱信息表  //根据表名，读取需要信息，并根据需求实例化
                    ReadDcRcCntColInfo();
                    break;
                case (int)ENUM_DBCSTCOL.TABLE_COLSPAN:
                    //跨表  //根据表名，读取需要信息，并根据需求实例化
                    ReadDcColSpanInfo();
                    break;
                case (int)ENUM_DBCSTCOL.TABLE_RCSPAN:
                    //截面表  //根据表名，读取需要信息，并根据需求实例化
                    ReadDcRcSpanInfo();
                    break;
                case (int)ENUM_DBCSTCOL.TABLE_SEGINFO:
                    //段信息表  //根据表名，读取需要信息，并根据需求实例化
                    ReadDcSegInfo();
                    break;
                case (int)ENUM_DBCSTCOL.TABLE_REIFLR:
                    //配筋层表  //根据表名，读取需要信息，并根据需求实例化
                    ReadDcReiFlrInfo();
                    break;
            }
        }

        /// <summary>
        /// Appends on every call. Nothing resets m_Dc, so running it twice doubles every list.
        /// </summary>
        public override void ReadDataBase()
        {
            // TABLE_SUM (7) must match the number of cases in ReadTable. A table added there is not
            // read here unless this bound is raised too.
            for (int i = 0; i < (int)ENUM_DBCSTCOL.TABLE_SUM; i++)
            {
                ReadTable(i);
            }
        }

        /// <summary>
        /// Returns the live container, so reads made after this call still show up in the caller's
        /// object.
        /// </summary>
        public Hi_DbCstColumnData ReturnData()
        {
            return this.m_Dc;
        }

        //读取数据库信息  各表接口
        void ReadDcCntColInfo()  //连续柱表
        {
            // With SELECT *, extra columns in the table are ignored. A column named in the lookups
            // below that is missing from the table makes the reader lookup fail.
            m_Comm.CommandText = "SELECT * FROM tblRCCntCol";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader dr = m_Comm.ExecuteReader())
            {
                while (dr.Read())
                {
                    RcCol_CntCol recc =new RcCol_CntCol();
                    recc.ID = Convert.ToInt32(dr["ID"]);
                    recc.FloorID = Convert.ToInt32(dr["FloorID"]);
                    recc.Type = Convert.ToInt32(dr["Type"]);
                    recc.SpanNum = Convert.ToInt32(dr["SpanNum"]);
                    // RcCntColID and JointID fall back to 0 when null. ID, FloorID, Type and
                    // SpanNum are required and throw InvalidCastException if null, leaving the
                    // rows read so far in m_RcCc.
                    recc.RcCntColID = Convert.ToInt32(dr["RcCntColID"] == DBNull.Value ? 0 : dr["RcCntColID"]);
                    recc.JointID = Convert.ToInt32(dr["JointID"] == DBNull.Value ? 0 : dr["JointID"]);
                    m_Dc.m_RcCc.Add(recc);
                }
            }
        }

        void ReadDcFloorInfo()  //楼层表
        {
            m_Comm.CommandText = "SELECT * FROM tblRCFloor";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader dr = m_Comm.ExecuteReader())
            {
                while (dr.Read())
                {
                    RcCol_Floor rcf = new RcCol_Floor();
                    rcf.ID = Convert.ToInt32(dr["ID"]);
                    rcf.StdFlrID = Convert.ToInt32(dr["StdFlrID"]);
                    rcf.ReinFlrID = Convert.ToInt32(dr["ReinFlrID"]);
                    // The property No is filled from the stored column No_, so renaming the
                    // property leaves this lookup unchanged.
                    rcf.No = Convert.ToInt32(dr["No_"]);
                    rcf.Name = Convert.ToString(dr["Name"]);
                    rcf.LevelB = Convert.ToSingle(dr["LevelB"]);
                    rcf.Height = Convert.ToSingle(dr["Height"]);
                    m_Dc.m_RcFlr.Add(rcf);
                }
            }
        }

        void ReadDcRcCntColInfo()  //连续柱信息表
        {
            m_Comm.CommandText = "SELECT * FROM tblRCRcCntCol";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader dr = m_Comm.ExecuteReader())
            {
                while (dr.Read())
                {
                    RcCol_RcCntCol rrcc = new RcCol_RcCntCol();
                    rrcc.ID = Convert.ToInt32(dr["ID"]);
                    rrcc.FloorID = Convert.ToInt32(dr["FloorID"]);
                    rrcc.Name = Convert.ToString(dr["Name"]);
                    rrcc.SpanNum = Convert.ToInt32(dr["SpanNum"]);
                    rrcc.CntColDeID = Convert.ToInt32(dr["CntColDeID"]);
                    m_Dc.m_RcRcc.Add(rrcc);
                }
            }
        }

        void ReadDcColSpanInfo()  //跨表
        {
            // This reader fills m_RcCs from tblRCSpan, while the next reader fills m_RcRs from
            // tblRCRcSpan. The two table names differ only by the extra Rc.
            m_Comm.CommandText = "SELECT * FROM tblRCSpan";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader dr = m_Comm.ExecuteReader())
            {
                while (dr.Read())
                {
                    RcCol_ColSpan rcs = new RcCol_ColSpan();
                    rcs.ID = Convert.ToInt32(dr["ID"]);
                    rcs.CntColID = Convert.ToInt32(dr["CntColID"]);
                    rcs.LevelB = Convert.ToSingle(dr["LevelB"]);
                    rcs.LevelT = Convert.ToSingle(dr["LevelT"]);
                    rcs.LevelBeamB = Convert.ToSingle(dr["LevelBeamB"]);
                    // IndexSegStart and IndexSegEnd are copied as stored integers. Nothing here
                    // checks them against the rows of m_RcSi.
                    rcs.IndexSegStart = Convert.ToInt32(dr["IndexSegStart"]);
                    rcs.IndexSegEnd = Convert.ToInt32(dr["IndexSegEnd"]);
                    m_Dc.m_RcCs.Add(rcs);
                }
            }
        }

        void ReadDcRcSpanInfo()   //截面表
        {
            m_Comm.CommandText = "SELECT * FROM tblRCRcSpan";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader dr = m_Comm.ExecuteReader())
            {
                while (dr.Read())
                {
                    RcCol_RcSpan rrs = new RcCol_RcSpan();
                    rrs.ID = Convert.ToInt32(dr["ID"]);
                    rrs.RcCntColID = Convert.ToInt32(dr["RcCntColID"]);
                    rrs.ColSpanDeID = Convert.ToInt32(dr["ColSpanDeID"]);
                    // The three MB_ and three HB_ string columns each map null to an empty string,
                    // and HB_Type maps null to 0. A span with none of these values yields "" and 0
                    // instead of throwing.
                    rrs.MB_A = Convert.ToString(dr["MB_A"] == DBNull.Value ? "" : dr["MB_A"]);
                    rrs.MB_B = Convert.ToString(dr["MB_B"] == DBNull.Value ? "" : dr["MB_B"]);
                    rrs.MB_C = Convert.ToString(dr["MB_C"] == DBNull.Value ? "" : dr["MB_C"]);
                    rrs.HB_A = Convert.ToString(dr["HB_A"] == DBNull.Value ? "" : dr["HB_A"]);
                    rrs.HB_B = Convert.ToString(dr["HB_B"] == DBNull.Value ? "" : dr["HB_B"]);
                    rrs.HB_C = Convert.ToString(dr["HB_C"] == DBNull.Value ? "" : dr["HB_C"]);
                    rrs.HB_Type = Convert.ToInt32(dr["HB_Type"] == DBNull.Value ? 0 : dr["HB_Type"]);
                    m_Dc.m_RcRs.Add(rrs);
                }
            }
        }

        void ReadDcSegInfo()   //段信息表
        {
            m_Comm.CommandText = "SELECT * FROM tblRcSegInfo";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader dr = m_Comm.ExecuteReader())
            {
                while (dr.Read())
                {
                    RcCol_SegInfo rsi = new RcCol_SegInfo();
                    // All four columns are required; a null in any of them throws.
                    rsi.ID = Convert.ToInt32(dr["ID"]);
                    rsi.FloorID = Convert.ToInt32(dr["FloorID"]);
                    rsi.CntColID = Convert.ToInt32(dr["CntColID"]);
                    rsi.NoInCol = Convert.ToInt32(dr["NoInCol"]);
                    m_Dc.m_RcSi.Add(rsi);
                }
            }
        }

        void ReadDcReiFlrInfo()   //配筋层表
        {
            m_Comm.CommandText = "SELECT * FROM tblRCReinFlr";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader dr = m_Comm.ExecuteReader())
            {
                while (dr.Read())
                {
                    RcCol_ReiFlr rrf = new RcCol_ReiFlr();
                    rrf.ID = Convert.ToInt32(dr["ID"]);
                    // Only ID and Name are taken from tblRCReinFlr; any other columns are ignored.
                    rrf.Name = Convert.ToString(dr["Name"]);
                    m_Dc.m_RcRf.Add(rrf);
                }
            }
        }

        /// <summary>
        /// Single container for this instance's lifetime. All seven readers append to it, and
        /// ReturnData returns it.
        /// </summary>
        Hi_DbCstColumnData m_Dc = new Hi_DbCstColumnData();
    }
}
