/*
 * Writes a structural model held in a Hi_DbModelData object into a new SQLite file, one table per
 * kind of record. CreateDatabaseInfo deletes any existing file at the path and opens a connection.
 * It then runs everything inside one transaction on a single shared DbCommand. CreateTableStyle
 * first builds every table and index, and then the Create*Info methods each loop over one or more
 * of the model's lists and issue one REPLACE INTO per item. Numbers are concatenated straight into
 * the SQL text, with floating values formatted in the invariant culture, while free text goes
 * through AddTextParam as named parameters. The call order writes referenced rows (standard
 * floors, joints, grids, sections, slabs) before the rows that point at them.
 */
using System;

using System.Globalization;
using System.IO;
using System.Data.SQLite;
using System.Data.Common;
using RevitMiddle;

namespace RevitData
{
    //本类中包含对数据库信息建立 的方法
    public class Hi_DbModelWtInfo
    {
        /// <summary>
        /// Builds the whole file in one pass. Any existing file at strPath is removed first, so the
        /// result never mixes old and new rows. The steps below must stay in this order: the schema
        /// has to exist before any insert, and each layout table names IDs from tables filled
        /// earlier.
        /// </summary>
        public void CreateDatabaseInfo(string strPath, Hi_DbModelData pd)
        {
            //创建数据库-》 建表-》 for循环添加值
            if (File.Exists(strPath)) 
                File.Delete(strPath);

            // SQLite creates the file at strPath when the connection opens. The connection string
            // sets only the data source and no foreign-key option, so SQLite's default applies:
            // the REFERENCES clauses are kept in the schema but are not enforced while rows are
            // written.
            using (var connection = new SQLiteConnection("Data Source=" + strPath))
            {
                connection.Open();
                // The DDL and every insert share this one transaction. Without it SQLite would
                // commit, and sync to disk, after each of the many single-row statements. If any
                // step throws, the transaction is disposed without Commit and its work is rolled
                // back. The command declared next is disposed when this block ends.
                using (DbTransaction transaction = connection.BeginTransaction())
                {
                    using DbCommand command = connection.CreateCommand();
                    //先建表
                    CreateTableStyle(command);

                    //开始添加数据值
                    //添加项目信息
                    CreatePrjParaInfo(command, pd);

                    //添加楼层信息
                    CreateFlrInfo(command, pd);
                    //添加楼层参数信息
                    CreateFlrParaInfo(command, pd);
                    //网格信息- 节点，轴线，网格等统一添加
                    CreateGridInfo(command, pd);
                    //添加截面信息
                    CreateSecInfo(command, pd);

                    //添加构件布置信息
                    //柱
                    CreateColLayInfo(command, pd);
                    //支撑
                    CreateBrLayInfo(command, pd);
                    //梁
                    CreateBeamLayInfo(command, pd);
                    //墙
                    CreateWallLayInfo(command, pd);
                    //墙洞
                    CreateWallHoleInfo(command, pd);

                    // Slabs are written before slab holes and stairs, because tblSlabHole and
                    // tblStairSeg both carry a SlabID that points into tblSlab.
                    CreateSlabInfo(command, pd);
                    CreateSlabHoleInfo(command, pd);

                    // Stair definitions go in before stair layouts, since tblStairSeg.SectionID
                    // refers to tblStairDef.ID.
                    CreateStairDefInfo(command, pd);
                    CreateStairSegInfo(command, pd);

                    // Load sections are written before the load segments whose SectID refers to
                    // them.
                    CreateLoadSectInfo(command, pd);
                    CreateLoadSegInfo(command, pd);

                    // Commit is reached only when every table and insert above has succeeded.
                    // Until then, nothing in this transaction is kept.
                    transaction.Commit();
                }



            }
        }

        private static void AddTextParam(DbCommand comm, string name, object value)
        {
            DbParameter para = comm.CreateParameter();
            para.ParameterName = name;
            // A null value is stored as an empty string, not as a database NULL, and anything else
            // is stored through its ToString form. Every value bound here therefore reaches SQLite
            // as text.
            para.Value = value == null ? "" : value.ToString();
            comm.Parameters.Add(para);
        }

        /// <summary>
        /// Creates every table and index on the empty database, reusing one command. Each
        /// CommandText assignment replaces the previous statement, so each statement runs
        /// immediately after it is set. The statements use plain CREATE TABLE without IF NOT
        /// EXISTS, so this can run only once per file. That holds because CreateDatabaseInfo
        /// deletes the file beforehand. Referenced tables are created before the tables that name
        /// them.
        /// </summary>
        private void CreateTableStyle(DbCommand comm)
        {
                //项目参数信息表
                comm.CommandText = "CREATE TABLE [tblProjectPara]([ID] INTEGER NOT NULL PRIMARY KEY, [ParaVal] VARIANT)";
                // VARIANT is not a SQLite type. Under SQLite's affinity rules, a declared type
                // containing none of INT, CHAR, CLOB, TEXT, BLOB, REAL, FLOA or DOUB gets NUMERIC
                // affinity, so ParaVal keeps numbers as numbers and converts numeric-looking text
                // to a number.
                comm.ExecuteNonQuery();

                //柱截面信息表
                comm.CommandText="CREATE TABLE [tblColSect]([ID] INTEGER NOT NULL PRIMARY KEY, [No_] INTEGER NOT NULL, [Name] TEXT, [Mat] INTEGER DEFAULT 6 NOT NULL ON CONFLICT REPLACE, [Kind] INTEGER DEFAULT 1 NOT NULL ON CONFLICT REPLACE, [ShapeVal] TEXT, [ShapeVal1] TEXT)";
                comm .ExecuteNonQuery ();
                // Each table gets an index on No_, and most also get indexes on their ID-link
                // columns, so lookups by number or by parent ID avoid full scans.
                comm.CommandText ="CREATE INDEX idx_tblColSect_No_ ON [tblColSect]([No_])";
                comm.ExecuteNonQuery ();

                //支撑截面信息表
                comm.CommandText="CREATE TABLE [tblBraceSect]([ID] INTEGER NOT NULL PRIMARY KEY, [No_] INTEGER NOT NULL, [Name] TEXT, [Mat] INTEGER DEFAULT 6 NOT NULL ON CONFLICT REPLACE, [Kind] INTEGER DEFAULT 1 NOT NULL ON CONFLICT REPLACE, [ShapeVal] TEXT, [ShapeVal1] TEXT)"; 
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblBraceSect_No_ ON [tblBraceSect]([No_])";
                comm.ExecuteNonQuery ();

                //梁截面信息表
                comm.CommandText="CREATE TABLE [tblBeamSect]([ID] INTEGER NOT NULL PRIMARY KEY, [No_] INTEGER NOT NULL, [Name] TEXT, [Mat] INTEGER DEFAULT 6 NOT NULL ON CONFLICT REPLACE, [Kind] INTEGER DEFAULT 1 NOT NULL ON CONFLICT REPLACE, [ShapeVal] TEXT, [ShapeVal1] TEXT)"; 
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblBeamSect_No_ ON [tblBeamSect]([No_])";
                comm.ExecuteNonQuery ();
                
                //墙截面信息
                comm.CommandText="CREATE TABLE [tblWallSect]([ID] INTEGER NOT NULL PRIMARY KEY, [No_] INTEGER NOT NULL, [Mat] INTEGER DEFAULT 6 NOT NULL ON CONFLICT REPLACE, [Kind] INTEGER DEFAULT 1 NOT NULL ON CONFLICT REPLACE, [B] INTEGER, [H] INTEGER)"; 
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblWallSect_No_ ON [tblWallSect]([No_])";
                comm.ExecuteNonQuery ();

                //墙洞信息
                comm.CommandText="CREATE TABLE [tblWallHoleDef]([ID] INTEGER NOT NULL PRIMARY KEY, [No_] INTEGER NOT NULL, [B] INTEGER, [H] INTEGER)"; 
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblWallHoleDef_No_ ON [tblWallHoleDef]([No_])";
                comm.ExecuteNonQuery ();

                //楼板开洞信息
                comm.CommandText="CREATE TABLE [tblSlabHoleDef]([ID] INTEGER NOT NULL PRIMARY KEY, [No_] INTEGER NOT NULL, [Kind] INTEGER DEFAULT 1 NOT NULL ON CONFLICT REPLACE, [ShapeVal] TEXT)"; 
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblSlabHoleDef_No_ ON [tblSlabHoleDef]([No_])";
                comm.ExecuteNonQuery ();

                //楼板悬挑信息
                comm.CommandText="CREATE TABLE [tblCantiSlabDef]([ID] INTEGER NOT NULL PRIMARY KEY, [No_] INTEGER NOT NULL, [Kind] INTEGER, [Length] INTEGER, [Width] INTEGER, [Thick] INTEGER)"; 
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblCantiSlabDef_No_ ON [tblCantiSlabDef]([No_])";
                comm.ExecuteNonQuery ();
                
                //标准楼层信息
                comm.CommandText="CREATE TABLE [tblStdFlr]([ID] INTEGER NOT NULL PRIMARY KEY, [No_] INTEGER NOT NULL, [Height] INTEGER)"; 
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblStdFlr_No_ ON [tblStdFlr]([No_])";
                comm.ExecuteNonQuery ();

                //楼层信息
                comm.CommandText="CREATE TABLE [tblFloor]([ID] INTEGER NOT NULL PRIMARY KEY, [No_] INTEGER NOT NULL, [Name] TEXT, [StdFlrID] INTEGER  NOT NULL REFERENCES [tblStdFlr]([ID]) ON DELETE CASCADE ON UPDATE CASCADE, [LevelB] REAL, [Height] REAL)"; 
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblFloor_No_ ON [tblFloor]([No_])";
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblFloor_StdFlrID ON [tblFloor]([StdFlrID])";
                comm.ExecuteNonQuery ();

                //节点表
                comm.CommandText="CREATE TABLE [tblJoint]([ID] INTEGER NOT NULL PRIMARY KEY, [No_] INTEGER NOT NULL, [StdFlrID] INTEGER  NOT NULL REFERENCES [tblStdFlr]([ID]) ON DELETE CASCADE ON UPDATE CASCADE, [X] REAL, [Y] REAL, [HDiff] REAL)"; 
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblJoint_No_ ON [tblJoint]([No_])";
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblJoint_StdFlrID ON [tblJoint]([StdFlrID])";
                comm.ExecuteNonQuery ();

                //轴线信息表
                comm.CommandText="CREATE TABLE [tblAxis]([ID] INTEGER NOT NULL PRIMARY KEY, [No_] INTEGER NOT NULL, [StdFlrID] INTEGER  NOT NULL REFERENCES [tblStdFlr]([ID]) ON DELETE CASCADE ON UPDATE CASCADE, [Jt1ID] INTEGER, [Jt2ID] INTEGER  NOT NULL REFERENCES [tblJoint]([ID]) ON DELETE CASCADE ON UPDATE CASCADE, [Name] TEXT)"; 
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblAxis_No_ ON [tblAxis]([No_])";
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblAxis_StdFlrID ON [tblAxis]([StdFlrID])";
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblAxis_Jt2ID ON [tblAxis]([Jt2ID])";
                comm.ExecuteNonQuery ();

                //网格信息表
                comm.CommandText="CREATE TABLE [tblGrid]([ID] INTEGER NOT NULL PRIMARY KEY, [No_] INTEGER NOT NULL, [StdFlrID] INTEGER  NOT NULL REFERENCES [tblStdFlr]([ID]) ON DELETE CASCADE ON UPDATE CASCADE, [Jt1ID] INTEGER  NOT NULL REFERENCES [tblJoint]([ID]) ON DELETE CASCADE ON UPDATE CASCADE, [Jt2ID] INTEGER  NOT NULL REFERENCES [tblJoint]([ID]) ON DELETE CASCADE ON UPDATE CASCADE, [AxisID] INTEGER  NOT NULL REFERENCES [tblAxis]([ID]) ON DELETE CASCADE ON UPDATE CASCADE)"; 
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblGrid_No_ ON [tblGrid]([No_])";
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblGrid_StdFlrID ON [tblGrid]([StdFlrID])";
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblGrid_Jt1ID ON [tblGrid]([Jt1ID])";
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblGrid_Jt2ID ON [tblGrid]([Jt2ID])";
                comm.ExecuteNonQuery ();
                


                //柱子布置信息
                comm.CommandText="CREATE TABLE [tblColSeg]([ID] INTEGER NOT NULL PRIMARY KEY, [No_] INTEGER NOT NULL, [StdFlrID] INTEGER  NOT NULL REFERENCES [tblStdFlr]([ID]) ON DELETE CASCADE ON UPDATE CASCADE, [SectID] INTEGER  NOT NULL REFERENCES [tblColSect]([ID]) ON DELETE CASCADE ON UPDATE CASCADE, [JtID] INTEGER  NOT NULL REFERENCES [tblJoint]([ID]) ON DELETE CASCADE ON UPDATE CASCADE, [EccX] INTEGER, [EccY] INTEGER, [Rotation] REAL, [HDiffB] INTEGER, [ColcapId] INTEGER, [Cut_Col] REAL, [Cut_Cap] REAL, [Cut_Slab] REAL)"; 
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblColSeg_No_ ON [tblColSeg]([No_])";
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblColSeg_StdFlrID ON [tblColSeg]([StdFlrID])";
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblColSeg_SectID ON [tblColSeg]([SectID])";
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblColSeg_JtID ON [tblColSeg]([JtID])";
                comm.ExecuteNonQuery ();

                //支撑布置信息
                comm.CommandText="CREATE TABLE [tblBraceSeg]([ID] INTEGER NOT NULL PRIMARY KEY, [No_] INTEGER NOT NULL, [StdFlrID] INTEGER  NOT NULL REFERENCES [tblStdFlr]([ID]) ON DELETE CASCADE ON UPDATE CASCADE, [SectID] INTEGER  NOT NULL REFERENCES [tblBraceSect]([ID]) ON DELETE CASCADE ON UPDATE CASCADE, [Jt1ID] INTEGER  NOT NULL REFERENCES [tblJoint]([ID]) ON DELETE CASCADE ON UPDATE CASCADE, [Jt2ID] INTEGER  NOT NULL REFERENCES [tblJoint]([ID]) ON DELETE CASCADE ON UPDATE CASCADE, [EccX1] INTEGER, [EccY1] INTEGER, [HDiff1] INTEGER, [EccX2] INTEGER, [EccY2] INTEGER, [HDiff2] INTEGER, [Rotation] REAL)"; 
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblBraceSeg_No_ ON [tblBraceSeg]([No_])";
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblBraceSeg_StdFlrID ON [tblBraceSeg]([StdFlrID])";
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblBraceSeg_SectID ON [tblBraceSeg]([SectID])";
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblBraceSeg_Jt1ID ON [tblBraceSeg]([Jt1ID])";
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblBraceSeg_Jt2ID ON [tblBraceSeg]([Jt2ID])";
                comm.ExecuteNonQuery ();
                
                //梁布置信息
                comm.CommandText="CREATE TABLE [tblBeamSeg]([ID] INTEGER NOT NULL PRIMARY KEY, [No_] INTEGER NOT NULL, [StdFlrID] INTEGER  NOT NULL REFERENCES [tblStdFlr]([ID]) ON DELETE CASCADE ON UPDATE CASCADE, [SectID] INTEGER  NOT NULL REFERENCES [tblBeamSect]([ID]) ON DELETE CASCADE ON UPDATE CASCADE, [GridID] INTEGER  NOT NULL REFERENCES [tblGrid]([ID]) ON DELETE CASCADE ON UPDATE CASCADE, [Ecc] INTEGER, [HDiff1] INTEGER, [HDiff2] INTEGER, [Rotation] REAL)"; 
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblBeamSeg_No_ ON [tblBeamSeg]([No_])";
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblBeamSeg_StdFlrID ON [tblBeamSeg]([StdFlrID])";
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblBeamSeg_SectID ON [tblBeamSeg]([SectID])";
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblBeamSeg_GridID ON [tblBeamSeg]([GridID])";
                comm.ExecuteNonQuery ();

                //搜集次梁信息
                comm.CommandText="CREATE TABLE [tblSubBeam]([ID] INTEGER NOT NULL PRIMARY KEY, [No_] INTEGER NOT NULL, [StdFlrID] INTEGER  NOT NULL REFERENCES [tblStdFlr]([ID]) ON DELETE CASCADE ON UPDATE CASCADE, [SectID] INTEGER  NOT NULL REFERENCES [tblBeamSect]([ID]) ON DELETE CASCADE ON UPDATE CASCADE, [X1] REAL, [Y1] REAL, [Z1] REAL, [X2] REAL, [Y2] REAL, [Z2] REAL, [Grid1ID] INTEGER  NOT NULL REFERENCES [tblGrid]([ID]) ON DELETE SET NULL ON UPDATE CASCADE, [Grid2ID] INTEGER  NOT NULL REFERENCES [tblGrid]([ID]) ON DELETE SET NULL ON UPDATE CASCADE)"; 
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblSubBeam_No_ ON [tblSubBeam]([No_])";
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblSubBeam_StdFlrID ON [tblSubBeam]([StdFlrID])";
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblSubBeam_SectID ON [tblSubBeam]([SectID])";
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblSubBeam_Grid1ID ON [tblSubBeam]([Grid1ID])";
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblSubBeam_Grid2ID ON [tblSubBeam]([Grid2ID])";
                comm.ExecuteNonQuery ();
                
                //墙布置信息
                comm.CommandText="CREATE TABLE [tblWallSeg]([ID] INTEGER NOT NULL PRIMARY KEY, [No_] INTEGER NOT NULL, [StdFlrID] INTEGER  NOT NULL REFERENCES [tblStdFlr]([ID]) ON DELETE CASCADE ON UPDATE CASCADE, [SectID] INTEGER  NOT NULL REFERENCES [tblWallSect]([ID]) ON DELETE CASCADE ON UPDATE CASCADE, [GridID] INTEGER  NOT NULL REFERENCES [tblGrid]([ID]) ON DELETE CASCADE ON UPDATE CASCADE, [Ecc] INTEGER, [HDiff1] INTEGER, [HDiff2] INTEGER, [HDiffB] INTEGER, [sloping] INTEGER, [EccDown] INTEGER, [offset1] INTEGER, [offset2] INTEGER)"; 
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblWallSeg_No_ ON [tblWallSeg]([No_])";
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblWallSeg_StdFlrID ON [tblWallSeg]([StdFlrID])";
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblWallSeg_SectID ON [tblWallSeg]([SectID])";
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblWallSeg_GridID ON [tblWallSeg]([GridID])";
                comm.ExecuteNonQuery ();
                
                //墙开洞布置信息
                comm.CommandText="CREATE TABLE [tblWallHole]([ID] INTEGER NOT NULL PRIMARY KEY, [No_] INTEGER NOT NULL, [StdFlrID] INTEGER  NOT NULL REFERENCES [tblStdFlr]([ID]) ON DELETE CASCADE ON UPDATE CASCADE, [SectID] INTEGER  NOT NULL REFERENCES [tblWallHoleDef]([ID]) ON DELETE CASCADE ON UPDATE CASCADE, [GridID] INTEGER  NOT NULL REFERENCES [tblGrid]([ID]) ON DELETE CASCADE ON UPDATE CASCADE, [Ecc] INTEGER, [HDiff] INTEGER)"; 
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblWallHole_No_ ON [tblWallHole]([No_])";
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblWallHole_StdFlrID ON [tblWallHole]([StdFlrID])";
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblWallHole_SectID ON [tblWallHole]([SectID])";
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblWallHole_GridID ON [tblWallHole]([GridID])";
                comm.ExecuteNonQuery ();
                
                //楼板布置信息
                comm.CommandText="CREATE TABLE [tblSlab]([ID] INTEGER NOT NULL PRIMARY KEY, [No_] INTEGER NOT NULL, [StdFlrID] INTEGER  NOT NULL REFERENCES [tblStdFlr]([ID]) ON DELETE CASCADE ON UPDATE CASCADE, [GridsID] TEXT, [VertexX] TEXT, [VertexY] TEXT, [VertexZ] TEXT, [RoomIsHole] INTEGER, [Thickness] INTEGER, [cc] INTEGER, [dead] REAL, [live] REAL, [TransWay] INTEGER, [Ang1] REAL, [Ang2] REAL, [nEdge] INTEGER, [EdgeSupport] TEXT, [Shape] TEXT, [xc] REAL, [yc] REAL, [HollowSlabID] INTEGER, [PrecastSlabID] TEXT, [PrecastSlabRebarPara] TEXT, [SingleSeamB] INTEGER, [SingleSeamBMax] INTEGER, [PairSeamB] INTEGER, [PairSeamBMax] INTEGER, [TwoWaySlab] INTEGER, [PrecastSlabLastL] REAL, [PrecastSlabRotate] INTEGER, [PrecastSlabStyle_PK] INTEGER, [PrecastSlabOffsetX] INTEGER, [PrecastSlabOffsetY] INTEGER, [PrecastSlabX] TEXT, [PrecastSlabY] TEXT, [PrecastSlabIndex] INTEGER, [PrecastSlabCount] INTEGER, [PrecastSlabArrangeNo] TEXT, [PrecastSlabArrangeWidth] TEXT, [precastSlabSpace] TEXT, [PrecastSlabParaArr] TEXT, [ProfilSlabDefId] INTEGER, [ProfilSlabAng] REAL, [ProfilSlabConcertW] REAL, [ProfilSlabWorkLoad] REAL, [ProfilSlabbhou] REAL)"; 
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblSlab_No_ ON [tblSlab]([No_])";
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblSlab_StdFlrID ON [tblSlab]([StdFlrID])";
                comm.ExecuteNonQuery ();
                
                //楼板开洞信息
                comm.CommandText="CREATE TABLE [tblSlabHole]([ID] INTEGER NOT NULL PRIMARY KEY, [No_] INTEGER NOT NULL, [StdFlrID] INTEGER  NOT NULL REFERENCES [tblStdFlr]([ID]) ON DELETE CASCADE ON UPDATE CASCADE, [SectID] INTEGER  NOT NULL REFERENCES [tblSlabHoleDef]([ID]) ON DELETE CASCADE ON UPDATE CASCADE, [JtID] INTEGER  NOT NULL REFERENCES [tblJoint]([ID]) ON DELETE CASCADE ON UPDATE CASCADE, [SlabID] INTEGER  NOT NULL REFERENCES [tblSlab]([ID]) ON DELETE CASCADE ON UPDATE CASCADE, [EccX] INTEGER, [EccY] INTEGER, [Rotation] REAL)"; 
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblSlabHole_No_ ON [tblSlabHole]([No_])";
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblSlabHole_StdFlrID ON [tblSlabHole]([StdFlrID])";
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblSlabHole_SectID ON [tblSlabHole]([SectID])";
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblSlabHole_JtID ON [tblSlabHole]([JtID])";
                comm.ExecuteNonQuery ();
                
                //楼板悬挑信息
                comm.CommandText="CREATE TABLE [tblCantiSlab]([ID] INTEGER NOT NULL PRIMARY KEY, [No_] INTEGER NOT NULL, [StdFlrID] INTEGER  NOT NULL REFERENCES [tblStdFlr]([ID]) ON DELETE CASCADE ON UPDATE CASCADE, [SectID] INTEGER  NOT NULL REFERENCES [tblCantiSlabDef]([ID]) ON DELETE CASCADE ON UPDATE CASCADE, [GridID] INTEGER  NOT NULL REFERENCES [tblGrid]([ID]) ON DELETE CASCADE ON UPDATE CASCADE, [ez] INTEGER, [ec] INTEGER, [dr] INTEGER)"; 
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblCantiSlab_No_ ON [tblCantiSlab]([No_])";
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblCantiSlab_StdFlrID ON [tblCantiSlab]([StdFlrID])";
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblCantiSlab_SectID ON [tblCantiSlab]([SectID])";
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblCantiSlab_GridID ON [tblCantiSlab]([GridID])";
                comm.ExecuteNonQuery ();
                
                //楼层参数表
                comm.CommandText="CREATE TABLE [tblStdFlrPara]([StdFlrID] INTEGER  NOT NULL REFERENCES [tblStdFlr]([ID]) ON DELETE CASCADE ON UPDATE CASCADE, [Kind] INTEGER  NOT NULL, [ParaVal] VARIANT)"; 
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblStdFlrPara_StdFlrID ON [tblStdFlrPara]([StdFlrID])";
                comm.ExecuteNonQuery ();
                comm.CommandText ="CREATE INDEX idx_tblStdFlrPara_Kind ON [tblStdFlrPara]([Kind])";
                comm.ExecuteNonQuery ();
                
                //荷载截面信息表
                comm.CommandText="CREATE TABLE [tblLoadSect]([ID] INTEGER PRIMARY KEY, [No] INTEGER, [ElementKind] INTEGER, [ShapeVal] TEXT, [strName] TEXT)"; 
                comm.ExecuteNonQuery ();
                
                // StdFlrID is declared TEXT in this table. An integer written into it is therefore
                // stored as text, so 3 becomes '3'.
                comm.CommandText="CREATE TABLE [tblLoadSeg]([ID] INTEGER PRIMARY KEY, [No] INTEGER, [SectID] INTEGER, [Type] INTEGER, [ElementID] INTEGER, [strParas1] TEXT, [nPtCnt] INTEGER, [strParasX] TEXT, [strParasY] TEXT, [strParasZ] TEXT, [StdFlrID] TEXT)"; 
                comm.ExecuteNonQuery ();
                
                // No primary key is declared here, so rows are not unique, and each column has
                // INTEGER affinity.
                comm.CommandText="CREATE TABLE [tblProperty]([ID] INTEGER, [No] INTEGER, [Name] INTEGER, [Type] INTEGER, [ShapeVal] INTEGER)"; 
                comm.ExecuteNonQuery ();

                //楼梯截面定义表
                comm.CommandText = "CREATE TABLE [tblStairDef]([ID] INTEGER NOT NULL PRIMARY KEY, [No_] INTEGER NOT NULL";
                String strColName = "";
                // The loop runs i = 2..71, adding 70 columns Col2 through Col71 and 74 columns in
                // all. CreateStairDefInfo uses the same bounds and lists info.Col2..Col71 by hand,
                // so all three must change together.
                for (int i = 2; i < 72; i++)
                {
                    strColName = "Col" + i.ToString();
                    comm.CommandText = comm.CommandText + ",[" + strColName + "] INTEGER";
                }

                // idNew defaults to -1 and StateFlag to 0. The inserts never write these columns,
                // so every stair definition row receives these defaults.
                comm.CommandText = comm.CommandText + ",[idNew] INTEGER  NOT NULL DEFAULT -1"
                    + ",[StateFlag] INTEGER  DEFAULT 0"+")";
                comm.ExecuteNonQuery();

                //楼梯构件布置信息
                comm.CommandText = "CREATE TABLE [tblStairSeg]([ID] INTEGER NOT NULL PRIMARY KEY, [No_] INTEGER NOT NULL, [StdFlrID] INTEGER  NOT NULL REFERENCES [tblStdFlr]([ID]) ON DELETE CASCADE ON UPDATE CASCADE, [SectionID] INTEGER  NOT NULL REFERENCES [tblStairDef]([ID]) ON DELETE CASCADE ON UPDATE CASCADE, [SlabID] INTEGER  NOT NULL REFERENCES [tblSlab]([ID]) ON DELETE CASCADE ON UPDATE CASCADE, [StartNode] INTEGER NOT NULL, [AntiClockwise] INTEGER NOT NULL, [idNew] INTEGER  NOT NULL DEFAULT -1, [idNewBzc] INTEGER  NOT NULL DEFAULT -1, [idSlab] INTEGER  NOT NULL DEFAULT -1, [idDef] INTEGER  NOT NULL DEFAULT -1, [StateFlag] INTEGER  DEFAULT 0)";
                comm.ExecuteNonQuery();
        }


        /// <summary>
        /// Copies the project parameters, then writes three fixed rows. Because ID is the primary
        /// key, a later REPLACE with the same ID deletes the earlier row and keeps the new one.
        /// </summary>
        private void CreatePrjParaInfo(DbCommand comm, Hi_DbModelData pd)
        {
            //项目参数信息表
            foreach (var info in pd.m_ProjectPara)
            {
                // ParaVal is concatenated in its default string form, without quotes or invariant
                // formatting. Its text must therefore already read as a valid SQL value.
                comm.CommandText = "REPLACE INTO [tblProjectPara]([ID],[ParaVal]) "
                    + "VALUES(" + info.ID.ToString() + "," + info.ParaVal + ")";
                comm.ExecuteNonQuery();
            }

            // IDs 0 and 1 are written after the loop with fixed numbers. Any m_ProjectPara entry
            // using ID 0, 1 or 4 is overwritten by these rows.
            comm.CommandText = "REPLACE INTO [tblProjectPara]([ID],[ParaVal]) " + "VALUES(0,20150901)";
            comm .ExecuteNonQuery ();
            comm .CommandText ="REPLACE INTO [tblProjectPara]([ID],[ParaVal]) " + "VALUES(1,20120101)";
            comm.ExecuteNonQuery ();
            // ID 4 gets a fresh value from the static GetNewID each time a file is built.
            comm.CommandText = "REPLACE INTO [tblProjectPara]([ID],[ParaVal]) " + "VALUES(4," + Hi_CreateYJKGrid.GetNewID().ToString() + ")";
            comm.ExecuteNonQuery ();
        }

        /// <summary>
        /// Writes one row per standard-floor parameter, holding the floor's ID, a kind code and a
        /// numeric value. Since tblStdFlrPara has no key, duplicates in m_StdFlrPara all become
        /// rows.
        /// </summary>
        private void CreateFlrParaInfo(DbCommand comm, Hi_DbModelData pd)
        {
            //标准楼层信息---楼层参数表
            foreach (var info in pd.m_StdFlrPara)
            {
                comm.CommandText = "REPLACE INTO [tblStdFlrPara]([StdFlrID],[Kind],[ParaVal]) "
                    + "VALUES(" + info.nStdFlrID.ToString () + "," + info.nKind.ToString() + "," +info.dParas.ToString(CultureInfo.InvariantCulture)+")";
                comm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Standard floors are written before floors, because each floor row names its standard
        /// floor. Only the floor name is bound as text; the other values are concatenated numbers.
        /// </summary>
        private void CreateFlrInfo(DbCommand comm, Hi_DbModelData pd)
        {
            //标准楼层信息表
            foreach (var info in pd.m_StdFlr)
            {
                // Invariant formatting keeps a dot as the decimal separator. Under a culture that
                // writes 3.5 as "3,5", the comma would split one value into two in the VALUES list
                // and the statement would fail.
                comm.CommandText = "REPLACE INTO [tblStdFlr]([ID],[No_],[Height]) "
                    + "VALUES(" + info.ID.ToString() + "," + info.No.ToString() + "," + info.Height.ToString(CultureInfo.InvariantCulture) + ")";
                comm.ExecuteNonQuery();
            }
            //楼层信息表
            foreach (var info in pd.m_Floor)
            {
                // Parameters must be cleared on each pass. Otherwise every iteration would add
                // another @Name to the shared command alongside the previous row's parameter.
                comm.Parameters.Clear();
                // Name is the only field passed as a parameter, so quotes or commas in a floor
                // name cannot break the statement.
                comm.CommandText = "REPLACE INTO [tblFloor]([ID],[No_],[Name],[StdFlrID],[LevelB],[Height]) "
                    + "VALUES(" + info.ID.ToString() + "," + info.No.ToString() + ",@Name," + info.StdFlrID.ToString() + "," + info.LevelB.ToString(CultureInfo.InvariantCulture) + "," + info.Height.ToString(CultureInfo.InvariantCulture) + ")";
                AddTextParam(comm, "@Name", info.Name);
                comm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Joints are written first, then axes, then grids, since each axis and grid names joint
        /// IDs and each grid also names an axis.
        /// </summary>
        private void CreateGridInfo(DbCommand comm, Hi_DbModelData pd)
        {
            //网格-节点表
            foreach (var info in pd.m_Joint)
            {
                comm.CommandText = "REPLACE INTO [tblJoint]([ID],[No_],[StdFlrID],[X],[Y],[HDiff]) "
                 + "VALUES(" + info.ID.ToString() + "," + info.No.ToString() + "," + info.StdFlrID.ToString() + "," + info.X.ToString(CultureInfo.InvariantCulture) + "," + info.Y.ToString(CultureInfo.InvariantCulture) + "," + info.HDiff.ToString(CultureInfo.InvariantCulture) + ")";
                comm.ExecuteNonQuery();
            }
            //网格-轴线表
            foreach (var info in pd.m_Axis)
            {
                // The axis Name column is not written here, so it stays NULL in every axis row.
                comm.CommandText = "REPLACE INTO [tblAxis]([ID],[No_],[StdFlrID],[Jt1ID],[Jt2ID]) "
                 + "VALUES(" + info.ID.ToString() + "," + info.No.ToString() + "," + info.StdFlrID.ToString() + "," +info.Jt1ID.ToString(CultureInfo.InvariantCulture) +"," +info.Jt2ID.ToString ()+")";
                comm.ExecuteNonQuery();
            }
            //网格-网格表
            foreach (var info in pd.m_Grid)
            {
                comm.CommandText = "REPLACE INTO [tblGrid]([ID],[No_],[StdFlrID],[Jt1ID],[Jt2ID],[AxisID]) "
                 + "VALUES(" + info.ID.ToString() + "," + info.No.ToString() + "," + info.StdFlrID.ToString() + "," +info.Jt1ID.ToString() +","+info.Jt2ID.ToString() +","+info.AxisID.ToString()+")";
                comm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Writes the section and opening definitions that the layout methods reference by SectID:
        /// wall sections, wall hole definitions, slab hole definitions, and beam, column and brace
        /// sections. Rows with text fields clear the parameters and bind those fields one by one.
        /// </summary>
        private void CreateSecInfo(DbCommand comm, Hi_DbModelData pd)
        {
            //墙截面信息
            foreach (var info in pd.m_WallSect)
            {
                // The wall section H column is written as 0 for every row; only B comes from the
                // model.
                comm.CommandText = "REPLACE INTO [tblWallSect]([ID],[No_],[Mat],[Kind],[B],[H]) "
                 + "VALUES(" + info.ID.ToString() + "," + info.No.ToString() + "," + info.Mat.ToString() + "," + info.Kind.ToString() + "," + info.B.ToString() + "," + 0.ToString () + ")";
                comm.ExecuteNonQuery();
            }
            //墙开洞信息
            foreach (var info in pd.m_WallHoleDef)
            {
                comm.CommandText = "REPLACE INTO [tblWallHoleDef]([ID],[No_],[B],[H]) "
                 + "VALUES(" + info.ID.ToString() + "," + info.No.ToString() + "," +info.B.ToString() + ","+info.H.ToString()+")";
                comm.ExecuteNonQuery();
            }
            //楼板开洞信息
            foreach (var info in pd.m_SlabHoleDef)
            {
                // Slab hole definitions bind ShapeVal as a parameter, so their shape text is
                // stored as-is, with null stored as an empty string.
                comm.Parameters.Clear();
                comm.CommandText = "REPLACE INTO [tblSlabHoleDef]([ID],[No_],[Kind],[ShapeVal]) "
                 + "VALUES(" + info.ID.ToString() + "," + info.No.ToString() + "," + info.Kind.ToString() + ",@ShapeVal)";
                AddTextParam(comm, "@ShapeVal", info.ShapeVal);
                comm.ExecuteNonQuery();
            }
            //梁截面信息表
            foreach (var info in pd.m_BeamSect)
            {
                comm.Parameters.Clear();
                comm.CommandText = "REPLACE INTO [tblBeamSect]([ID],[No_],[Name],[Mat],[Kind],[ShapeVal],[ShapeVal1]) "
                 + "VALUES(" + info.ID.ToString() + "," + info.No.ToString() + ",@Name," + info.Mat.ToString() + "," + info.Kind.ToString() + ",@ShapeVal,@ShapeVal1)";
                AddTextParam(comm, "@Name", info.Name);
                AddTextParam(comm, "@ShapeVal", info.ShapeVal);
                AddTextParam(comm, "@ShapeVal1", info.ShapeVal1);
                comm.ExecuteNonQuery();
            }
            //柱截面信息表
            foreach (var info in pd.m_ColSect)
            {
                comm.Parameters.Clear();
                comm.CommandText = "REPLACE INTO [tblColSect]([ID],[No_],[Name],[Mat],[Kind],[ShapeVal],[ShapeVal1]) "
                 + "VALUES(" + info.ID.ToString() + "," + info.No.ToString() + ",@Name," + info.Mat.ToString() + "," + info.Kind.ToString() + ",@ShapeVal,@ShapeVal1)";
                AddTextParam(comm, "@Name", info.Name);
                AddTextParam(comm, "@ShapeVal", info.ShapeVal);
                AddTextParam(comm, "@ShapeVal1", info.ShapeVal1);
                comm.ExecuteNonQuery();
            }
            //支撑截面信息表
            foreach (var info in pd.m_BraceSect)
            {
                comm.Parameters.Clear();
                comm.CommandText = "REPLACE INTO [tblBraceSect]([ID],[No_],[Name],[Mat],[Kind],[ShapeVal],[ShapeVal1]) "
                 + "VALUES(" + info.ID.ToString() + "," + info.No.ToString() + ",@Name," + info.Mat.ToString() + "," + info.Kind.ToString() + ",@ShapeVal,@ShapeVal1)";
                AddTextParam(comm, "@Name", info.Name);
                AddTextParam(comm, "@ShapeVal", info.ShapeVal);
                AddTextParam(comm, "@ShapeVal1", info.ShapeVal1);
                comm.ExecuteNonQuery();
            }

        }

        /// <summary>
        /// Each column row names its standard floor, section and joint, followed by its offsets and
        /// rotation formatted in the invariant culture.
        /// </summary>
        private void CreateColLayInfo(DbCommand comm, Hi_DbModelData pd)
        {
            //柱子布置信息
            foreach (var info in pd.m_ColSeg)
            {
                // ColcapId is written as 0 for every column. Cut_Col, Cut_Cap and Cut_Slab are
                // left out, so they stay NULL.
                comm.CommandText = "REPLACE INTO [tblColSeg]([ID],[No_],[StdFlrID],[SectID],[JtID],[EccX],[EccY],[Rotation],[HDiffB],[ColcapId]) "
                 + "VALUES(" + info.ID.ToString() + "," + info.No.ToString() + "," + info.StdFlrID.ToString() + "," +info.SectID.ToString() +"," +info.JtID.ToString()+","+
                                 info.EccX.ToString(CultureInfo.InvariantCulture)+","+info.EccY.ToString(CultureInfo.InvariantCulture)+","+info.Rotation.ToString(CultureInfo.InvariantCulture)+","+ info.HDiffB.ToString(CultureInfo.InvariantCulture) + "," + 0.ToString () + ")";
                comm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Brace rows carry two joint IDs, and for each end an X/Y eccentricity and a height
        /// offset, followed by one rotation.
        /// </summary>
        private void CreateBrLayInfo(DbCommand comm, Hi_DbModelData pd)
        {
            //支撑布置信息
            foreach (var info in pd.m_BraceSeg)
            {
                comm.CommandText = "REPLACE INTO [tblBraceSeg]([ID],[No_],[StdFlrID],[SectID],[Jt1ID],[Jt2ID],[EccX1],[EccY1],[HDiff1],[EccX2],[EccY2],[HDiff2],[Rotation]) "
                 + "VALUES(" + info.ID.ToString() + "," + info.No.ToString() + "," + info.StdFlrID.ToString() + "," +info.SectID.ToString() +"," +info.Jt1ID.ToString()+","+info.Jt2ID.ToString()+","+
                                 info.EccX1.ToString(CultureInfo.InvariantCulture)+","+info.EccY1.ToString(CultureInfo.InvariantCulture)+","+info.HDiff1.ToString(CultureInfo.InvariantCulture)+","+info.EccX2.ToString(CultureInfo.InvariantCulture)+","+info.EccY2.ToString(CultureInfo.InvariantCulture)+","+info.HDiff2.ToString(CultureInfo.InvariantCulture)+","+info.Rotation.ToString(CultureInfo.InvariantCulture)+")";
                comm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Beam rows reference a grid rather than joints, with one eccentricity, two end height
        /// offsets and a rotation.
        /// </summary>
        private void CreateBeamLayInfo(DbCommand comm, Hi_DbModelData pd)
        {
            //梁布置信息
            foreach (var info in pd.m_BeamSeg )
            {
                comm.CommandText = "REPLACE INTO [tblBeamSeg]([ID],[No_],[StdFlrID],[SectID],[GridID],[Ecc],[HDiff1],[HDiff2],[Rotation]) "
                 + "VALUES(" + info.ID.ToString() + "," + info.No.ToString() + "," + info.StdFlrID.ToString() + "," +info.SectID.ToString() +"," +info.GridID.ToString()+","+
                                 info.Ecc.ToString(CultureInfo.InvariantCulture)+","+info.HDiff1.ToString(CultureInfo.InvariantCulture)+","+info.HDiff2.ToString(CultureInfo.InvariantCulture)+","+info.Rotation.ToString(CultureInfo.InvariantCulture)+")";
                comm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Wall rows take their IDs, eccentricity and three height offsets from the model.
        /// </summary>
        private void CreateWallLayInfo(DbCommand comm, Hi_DbModelData pd)
        {
            //墙布置信息
            foreach (var info in pd.m_WallSeg )
            {
                // sloping, EccDown, offset1 and offset2 are written as literal zeros for every
                // wall.
                comm.CommandText = "REPLACE INTO [tblWallSeg]([ID],[No_],[StdFlrID],[SectID],[GridID],[Ecc],[HDiff1],[HDiff2],[HDiffB],[sloping],[EccDown],[offset1],[offset2]) "
                 + "VALUES(" + info.ID.ToString() + "," + info.No.ToString() + "," + info.StdFlrID.ToString() + "," +info.SectID.ToString() +"," +info.GridID.ToString()+","+
                                 info.Ecc.ToString(CultureInfo.InvariantCulture)+","+info.HDiff1.ToString(CultureInfo.InvariantCulture)+","+info.HDiff2.ToString(CultureInfo.InvariantCulture)+","+info.HDiffB.ToString(CultureInfo.InvariantCulture)+",0,0,0,0)";
                comm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Wall openings are placed on a grid by ID, and their size comes from the tblWallHoleDef
        /// row named by SectID.
        /// </summary>
        private void CreateWallHoleInfo(DbCommand comm, Hi_DbModelData pd)
        {
            //墙开洞布置信息
            foreach (var info in pd.m_WallHole)
            {
                comm.CommandText = "REPLACE INTO [tblWallHole]([ID],[No_],[StdFlrID],[SectID],[GridID],[Ecc],[HDiff]) "
                 + "VALUES(" + info.ID.ToString() + "," + info.No.ToString() + "," + info.StdFlrID.ToString() + "," +info.SectID.ToString() +"," +info.GridID.ToString()+","+ info.Ecc.ToString(CultureInfo.InvariantCulture)+","+info.HDiff.ToString(CultureInfo.InvariantCulture)+")";
                comm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Writes each slab with all 46 columns of tblSlab. Thirteen list-like fields go through
        /// parameters, and the rest are concatenated numbers.
        /// </summary>
        private void CreateSlabInfo(DbCommand comm, Hi_DbModelData pd)
        {
            //楼板布置信息
            foreach (var info in pd.m_Slab)
            {
                comm.Parameters.Clear();
                // The VALUES list must follow the column list position by position. Inserting or
                // moving one entry shifts every later value into the wrong column without raising
                // any error.
                comm.CommandText = "REPLACE INTO [tblSlab]([ID],[No_],[StdFlrID],[GridsID],[VertexX],[VertexY],[VertexZ],[RoomIsHole],[Thickness],[cc],[dead],[live],[TransWay],[Ang1],[Ang2],[nEdge],[EdgeSupport],[Shape],[xc],[yc],[HollowSlabID],[PrecastSlabID],[PrecastSlabRebarPara],[SingleSeamB],[SingleSeamBMax],[PairSeamB],[PairSeamBMax],[TwoWaySlab],[PrecastSlabLastL],[PrecastSlabRotate],[PrecastSlabStyle_PK],[PrecastSlabOffsetX],[PrecastSlabOffsetY],[PrecastSlabX],[PrecastSlabY],[PrecastSlabIndex],[PrecastSlabCount],[PrecastSlabArrangeNo],[PrecastSlabArrangeWidth],[precastSlabSpace],[PrecastSlabParaArr],[ProfilSlabDefId],[ProfilSlabAng],[ProfilSlabConcertW],[ProfilSlabWorkLoad],[ProfilSlabbhou]) "
                 + "VALUES(" + info.ID.ToString() + "," + info.No.ToString() + "," + info.StdFlrID.ToString() + ",@GridsID," +
                                 "@VertexX,@VertexY,@VertexZ," + info.RoomIsHole.ToString() + "," + info.Thickness.ToString() + "," +
                                 info.cc.ToString() + "," + info.dead.ToString(CultureInfo.InvariantCulture) + "," + info.live.ToString(CultureInfo.InvariantCulture) + "," + info.TransWay.ToString() + "," + info.Ang1.ToString(CultureInfo.InvariantCulture) + "," + info.Ang2.ToString(CultureInfo.InvariantCulture) + "," +
                                 info.nEdge.ToString() + ",@EdgeSupport," + info.Shape.ToString() + "," + info.xc.ToString(CultureInfo.InvariantCulture) + "," + info.yc.ToString(CultureInfo.InvariantCulture) + "," +
                                 info.HollowSlabID.ToString() + ",@PrecastSlabID,@PrecastSlabRebarPara," + info.SingleSeamB.ToString() + "," +
                                 info.SingleSeamBMax.ToString() + "," + info.PairSeamB.ToString() + "," + info.PairSeamBMax.ToString() + "," + info.TwoWaySlab.ToString() + ","+
                                 info.PrecastSlabLastL.ToString(CultureInfo.InvariantCulture) +","+info.PrecastSlabRotate.ToString () +","+info.PrecastSlabStyle_PK.ToString () +","+info.PrecastSlabOffsetX.ToString(CultureInfo.InvariantCulture) +","+ 
                                 info.PrecastSlabOffsetY.ToString(CultureInfo.InvariantCulture) + ",@PrecastSlabX,@PrecastSlabY," + info.PrecastSlabIndex.ToString() + "," + 
                                 info.PrecastSlabCount.ToString() + ",@PrecastSlabArrangeNo,@PrecastSlabArrangeWidth,@precastSlabSpace," + 
                                 "@PrecastSlabParaArr," + info.ProfilSlabDefId.ToString() + "," + info.ProfilSlabAng.ToString(CultureInfo.InvariantCulture) + "," + info.ProfilSlabConcertW.ToString(CultureInfo.InvariantCulture) + "," + info.ProfilSlabWorkLoad.ToString(CultureInfo.InvariantCulture) + "," + info.ProfilSlabbhou.ToString(CultureInfo.InvariantCulture) + ")";
                // The thirteen bindings below must match the thirteen @ placeholders by name,
                // including the lower-case @precastSlabSpace. A null field is stored as an empty
                // string.
                AddTextParam(comm, "@GridsID", info.GridsID);
                AddTextParam(comm, "@VertexX", info.VertexX);
                AddTextParam(comm, "@VertexY", info.VertexY);
                AddTextParam(comm, "@VertexZ", info.VertexZ);
                AddTextParam(comm, "@EdgeSupport", info.EdgeSupport);
                AddTextParam(comm, "@PrecastSlabID", info.PrecastSlabID);
                AddTextParam(comm, "@PrecastSlabRebarPara", info.PrecastSlabRebarPara);
                AddTextParam(comm, "@PrecastSlabX", info.PrecastSlabX);
                AddTextParam(comm, "@PrecastSlabY", info.PrecastSlabY);
                AddTextParam(comm, "@PrecastSlabArrangeNo", info.PrecastSlabArrangeNo);
                AddTextParam(comm, "@PrecastSlabArrangeWidth", info.PrecastSlabArrangeWidth);
                AddTextParam(comm, "@precastSlabSpace", info.precastSlabSpace);
                AddTextParam(comm, "@PrecastSlabParaArr", info.PrecastSlabParaArr);
                comm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Each slab hole row links a standard floor, a hole definition, a joint and a slab,
        /// followed by its X/Y offsets and rotation.
        /// </summary>
        private void CreateSlabHoleInfo(DbCommand comm, Hi_DbModelData pd)
        {
            //楼板开洞信息
            foreach (var info in pd.m_SlabHole)
            {
                comm.CommandText = "REPLACE INTO [tblSlabHole]([ID],[No_],[StdFlrID],[SectID],[JtID],[SlabID],[EccX],[EccY],[Rotation]) "
                 + "VALUES(" + info.ID.ToString() + "," + info.No.ToString() + "," + info.StdFlrID.ToString() + "," +info.SectID.ToString() +"," +info.JtID.ToString()+","+info.SlabID.ToString()+","+
                                 info.EccX.ToString(CultureInfo.InvariantCulture)+","+info.EccY.ToString(CultureInfo.InvariantCulture)+","+info.Rotation.ToString(CultureInfo.InvariantCulture)+")";
                comm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Rebuilds the same Col2..Col71 column list as CreateTableStyle for every definition, then
        /// appends the matching values. idNew and StateFlag are left to their defaults.
        /// </summary>
        private void CreateStairDefInfo(DbCommand comm,Hi_DbModelData pd)
        {
            //楼梯截面定义表
            foreach (var info in pd.m_StairDef)
            {
                // The column list is rebuilt on every pass because CommandText is replaced, not
                // appended to, at the start of each iteration.
                comm.CommandText = "REPLACE INTO [tblStairDef]([ID],[No_]";
                String strColName = "";
                for (int i = 2; i < 72; i++)
                {
                    strColName = "Col" + i.ToString();
                    comm.CommandText = comm.CommandText + ",[" + strColName + "]";
                }

                // The values are listed one by one from info.Col2 to info.Col71, so 72 values line
                // up with the 72 named columns.
                comm.CommandText = comm.CommandText + ") VALUES(" + info.ID.ToString() + "," + info.No.ToString() +
                    "," + info.Col2.ToString() + "," + info.Col3.ToString() + "," + info.Col4.ToString() + "," + info.Col5.ToString() + "," +
                    info.Col6.ToString() + "," + info.Col7.ToString() + "," + info.Col8.ToString() + "," + info.Col9.ToString() + "," +
                    info.Col10.ToString() + "," + info.Col11.ToString() + "," + info.Col12.ToString() + "," + info.Col13.ToString() + "," +
                    info.Col14.ToString() + "," + info.Col15.ToString() + "," + info.Col16.ToString() + "," + info.Col17.ToString() + "," +
                    info.Col18.ToString() + "," + info.Col19.ToString() + "," + info.Col20.ToString() + "," + info.Col21.ToString() + "," +
                    info.Col22.ToString() + "," + info.Col23.ToString() + "," + info.Col24.ToString() + "," + info.Col25.ToString() + "," +
                    info.Col26.ToString() + "," + info.Col27.ToString() + "," + info.Col28.ToString() + "," + info.Col29.ToString() + "," +
                    info.Col30.ToString() + "," + info.Col31.ToString() + "," + info.Col32.ToString() + "," + info.Col33.ToString() + "," +
                    info.Col34.ToString() + "," + info.Col35.ToString() + "," + info.Col36.ToString() + "," + info.Col37.ToString() + "," +
                    info.Col38.ToString() + "," + info.Col39.ToString() + "," + info.Col40.ToString() + "," + info.Col41.ToString() + "," +
                    info.Col42.ToString() + "," + info.Col43.ToString() + "," + info.Col44.ToString() + "," + info.Col45.ToString() + "," +
                    info.Col46.ToString() + "," + info.Col47.ToString() + "," + info.Col48.ToString() + "," + info.Col49.ToString() + "," +
                    info.Col50.ToString() + "," + info.Col51.ToString() + "," + info.Col52.ToString() + "," + info.Col53.ToString() + "," +
                    info.Col54.ToString() + "," + info.Col55.ToString() + "," + info.Col56.ToString() + "," + info.Col57.ToString() + "," +
                    info.Col58.ToString() + "," + info.Col59.ToString() + "," + info.Col60.ToString() + "," + info.Col61.ToString() + "," +
                    info.Col62.ToString() + "," + info.Col63.ToString() + "," + info.Col64.ToString() + "," + info.Col65.ToString() + "," +
                    info.Col66.ToString() + "," + info.Col67.ToString() + "," + info.Col68.ToString() + "," + info.Col69.ToString() + "," +
                    info.Col70.ToString() + "," + info.Col71.ToString() + ")";
                comm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Writes stair layouts that point to a standard floor, a stair definition and a slab.
        /// </summary>
        private void CreateStairSegInfo(DbCommand comm, Hi_DbModelData pd)
        {
            //楼梯构件布置信息
            foreach (var info in pd.m_StairSeg)
            {
                // StartNode and AntiClockwise are declared NOT NULL, so the model must supply
                // both; the id* and flag columns fall back to their defaults.
                comm.CommandText = "REPLACE INTO [tblStairSeg]([ID],[No_],[StdFlrID],[SectionID],[SlabID],[StartNode],[AntiClockwise]) "
                 + "VALUES(" + info.ID.ToString() + "," + info.No.ToString() + "," + info.StdFlrID.ToString() + "," +
                 info.SectionID.ToString() + "," + info.SlabID.ToString() + "," + info.StartNode.ToString() + ","  + info.AntiClockwise.ToString() + ")";
                comm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Load sections bind ShapeVal as text. The strName column is not written here and stays
        /// NULL.
        /// </summary>
        private void CreateLoadSectInfo(DbCommand comm, Hi_DbModelData pd)
        {
            //荷载截面信息表
            foreach (var info in pd.m_LoadSect)
            {
                comm.Parameters.Clear();
                // The column is named [No] to match tblLoadSect, unlike the [No_] used by most
                // other tables.
                comm.CommandText = "REPLACE INTO [tblLoadSect]([ID],[No],[ElementKind],[ShapeVal]) "
                 + "VALUES(" + info.ID.ToString() + "," + info.No.ToString() + "," + info.ElementKind.ToString() + ",@ShapeVal)";
                AddTextParam(comm, "@ShapeVal", info.ShapeVal);
                comm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Each load segment names its section, a type, a target element and a point count. Only
        /// strParas1 is bound as text.
        /// </summary>
        private void CreateLoadSegInfo(DbCommand comm, Hi_DbModelData pd)
        {
            foreach (var info in pd.m_LoadSeg)
            {
                comm.Parameters.Clear();
                // [stdFlrID] matches the StdFlrID column because SQLite column names are
                // case-insensitive. strParasX, strParasY and strParasZ are not written, so they
                // remain NULL.
                comm.CommandText = "REPLACE INTO [tblLoadSeg]([ID],[No],[SectID],[Type],[ElementID], [strParas1],[nPtCnt],[stdFlrID]) VALUES(" +
                    info.ID.ToString() + "," + info.No.ToString() + "," + info.SectID.ToString() + "," + info.Type.ToString() + "," + info.ElementID.ToString() + ",@strParas1," +
                     info.nPtCnt.ToString() + "," + info.stdFlrID.ToString() + ")";
                AddTextParam(comm, "@strParas1", info.strParas1);
                comm.ExecuteNonQuery();
            }
        }
    }
}
