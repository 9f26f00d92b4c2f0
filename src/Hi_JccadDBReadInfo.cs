/*
 * Loads foundation data from a SQLite model database into a Hi_JccadDBData held by the reader.
 * OpenDataBase resolves the project path to the database file and opens it through the inherited
 * OpenDataBaseFromYdb. ReadDataBase then calls ReadTable for every index below TABLE_SUM. Each
 * table reader runs one SELECT through the inherited m_Comm and appends one object per row to the
 * matching list in m_Db. Callers get the filled container from ReturnData.
 */
using System;
using System.Data.SQLite;
using System.Data;

namespace RevitData
{
    public class Hi_JccadDBReadInfo : Hi_DbReadInfo
    {
        public override void OpenDataBase(string strYjkPath)
        {
            // ReturnFilePath, given the JCCADYDBPATH file type, turns the project path into the
            // database file path, which is passed on unchanged.
            string strAbsolutePath = RevitTool.Hi_TFilePath.ReturnFilePath(strYjkPath, RevitTool.EN_FILETYPE.JCCADYDBPATH);
            OpenDataBaseFromYdb(strAbsolutePath);
        }

        public override void ReadTable(int nTabIdx)
        {
            // Indexes that match no case do nothing, so ReadDataBase's loop reads only the tables
            // listed in this switch.
            switch (nTabIdx)
            {
                case (int)ENUM_DBJCCADLABEL.TABLE_CALPARA:        //本体参数
                    ReadCalParaInfo();
                    break;
                case (int)ENUM_DBJCCADLABEL.TABLE_RAFT:         //底板
                    ReadRaftInfo();
                    break;
                case (int)ENUM_DBJCCADLABEL.TABLE_DJ:         //独基定义数据
                    ReadDJInfo();
                    break;
                case (int)ENUM_DBJCCADLABEL.TABLE_DJAPP:         //独基应用数据
                    ReadDJAppInfo();
                    break;
                case (int)ENUM_DBJCCADLABEL.TABLE_CT:         //承台定义数据
                    ReadCTInfo();
                    break;
                case (int)ENUM_DBJCCADLABEL.TABLE_CTPJ:         //承台桩基数据
                    ReadCTPJInfo();
                    break;
                case (int)ENUM_DBJCCADLABEL.TABLE_CTAPP:         //承台应用数据
                    ReadCTAppInfo();
                    break;
                case (int)ENUM_DBJCCADLABEL.TABLE_ZD:         //柱墩定义数据
                    ReadZDInfo();
                    break;
                default:
                    break;
            }
        }
        public override void ReadDataBase()
        {
            // Tables are read in the order of their enum values. m_Db is never cleared, so a
            // second call appends every row again.
            for (int i = 0; i < (int)ENUM_DBJCCADLABEL.TABLE_SUM; i++)
            {
                ReadTable(i);
            }
        }
        #region 数据读取
        //主数据结构
        Hi_JccadDBData m_Db = new Hi_JccadDBData();

        /// <summary>
        /// Returns the live container, not a copy, so reads made later show up in the object
        /// already returned.
        /// </summary>
        public Hi_JccadDBData ReturnData()
        {
            return m_Db;
        }

        //计算参数表
        private void ReadCalParaInfo()
        {
            // Every reader overwrites the shared command's text, so readers run one at a time. The
            // using block disposes each data reader before the next query reuses m_Comm.
            m_Comm.CommandText = "SELECT * FROM tblCalPara";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader dr = m_Comm.ExecuteReader())
            {
                while (dr.Read())
                {
                    Hi_JccadCalPara hi = new Hi_JccadCalPara();
                    hi.ID = Convert.ToInt32(dr["ID"]);
                    // ParaValue is read from the column named PareValue. A NULL cell makes
                    // Convert.ToInt32 throw InvalidCastException, and the same holds for every
                    // numeric column below.
                    hi.ParaValue = Convert.ToInt32(dr["PareValue"]);
                    hi.ParaName = Convert.ToString(dr["ParaName"]); 
                    m_Db.JccadCalPara.Add(hi);
                }
            }
        }

        //底板数据
        private void ReadRaftInfo()
        {
            m_Comm.CommandText = "SELECT * FROM tblRaft";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader dr = m_Comm.ExecuteReader())
            {
                while (dr.Read())
                {
                    Hi_JccadRaft hi = new Hi_JccadRaft();
                    hi.ID = Convert.ToInt32(dr["ID"]);
                    hi.RaftID = Convert.ToInt32(dr["RaftID"]);
                    // thick is read as a double, so fractional thicknesses keep their value.
                    hi.thick = Convert.ToDouble(dr["thick"]);
                    m_Db.JccadRaft.Add(hi);
                }
            }
        }

        //独基定义数据
        private void ReadDJInfo()
        {
            m_Comm.CommandText = "SELECT * FROM tblDujiDef";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader dr = m_Comm.ExecuteReader())
            {
                while (dr.Read())
                {
                    Hi_JccadDJ hi = new Hi_JccadDJ();
                    hi.ID = Convert.ToInt32(dr["ID"]);
                    hi.n = Convert.ToInt32(dr["n"]);
                    // h is a blob of packed 8-byte doubles, of which n are read at offsets 0, 8,
                    // 16 and so on. For example, n = 3 reads bytes 0 to 23, and a shorter blob
                    // makes BitConverter throw. Values use the machine's byte order, and n = 0
                    // gives an empty array.
                    byte[] bh = (byte[])dr["h"];
                    hi.h = new double[hi.n];
                    for (int i = 0; i < hi.n; i++)
                    {
                        hi.h[i] = BitConverter.ToDouble(bh, i * 8);
                    }
                    m_Db.JccadDJ.Add(hi);
                }
            }
        }

        //独基应用数据
        private void ReadDJAppInfo()
        {
            m_Comm.CommandText = "SELECT * FROM tblDujiApp";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader dr = m_Comm.ExecuteReader())
            {
                while (dr.Read())
                {
                    Hi_JccadDJApp hi = new Hi_JccadDJApp();
                    hi.ID = Convert.ToInt32(dr["ID"]);
                    // Columns are fetched by name, so the order of these assignments does not
                    // matter.
                    hi.nj = Convert.ToInt32(dr["nj"]);
                    hi.kind = Convert.ToInt32(dr["kind"]);
                    hi.ex = Convert.ToDouble(dr["ex"]);
                    hi.ey = Convert.ToDouble(dr["ey"]);
                    hi.ang = Convert.ToDouble(dr["ang"]);
                    hi.dBotElevat = Convert.ToDouble(dr["dBotElevat"]);
                    m_Db.JccadDJApp.Add(hi);
                }
            }
        }

        //承台定义数据
        private void ReadCTInfo()
        {
            m_Comm.CommandText = "SELECT * FROM tblDaisDef";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader dr = m_Comm.ExecuteReader())
            {
                while (dr.Read())
                {
                    Hi_JccadCT hi = new Hi_JccadCT();
                    // Every field here is converted to int. If a column holds a real value,
                    // Convert.ToInt32 rounds it to the nearest integer with halves to even, so 2.5
                    // becomes 2.
                    hi.ID = Convert.ToInt32(dr["ID"]);
                    hi.ns = Convert.ToInt32(dr["ns"]);
                    hi.means = Convert.ToInt32(dr["means"]);
                    hi.nstep = Convert.ToInt32(dr["nstep"]);
                    hi.npile = Convert.ToInt32(dr["npile"]);
                    hi.d_step1 = Convert.ToInt32(dr["d_step1"]);
                    hi.d_step2 = Convert.ToInt32(dr["d_step2"]);
                    hi.h_step1 = Convert.ToInt32(dr["h_step1"]);
                    hi.h_step2 = Convert.ToInt32(dr["h_step2"]);
                    m_Db.JccadCT.Add(hi);
                }
            }
        }

        //承台桩基数据
        private void ReadCTPJInfo()
        {
            m_Comm.CommandText = "SELECT * FROM tblDaisPJ";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader dr = m_Comm.ExecuteReader())
            {
                while (dr.Read())
                {
                    Hi_JccadCTPJ hi = new Hi_JccadCTPJ();
                    // Rows are identified by DaisID rather than ID. No link to the tblDaisDef rows
                    // is made here; the values are stored as read.
                    hi.DaisID = Convert.ToInt32(dr["DaisID"]);
                    hi.Asx_bot = Convert.ToDouble(dr["Asx_bot"]);
                    hi.Asy_bot = Convert.ToDouble(dr["Asy_bot"]);
                    hi.Asx_top = Convert.ToDouble(dr["Asx_top"]);
                    hi.Asy_top = Convert.ToDouble(dr["Asy_top"]);
                    m_Db.JccadCTPJ.Add(hi);
                }
            }
        }

        //承台应用数据
        private void ReadCTAppInfo()
        {
            m_Comm.CommandText = "SELECT * FROM tblDaisApp";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader dr = m_Comm.ExecuteReader())
            {
                while (dr.Read())
                {
                    Hi_JccadCTApp hi = new Hi_JccadCTApp();
                    // kind, nj and the offsets mirror the fields of the DJApp rows, but they are
                    // read from tblDaisApp into a separate list.
                    hi.ID = Convert.ToInt32(dr["ID"]);
                    hi.kind = Convert.ToInt32(dr["kind"]);
                    hi.nj = Convert.ToInt32(dr["nj"]);
                    hi.ex = Convert.ToDouble(dr["ex"]);
                    hi.ey = Convert.ToDouble(dr["ey"]);
                    hi.ang = Convert.ToDouble(dr["ang"]);
                    hi.daispilelen = Convert.ToDouble(dr["daispilelen"]);
                    hi.elev = Convert.ToDouble(dr["elev"]);
                    hi.poly = Convert.ToInt32(dr["poly"]);
                    hi.fea = Convert.ToInt32(dr["fea"]);
                    m_Db.JccadCTApp.Add(hi);
                }
            }
        }

        //柱墩定义数据
        private void ReadZDInfo()
        {
            m_Comm.CommandText = "SELECT * FROM tblColumnPierDef";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader dr = m_Comm.ExecuteReader())
            {
                while (dr.Read())
                {
                    Hi_JccadZD hi = new Hi_JccadZD();
                    // Pier sizes and heights are read as integers, with the same rounding rule as
                    // the other int columns.
                    hi.ID = Convert.ToInt32(dr["ID"]);
                    hi.iX = Convert.ToInt32(dr["iX"]);
                    hi.iY = Convert.ToInt32(dr["iY"]);
                    hi.iH = Convert.ToInt32(dr["iH"]);
                    hi.iH1 = Convert.ToInt32(dr["iH1"]);
                    hi.iKind = Convert.ToInt32(dr["iKind"]);
                    m_Db.JccadZD.Add(hi);
                }
            }
        }

        #endregion

    }
}
