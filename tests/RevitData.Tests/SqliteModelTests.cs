/*
 * Tests for the SQLite readers, the axis system builder and the model database writer. Each reader
 * test makes a temporary project folder, runs an SQL script from data/sqlite to create the
 * database file at the spot Hi_TFilePath.ReturnFilePath gives for that file type, then drives the
 * reader through OpenDataBase, ReadDataBase and CloseDataBase before inspecting the returned data.
 * The foundation tests load through a single call that takes the project path instead. The axis
 * tests feed curves and points into Hi_CreateAxisSystem and check the joints, axes and grids it
 * derives. The last test writes a model with Hi_DbModelWtInfo and reads it back with
 * Hi_DbModelReadInfo.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using RevitGeo;
using RevitTool;
using Xunit;

namespace RevitData.Tests
{
    /// <summary>
    /// SQLite 读取类, 模型库写读, 轴网生成
    /// </summary>
    [Collection("HostStore")]
    public class SqliteModelTests
    {
        /// <summary>新建临时工程文件夹, 返回其中的工程文件路径</summary>
        private static string NewProject()
        {
            // Only the folder is created; the .yjk file itself is never written, because the code
            // under test only derives sibling database paths from it.
            string strDir = Path.Combine(Path.GetTempPath(), "sqlite_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strDir);
            return Path.Combine(strDir, "test.yjk");
        }

        /// <summary>在工程文件夹中按 data/sqlite/name.sql 建库</summary>
        private static string MakeDb(string strPrj, EN_FILETYPE type, string strName)
        {
            // The database goes where the readers will look for this file type, derived from the
            // project path.
            string strFile = Hi_TFilePath.ReturnFilePath(strPrj, type);
            // Opening a connection to a file that does not exist yet creates it, and the whole
            // script runs as one multi-statement command; disposing the connection releases the
            // file before a reader opens it.
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + strFile))
            {
                conn.Open();
                SQLiteCommand comm = conn.CreateCommand();
                comm.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "sqlite", strName + ".sql"));
                comm.ExecuteNonQuery();
            }
            // Returned so a test can reopen the database after the reader is done with it.
            return strFile;
        }

        [Fact]
        public void BeamReaderReadsEveryTableWithNullsGuarded()
        {
            string strPrj = NewProject();
            MakeDb(strPrj, EN_FILETYPE.en_CSTBEAM, "cst_beam");
            Hi_DbCstBeamReadInfo rd = new Hi_DbCstBeamReadInfo();
            rd.OpenDataBase(strPrj);
            // Reading has to happen between open and close; ReturnData is called after closing and
            // still holds every row, so the reader keeps its own copy in memory.
            rd.ReadDataBase();
            rd.CloseDataBase();
            Hi_DbCstBeamData db = rd.ReturnData();
            Assert.Equal("25", db.m_RbRp.Single().ParaVal);
            // Tuples compare item by item, which checks the empty name next to float levels such
            // as 3000.5f in one assert.
            Assert.Equal(("", 3000.5f, 3300f), (db.m_RbFlr.Single().Name, db.m_RbFlr.Single().LevelB, db.m_RbFlr.Single().Height));
            Assert.Equal(0, db.m_RbRf.Single().FloorID);
            // Zeros and empty strings in these tuples are the values the reader yields for guarded
            // columns, not missing rows.
            Assert.Equal((41, 0, 12), (db.m_RbSi.Single().SegID, db.m_RbSi.Single().CntBeamID, db.m_RbSi.Single().InfoGrid));
            Assert.Equal(8, db.m_RbCb.Single().RcCBID);
            Assert.Equal("KL1", db.m_RbRc.Single().Name);
            Assert.Equal(8, db.m_RbRs.Single().RcCBID);
            Assert.Equal("2C25", db.m_RbSr.Single().ReinVal);
            Assert.Equal("300x600", db.m_RbSp.Single().ParaVal);
            Assert.Equal((150.5f, 0, ""), (db.m_RbSbr.Single().Dist, db.m_RbSbr.Single().AddHoop, db.m_RbSbr.Single().Hanger));
            Assert.Equal(13, db.m_RbSrl.Single().GridNoE);
        }

        [Fact]
        public void ColumnReaderReadsEveryTableWithNullsGuarded()
        {
            string strPrj = NewProject();
            MakeDb(strPrj, EN_FILETYPE.en_CSTCOLUMN, "cst_column");
            Hi_DbCstColumnReadInfo rd = new Hi_DbCstColumnReadInfo();
            rd.OpenDataBase(strPrj);
            rd.ReadDataBase();
            rd.CloseDataBase();
            Hi_DbCstColumnData db = rd.ReturnData();
            Assert.Equal((0, 17), (db.m_RcCc.Single().RcCntColID, db.m_RcCc.Single().JointID));
            Assert.Equal((1, "F1", 3600f), (db.m_RcFlr.Single().No, db.m_RcFlr.Single().Name, db.m_RcFlr.Single().Height));
            Assert.Equal("KZ1", db.m_RcRcc.Single().Name);
            Assert.Equal(3000f, db.m_RcCs.Single().LevelBeamB);
            RcCol_RcSpan sp = db.m_RcRs.Single();
            Assert.Equal(("4C25", "", "C8@100/200", "", 0), (sp.MB_A, sp.MB_B, sp.HB_A, sp.HB_C, sp.HB_Type));
            Assert.Equal(5, db.m_RcSi.Single().CntColID);
            Assert.Equal("R1", db.m_RcRf.Single().Name);
        }

        [Fact]
        public void SlabReaderLengthensBaselinesByTheirExtensions()
        {
            string strPrj = NewProject();
            // The slab reader uses the CST_YDB file type, so the script must land at that path.
            MakeDb(strPrj, EN_FILETYPE.CST_YDB, "cst_slab");
            Hi_DbCstSlabReadInfo rd = new Hi_DbCstSlabReadInfo();
            rd.OpenDataBase(strPrj);
            rd.ReadDataBase();
            rd.CloseDataBase();
            Hi_DbCstSlabData db = rd.ReturnData();
            Assert.Equal(20L, db.m_ProjectPara.Single().ParaValue);
            Assert.Equal(("C10@200", 12.5, 1500), (db.m_RsSUPPORTCAL.Single().info_1, db.m_RsSUPPORTCAL.Single().moment_1, db.m_RsSUPPORTCAL.Single().length_1));
            RcSlab_BOTTOMCALTYPE bot = db.m_RsBOTTOMCALTYPE.Single();
            Assert.Equal((120, "C8@150", "", 0.0), (bot.thick, bot.strInfoX, bot.strInfoY, bot.aw));
            Assert.Equal(9000, db.m_RsGJBTYPE.Single().ltotal);
            Assert.Equal(3000, db.m_RsPTGJTYPE.Single().xe);
            RcSlab_LTGJTYPE ext = db.m_RsLTGJTYPE[0], plain = db.m_RsLTGJTYPE[1];
            // mebid comes back as an int array, here the two IDs 3 and 4.
            Assert.Equal(new[] { 3, 4 }, ext.mebid);
            // The first baseline row is compared after the reader lengthens it by its extensions,
            // giving a start of -100 and an end of 1050 to six places; the second row keeps ys 500
            // and ye 1500.
            Assert.Equal(-100, ext.xs, 6);
            Assert.Equal(1050, ext.xe, 6);
            Assert.Equal((500.0, 1500.0), (plain.ys, plain.ye));
            Assert.Equal((3, 5), (db.m_RsROOMMERGETYPE.Single().id, db.m_RsROOMMERGETYPE.Single().ybjid));
        }

        [Fact]
        public void WallReaderUnpacksBlobsAndGuardsNulls()
        {
            string strPrj = NewProject();
            // The wall reader uses the YDB文件 file type.
            MakeDb(strPrj, EN_FILETYPE.YDB文件, "cst_wall");
            Hi_DbCstWallReadInfo rd = new Hi_DbCstWallReadInfo();
            rd.OpenDataBase(strPrj);
            rd.ReadDataBase();
            rd.CloseDataBase();
            Hi_DbCstWallData db = rd.ReturnData();
            Assert.Equal("0.25", db.m_RwRwp.Single().ParaVal);
            Assert.Equal("", db.m_RwFlr.Single().Name);
            Assert.Equal((0, 3000f), (db.m_RwWs.Single().CalcID, db.m_RwWs.Single().X2));
            Assert.Equal(("1,400,400", 0f, 0), (db.m_RwCs.Single().SectDef, db.m_RwCs.Single().Rotation, db.m_RwCs.Single().EMID));
            Assert.Equal(("", "a"), (db.m_RwWl.Single().LcHS, db.m_RwWl.Single().LcVS));
            // The blob unpacks into eight floats, read as four x,y corners: (0,0), (400,0),
            // (400,200), (0,200), a 400 by 200 outline.
            Assert.Equal(new float[] { 0, 0, 400, 0, 400, 200, 0, 200 }, db.m_RwEm.Single().Boundary);
            RcWall_WallBody body = db.m_RwWb[0];
            // The span IDs and the grid curve are also unpacked from blobs.
            Assert.Equal(new[] { 7, 8 }, body.AllSpanIDs);
            Assert.Equal(new float[] { 0, 0, 3000, 0 }, body.GridCurve);
            Assert.Equal((10, 0, 25f), (body.RcBodyID, body.PcID, body.Ecc));
            // The second wall body has no span IDs and gets null, not an empty array; the cast
            // gives the null a type so the tuple can compare.
            Assert.Equal((0, 3, (int[])null), (db.m_RwWb[1].RcBodyID, db.m_RwWb[1].PcID, db.m_RwWb[1].AllSpanIDs));
            Assert.Equal((500f, 0), (db.m_RwBe.Single().H, db.m_RwBe.Single().RcBeamID));
            Assert.Equal(("GBZ1", 0), (db.m_RwRem.Single().Name, db.m_RwRem.Single().Flags));
            Assert.Equal(("Q1", ""), (db.m_RwRwb.Single().Name, db.m_RwRwb.Single().VertBar));
            Assert.Equal(("2C20", ""), (db.m_RwRbe.Single().TopBar, db.m_RwRbe.Single().HoopBar));
        }

        [Fact]
        public void PrecastSlabReaderServesItsDataThroughTheBaseType()
        {
            string strPrj = NewProject();
            MakeDb(strPrj, EN_FILETYPE.YJK_NAME_YDB, "pc_slab");
            // Declared as the base type, to show that ReturnDtlRcPcSlab on Hi_DbReadInfo hands
            // back the precast slab data the subclass read.
            Hi_DbReadInfo rd = new Hi_DbCstPcSlabReadInfo();
            rd.OpenDataBase(strPrj);
            rd.ReadDataBase();
            rd.CloseDataBase();
            Hi_DbCstPcSlabData db = rd.ReturnDtlRcPcSlab();
            Assert.Equal(2400, db.m_PcSlabCntRoom.Single().nWidth);
            Assert.Equal("0,0,2400,2400", db.m_PcSlabRoom.Single().CornerY);
            Assert.Equal(new float[] { 0, 0, 0, 1000, 0, 0 }, db.m_PcSlabRebar.Single().pts);
            PrecastSlabDef def = db.m_PcSlabDef.Single();
            Assert.Equal(("DBS1", 2980, 90.0, 300.0), (def.strName, def.nRealLen, def.hangjiah, def.HjjDis));
            PrecastSlabLay lay = db.m_PcSlabLay.Single();
            Assert.Equal(("0,1200,3000,1200", 100, 1), (lay.LineJF, lay.nEndBeamDis, lay.TopQiejiao));
            // The holes blob unpacks into four floats.
            Assert.Equal(new float[] { 100, 200, 300, 400 }, lay.arrHoles);
            // A list with no entries comes back empty rather than null, unlike the wall's span
            // IDs.
            Assert.Empty(lay.arrHXianHes);
        }

        [Fact]
        public void FoundationLabelsAreFoundByTheirIdVectors()
        {
            string strPrj = NewProject();
            // The path is kept for the table check at the end.
            string strFile = MakeDb(strPrj, EN_FILETYPE.EN_JCCAD_DB, "jc_label");
            Hi_RcDtlJcData jc = new Hi_RcDtlJcData();
            // Takes the project path and finds the label database itself; no separate open or
            // close calls.
            jc.LoadJcLabelData(strPrj);
            Assert.Equal("BQ1", jc.ReturnBanQu(5).name);
            // An ID with no record gives null.
            Assert.Null(jc.ReturnBanQu(6));
            Assert.Equal(new double[] { 0, 0, 3000, 0 }, jc.ReturnRaftRoomBuQiang(3).LineCoords);
            Assert.Equal(new double[] { 100, 100, 200, 200 }, jc.ReturnRaftRoomBuQiang(3).PtCoords);
            Assert.Equal("CT1", jc.ReturnCT(7).name);
            Assert.Equal("DJ1", jc.ReturnDJ(3).name);
            Assert.Equal("JL1", jc.ReturnJLBeamByCntId(6).name);
            Assert.Equal("LL1", jc.ReturnLLBeamByCntId(7).name);
            // ID 7 belongs to the other beam kind, so the JL lookup returns null even though the
            // LL lookup on 7 finds a record.
            Assert.Null(jc.ReturnJLBeamByCntId(7));
            // Spans come back in the order 11, 12 for connected beam 1.
            Assert.Equal(new[] { 11, 12 }, jc.ReturnBeamSpanListByCntBeamId(1).Select(b => b.id));
            Assert.Equal("C14@200", jc.ReturnTJBeamSlab(13).BX);
            Assert.Equal("ZD1", jc.ReturnZD(14).name);
            Assert.Single(jc.ReturnBeamSegCntBySegId(102));
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + strFile))
            {
                conn.Open();
                SQLiteCommand comm = conn.CreateCommand();
                comm.CommandText = "SELECT count(*) FROM sqlite_master WHERE name = 'tblChengTaiName'";
                // count(*) comes back as a long, hence 0L; loading left this table absent, so
                // reading does not add tables to the file.
                Assert.Equal(0L, comm.ExecuteScalar());
            }
        }

        [Fact]
        public void FoundationModelRecordsAreFoundById()
        {
            string strPrj = NewProject();
            MakeDb(strPrj, EN_FILETYPE.JCCADYDBPATH, "jc_model");
            Hi_RcDtlJccadData jc = new Hi_RcDtlJccadData();
            jc.LoadJccadData(strPrj);
            // Calculation parameters are looked up by name rather than by ID.
            Assert.Equal(30, jc.ReturnJccadCalParaByName("Cover").ParaValue);
            Assert.Equal(800, jc.ReturnJccadRaft(9).thick);
            Assert.Equal(new double[] { 400, 300 }, jc.ReturnJccadDJ(3).h);
            Assert.Equal(-1500, jc.ReturnJccadDJApp(4).dBotElevat);
            Assert.Equal(1000, jc.ReturnJccadCT(5).h_step1);
            Assert.Equal(1200.5, jc.ReturnJccadCTPJ(5).Asx_bot);
            Assert.Equal(12000, jc.ReturnJccadCTApp(6).daispilelen);
            Assert.Equal(300, jc.ReturnJccadZD(7).iH1);
        }

        [Fact]
        public void FoundationBarsAreSortedByOwnerKind()
        {
            string strPrj = NewProject();
            MakeDb(strPrj, EN_FILETYPE.JCBar3D, "jc_bar3d");
            Hi_JCRaberDBReadInfo rd = new Hi_JCRaberDBReadInfo();
            rd.OpenDataBase(strPrj);
            rd.ReadDataBase();
            rd.CloseDataBase();
            Hi_JCRaberDBData db = rd.ReturnData();
            // Bar rows are sorted into separate lists by the kind of member that owns them, each
            // bar carrying its own list of points.
            Hi_JCRaber dj = db.JcDJRaber.Single();
            Assert.Equal(2, dj.Mipts.Count);
            Assert.Equal((1000.0, -50.0, "C14"), (dj.Mipts[1].X, dj.Mipts[1].Z, dj.BarSpec));
            // Both CT bars keep their ID order 2, 3.
            Assert.Equal(new[] { 2, 3 }, db.JcCTRaber.Select(b => b.ID));
            Assert.Equal(3, db.JcCTRaber[0].Mipts.Count);
            Assert.Equal(4, db.JcFBRaber.Single().ID);
            Assert.Equal(0.5, db.JcLLBeamRaber.Single().Mipts[0].X);
            // Kinds with no rows in the script give empty lists, not null.
            Assert.Empty(db.JcZDRaber);
            Assert.Empty(db.JcDJBeamRaber);
        }

        [Fact]
        public void MissingDatabaseThrowsAndIsNotCreated()
        {
            string strPrj = NewProject();
            // Unlike MakeDb, opening a reader on a missing database throws an SQLiteException, or
            // a subtype of it, and leaves no file behind.
            Assert.ThrowsAny<SQLiteException>(() => new Hi_DbCstBeamReadInfo().OpenDataBase(strPrj));
            Assert.False(File.Exists(Hi_TFilePath.ReturnFilePath(strPrj, EN_FILETYPE.en_CSTBEAM)));
        }

        [Fact]
        public void AxisSystemSplitsCrossingLinesAndGivesArcCentre()
        {
            Hi_CreateAxisSystem axis = new Hi_CreateAxisSystem(1);
            axis.AddCurve(new Mi_Line(new Mi_XYZ(6000, 0, 0), new Mi_XYZ(0, 0, 0)));
            axis.AddCurve(new Mi_Line(new Mi_XYZ(3000, -3000, 0), new Mi_XYZ(3000, 3000, 0)));
            axis.CreateAxisData();
            // The first line runs from (6000,0) to (0,0) and the second from (3000,-3000) to
            // (3000,3000); they cross at (3000,0). That gives four end joints plus the crossing
            // (5), one axis per curve (2), and each line split in two at the crossing (4 grids).
            Assert.Equal(5, axis.JointNum());
            Assert.Equal(2, axis.AxisNum());
            Assert.Equal(4, axis.GridNum());
            Assert.Contains(axis.GetJoint(), j => j.X == 3000 && j.Y == 0);
            foreach (Mdl_Grid gd in axis.GetGrid())
            {
                Mdl_Joint j1 = axis.GetJoint().Find(j => j.ID == gd.Jt1ID);
                Mdl_Joint j2 = axis.GetJoint().Find(j => j.ID == gd.Jt2ID);
                // Every grid runs from its lower-X joint, or lower-Y at equal X, even though the
                // first line was added from 6000 towards 0.
                Assert.True(j1.X < j2.X || (j1.X == j2.X && j1.Y < j2.Y));
            }

            axis = new Hi_CreateAxisSystem(1);
            axis.AddCurve(new Mi_Arc(new Mi_XYZ(1000, 0, 0), new Mi_XYZ(-1000, 0, 0), new Mi_XYZ(0, 0, 0)));
            // The line at y=500 cuts the radius-1000 circle at x=±866, since √(1000²−500²)≈866.
            axis.AddCurve(new Mi_Line(new Mi_XYZ(-2000, 500, 0), new Mi_XYZ(2000, 500, 0)));
            List<Mi_Curve> cvs = new List<Mi_Curve>();
            List<Mi_XYZ> pts = new List<Mi_XYZ>();
            // Line pieces: 1134, 1732 and 1134, the middle one being 2·866 = 1000√3. The middle
            // arc piece spans 30° to 150°, so its length is 1000·2π/3 ≈ 2094; the asserts below
            // check three arcs, three lines and these lengths.
            axis.GetCurvePt(ref cvs, ref pts);
            // An arc axis stores its centre as a negated joint ID in Jt1ID, so negating it gives
            // the centre joint.
            Mdl_Axis arcAxis = axis.GetAxis().Find(a => a.Jt1ID < 0);
            Mdl_Joint ctr = axis.GetJoint().Find(j => j.ID == -arcAxis.Jt1ID);
            Assert.Equal((0f, 0f), (ctr.X, ctr.Y));
            Assert.Equal(7, pts.Count);
            Assert.Equal(3, cvs.Count(c => c.IsArc));
            Assert.Equal(3, cvs.Count(c => !c.IsArc));
            Assert.Contains(cvs, c => c.IsArc && Math.Abs(c.Length() - 1000 * Math.PI * 2 / 3) < 1);
            Assert.Contains(cvs, c => !c.IsArc && Math.Abs(c.Length() - 1000 * Math.Sqrt(3)) < 1);
        }

        [Fact]
        public void AxisSystemMergesJointsWithinItsMergeLength()
        {
            // Each case is (merge length, gap, expected joints). With merge 5 and gap 20, the
            // joints (0,0), (1000,0), (1000,20), (1000,1000) and (20,0) all stay apart, giving 5.
            // With merge 100 and gap 80, (1000,80) joins (1000,0) and (80,0) joins (0,0), giving
            // 3.
            foreach ((double dMerge, double dGap, int nJoint) in new[] { (5.0, 20.0, 5), (100.0, 80.0, 3) })
            {
                Hi_CreateAxisSystem axis = new Hi_CreateAxisSystem(1, dMerge);
                axis.AddCurve(new Mi_Line(new Mi_XYZ(0, 0, 0), new Mi_XYZ(1000, 0, 0)));
                axis.AddCurve(new Mi_Line(new Mi_XYZ(1000, dGap, 0), new Mi_XYZ(1000, 1000, 0)));
                // A lone point becomes a joint of its own, or merges with a nearby one.
                axis.AddPoint(new Mi_XYZ(dGap, 0, 0));
                axis.CreateAxisData();
                Assert.Equal(nJoint, axis.JointNum());
            }
        }

        [Fact]
        public void ModelDatabaseWrittenReadsBackTheSameModel()
        {
            string strPrj = NewProject();
            Hi_CreateAxisSystem axis = new Hi_CreateAxisSystem(1);
            axis.AddCurve(new Mi_Line(new Mi_XYZ(0, 0, 0), new Mi_XYZ(6000, 0, 0)));
            axis.CreateAxisData();
            Hi_DbModelData pd = new Hi_DbModelData();
            pd.m_ProjectPara.Add(new Mdl_ProjectPara { ID = 7, ParaVal = "3" });
            pd.m_StdFlr.Add(new Mdl_StdFlr { ID = 1, No = 1, Height = 3000 });
            pd.m_StdFlrPara.Add(new Mdl_StdFlrPara { nStdFlrID = 1, nKind = 2, dParas = 1.5 });
            pd.m_Floor.Add(new Mdl_Floor { ID = 10, No = 1, Name = "F1", StdFlrID = 1, LevelB = 0.5f, Height = 3000 });
            // Joints, axes and grids come straight from the generated axis system, so the
            // read-back can be checked against it.
            pd.m_Joint.AddRange(axis.GetJoint());
            pd.m_Axis.AddRange(axis.GetAxis());
            pd.m_Grid.AddRange(axis.GetGrid());
            pd.m_BeamSect.Add(new Mdl_Sect { ID = 3, No = 1, Name = "B300", Mat = 6, Kind = 1, ShapeVal = "1,300,600" });
            pd.m_BeamSeg.Add(new Mdl_BeamSeg { ID = 4, No = 1, StdFlrID = 1, SectID = 3, GridID = axis.GetGrid()[0].ID, Ecc = -50, Rotation = 1.5f });
            pd.m_Slab.Add(new Mdl_Slab { ID = 6, No = 1, StdFlrID = 1, VertexX = "0,6000", Thickness = 120, xc = 1500, yc = 1200 });
            Mdl_StairDef stair = new Mdl_StairDef { ID = 8, No = 1, Col71 = 71 };
            pd.m_StairDef.Add(stair);
            pd.m_LoadSeg.Add(new Mdl_LoadSeg { ID = 9, No = 1, SectID = 2, strParas1 = "5", stdFlrID = 1 });

            // a decimal comma and the minus sign U+2212 of sv-SE must not reach the SQL text
            CultureInfo cul = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("sv-SE");
            // The writer takes the database file path itself, while the reader below takes the
            // project path.
            new Hi_DbModelWtInfo().CreateDatabaseInfo(Hi_TFilePath.ReturnFilePath(strPrj, EN_FILETYPE.FIL_CST), pd);
            CultureInfo.CurrentCulture = cul;
            Hi_DbModelReadInfo rd = new Hi_DbModelReadInfo();
            rd.OpenDataBase(strPrj);
            rd.ReadDataBase();
            rd.CloseDataBase();
            Hi_DbModelData md = rd.ReturnDtlModel();

            // A value such as 1.5 written under sv-SE would carry a decimal comma; reading back
            // 1.5 shows the SQL used invariant formatting.
            Assert.Equal(1.5, md.m_StdFlrPara.Single().dParas);
            Assert.Equal(2, md.m_StdFlrPara.Single().nKind);
            Mdl_Floor flr = md.m_Floor.Single();
            Assert.Equal((10, 1, "F1", 1, 0.5f, 3000f), (flr.ID, flr.No, flr.Name, flr.StdFlrID, flr.LevelB, flr.Height));
            Assert.Equal(axis.GetJoint().Select(j => (j.ID, j.X, j.Y)), md.m_Joint.Select(j => (j.ID, j.X, j.Y)));
            Assert.Equal(axis.GetGrid().Select(g => (g.ID, g.Jt1ID, g.Jt2ID, g.AxisID)), md.m_Grid.Select(g => (g.ID, g.Jt1ID, g.Jt2ID, g.AxisID)));
            // The axis was written without a name and reads back as an empty string; the same
            // holds for the slab's unset VertexY.
            Assert.Equal("", md.m_Axis.Single().Name);
            Assert.Equal("1,300,600", md.m_BeamSect.Single().ShapeVal);
            Assert.Equal((-50, 1.5f), (md.m_BeamSeg.Single().Ecc, md.m_BeamSeg.Single().Rotation));
            Assert.Equal(("0,6000", 120, 1500f, ""), (md.m_Slab.Single().VertexX, md.m_Slab.Single().Thickness, md.m_Slab.Single().xc, md.m_Slab.Single().VertexY));
            Assert.Equal(71, md.m_StairDef.Single().Col71);
            Assert.Equal(("5", 1), (md.m_LoadSeg.Single().strParas1, md.m_LoadSeg.Single().stdFlrID));
            // The writer stores further parameter rows beside the one added with ID 7. The row
            // with ID 4 is left out, and the two expected at lower IDs come before the "3" once
            // sorted by ID.
            Assert.Equal(new[] { "20150901", "20120101", "3" }, md.m_ProjectPara.Where(p => p.ID != 4).OrderBy(p => p.ID).Select(p => p.ParaVal));
        }
    }
}
