/*
 * Reads the foundation label tables from the project's SQLite database into one Hi_LabelDBData
 * object. Hi_RcDtlJcData calls OpenDataBase, ReadDataBase and CloseDataBase in that order;
 * ReadDataBase calls ReadTable for each index, and each reader reuses the shared m_Comm by
 * replacing its CommandText, runs a SELECT * and appends converted rows to its list. A row with a
 * missing column or a value that cannot convert is dropped by an empty catch while the remaining
 * rows still load. The cap reader also writes and then drops a helper table in the file.
 * ReturnData hands out the held object itself.
 */
using System;
using System.Linq;
using System.Data.SQLite;

using RevitTool;

namespace RevitData
{
	// 平法施工图数据类
	public class Hi_LabelDBReadInfo : Hi_DbReadInfo
	{
		// 数据库信息
		private Hi_LabelDBData m_Db = new Hi_LabelDBData();

		public override void OpenDataBase(string strYjkPath)
		{
			// The database path is derived from strYjkPath by Hi_TFilePath for the JCCAD database
			// file type and then opened through the base class.
			string strYdbPath = Hi_TFilePath.ReturnFilePath(strYjkPath, EN_FILETYPE.EN_JCCAD_DB);

			OpenDataBaseFromYdb(strYdbPath);
		}

		// 一个个读数据表
		public override void ReadTable(int nTabIdx)
		{
			// An index with no matching case reads nothing and raises no error.
			switch (nTabIdx)
			{
				case (int)ENUM_DBJCLABEL.TABLE_BANQU:
					// Each case fills exactly one list of m_Db; two cases, TABLE_JLBeam and
					// TABLE_LLBeam, read the same table.
					ReadBanQuLabelInfo();
					break;
				case (int)ENUM_DBJCLABEL.TABLE_ROOMBQ:
					ReadRoomBuQiangLabelInfo();
					break;
				case (int)ENUM_DBJCLABEL.TABLE_CT:
					ReadCTLabelInfo();
					break;
				case (int)ENUM_DBJCLABEL.TABLE_DJ:
					ReadDJLabelInfo();
					break;
				case (int)ENUM_DBJCLABEL.TABLE_JLBeam:
					ReadJLBeamLabelInfo();
					break;
				case (int)ENUM_DBJCLABEL.TABLE_LLBeam:
					ReadLLBeamLabelInfo();
					break;
				case (int)ENUM_DBJCLABEL.TABLE_BeamSpan:
					ReadBeamSpanLabelInfo();
					break;
				case (int)ENUM_DBJCLABEL.TABLE_TJBeamSlab:
					ReadTJBeamSlabLabelInfo();
					break;
				case (int)ENUM_DBJCLABEL.TABLE_ZD:
					ReadZDLabelInfo();
					break;
				case (int)ENUM_DBJCLABEL.TABLE_BeamSegCnt:
					ReadBeamSegCntInfo();
					break;
			}
		}

		// 读全部数据表
		public override void ReadDataBase()
		{
			// TABLE_SUM (10) has to cover every case in ReadTable, from 0 through 9; a table added
			// at index 10 would never be read.
			for (int i = 0; i < (int)ENUM_DBJCLABEL.TABLE_SUM; i++)
			{
				ReadTable(i);
			}
		}

		// 返回数据库信息
		public Hi_LabelDBData ReturnData()
		{
			// Nothing clears the lists, so reading the tables again on the same instance appends a
			// second copy of every row.
			return m_Db;
		}

		// 板区信息
		void ReadBanQuLabelInfo()
		{
			// The same pattern repeats in every reader: set the query on m_Comm, run it, and let
			// the using block close the reader before m_Comm gets its next query.
			m_Comm.CommandText = "SELECT * FROM tblBanQu";
			m_Comm.CommandType = System.Data.CommandType.Text;

			using (System.Data.IDataReader rd = m_Comm.ExecuteReader())
			{
				while (rd.Read())
				{
					// Convert.ToInt32 throws on a NULL (DBNull) value and the reader indexer
					// throws on an unknown column name; either way only this row is lost, with
					// nothing logged.
					try
					{
						Hi_JcBanQu jcBq = new Hi_JcBanQu();
						jcBq.Id = Convert.ToInt32(rd["ID"]);
						jcBq.RcNo = Convert.ToString(rd["RcNo"]);
						jcBq.name = Convert.ToString(rd["name"]);
						jcBq.topX = Convert.ToString(rd["topX"]);
						jcBq.botX = Convert.ToString(rd["botX"]);
						jcBq.topY = Convert.ToString(rd["topY"]);
						jcBq.botY = Convert.ToString(rd["botY"]);
						jcBq.topXNum = Convert.ToInt32(rd["topXNum"]);
						jcBq.botXNum = Convert.ToInt32(rd["botXNum"]);
						jcBq.topYNum = Convert.ToInt32(rd["topYNum"]);
						jcBq.botYNum = Convert.ToInt32(rd["botYNum"]);
						jcBq.topX1 = Convert.ToString(rd["topX1"]);
						jcBq.botX1 = Convert.ToString(rd["botX1"]);
						jcBq.topY1 = Convert.ToString(rd["topY1"]);
						jcBq.botY1 = Convert.ToString(rd["botY1"]);
						m_Db.JcDBBanQu.Add(jcBq);
					}
					catch { }
				}
			}
		}

		// 房间布墙信息
		void ReadRoomBuQiangLabelInfo()
		{
			// Rows come from tblRoomBuQiangDraw and are kept in the table's order.
			m_Comm.CommandText = "SELECT * FROM tblRoomBuQiangDraw";
			m_Comm.CommandType = System.Data.CommandType.Text;

			using (System.Data.IDataReader rd = m_Comm.ExecuteReader())
			{
				while (rd.Read())
				{
					try
					{
						Hi_JCRoomBuQiang rbq = new Hi_JCRoomBuQiang();
						rbq.Id = Convert.ToInt32(rd["id"]);
						rbq.grpId = Convert.ToInt32(rd["grpId"]);
						rbq.rafId = Convert.ToInt32(rd["rafId"]);
						rbq.ZXBId = Convert.ToInt32(rd["ZXBId"]);
						rbq.KZBId = Convert.ToInt32(rd["KZBId"]);
						rbq.roomId = Convert.ToInt32(rd["roomid"]);
						// The cast needs a blob value; a NULL or text value in 'line' throws and
						// the row is dropped.
						byte[] data = (Byte[])rd["line"];
						rbq.LineCoords = new double[4];
						for (int i = 0; i < 4; i++)
						{
							// Each double takes 8 bytes at offset i*8 in the machine's byte order,
							// e.g. i = 3 reads bytes 24 to 31, so the blob needs at least 32
							// bytes; a shorter one throws and drops the row.
							rbq.LineCoords[i] = (BitConverter.ToDouble(data, i * 8));
						}
						rbq.strGJ = Convert.ToString(rd["strGJ"]);
						rbq.strExLen1 = Convert.ToString(rd["strExLen1"]);
						rbq.strExLen2 = Convert.ToString(rd["strExLen2"]);
						// The 'pts' blob goes through the same decoding into PtCoords, with the
						// same 32-byte need.
						data = (Byte[])rd["pts"];
						rbq.PtCoords = new double[4];
						for (int i = 0; i < 4; i++)
						{
							rbq.PtCoords[i] = BitConverter.ToDouble(data, i * 8);
						}
						rbq.bJiZhong = Convert.ToInt32(rd["bJiZhong"]);
						rbq.nBuQiangNo = Convert.ToInt32(rd["nBuQiangNo"]);
						rbq.gridId = Convert.ToInt32(rd["gridId"]);
						rbq.gridIdVec = Convert.ToString(rd["gridIdVec"]);
						rbq.NumId = Convert.ToInt32(rd["NumID"]);
						rbq.Ingnore = Convert.ToInt32(rd["Ingnore"]);
						rbq.bDraw = Convert.ToInt32(rd["bDraw"]);

						m_Db.JcDBRoomBQ.Add(rbq);
					}
					catch { }
				}
			}
		}

		// 承台
		void ReadCTLabelInfo()
		{

			m_Comm.CommandText = "SELECT * FROM tblChengTai";
			m_Comm.CommandType = System.Data.CommandType.Text;

			using (System.Data.IDataReader rd = m_Comm.ExecuteReader())
			{
				while (rd.Read())
				{
					try
					{
						Hi_JcCT jcCT = new Hi_JcCT();
						jcCT.id = Convert.ToInt32(rd["id"]);
						jcCT.rcNo = Convert.ToString(rd["rcNo"]);
						jcCT.name = Convert.ToString(rd["name"]);
						jcCT.delegateNo = Convert.ToInt32(rd["delegateNo"]);
						jcCT.xbar = Convert.ToString(rd["xbar"]);
						jcCT.ybar = Convert.ToString(rd["ybar"]);
						jcCT.xbarT = Convert.ToString(rd["xbarT"]);
						jcCT.ybarT = Convert.ToString(rd["ybarT"]);
						jcCT.DaisIDVec = Convert.ToString(rd["DaisIDVec"]);
						jcCT.xbarNum = Convert.ToInt32(rd["xbarNum"]);
						jcCT.ybarNum = Convert.ToInt32(rd["ybarNum"]);
						jcCT.xbarNumT = Convert.ToInt32(rd["xbarNumT"]);
						jcCT.ybarNumT = Convert.ToInt32(rd["ybarNumT"]);
						jcCT.MainBarB = Convert.ToString(rd["MainBarB"]);
						jcCT.MainBarT = Convert.ToString(rd["MainBarT"]);
						jcCT.HoopBar = Convert.ToString(rd["HoopBar"]);
						jcCT.YaoBar = Convert.ToString(rd["YaoBar"]);
						m_Db.JcDBCT.Add(jcCT);
					}
					catch { }
				}
			}

			// This writes to the database file. A tblChengTaiName left by an earlier run that stopped
			// before the DROP is reused, and the DROP below removes it.
			m_Comm.CommandText = "CREATE TABLE IF NOT EXISTS [tblChengTaiName]([ID] INTEGER NOT NULL PRIMARY KEY, [name] TEXT)";
			m_Comm.ExecuteNonQuery();
			// REPLACE keyed on the primary key keeps one row per id, the last copied when
			// tblChengTai repeats an id, and the [name] column has TEXT affinity, so SQLite stores
			// each name as text.
			m_Comm.CommandText = "REPLACE INTO [tblChengTaiName]([ID], [name]) SELECT [id], [name] FROM [tblChengTai]";
			m_Comm.ExecuteNonQuery();
			m_Comm.CommandText = "SELECT * FROM tblChengTaiName";
			m_Comm.CommandType = System.Data.CommandType.Text;
			using (System.Data.IDataReader rd = m_Comm.ExecuteReader())
			{
				while (rd.Read())
				{
					// This loop has no try, so a value that fails to convert here leaves the
					// method before the DROP below runs.
					int nId = Convert.ToInt32(rd["ID"]);
					foreach (Hi_JcCT ct in m_Db.JcDBCT)
					{
						// Only the first cap in the list with a matching id takes the name; ids of
						// rows the first pass dropped find no match and are passed over.
						if (ct.id == nId)
						{
							ct.name = System.Convert.ToString(rd["name"]);
							break;
						}
					}
				}
			}

			// Once this runs the helper table is gone and the file holds only the tables it had
			// before.
			m_Comm.CommandText = "DROP TABLE tblChengTaiName";
			m_Comm.ExecuteNonQuery();
		}

		// 独基
		void ReadDJLabelInfo()
		{

			m_Comm.CommandText = "SELECT * FROM tblDuJi";
			m_Comm.CommandType = System.Data.CommandType.Text;

			using (System.Data.IDataReader rd = m_Comm.ExecuteReader())
			{
				while (rd.Read())
				{
					try
					{
						Hi_JcDJ jcDJ = new Hi_JcDJ();
						jcDJ.id = Convert.ToInt32(rd["id"]);
						jcDJ.RcNo = Convert.ToString(rd["RcNo"]);
						jcDJ.name = Convert.ToString(rd["name"]);
						jcDJ.delegateNo = Convert.ToInt32(rd["delegateNo"]);
						jcDJ.xbar = Convert.ToString(rd["xbar"]);
						jcDJ.ybar = Convert.ToString(rd["ybar"]);
						jcDJ.xbarT = Convert.ToString(rd["xbarT"]);
						jcDJ.ybarT = Convert.ToString(rd["ybarT"]);
						jcDJ.DujiIDVec = Convert.ToString(rd["DujiIDVec"]);
						jcDJ.xbarNum = Convert.ToInt32(rd["xbarNum"]);
						jcDJ.ybarNum = Convert.ToInt32(rd["ybarNum"]);
						jcDJ.xbarNumT = Convert.ToInt32(rd["xbarNumT"]);
						jcDJ.ybarNumT = Convert.ToInt32(rd["ybarNumT"]);
						m_Db.JcDBDJ.Add(jcDJ);
					}
					catch { }
				}
			}
		}

		// 非连梁信息
		void ReadJLBeamLabelInfo()
		{

			// tblCntBeam is read in full here and again by ReadLLBeamLabelInfo, and each pass
			// keeps the rows the other skips.
			m_Comm.CommandText = "SELECT * FROM tblCntBeam";
			m_Comm.CommandType = System.Data.CommandType.Text;

			using (System.Data.IDataReader rd = m_Comm.ExecuteReader())
			{
				while (rd.Read())
				{
					string strName = Convert.ToString(rd["name"]);
					// Contains is ordinal and case-sensitive, so a name holding "ll" stays in this
					// list, while "LL" anywhere in the name, not only at the start, moves it to
					// the other list.
					if (!strName.Contains("LL"))
					{
						try
						{
							Hi_JcJLBeam jcJLBeam = new Hi_JcJLBeam();
							jcJLBeam.id = Convert.ToInt32(rd["id"]);
							jcJLBeam.RcNo = Convert.ToString(rd["RcNo"]);
							jcJLBeam.name = Convert.ToString(rd["name"]);
							jcJLBeam.delegateNo = Convert.ToInt32(rd["delegateNo"]);
							jcJLBeam.CntBeamIDVec = Convert.ToString(rd["CntBeamIDVec"]);
							m_Db.JcDBJLBeam.Add(jcJLBeam);
						}
						catch { }
					}
				}
			}
		}

		// 连梁信息
		void ReadLLBeamLabelInfo()
		{

			m_Comm.CommandText = "SELECT * FROM tblCntBeam";
			m_Comm.CommandType = System.Data.CommandType.Text;

			using (System.Data.IDataReader rd = m_Comm.ExecuteReader())
			{
				while (rd.Read())
				{
					string strName = Convert.ToString(rd["name"]);
					// The inverse of the test in ReadJLBeamLabelInfo, so the two passes split
					// tblCntBeam between them by name.
					if (strName.Contains("LL"))
					{
						try
						{
							Hi_JcLLBeam jcLLBeam = new Hi_JcLLBeam();
							jcLLBeam.id = Convert.ToInt32(rd["id"]);
							jcLLBeam.RcNo = Convert.ToString(rd["RcNo"]);
							jcLLBeam.name = Convert.ToString(rd["name"]);
							jcLLBeam.delegateNo = Convert.ToInt32(rd["delegateNo"]);
							jcLLBeam.CntBeamIDVec = Convert.ToString(rd["CntBeamIDVec"]);
							m_Db.JcDBLLBeam.Add(jcLLBeam);
						}
						catch { }
					}
				}
			}
		}

		// 梁跨信息
		void ReadBeamSpanLabelInfo()
		{

			m_Comm.CommandText = "SELECT * FROM tblBeamSpan";
			m_Comm.CommandType = System.Data.CommandType.Text;

			using (System.Data.IDataReader rd = m_Comm.ExecuteReader())
			{
				while (rd.Read())
				{
					try
					{
						Hi_JcBeamSpan jcBeamSpan = new Hi_JcBeamSpan();
						// 梁跨配筋表标注信息
						jcBeamSpan.id = Convert.ToInt32(rd["id"]);
						jcBeamSpan.idCntBeam = Convert.ToInt32(rd["idCntBeam"]);
						jcBeamSpan.spanIndex = Convert.ToInt32(rd["spanIndex"]);
						jcBeamSpan.tong = Convert.ToString(rd["tong"]);
						jcBeamSpan.lt = Convert.ToString(rd["lt"]);
						jcBeamSpan.rt = Convert.ToString(rd["rt"]);
						jcBeamSpan.jiaLi = Convert.ToString(rd["jiaLi"]);
						jcBeamSpan.B1 = Convert.ToString(rd["B1"]);
						jcBeamSpan.B2 = Convert.ToString(rd["B2"]);
						jcBeamSpan.yao = Convert.ToString(rd["yao"]);
						jcBeamSpan.hoop = Convert.ToString(rd["hoop"]);
						jcBeamSpan.deleageNo = Convert.ToInt32(rd["deleageNo"]);
						m_Db.JcDBBeamSpan.Add(jcBeamSpan);
					}
					catch { }
				}
			}
		}

		//梁板配筋
		void ReadTJBeamSlabLabelInfo()
		{

			// Rows come from tblCntBeamSlab.
			m_Comm.CommandText = "SELECT * FROM tblCntBeamSlab";
			m_Comm.CommandType = System.Data.CommandType.Text;

			using (System.Data.IDataReader rd = m_Comm.ExecuteReader())
			{
				while (rd.Read())
				{
					try
					{
						Hi_JcTJBeamSlab jctjBeamSlab = new Hi_JcTJBeamSlab();
						jctjBeamSlab.id = Convert.ToInt32(rd["id"]);
						// Name, BY, BX and Number are all kept as text, so none of them can drop a
						// row through a numeric conversion.
						jctjBeamSlab.Name = Convert.ToString(rd["Name"]);
						jctjBeamSlab.BY = Convert.ToString(rd["BY"]);
						jctjBeamSlab.BX = Convert.ToString(rd["BX"]);
						jctjBeamSlab.Number = Convert.ToString(rd["Number"]);
						m_Db.JcDBTJBeamSlab.Add(jctjBeamSlab);
					}
					catch { }
				}
			}
		}

		// 柱标注信息
		void ReadZDLabelInfo()
		{

			// Column rows come from tblColPier.
			m_Comm.CommandText = "SELECT * FROM tblColPier";
			m_Comm.CommandType = System.Data.CommandType.Text;

			using (System.Data.IDataReader rd = m_Comm.ExecuteReader())
			{
				while (rd.Read())
				{
					try
					{
						Hi_JcZD jcZD = new Hi_JcZD();
						jcZD.id = Convert.ToInt32(rd["id"]);
						jcZD.RcNo = Convert.ToString(rd["RcNo"]);
						jcZD.name = Convert.ToString(rd["name"]);
						jcZD.delegateNo = Convert.ToInt32(rd["delegateNo"]);
						jcZD.xbar = Convert.ToString(rd["xbar"]);
						jcZD.ybar = Convert.ToString(rd["ybar"]);
						jcZD.ColPierIDVec = Convert.ToString(rd["ColPierIDVec"]);
						jcZD.xbarNum = Convert.ToInt32(rd["xbarNum"]);
						jcZD.ybarNum = Convert.ToInt32(rd["ybarNum"]);
						m_Db.JcDBZD.Add(jcZD);
					}
					catch { }
				}
			}
		}
		// 梁生成ID
		void ReadBeamSegCntInfo()
		{
			// This table supplies the mapping that both ReturnBeamSegCntByCntId and
			// ReturnBeamSegCntBySegId search.
			m_Comm.CommandText = "SELECT * FROM tblBeamSeg2Cnt";
			m_Comm.CommandType = System.Data.CommandType.Text;

			using (System.Data.IDataReader rd = m_Comm.ExecuteReader())
			{
				while (rd.Read())
				{
					try
					{
						Hi_JcBeamSegCnt jcBeamSegCnt = new Hi_JcBeamSegCnt();
						jcBeamSegCnt.id = Convert.ToInt32(rd["id"]);
						jcBeamSegCnt.CntId = Convert.ToInt32(rd["CntId"]);
						jcBeamSegCnt.BeamSegIDVec = Convert.ToString(rd["BeamSegIDVec"]);
						m_Db.JcDBBeamSegCnt.Add(jcBeamSegCnt);
					}
					catch { }
				}
			}
		}
	}
}
