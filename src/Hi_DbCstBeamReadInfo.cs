/*
 * Loads the beam tables of one ydb file into in-memory lists. OpenDataBase resolves the file path
 * from a project path and opens it through the base class. ReadDataBase then walks the table
 * indices upward, and ReadTable sends each index to one reader. Each reader runs a SELECT * on its
 * table over the inherited command m_Comm, maps every row to one record object and appends it to
 * the matching list in m_Db. ReturnData hands back that same container, so lists that have not
 * been read yet are simply empty.
 */
using System;
using System.Collections.Generic;

using System.Data;
using RevitTool;



namespace RevitData
{
    /// <summary>
    /// Plain holder for eleven result lists, one per table read below. Each list starts empty, so a
    /// table that was never read or has no rows shows up as an empty list rather than null.
    /// </summary>
    public class Hi_DbCstBeamData
    {
        public List<RcBeam_RbPara> m_RbRp = new List<RcBeam_RbPara>();    //RcBeam 表

        public List<RcBeam_Floor> m_RbFlr = new List<RcBeam_Floor>();    //楼层表

        public List<RcBeam_ReinFloor> m_RbRf = new List<RcBeam_ReinFloor>();     //配筋层表

        public List<RcBeam_SegInfo> m_RbSi = new List<RcBeam_SegInfo>();     //段信息表

        public List<RcBeam_CntBeam> m_RbCb = new List<RcBeam_CntBeam>();    //连续梁表

        public List<RcBeam_RcCB> m_RbRc = new List<RcBeam_RcCB>();    //跨定义表  

        public List<RcBeam_RcSpan> m_RbRs = new List<RcBeam_RcSpan>();     //RCSPAN 表

        public List<RcBeam_SpanRein> m_RbSr = new List<RcBeam_SpanRein>();     //Reinfo 表

        public List<RcBeam_SpanPara> m_RbSp = new List<RcBeam_SpanPara>();     //Rcspampra 表

        public List<RcBeam_SBRein> m_RbSbr = new List<RcBeam_SBRein>();  //断面配筋表

        public List<RcBeam_SpanRel> m_RbSrl = new List<RcBeam_SpanRel>();  //跨对应关系表
    }

    /// <summary>
    /// Overrides the open, read-table and read-all hooks of Hi_DbReadInfo. The readers below only
    /// use m_Comm and never open anything themselves, so OpenDataBase has to run before
    /// ReadDataBase or ReadTable.
    /// </summary>
    public class Hi_DbCstBeamReadInfo : Hi_DbReadInfo
    {
        public override void OpenDataBase(string strYjkPath)
        {
            // The en_CSTBEAM file type selects which file under strYjkPath is opened; the column
            // reader passes en_CSTCOLUMN to the same helper.
            string strCstBeamPath = Hi_TFilePath.ReturnFilePath(strYjkPath, EN_FILETYPE.en_CSTBEAM); //ydb文件
            OpenDataBaseFromYdb(strCstBeamPath);
        }

        public override void ReadTable(int nTableIdx)
        {
            // An index that matches no case falls through the switch and reads nothing, with no
            // error. Each case reads exactly one table into exactly one list.
            switch (nTableIdx)
            {
                case (int)ENUM_DBCSTBEAM.TABLE_RBPARA:
                    //RcBeam 表   //根据表名，读取需要信息，并根据需求实例化
                    ReadDbRbParaInfo();
                    break;
                case (int)ENUM_DBCSTBEAM.TABLE_FLOOR:
                    //楼层表   //根据表名，读取需要信息，并根据需求实例化
                    ReadDbFloorInfo();
                    break;
                case (int)ENUM_DBCSTBEAM.TABLE_REINFLOOR:
                    //配筋层表   //根据表名，读取需要信息，并根据需求实例化
                    ReadDbReinFloorInfo();
                    break;
                case (int)ENUM_DBCSTBEAM.TABLE_SEGINFO:
                    //段信息表   //根据表名，读取需要信息，并根据需求实例化
                    ReadDbSegInfo();
                    break;
                case (int)ENUM_DBCSTBEAM.TABLE_CNTBEAM:
                    //连续梁表   //根据表名，读取需要信息，并根据需求实例化
                    ReadDbCntBeamInfo();
                    break;
                case (int)ENUM_DBCSTBEAM.TABLE_RCCB:
                    //跨定义表   //根据表名，读取需要信息，并根据需求实例化
                    ReadDbRcCBInfo();
                    break;
                case (int)ENUM_DBCSTBEAM.TABLE_RCSPAN:
                    //RCSPAN 表   //根据表名，读取需要信息，并根据需求实例化
                    ReadDbRcSpanInfo();
                    break;
                case (int)ENUM_DBCSTBEAM.TABLE_SPANREIN:
                    //Reinfo 表   //根据表名，读取需要信息，并根据需求实例化
                    ReadDbSpanReinInfo();
                    break;
                case (int)ENUM_DBCSTBEAM.TABLE_SPANPARA:
                    //Rcspampra 表   //根据表名，读取需要信息，并根据需求实例化
                    ReadDbSpanParaInfo();
                    break;
                case (int)ENUM_DBCSTBEAM.TABLE_SBREIN:
                    //断面配筋表  //根据表名，读取需要信息，并根据需求实例化
                    ReadDbSBReinInfo();
                    break;
                case (int)ENUM_DBCSTBEAM.TABLE_SPANREL:
                    //跨对应关系表  //根据表名，读取需要信息，并根据需求实例化
                    ReadDbSpanRelInfo();
                    break;
            }
        }

        /// <summary>
        /// Reads each table once, in ascending index order. The lists in m_Db are never cleared, so
        /// calling this a second time appends a second copy of every row to each list.
        /// </summary>
        public override void ReadDataBase()
        {
            // TABLE_SUM (11) must stay equal to the number of cases in ReadTable, or the later
            // tables will be skipped.
            for (int i = 0; i < (int)ENUM_DBCSTBEAM.TABLE_SUM; i++)
            {
                ReadTable(i);
            }
        }

        /// <summary>
        /// Returns the live container, not a copy. Tables read later through this instance keep
        /// adding to the object the caller already holds.
        /// </summary>
        public Hi_DbCstBeamData ReturnData()
        {
            return this.m_Db;
        }

        //读取数据库信息  各表接口
        void ReadDbRbParaInfo()  //RcBeam 表
        {
            // Every reader overwrites CommandText and CommandType on the shared command. The using
            // block disposes the data reader before the next table's query runs on that same
            // command, which keeps the readers strictly one after another.
            m_Comm.CommandText = "SELECT * FROM tblRcBeamPara";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader dr = m_Comm.ExecuteReader())
            {
                // Rows are appended in the order the database returns them; with no ORDER BY, list
                // order is not tied to ID. An empty table leaves m_RbRp empty.
                while (dr.Read())
                {
                    RcBeam_RbPara rbpa = new RcBeam_RbPara();
                    // Convert.ToInt32 throws InvalidCastException on DBNull, so a null in any
                    // unguarded numeric column stops the read with an exception. Rows appended
                    // before the failing row stay in the list.
                    rbpa.ID = Convert.ToInt32(dr["ID"]);
                    rbpa.ParaVal = Convert.ToString(dr["ParaVal"]);
                    m_Db.m_RbRp.Add(rbpa);
                }
            }
        }

        void ReadDbFloorInfo()  //楼层表
        {
            m_Comm.CommandText = "SELECT * FROM tblFloor";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader dr = m_Comm.ExecuteReader())
            {
                while (dr.Read())
                {
                    RcBeam_Floor rfl = new RcBeam_Floor();
                    rfl.ID = Convert.ToInt32(dr["ID"]);
                    rfl.StdFlrID = Convert.ToInt32(dr["StdFlrID"]);
                    rfl.ReinFlrID = Convert.ToInt32(dr["ReinFlrID"]);
                    // A null Name is stored as an empty string. LevelB and Height below are
                    // narrowed to float by Convert.ToSingle.
                    rfl.Name = Convert.ToString(dr["Name"] == DBNull.Value ? "" : dr["Name"]);
                    rfl.LevelB = Convert.ToSingle(dr["LevelB"]);
                    rfl.Height = Convert.ToSingle(dr["Height"]);
                    m_Db.m_RbFlr.Add(rfl);
                }
            }
        }

        void ReadDbReinFloorInfo()  //配筋层表
        {
            m_Comm.CommandText = "SELECT * FROM tblReinFlr";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader dr = m_Comm.ExecuteReader())
            {
                while (dr.Read())
                {
                    RcBeam_ReinFloor rrf = new RcBeam_ReinFloor();
                    rrf.ID = Convert.ToInt32(dr["ID"]);
                    rrf.Name = Convert.ToString(dr["Name"]);
                    // A null FloorID is stored as 0. Afterwards, a 0 here can mean either a null
                    // or a stored zero; the two can't be told apart.
                    rrf.FloorID = Convert.ToInt32(dr["FloorID"] == DBNull.Value ? 0 : dr["FloorID"]);
                    m_Db.m_RbRf.Add(rrf);
                }
            }
        }

        void ReadDbSegInfo()  //段信息表
        {
            m_Comm.CommandText = "SELECT * FROM tblSegInfo";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader dr = m_Comm.ExecuteReader())
            {
                while (dr.Read())
                {
                    RcBeam_SegInfo rsi = new RcBeam_SegInfo();
                    rsi.FloorID = Convert.ToInt32(dr["FloorID"]);
                    rsi.SegID = Convert.ToInt32(dr["SegID"]);
                    // A null CntBeamID becomes 0. The other seven columns of a segment row are
                    // required and throw if null.
                    rsi.CntBeamID = Convert.ToInt32(dr["CntBeamID"] == DBNull.Value ? 0 : dr["CntBeamID"]);
                    rsi.NoInCB = Convert.ToInt32(dr["NoInCB"]);
                    rsi.PosInCB = Convert.ToInt32(dr["PosInCB"]);
                    rsi.InfoGrid = Convert.ToInt32(dr["InfoGrid"]);
                    rsi.InfoJt1 = Convert.ToInt32(dr["InfoJt1"]);
                    rsi.InfoJt2 = Convert.ToInt32(dr["InfoJt2"]);
                    m_Db.m_RbSi.Add(rsi);
                }
            }
        }

        void ReadDbCntBeamInfo()  //连续梁表
        {
            m_Comm.CommandText = "SELECT * FROM tblCntBeam";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader dr = m_Comm.ExecuteReader())
            {
                while (dr.Read())
                {
                    RcBeam_CntBeam rcb = new RcBeam_CntBeam();
                    rcb.ID = Convert.ToInt32(dr["ID"]);
                    rcb.FloorID = Convert.ToInt32(dr["FloorID"]);
                    rcb.Attrib = Convert.ToInt32(dr["Attrib"]);
                    rcb.SpanNum = Convert.ToInt32(dr["SpanNum"]);
                    // A null RcCBID becomes 0. ID, FloorID, Attrib and SpanNum are required.
                    rcb.RcCBID = Convert.ToInt32(dr["RcCBID"] == DBNull.Value ? 0 : dr["RcCBID"]);
                    m_Db.m_RbCb.Add(rcb);
                }
            }
        }

        void ReadDbRcCBInfo()  //跨定义表
        {
            m_Comm.CommandText = "SELECT * FROM tblRcCB";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader dr = m_Comm.ExecuteReader())
            {
                while (dr.Read())
                {
                    RcBeam_RcCB rrc = new RcBeam_RcCB();
                    rrc.ID = Convert.ToInt32(dr["ID"]);
                    rrc.ReinFlrID = Convert.ToInt32(dr["ReinFlrID"]);
                    rrc.Name = Convert.ToString(dr["Name"]);
                    rrc.SpanNum = Convert.ToInt32(dr["SpanNum"]);
                    m_Db.m_RbRc.Add(rrc);
                }
            }
        }

        void ReadDbRcSpanInfo()  //RCSPAN 表
        {
            m_Comm.CommandText = "SELECT * FROM tblRcSpan";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader dr = m_Comm.ExecuteReader())
            {
                while (dr.Read())
                {
                    RcBeam_RcSpan rrs = new RcBeam_RcSpan();
                    rrs.ID = Convert.ToInt32(dr["ID"]);
                    rrs.RcCBID = Convert.ToInt32(dr["RcCBID"]);
                    rrs.SpanNo = Convert.ToInt32(dr["SpanNo"]);
                    m_Db.m_RbRs.Add(rrs);
                }
            }
        }

        void ReadDbSpanReinInfo()  //Reinfo 表
        {
            m_Comm.CommandText = "SELECT * FROM tblSpanRein";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader dr = m_Comm.ExecuteReader())
            {
                while (dr.Read())
                {
                    RcBeam_SpanRein rsr = new RcBeam_SpanRein();
                    rsr.SpanID = Convert.ToInt32(dr["SpanID"]);
                    rsr.Kind = Convert.ToInt32(dr["Kind"]);
                    rsr.ReinVal = Convert.ToString(dr["ReinVal"]);
                    m_Db.m_RbSr.Add(rsr);
                }
            }
        }

        void ReadDbSpanParaInfo()  //Rcspampra 表
        {
            m_Comm.CommandText = "SELECT * FROM tblSpanPara";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader dr = m_Comm.ExecuteReader())
            {
                while (dr.Read())
                {
                    RcBeam_SpanPara rsp = new RcBeam_SpanPara();
                    rsp.SpanID = Convert.ToInt32(dr["SpanID"]);
                    rsp.Kind = Convert.ToInt32(dr["Kind"]);
                    rsp.ParaVal = Convert.ToString(dr["ReinVal"]);
                    m_Db.m_RbSp.Add(rsp);
                }
            }
        }

        void ReadDbSBReinInfo()  //断面配筋表
        {
            m_Comm.CommandText = "SELECT * FROM tblSBRein";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader dr = m_Comm.ExecuteReader())
            {
                while (dr.Read())
                {
                    RcBeam_SBRein rsb = new RcBeam_SBRein();
                    rsb.ID = Convert.ToInt32(dr["ID"]);
                    rsb.CntBeamID = Convert.ToInt32(dr["CntBeamID"]);
                    rsb.JointNo = Convert.ToInt32(dr["JointNo"]);
                    rsb.Dist = Convert.ToSingle(dr["Dist"]);
                    // A null AddHoop becomes 0 and a null Hanger becomes an empty string. ID,
                    // CntBeamID, JointNo and Dist must be present, and Dist is narrowed to float.
                    rsb.AddHoop = Convert.ToInt32(dr["AddHoop"] == DBNull.Value ? 0 : dr["AddHoop"]);
                    rsb.Hanger = Convert.ToString(dr["Hanger"] == DBNull.Value ? "" : dr["Hanger"]);
                    m_Db.m_RbSbr.Add(rsb);
                }
            }
        }

        void ReadDbSpanRelInfo()  //跨对应关系表
        {
            m_Comm.CommandText = "SELECT * FROM tblSpanRel";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader dr = m_Comm.ExecuteReader())
            {
                while (dr.Read())
                {
                    RcBeam_SpanRel rsr = new RcBeam_SpanRel();
                    // All four columns are required. A null in any row throws partway through and
                    // leaves the earlier rows already in m_RbSrl.
                    rsr.CBID = Convert.ToInt32(dr["CBID"]);
                    rsr.SpanNo = Convert.ToInt32(dr["SpanNo"]);
                    rsr.GridNoS = Convert.ToInt32(dr["GridNoS"]);
                    rsr.GridNoE = Convert.ToInt32(dr["GridNoE"]);
                    m_Db.m_RbSrl.Add(rsr);
                }
            }
        }

        /// <summary>
        /// Created once per reader instance and shared by all eleven readers; ReturnData exposes
        /// this same object.
        /// </summary>
        Hi_DbCstBeamData m_Db = new Hi_DbCstBeamData();
    }
}
