/*
 * Reads slab construction results from a database file and turns each table row into a record
 * appended to the lists of one Hi_DbCstSlabData. OpenDataBase resolves the database path and opens
 * it. It must come first, because every reader runs its query on the inherited m_Comm.
 * ReadDataBase walks every table index below TABLE_SUM and dispatches through ReadTable, where the
 * connect-steel table and unmatched indices read nothing. Each reader issues a SELECT * and maps
 * columns by name. ReturnData then hands out the filled container.
 */
using Newtonsoft.Json;
using RevitGeo;
using RevitMiddle;
using RevitTool;
using System;
using System.Collections.Generic;
using System.Data;

namespace RevitData
{
    public class Hi_DbCstSlabReadInfo : Hi_DbReadInfo
    {
        /// <summary>
        /// The given path is mapped to the CST_YDB file type through Hi_TFilePath before the base
        /// class opens it.
        /// </summary>
        public override void OpenDataBase(string strYjkPath)
        {
            string strYdbPath = Hi_TFilePath.ReturnFilePath(strYjkPath, EN_FILETYPE.CST_YDB);
            OpenDataBaseFromYdb(strYdbPath);
        }

        /// <summary>
        /// The index is an ENUM_DBCSTSLAB table value cast to int; each case appends rows to its
        /// own list in m_Ds.
        /// </summary>
        public override void ReadTable(int nTableIdx)
        {
            switch (nTableIdx)
            {
                case (int)ENUM_DBCSTSLAB.TABLE_TBLPROJECTPARA:
                    ReadProjectPara();
                    break;
                case (int)ENUM_DBCSTSLAB.TABLE_TBLSUPPORTCAL:
                    ReadSUPPORTCAL();
                    break;
                case (int)ENUM_DBCSTSLAB.TABLE_TBLBOTTOMCAL:
                    ReadBOTTOMCALTYPE();
                    break;
                case (int)ENUM_DBCSTSLAB.TABLE_TBLSTEELTABLE:
                    ReadGJBTYPEInfo();
                    break;
                case (int)ENUM_DBCSTSLAB.TABLE_TBLGENERALSTEEL:
                    ReadGENERALSTEEL();
                    break;
                case (int)ENUM_DBCSTSLAB.TABLE_TBLRATONSTEEL:
                    ReadLTGJTYPE();
                    break;
                // The connect-steel table is listed but nothing is read from it.
                case (int)ENUM_DBCSTSLAB.TABLE_TBLCONNECTSTEEL:
                    break;
                case (int)ENUM_DBCSTSLAB.TABLE_TBLROOMMERGE:
                    ReadROOMMERGETYPE();
                    break;
                default:
                    break;
            }
        }

        public override void ReadDataBase()
        {
            // Every integer from 0 up to TABLE_SUM is tried; any value without a matching case
            // falls to default and reads nothing.
            for (int idx = 0; idx < (int)ENUM_DBCSTSLAB.TABLE_SUM; ++idx)
            {
                ReadTable(idx);
            }
        }

        /// <summary>
        /// Returns the same container instance each time; its lists stay empty until ReadDataBase
        /// has run.
        /// </summary>
        public Hi_DbCstSlabData ReturnData()
        {
            return m_Ds;
        }

        private void ReadProjectPara()
        {
            m_Comm.CommandText = "SELECT * FROM tblProjectPara";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader DataRd = m_Comm.ExecuteReader())
            {
                while (DataRd.Read())
                {
                    RcSlab_ProjectPara rt = new RcSlab_ProjectPara();
                    rt.id = Convert.ToInt32(DataRd["ID"]);
                    // The parameter value is stored as the raw column object with no conversion,
                    // under the column name "PareValue" as written.
                    rt.ParaValue = (DataRd["PareValue"]);

                    m_Ds.m_ProjectPara.Add(rt);
                }
            }
        }

        private void ReadGJBTYPEInfo()
        {
            m_Comm.CommandText = "SELECT * FROM tblSteelTable";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader DataRd = m_Comm.ExecuteReader())
            {
                while (DataRd.Read())
                {
                    RcSlab_GJBTYPE rt = new RcSlab_GJBTYPE();
                    // No DBNull check here: Convert.ToInt32 on DBNull.Value throws
                    // InvalidCastException, so a null in any of these columns stops the read.
                    rt.id = Convert.ToInt32(DataRd["ID"]);
                    rt.flr = Convert.ToInt32(DataRd["FlrNo"]);
                    rt.bh = Convert.ToInt32(DataRd["Bh"]);
                    rt.itype = Convert.ToInt32(DataRd["Itype"]);
                    rt.llen = Convert.ToInt32(DataRd["Llen"]);
                    rt.rlen = Convert.ToInt32(DataRd["Rlen"]);
                    rt.lwz = Convert.ToInt32(DataRd["Lwz"]);
                    rt.rwz = Convert.ToInt32(DataRd["Rwz"]);
                    rt.detail = Convert.ToInt32(DataRd["Detail"]);
                    rt.udefine = Convert.ToInt32(DataRd["Udefine"]);

                    rt.info = Convert.ToString(DataRd["Info"]);
                    rt.lmax = Convert.ToInt32(DataRd["Lmax"]);
                    rt.lmin = Convert.ToInt32(DataRd["Lmin"]);
                    rt.ltotal = Convert.ToInt32(DataRd["Ltotal"]);
                    rt.num = Convert.ToInt32(DataRd["Num"]);
                    // If the stored value has a fraction, Convert.ToInt32 rounds to the nearest
                    // integer, with ties going to the even one.
                    rt.weight = Convert.ToInt32(DataRd["Weight"]);

                    m_Ds.m_RsGJBTYPE.Add(rt);
                }
            }
        }

        private void ReadGENERALSTEEL()
        {
            m_Comm.CommandText = "SELECT * FROM tblGeneralSteel";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader DataRd = m_Comm.ExecuteReader())
            {
                while (DataRd.Read())
                {
                    // Each row becomes one RcSlab_PTGJTYPE; the coordinates and angle are kept as
                    // doubles and not converted.
                    RcSlab_PTGJTYPE rt = new RcSlab_PTGJTYPE();
                    rt.id = Convert.ToInt32(DataRd["ID"]);
                    rt.flr = Convert.ToInt32(DataRd["FlrNo"]);
                    rt.gjbid = Convert.ToInt32(DataRd["GjbId"]);
                    rt.itype = Convert.ToInt32(DataRd["Itype"]);
                    rt.detail = Convert.ToInt32(DataRd["Detail"]);
                    rt.mebid = Convert.ToInt32(DataRd["Mebid"]);
                    rt.kfx = Convert.ToInt32(DataRd["Kfx"]);
                    rt.ang = Convert.ToDouble(DataRd["Ang"]);
                    rt.xs = Convert.ToDouble(DataRd["Xs"]);
                    rt.ys = Convert.ToDouble(DataRd["Ys"]);
                    rt.xe = Convert.ToDouble(DataRd["Xe"]);
                    rt.ye = Convert.ToDouble(DataRd["Ye"]);

                    m_Ds.m_RsPTGJTYPE.Add(rt);
                }
            }
        }

        private void ReadSUPPORTCAL()
        {
            m_Comm.CommandText = "SELECT * FROM tblSupportCal";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader DataRd = m_Comm.ExecuteReader())
            {
                while (DataRd.Read())
                {
                    // Every *_1 column is the X/Y positive side and every *_2 column the negative
                    // side, as documented on RcSlab_SUPPORTCAL.
                    RcSlab_SUPPORTCAL rt = new RcSlab_SUPPORTCAL();
                    rt.id = Convert.ToInt32(DataRd["ID"]);
                    rt.flr = Convert.ToInt32(DataRd["FlrNo"]);
                    rt.goujian = Convert.ToInt32(DataRd["GouJian"]);
                    rt.cuoc = Convert.ToInt32(DataRd["CuoC"]);
                    rt.bound_1 = Convert.ToInt32(DataRd["Bound_1"]);
                    rt.bound_2 = Convert.ToInt32(DataRd["Bound_2"]);
                    rt.drwmark_1 = Convert.ToInt32(DataRd["DrwMark_1"]);
                    rt.drwmark_2 = Convert.ToInt32(DataRd["DrwMark_2"]);
                    rt.adddrwmark_1 = Convert.ToInt32(DataRd["AdddrwMark_1"]);
                    rt.adddrwmark_2 = Convert.ToInt32(DataRd["AdddrwMark_2"]);
                    rt.moment_1 = Convert.ToDouble(DataRd["Moment_1"]);
                    rt.moment_2 = Convert.ToDouble(DataRd["Moment_2"]);
                    rt.moment_c_1 = Convert.ToDouble(DataRd["Moment_c_1"]);
                    rt.moment_c_2 = Convert.ToDouble(DataRd["Moment_c_2"]);
                    rt.moment_rf_1 = Convert.ToDouble(DataRd["Moment_rf_1"]);
                    rt.moment_rf_2 = Convert.ToDouble(DataRd["Moment_rf_2"]);
                    rt.stlas_1 = Convert.ToDouble(DataRd["Stlas_1"]);
                    rt.stlas_2 = Convert.ToDouble(DataRd["Stlas_2"]);
                    rt.shear_1 = Convert.ToDouble(DataRd["Shear_1"]);
                    rt.shear_2 = Convert.ToDouble(DataRd["Shear_2"]);
                    rt.crack_1 = Convert.ToDouble(DataRd["Crack_1"]);
                    rt.crack_2 = Convert.ToDouble(DataRd["Crack_2"]);
                    rt.lenfact_1 = Convert.ToDouble(DataRd["LenFact_1"]);
                    rt.lenfact_2 = Convert.ToDouble(DataRd["LenFact_2"]);
                    rt.room_1 = Convert.ToInt32(DataRd["Room_1"]);
                    rt.room_2 = Convert.ToInt32(DataRd["Room_2"]);
                    rt.length_1 = Convert.ToInt32(DataRd["Length_1"]);
                    rt.length_2 = Convert.ToInt32(DataRd["Length_2"]);
                    rt.lwz_1 = Convert.ToInt32(DataRd["Lwz_1"]);
                    rt.lwz_2 = Convert.ToInt32(DataRd["Lwz_2"]);
                    rt.info_1 = Convert.ToString(DataRd["Info_1"]);
                    rt.info_2 = Convert.ToString(DataRd["Info_2"]);

                    m_Ds.m_RsSUPPORTCAL.Add(rt);
                }
            }
        }

        private void ReadLTGJTYPE()
        {
            m_Comm.CommandText = "SELECT * FROM tblRatonSteel";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader DataRd = m_Comm.ExecuteReader())
            {
                while (DataRd.Read())
                {
                    RcSlab_LTGJTYPE rt = new RcSlab_LTGJTYPE();
                    rt.id = Convert.ToInt32(DataRd["ID"]);
                    rt.flr = Convert.ToInt32(DataRd["FlrNo"]);
                    rt.gjbid = Convert.ToInt32(DataRd["GjbId"]);
                    rt.itype = Convert.ToInt32(DataRd["Itype"]);
                    rt.detail = Convert.ToInt32(DataRd["Detail"]);
                    rt.num = Convert.ToInt32(DataRd["Num"]);
                    rt.dimnum = Convert.ToInt32(DataRd["DimNum"]);

                    // MebId is a blob of packed 4-byte integers. For example, 12 bytes give 3 IDs;
                    // any trailing bytes short of 4 are ignored, and BitConverter uses the
                    // machine's byte order.
                    byte[] arrByMebID = (byte[])DataRd["MebId"];
                    int nCntMebID = arrByMebID.Length / 4;
                    rt.mebid = new List<int>();
                    for (int nIdx = 0; nIdx < nCntMebID; ++nIdx)
                    {
                        int nMebID = BitConverter.ToInt32(arrByMebID, nIdx * 4);
                        rt.mebid.Add(nMebID);
                    }

                    rt.ang = Convert.ToDouble(DataRd["Ang"]);
                    rt.xs = Convert.ToDouble(DataRd["Xs"]);
                    rt.ys = Convert.ToDouble(DataRd["Ys"]);
                    rt.xe = Convert.ToDouble(DataRd["Xe"]);
                    rt.ye = Convert.ToDouble(DataRd["Ye"]);

                    // 根据扩展长度对基线进行加长
                    if (DataRd["StExt"] != null)
                    {
                        // A DBNull extension counts as 0. Both values pass through Convert.ToInt32
                        // before being stored as double, so any fractional part is rounded away.
                        double dExtS = Convert.ToInt32((DataRd["StExt"]) == DBNull.Value ? 0 : DataRd["StExt"]);
                        double dExtE = Convert.ToInt32((DataRd["EdExt"]) == DBNull.Value ? 0 : DataRd["EdExt"]);

                        Mi_Line line = new Mi_Line(new Mi_XYZ(rt.xs, rt.ys, 0), new Mi_XYZ(rt.xe, rt.ye, 0));
                        // Each extension is turned into a line parameter by dividing by the
                        // length. For example, length 1000, StExt 100 and EdExt 50 give -0.1 and
                        // 1.05, so both ends move outward along the line.
                        double dRatioS = -dExtS / line.Length();
                        double dRatioE = dExtE / line.Length() + 1;
                        Mi_XYZ xyzS = line.PointAt(dRatioS, 0);
                        Mi_XYZ xyzE = line.PointAt(dRatioE, 0);
                        // Z was built as 0 and only X and Y are written back, so the record stays
                        // 2D.
                        rt.xs = xyzS.X;
                        rt.ys = xyzS.Y;
                        rt.xe = xyzE.X;
                        rt.ye = xyzE.Y;
                    }

                    m_Ds.m_RsLTGJTYPE.Add(rt);
                }
            }
        }

        private void ReadBOTTOMCALTYPE()
        {
            m_Comm.CommandText = "SELECT * FROM tblBottomCal";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader DataRd = m_Comm.ExecuteReader())
            {
                while (DataRd.Read())
                {
                    RcSlab_BOTTOMCALTYPE rt = new RcSlab_BOTTOMCALTYPE();
                    // This reader and ReadROOMMERGETYPE substitute 0 or an empty string for
                    // DBNull, so null columns do not throw here.
                    rt.flr = Convert.ToInt32((DataRd["FlrNo"]) == DBNull.Value ? 0 : DataRd["FlrNo"]);
                    rt.id = Convert.ToInt32((DataRd["ID"]) == DBNull.Value ? 0 : DataRd["ID"]);
                    rt.thick = Convert.ToInt32((DataRd["Thick"]) == DBNull.Value ? 0 : DataRd["Thick"]);
                    rt.strInfoX = Convert.ToString((DataRd["Info_1"]) == DBNull.Value ? "" : DataRd["Info_1"]);
                    rt.strInfoY = Convert.ToString((DataRd["Info_2"]) == DBNull.Value ? "" : DataRd["Info_2"]);
                    rt.strInfo_TopX = Convert.ToString((DataRd["Info_Top_1"]) == DBNull.Value ? "" : DataRd["Info_Top_1"]);
                    rt.strInfo_TopY = Convert.ToString((DataRd["Info_Top_2"]) == DBNull.Value ? "" : DataRd["Info_Top_2"]);
                    rt.aw = Convert.ToDouble((DataRd["Aw"]) == DBNull.Value ? 0 : DataRd["Aw"]);

                    m_Ds.m_RsBOTTOMCALTYPE.Add(rt);
                }
            }
        }

        private void ReadROOMMERGETYPE()
        {
            m_Comm.CommandText = "SELECT * FROM tblRoomMerge";
            m_Comm.CommandType = CommandType.Text;
            using (IDataReader DataRd = m_Comm.ExecuteReader())
            {
                while (DataRd.Read())
                {
                    RcSlab_ROOMMERGETYPE rt = new RcSlab_ROOMMERGETYPE();
                    rt.flr = Convert.ToInt32((DataRd["FlrNo"]) == DBNull.Value ? 0 : DataRd["FlrNo"]);
                    // The record's id takes the merged room number from RoomNum, while the table's
                    // ID column goes to ybjid, the original slab number.
                    rt.id = Convert.ToInt32((DataRd["RoomNum"]) == DBNull.Value ? 0 : DataRd["RoomNum"]);
                    rt.ybjid = Convert.ToInt32((DataRd["ID"]) == DBNull.Value ? 0 : DataRd["ID"]);
                    rt.ybjnum = Convert.ToInt32((DataRd["YbjNum"]) == DBNull.Value ? 0 : DataRd["YbjNum"]);
                    rt.lbtype = Convert.ToInt32((DataRd["Lbtype"]) == DBNull.Value ? 0 : DataRd["Lbtype"]);

                    m_Ds.m_RsROOMMERGETYPE.Add(rt);
                }
            }
        }

        /// <summary>
        /// Single container shared by all readers; rows are only appended to it, never cleared
        /// here.
        /// </summary>
        Hi_DbCstSlabData m_Ds = new Hi_DbCstSlabData();
    }
}
