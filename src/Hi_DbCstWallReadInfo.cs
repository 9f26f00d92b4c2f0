/*
 * Reads the wall tables of a YDB SQLite database into one Hi_DbCstWallData instance, one list per
 * table. OpenDataBase turns the given path into the YDB file path and opens it. ReadDataBase then
 * walks each table index through ReadTable, which sends it to one reader method. Each reader
 * reuses the inherited m_Comm, runs a SELECT * on its table and appends one object per row to the
 * matching list of m_Dw. ReturnData hands out that same object.
 */
using Newtonsoft.Json;
using RevitTool;
using System;
using System.Data;
using System.Data.SQLite;

namespace RevitData
{
    public class Hi_DbCstWallReadInfo : Hi_DbReadInfo
    {
        /// <summary>
        /// Created once with the reader and only ever appended to. Nothing in this class clears it,
        /// so running ReadDataBase or a ReadTable call again adds every row a second time.
        /// </summary>
        private Hi_DbCstWallData m_Dw = new Hi_DbCstWallData();

        public override void OpenDataBase(string strYjkPath)
        {
            // The incoming path is not opened itself. Hi_TFilePath.ReturnFilePath maps it to the
            // YDB file path, and that derived path is what OpenDataBaseFromYdb receives.
            string strYdbPath = Hi_TFilePath.ReturnFilePath(strYjkPath, EN_FILETYPE.YDB文件);
            OpenDataBaseFromYdb(strYdbPath);
        }

        /// <summary>
        /// Maps one ENUM_DBCSTWALL index to its reader, and an index that matches no case does
        /// nothing and raises no error. Labels and tables pair as written here: TABLE_TABLEPARA
        /// reads tblRcWallPara, TABLE_TABLEBODY reads tblRcWallBody and TABLE_TABLEBEAM reads
        /// tblRcWallBeam.
        /// </summary>
        public override void ReadTable(int nTableIdx)
        {
            switch (nTableIdx)
            {
                case (int)ENUM_DBCSTWALL.TABLE_TABLEPARA:
                    ReadDwWallParaInfo();
                    break;
                case (int)ENUM_DBCSTWALL.TABLE_FLOOR:
                    ReadDwFloorInfo();
                    break;
                case (int)ENUM_DBCSTWALL.TABLE_REINFLOOR:
                    ReadDwReinFloorInfo();
                    break;
                case (int)ENUM_DBCSTWALL.TABLE_WALLSPAN:
                    ReadDwWallSpanInfo();
                    break;
                case (int)ENUM_DBCSTWALL.TABLE_COLSEG:
                    ReadDwColSegInfo();
                    break;
                case (int)ENUM_DBCSTWALL.TABLE_WALLLEG:
                    ReadDwWallLegInfo();
                    break;
                case (int)ENUM_DBCSTWALL.TABLE_EDGEMEMBER:
                    ReadDwEdgeMemberInfo();
                    break;
                case (int)ENUM_DBCSTWALL.TABLE_WALLBODY:
                    ReadDwWallBodyInfo();
                    break;
                case (int)ENUM_DBCSTWALL.TABLE_WALLBEAM:
                    ReadDwWallBeamInfo();
                    break;
                case (int)ENUM_DBCSTWALL.TABLE_RCEDGEMEMBER:
                    ReadDwRcEdgeMemberInfo();
                    break;
                case (int)ENUM_DBCSTWALL.TABLE_TABLEBODY:
                    ReadDwRcWallBodyInfo();
                    break;
                case (int)ENUM_DBCSTWALL.TABLE_TABLEBEAM:
                    ReadDwRcWallBeamInfo();
                    break;
            }
        }

        public override void ReadDataBase()
        {
            // Reads indices 0 up to TABLE_SUM - 1 in order, so the tables load in the order of the
            // enum values. An exception from any reader leaves this loop, and the later tables
            // stay unread.
            for (int i = 0; i < (int)ENUM_DBCSTWALL.TABLE_SUM; i++)
            {
                ReadTable(i);
            }
        }

        /// <summary>
        /// Returns the live m_Dw reference, not a copy, so later reads keep adding to the lists the
        /// caller already holds.
        /// </summary>
        public Hi_DbCstWallData ReturnData()
        {
            return m_Dw;
        }

        /// <summary>
        /// Reads tblRcWallPara as ID and value pairs, keeping ParaVal as text without parsing it.
        /// </summary>
        public void ReadDwWallParaInfo()
        {
            // Every reader sets CommandText and CommandType on the one shared m_Comm before
            // executing. The using block disposes the reader before the next method reuses the
            // command.
            m_Comm.CommandText = $"SELECT * FROM tblRcWallPara";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader dataReader = m_Comm.ExecuteReader())
            {
                while (dataReader.Read())
                {
                    RcWall_RcWallPara mRc = new RcWall_RcWallPara();
                    // ID has no DBNull check, so a NULL there makes Convert.ToInt32 throw. That
                    // stops this table and keeps the rows already added to m_RwRwp.
                    mRc.ID = Convert.ToInt32(dataReader["ID"]);
                    mRc.ParaVal = Convert.ToString(dataReader["ParaVal"]);
                    m_Dw.m_RwRwp.Add(mRc);
                }
            }
        }

        public void ReadDwFloorInfo()
        {
            m_Comm.CommandText = $"SELECT * FROM tblFloor";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader dataReader = m_Comm.ExecuteReader())
            {
                while (dataReader.Read())
                {
                    RcWall_Floor mRc = new RcWall_Floor();
                    mRc.ID = Convert.ToInt32(dataReader["ID"]);
                    mRc.StdFlrID = Convert.ToInt32(dataReader["StdFlrID"]);
                    mRc.ReinFlrID = Convert.ToInt32(dataReader["ReinFlrID"]);
                    // Name falls back to an empty string when NULL. ID, StdFlrID, ReinFlrID,
                    // LevelB and Height are required, and a NULL in any of them throws from
                    // Convert.
                    mRc.Name = Convert.ToString(dataReader["Name"] == DBNull.Value ? "" : dataReader["Name"]);
                    mRc.LevelB = Convert.ToSingle(dataReader["LevelB"]);
                    mRc.Height = Convert.ToSingle(dataReader["Height"]);
                    m_Dw.m_RwFlr.Add(mRc);
                }
            }
        }

        public void ReadDwReinFloorInfo()
        {
            m_Comm.CommandText = $"SELECT * FROM tblReinFlr";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader dataReader = m_Comm.ExecuteReader())
            {
                while (dataReader.Read())
                {
                    RcWall_ReinFloor mRc = new RcWall_ReinFloor();
                    mRc.ID = Convert.ToInt32(dataReader["ID"]);
                    // Unlike tblFloor, Name here has no NULL fallback and goes straight to
                    // Convert.ToString.
                    mRc.Name = Convert.ToString(dataReader["Name"]);
                    // A NULL FloorID is stored as 0, so 0 stands both for no value and for a
                    // stored zero.
                    mRc.FloorID = Convert.ToInt32(dataReader["FloorID"] == DBNull.Value ? 0 : dataReader["FloorID"]);
                    m_Dw.m_RwRf.Add(mRc);
                }
            }
        }

        public void ReadDwWallSpanInfo()
        {
            m_Comm.CommandText = $"SELECT * FROM tblWallSpan";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader dataReader = m_Comm.ExecuteReader())
            {
                while (dataReader.Read())
                {
                    RcWall_WallSpan mRc = new RcWall_WallSpan();
                    mRc.ID = Convert.ToInt32(dataReader["ID"]);
                    mRc.FloorID = Convert.ToInt32(dataReader["FloorID"]);
                    // CalcID is the only optional column in this table, and every other column
                    // must hold a value or the conversion throws. The coordinates are narrowed to
                    // float, so a stored double keeps about seven significant digits.
                    mRc.CalcID = Convert.ToInt32(dataReader["CalcID"] == DBNull.Value ? 0 : dataReader["CalcID"]);
                    mRc.B = Convert.ToSingle(dataReader["B"]);
                    mRc.Len = Convert.ToSingle(dataReader["Len"]);
                    mRc.X1 = Convert.ToSingle(dataReader["X1"]);
                    mRc.Y1 = Convert.ToSingle(dataReader["Y1"]);
                    mRc.X2 = Convert.ToSingle(dataReader["X2"]);
                    mRc.Y2 = Convert.ToSingle(dataReader["Y2"]);
                    m_Dw.m_RwWs.Add(mRc);
                }
            }
        }

        public void ReadDwColSegInfo()
        {
            m_Comm.CommandText = $"SELECT * FROM tblColSeg";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader dataReader = m_Comm.ExecuteReader())
            {
                while (dataReader.Read())
                {
                    RcWall_ColSeg mRc = new RcWall_ColSeg();
                    mRc.ID = Convert.ToInt32(dataReader["ID"]);
                    mRc.FloorID = Convert.ToInt32(dataReader["FloorID"]);
                    mRc.SectDef = Convert.ToString(dataReader["SectDef"]);
                    mRc.JointX = Convert.ToSingle(dataReader["JointX"]);
                    mRc.JointY = Convert.ToSingle(dataReader["JointY"]);
                    // The eccentricities, Rotation and EMID default to 0 when NULL. ID, FloorID,
                    // JointX and JointY have no such fallback.
                    mRc.EccX = Convert.ToSingle(dataReader["EccX"] == DBNull.Value ? 0 : dataReader["EccX"]);
                    mRc.EccY = Convert.ToSingle(dataReader["EccY"] == DBNull.Value ? 0 : dataReader["EccY"]);
                    mRc.Rotation = Convert.ToSingle(dataReader["Rotation"] == DBNull.Value ? 0 : dataReader["Rotation"]);
                    mRc.EMID = Convert.ToInt32(dataReader["EMID"] == DBNull.Value ? 0 : dataReader["EMID"]);
                    m_Dw.m_RwCs.Add(mRc);
                }
            }
        }

        public void ReadDwWallLegInfo()
        {
            m_Comm.CommandText = $"SELECT * FROM tblWallLeg";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader dataReader = m_Comm.ExecuteReader())
            {
                while (dataReader.Read())
                {
                    RcWall_WallLeg mRc = new RcWall_WallLeg();
                    mRc.ID = Convert.ToInt32(dataReader["ID"]);
                    // SpanID links the leg to a span row by value only, and nothing here checks
                    // that the span exists.
                    mRc.SpanID = Convert.ToInt32(dataReader["SpanID"]);
                    mRc.B = Convert.ToSingle(dataReader["B"]);
                    mRc.Len = Convert.ToSingle(dataReader["Len"]);
                    mRc.X1 = Convert.ToSingle(dataReader["X1"]);
                    mRc.Y1 = Convert.ToSingle(dataReader["Y1"]);
                    mRc.X2 = Convert.ToSingle(dataReader["X2"]);
                    mRc.Y2 = Convert.ToSingle(dataReader["Y2"]);
                    // EMID becomes 0 and the four Lc columns become empty strings when NULL.
                    // Callers therefore get a value for every field but cannot tell a NULL from a
                    // real 0 or empty text.
                    mRc.EMID = Convert.ToInt32(dataReader["EMID"] == DBNull.Value ? 0 : dataReader["EMID"]);
                    mRc.LcHS = Convert.ToString(dataReader["LcHS"] == DBNull.Value ? "" : dataReader["LcHS"]);
                    mRc.LcVS = Convert.ToString(dataReader["LcVS"] == DBNull.Value ? "" : dataReader["LcVS"]);
                    mRc.LcHE = Convert.ToString(dataReader["LcHE"] == DBNull.Value ? "" : dataReader["LcHE"]);
                    mRc.LcVE = Convert.ToString(dataReader["LcVE"] == DBNull.Value ? "" : dataReader["LcVE"]);
                    m_Dw.m_RwWl.Add(mRc);
                }
            }
        }

        public void ReadDwEdgeMemberInfo()
        {
            m_Comm.CommandText = $"SELECT * FROM tblEdgeMember";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader dataReader = m_Comm.ExecuteReader())
            {
                while (dataReader.Read())
                {
                    RcWall_EdgeMember mRc = new RcWall_EdgeMember();
                    mRc.ID = Convert.ToInt32(dataReader["ID"]);
                    mRc.FloorID = Convert.ToInt32(dataReader["FloorID"]);
                    mRc.Type = Convert.ToInt32(dataReader["Type"]);
                    mRc.Attrib = Convert.ToInt32(dataReader["Attrib"] == DBNull.Value ? 0 : dataReader["Attrib"]);
                    // Boundary must be a non-NULL blob, because casting DBNull to byte[] throws.
                    // The blob is read as packed 4-byte floats in the machine's byte order. For
                    // example, 24 bytes give 6 values, and with 26 bytes the integer division
                    // drops the 2 bytes left over.
                    byte[] bytes = (byte[])dataReader["Boundary"];
                    int nNumVal = bytes.Length / 4;
                    mRc.Boundary = new float[nNumVal];
                    for (int i = 0; i < nNumVal; i++)
                    {
                        // Each float starts at byte offset i * 4, so value 3 is read from bytes 12
                        // to 15.
                        mRc.Boundary[i] = BitConverter.ToSingle(bytes, i * 4);
                    }
                    mRc.RcEMID = Convert.ToInt32(dataReader["RcEMID"] == DBNull.Value ? 0 : dataReader["RcEMID"]);
                    m_Dw.m_RwEm.Add(mRc);
                }
            }
        }

        public void ReadDwWallBodyInfo()
        {
            m_Comm.CommandText = $"SELECT * FROM tblWallBody";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader dataReader = m_Comm.ExecuteReader())
            {
                while (dataReader.Read())
                {
                    RcWall_WallBody mRc = new RcWall_WallBody();
                    mRc.ID = Convert.ToInt32(dataReader["ID"]);
                    mRc.SpanID = Convert.ToInt32(dataReader["SpanID"]);
                    mRc.B = Convert.ToSingle(dataReader["B"]);
                    mRc.Len = Convert.ToSingle(dataReader["Len"]);
                    mRc.X1 = Convert.ToSingle(dataReader["X1"]);
                    mRc.Y1 = Convert.ToSingle(dataReader["Y1"]);
                    mRc.X2 = Convert.ToSingle(dataReader["X2"]);
                    mRc.Y2 = Convert.ToSingle(dataReader["Y2"]);
                    // RcBodyID defaults to 0 when NULL.
                    mRc.RcBodyID = Convert.ToInt32(dataReader["RcBodyID"] == DBNull.Value ? 0 : dataReader["RcBodyID"]);
                    object o = dataReader["AllSpanIDs"];
                    // Unlike Boundary, a NULL AllSpanIDs blob is skipped, and the field keeps
                    // whatever RcWall_WallBody gives it when constructed. A present blob becomes
                    // 4-byte ints, so 12 bytes give three IDs.
                    if(o != DBNull.Value)
                    {
                        byte[] byt = (byte[])o;
                        int nNumVal = byt.Length / 4;
                        mRc.AllSpanIDs = new int[nNumVal];
                        for (int i = 0; i < nNumVal; i++)
                        {
                            mRc.AllSpanIDs[i] = BitConverter.ToInt32(byt, i * 4);
                        }
                    }
                    // Any exception in this block is swallowed, for example one from a table
                    // without a PcID, Ecc or GridCurve column. Steps after the one that failed are
                    // skipped, so a failure on PcID also leaves Ecc and GridCurve unset. The row
                    // is still added either way.
                    try
                    {
                        mRc.PcID = Convert.ToInt32(dataReader["PcID"] == DBNull.Value ? 0 : dataReader["PcID"]);
                        mRc.Ecc = Convert.ToSingle(dataReader["Ecc"] == DBNull.Value ? 0 : dataReader["Ecc"]);
                        o = dataReader["GridCurve"];
                        if (o != DBNull.Value)
                        {
                            byte[] byt = (byte[])o;
                            int nNumVal = byt.Length / 4;
                            mRc.GridCurve = new float[nNumVal];
                            for (int i = 0; i < nNumVal; i++)
                            {
                                // GridCurve uses the same packing as Boundary: 4-byte floats, with
                                // any trailing bytes short of four ignored.
                                mRc.GridCurve[i] = BitConverter.ToSingle(byt, i * 4);
                            }
                        }
                    }
                    catch
                    {

                    }
                    m_Dw.m_RwWb.Add(mRc);
                }
            }
        }

        public void ReadDwWallBeamInfo()
        {
            m_Comm.CommandText = $"SELECT * FROM tblWallBeam";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader dataReader = m_Comm.ExecuteReader())
            {
                while (dataReader.Read())
                {
                    RcWall_WallBeam mRc = new RcWall_WallBeam();
                    mRc.ID = Convert.ToInt32(dataReader["ID"]);
                    mRc.FloorID = Convert.ToInt32(dataReader["FloorID"]);
                    mRc.B = Convert.ToSingle(dataReader["B"]);
                    mRc.H = Convert.ToSingle(dataReader["H"]);
                    mRc.HDiff = Convert.ToSingle(dataReader["HDiff"]);
                    mRc.Len = Convert.ToSingle(dataReader["Len"]);
                    mRc.X1 = Convert.ToSingle(dataReader["X1"]);
                    mRc.Y1 = Convert.ToSingle(dataReader["Y1"]);
                    mRc.X2 = Convert.ToSingle(dataReader["X2"]);
                    mRc.Y2 = Convert.ToSingle(dataReader["Y2"]);
                    // RcBeamID, XC and YC become 0 when NULL. B, H, HDiff, Len and the end
                    // coordinates have no such fallback.
                    mRc.RcBeamID = Convert.ToInt32(dataReader["RcBeamID"] == DBNull.Value ? 0 : dataReader["RcBeamID"]);
                    mRc.XC = Convert.ToSingle(dataReader["XC"] == DBNull.Value ? 0 : dataReader["XC"]);
                    mRc.YC = Convert.ToSingle(dataReader["YC"] == DBNull.Value ? 0 : dataReader["YC"]);
                    // PcID is read under an empty catch, so a table lacking that column still
                    // loads and PcID keeps its constructed value.
                    try
                    {
                        mRc.PcID = Convert.ToInt32(dataReader["PcID"] == DBNull.Value ? 0 : dataReader["PcID"]);
                    }
                    catch
                    {

                    }
                    m_Dw.m_RwBe.Add(mRc);
                }
            }
        }

        public void ReadDwRcEdgeMemberInfo()
        {
            m_Comm.CommandText = $"SELECT * FROM tblRcEdgeMember";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader dataReader = m_Comm.ExecuteReader())
            {
                while (dataReader.Read())
                {
                    RcWall_RcEdgeMember mRc = new RcWall_RcEdgeMember();
                    mRc.ID = Convert.ToInt32(dataReader["ID"]);
                    mRc.ReinFlrID = Convert.ToInt32(dataReader["ReinFlrID"]);
                    mRc.Name = Convert.ToString(dataReader["Name"]);
                    mRc.MainBar = Convert.ToString(dataReader["MainBar"]);
                    mRc.HoopBar = Convert.ToString(dataReader["HoopBar"]);
                    // Only Flags falls back to 0. ID and ReinFlrID must be present for the
                    // conversion to succeed.
                    mRc.Flags = Convert.ToInt32(dataReader["Flags"] == DBNull.Value ? 0 : dataReader["Flags"]);
                    m_Dw.m_RwRem.Add(mRc);
                }
            }
        }

        public void ReadDwRcWallBodyInfo()
        {
            m_Comm.CommandText = $"SELECT * FROM tblRcWallBody";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader dataReader = m_Comm.ExecuteReader())
            {
                while (dataReader.Read())
                {
                    RcWall_RcWallBody mRc = new RcWall_RcWallBody();
                    mRc.ID = Convert.ToInt32(dataReader["ID"]);
                    mRc.ReinFlrID = Convert.ToInt32(dataReader["ReinFlrID"]);
                    mRc.Name = Convert.ToString(dataReader["Name"]);
                    // B is converted to an int here, not to a float as in the span, leg and body
                    // readers. Convert.ToInt32 rounds a stored real to the nearest whole number
                    // with ties going to the even one, so 200.5 gives 200 and 201.5 gives 202.
                    mRc.B = Convert.ToInt32(dataReader["B"]);
                    mRc.NumRow = Convert.ToInt32(dataReader["NumRow"]);
                    // The three bar columns fall back to empty strings, while NumRow and
                    // TieBarType must be present.
                    mRc.HoriBar = Convert.ToString(dataReader["HoriBar"] == DBNull.Value ? "" : dataReader["HoriBar"]);
                    mRc.VertBar = Convert.ToString(dataReader["VertBar"] == DBNull.Value ? "" : dataReader["VertBar"]);
                    mRc.TieBar = Convert.ToString(dataReader["TieBar"] == DBNull.Value ? "" : dataReader["TieBar"]);
                    mRc.TieBarType = Convert.ToInt32(dataReader["TieBarType"]);
                    m_Dw.m_RwRwb.Add(mRc);
                }
            }
        }

        public void ReadDwRcWallBeamInfo()
        {
            m_Comm.CommandText = $"SELECT * FROM tblRcWallBeam";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader dataReader = m_Comm.ExecuteReader())
            {
                while (dataReader.Read())
                {
                    RcWall_RcWallBeam mRc = new RcWall_RcWallBeam();
                    mRc.ID = Convert.ToInt32(dataReader["ID"]);
                    mRc.ReinFlrID = Convert.ToInt32(dataReader["ReinFlrID"]);
                    mRc.Name = Convert.ToString(dataReader["Name"]);
                    // All seven bar strings fall back to empty when NULL, but a NULL CrossBarType
                    // makes the conversion throw.
                    mRc.TopBar = Convert.ToString(dataReader["TopBar"] == DBNull.Value ? "" : dataReader["TopBar"]);
                    mRc.BottomBar = Convert.ToString(dataReader["BottomBar"] == DBNull.Value ? "" : dataReader["BottomBar"]);
                    mRc.HoopBar = Convert.ToString(dataReader["HoopBar"] == DBNull.Value ? "" : dataReader["HoopBar"]);
                    mRc.YaoBar = Convert.ToString(dataReader["YaoBar"] == DBNull.Value ? "" : dataReader["YaoBar"]);
                    mRc.YaoLaBar = Convert.ToString(dataReader["YaoLaBar"] == DBNull.Value ? "" : dataReader["YaoLaBar"]);
                    mRc.CrossBar = Convert.ToString(dataReader["CrossBar"] == DBNull.Value ? "" : dataReader["CrossBar"]);
                    mRc.CrossLaBar = Convert.ToString(dataReader["CrossLaBar"] == DBNull.Value ? "" : dataReader["CrossLaBar"]);
                    mRc.CrossBarType = Convert.ToInt32(dataReader["CrossBarType"]);
                    m_Dw.m_RwRbe.Add(mRc);
                }
            }
        }
    }
}
