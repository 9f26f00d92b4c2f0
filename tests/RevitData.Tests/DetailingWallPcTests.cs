using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using RevitData;
using RevitGeo;
using Xunit;

namespace RevitData.Tests
{
    /// <summary>
    /// Wall and precast detailing: a project's walls and precast members floor by floor through Hi_LoadRcData, the precast
    /// slabs from the slab database, and Hi_PcToModel. Data: data/detailing/wallpc_*.
    /// </summary>
    [Collection("HostStore")]
    public class DetailingWallPcTests
    {
        /// <summary>a fresh copy of the test project with its model and precast-slab databases and marker files</summary>
        private static string NewProject()
        {
            // A GUID in "N" format (32 hex digits, no hyphens) makes each folder unique, so tests
            // never share or overwrite each other's databases.
            string dir = Path.Combine(Path.GetTempPath(), "wallpc_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The source files are read from the test output folder, so data/detailing has to be
            // copied there with the build.
            string data = Path.Combine(AppContext.BaseDirectory, "data", "detailing");
            // The copy is renamed wallpc.json and the databases sit beside it;
            // WallLabelWritesAndSave later reads this same path back to check what was saved.
            string prj = Path.Combine(dir, "wallpc.json");
            File.Copy(Path.Combine(data, "wallpc_project.json"), prj);
            foreach (string db in new[] { "model", "pcslab" })
            {
                // The loop key picks the file: "model" gives model.db and anything else gives
                // pc_slab.db, while the script name uses the key itself, so wallpc_pcslab.sql
                // fills pc_slab.db.
                string file = Path.Combine(dir, db == "model" ? "model.db" : "pc_slab.db");
                // SQLite creates the database file when it opens a path that does not exist yet;
                // the using blocks close the connection before any loader opens the same file.
                using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + file))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = conn.CreateCommand())
                    {
                        // The whole script runs as one command text, so a single file can hold
                        // both the table definitions and the inserts.
                        cmd.CommandText = File.ReadAllText(Path.Combine(data, "wallpc_" + db + ".sql"));
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            // Each marker file is created with empty content, so only its presence beside the
            // project is supplied.
            foreach (string f in new[] { "pc_beam.dat", "pc_column.dat", "pc_wall.dat", "pc_slab.dat" })
                File.WriteAllText(Path.Combine(dir, f), "");
            return prj;
        }

        /// <summary>
        /// Builds a flat line at Z = 0 for the lookups by geometry; for example, Line(1000, 100,
        /// 3000, 100) runs along y = 100.
        /// </summary>
        private static Mi_Line Line(double x1, double y1, double x2, double y2)
        {
            return new Mi_Line(new Mi_XYZ(x1, y1, 0), new Mi_XYZ(x2, y2, 0));
        }

        [Fact]
        public void WallDetailingOfAFloor()
        {
            // Floor index 0 is the first floor; none of its wall members can be read until
            // LoadRcWallData has returned true.
            Hi_LoadRcData rc = Hi_LoadRcData.LoadRcData(NewProject());
            Hi_LoadFlrRcData flr = rc.FlrRcDataAt(0);
            Assert.True(flr.LoadRcWallData());

            // Group 0 and edge member ID 7 are checked against each other: the group's
            // DelegateEdgeM must be the very instance ReturnEdgeM(7) returns, not an equal copy.
            Hi_RcEdgeM group = flr.ReturnRcCntEdgeM(0);
            Assert.Equal("8C16", group.FormatMainBar());
            Assert.Equal("A6@200", group.FormatLcHoopBarText(0));
            Hi_CntEdgeM em = flr.ReturnEdgeM(7);
            Assert.Same(em, group.DelegateEdgeM());
            Assert.Equal(4, em.BoundaryPlan().SegNum);
            Assert.Equal(4, em.MainBarPos().Count);
            // The first main-bar diameter is 16, the same size as the "C16" in the group's "8C16"
            // text.
            Assert.Equal(16, em.MainBarDia()[0]);
            // the 10 mm hoop segment is dropped, the arc kept
            Assert.Equal(3, em.HoopBarPos()[0].SegNum);
            Assert.True(em.HoopBarPos()[0].GetSegCurve(2).IsArc);
            Assert.Equal(1000, em.WallLegCurve()[0].EndPoint2.X);
            // A point on the member's plan at (200, 100) finds the same object that ReturnEdgeM(7)
            // returns.
            Assert.Same(em, flr.FindEdgeMemberByGeo(new Mi_XYZ(200, 100, 0)));

            Hi_RcWallBody bodies = flr.ReturnRcWallBody(0);
            Assert.Equal("C10@200", bodies.HoriBar());
            Assert.Equal(2, bodies.NumRow());
            Hi_WallBody body = flr.ReturnWallBody(21);
            Assert.Equal(200, body.B());
            Assert.Equal(4, body.PolyCurve().SegNum);
            // A 2000-long line along y = 100 from x 1000 to 3000 finds wall body 21 by geometry.
            Assert.Same(body, flr.FindWallbodyByGeo(Line(1000, 100, 3000, 100)));

            Hi_RcWallBeam beams = flr.ReturnRcWallBeam(0);
            Assert.Equal("LL1", beams.FormatLabel(EnumRcWallBeamLabel.KWBLBNAME));
            Hi_WallBeam beam = flr.ReturnWallBeam(31);
            Assert.Equal(600, beam.H());
            Assert.True(beam.Curve().IsArc);
            // A copy of the beam's arc still finds the beam, so the lookup matches the geometry
            // and not the object reference.
            Assert.Same(beam, flr.FindWallbeamByGeo(beam.Curve().Copy()));

            // The point (4200, 100) finds BKZ1 with the default tolerance; ReturnRcBKZ(0) gives
            // the same name.
            Hi_ColSpan bkz = flr.FindBKZBySegGeo(new Mi_XYZ(4200, 100, 0));
            Assert.Equal("BKZ1", bkz.Name());
            Assert.Equal("BKZ1", flr.ReturnRcBKZ(0).Name());

            // the next floor has none of them
            Assert.True(rc.FlrRcDataAt(1).LoadRcWallData());
            // A floor with no wall members still loads successfully and reports a count of zero.
            Assert.Equal(0, rc.FlrRcDataAt(1).NumRcCntEdgeM());
        }

        [Fact]
        public void PrecastBeamsColumnsAndWalls()
        {
            Hi_LoadFlrRcData flr = Hi_LoadRcData.LoadRcData(NewProject()).FlrRcDataAt(0);
            Assert.True(flr.LoadRcPcBeamData());
            Hi_PcBeam pb = flr.ReturnPcBeamByID(3);
            // Model beam IDs 11 and 12 are the same IDs that Hi_PcToModel returns for floor 0 in
            // PrecastIDsPerFloorForTheModel.
            Assert.Equal(new[] { 11, 12 }, pb.CrossBeamSegID());
            Assert.Equal(30, pb.ShearGrooveDepth(0));
            Assert.Equal(6000, pb.EndPoint().X);
            Assert.Equal(30, flr.ReturnRcPcBeam(0).End2Edge());

            Assert.True(flr.LoadRcPcColumnData());
            Hi_PcColumn pc = flr.ReturnPcColumnByID(4);
            Assert.Equal(new[] { 21 }, pc.CrossColIDs());
            Assert.Equal(2700, pc.LevelPcT());
            // a second load of the group replaces its columns
            flr.ReturnRcPcColumn(0).ReLoad();
            Assert.Equal(50, flr.ReturnRcPcColumn(0).GrooveWidth());

            Assert.True(flr.LoadRcPcWallData());
            Hi_PcWall pw = flr.FindPcWallByID(6);
            Assert.Equal(6000, pw.Length());
            Assert.Equal(new[] { 41 }, pw.CrossWallIDs());
            // HoleInfo returns its results through ref parameters, and C# needs ref arguments to
            // be assigned first, hence the zeros.
            double l = 0, r = 0, t = 0, b = 0;
            pw.HoleInfo(0, ref l, ref r, ref t, ref b);
            // The order is left, right, top, bottom: the hole runs from x 2000 to 2900 and from 0
            // up to 2100, and 2100 is also DxhH()[0] below.
            Assert.Equal(new[] { 2000.0, 2900, 2100, 0 }, new[] { l, r, t, b });
            Hi_RcPcWall group = pw.RcPcWall();
            Assert.Equal(2100, group.DxhH()[0]);
            // band/edge positions (S1, S2) and the sill wall's floor (S3)
            Hi_PcWallBandE be = group.PcWallBandEs()[0];
            // The extended position keeps X at 300 and lies 200 further out in Y than ZJPos (6000
            // becomes 6200).
            Assert.Equal(new[] { 300.0, 6000 }, new[] { be.ZJPos()[1].X, be.ZJPos()[1].Y });
            Assert.Equal(new[] { 300.0, 6200 }, new[] { be.ExtEmZJPos()[1].X, be.ExtEmZJPos()[1].Y });
            Assert.Equal("2C16", group.PcWallLLs()[0].BRein());
            Hi_PcWallCxq cxq = group.PcWallCxqs()[0];
            Assert.Equal(2, cxq.TReinPos().Count);
            Assert.Equal(1, cxq.FlrNo());
            Assert.Equal(150, cxq.LIntvl());
        }

        [Fact]
        public void PrecastSlabsFromTheSlabDatabase()
        {
            Hi_LoadRcData rc = Hi_LoadRcData.LoadRcData(NewProject());
            Hi_LoadFlrRcData flr = rc.FlrRcDataAt(0);
            Assert.True(flr.LoadRcPcSlabData());
            Assert.Equal(1, flr.RcPcSlabNum());
            // The group is fetched here by ID 1; floor 1 below fetches its group by index 0, and
            // both lookups return the name.
            Assert.Equal("DBS1", flr.ReturnRcPcSlabByID(1).strName);
            Hi_PcSlab slab = flr.ReturnPcSlabByID(1);
            // The joint line LineJF starts at x 1500, and Holes[1] lies at x 1200.
            Assert.Equal(1500, slab.LineJF.EndPoint1.X);
            Assert.Equal(1200, slab.Holes[1].X);
            Hi_3DRebar bar = slab.Return3DRebar().Single();
            Assert.Equal(8, bar.Dia());
            Assert.Equal(2900, bar.RebarPath().GetSegCurve(0).EndPoint2.X);
            Assert.Equal(2400, flr.ReturnPsCntRoomByIdx(0).Width);
            Assert.Equal(4, flr.ReturnPsRoomByID(1).Corner.Count);
            // the rows of floor 2 (model floor ID 20)
            Assert.True(rc.FlrRcDataAt(1).LoadRcPcSlabData());
            Assert.Equal("DBS2", rc.FlrRcDataAt(1).ReturnRcPcSlabByIdx(0).strName);
            Assert.Equal(0, rc.FlrRcDataAt(1).PcSlabNum());
        }

        [Fact]
        public void WallAndPrecast3DBars()
        {
            Hi_LoadFlrRcData flr = Hi_LoadRcData.LoadRcData(NewProject()).FlrRcDataAt(0);
            flr.LoadRcWallData();
            Hi_CntEdgeM em = flr.ReturnEdgeM(7);
            // Return3DRebar only holds bars after Load3DRebar has run on this member.
            em.Load3DRebar();
            List<Hi_3DRebar> bars = em.Return3DRebar();
            // The bars come back in kind order 0 then 1, with diameters 16 and 8 in the same
            // order.
            Assert.Equal(new[] { 0, 1 }, bars.Select(e => e.Kind()));
            Assert.Equal(new[] { 16, 8 }, bars.Select(e => e.Dia()));
            // The first bar's path rises: its first segment ends at Z = 3000.
            Assert.Equal(3000, bars[0].RebarPath().GetSegCurve(0).EndPoint2.Z);
            Hi_WallBody body = flr.ReturnWallBody(21);
            body.Load3DRebar();
            Assert.Equal(12, body.Return3DRebar().Single().Dia());

            flr.LoadRcPcColumnData();
            Hi_PcColumn pc = flr.ReturnPcColumnByID(4);
            pc.Load3DRebar();
            Assert.Equal(25, pc.Return3DRebar().Single().Dia());
            Hi_Sleeve sleeve = pc.ReturnSleeve().Single();
            // Up, Radius and Thick of the single sleeve are 200, 25 and 10.
            Assert.Equal(new[] { 200.0, 25, 10 }, new[] { sleeve.Up, sleeve.Radius, sleeve.Thick });

            flr.LoadRcPcWallData();
            Hi_PcWall pw = flr.FindPcWallByID(6);
            // Each of the three bar sets is loaded by its own call before its Return* list is
            // read; ReturnLL3DRebar is still empty after LoadLL3DRebar.
            pw.LoadWq3DRebar();
            pw.LoadBandE3DRebar();
            pw.LoadLL3DRebar();
            // one diameter and grade per bar
            Assert.Equal(new[] { 10, 12 }, pw.ReturnWq3DRebar().Select(e => e.Dia()));
            Assert.NotEqual(pw.ReturnWq3DRebar()[0].Grade(), pw.ReturnWq3DRebar()[1].Grade());
            Assert.Equal(14, pw.ReturnBandE3DRebar().Single().Dia());
            Assert.Empty(pw.ReturnLL3DRebar());
        }

        [Fact]
        public void WallCalcLabels()
        {
            Hi_LoadFlrRcData flr = Hi_LoadRcData.LoadRcData(NewProject()).FlrRcDataAt(0);
            flr.LoadRcWallData();
            // For edge member 7 the area check gives "1200/1005"; here 1200 > 1005 and nExcce is
            // 1.
            Hi_WallActualRebar em = flr.ReturnEdgeM(7).ReturnActualRebar(ENUM_DETAILEMKIND.KCIEMAREACALC);
            Assert.Equal("1200/1005", em.strValue);
            Assert.Equal(1, em.nExcce);
            // A calculation kind with no value gives an empty string rather than null.
            Assert.Equal("", flr.ReturnEdgeM(7).ReturnActualRebar(ENUM_DETAILEMKIND.KCIEMHOOPCALC).strValue);
            Assert.Equal("0.25%", flr.ReturnWallBody(21).ReturnActualRebar(ENUM_DETAILWDKIND.KCIBDCALCHORI).strValue);
            Assert.Equal("2C18<3C18", flr.ReturnWallBeam(31).ReturnActualRebar(ENUM_DETAILWBKIND.KCIWBASACTUALTOP).strValue);
            Hi_ColSpan bkz = flr.FindBKZBySegGeo(new Mi_XYZ(4200, 100, 0));
            Assert.Equal("1600/1400", bkz.ReturnActualRebar(ENUM_DETAILEMKIND.KCIEMAREACALC).strValue);
        }

        [Fact]
        public void WallLabelWritesAndSave()
        {
            string prj = NewProject();
            Hi_LoadRcData rc = Hi_LoadRcData.LoadRcData(prj);
            Hi_LoadFlrRcData flr = rc.FlrRcDataAt(0);
            flr.LoadRcWallData();
            Hi_RcWallBody body = flr.ReturnRcWallBody(0);
            Hi_RcWallBeam beam = flr.ReturnRcWallBeam(0);
            Hi_RcEdgeM em = flr.ReturnRcCntEdgeM(0);
            // another floor's walls are loaded in between; each write finds its own floor again
            rc.FlrRcDataAt(1).LoadRcWallData();
            // Each setter returns 0, but the group still shows the old value until ReLoad is
            // called, as the next assertion checks.
            Assert.Equal(0, body.SetHoriBar("C12@150"));
            Assert.Equal(0, body.SetTieBarType(2));
            Assert.Equal(0, beam.SetFormatLabel(EnumRcWallBeamLabel.KWBLBMB_T, "3C20"));
            Assert.Equal(0, em.SetMainBar("10C16"));
            Assert.Equal("C10@200", body.HoriBar());
            body.ReLoad();
            beam.ReLoad();
            em.ReLoad();
            Assert.Equal(new[] { "C12@150", "2" }, new[] { body.HoriBar(), body.TieBarType() });
            Assert.Equal("3C20", beam.FormatLabel(EnumRcWallBeamLabel.KWBLBMB_T));
            Assert.Equal("10C16", em.FormatMainBar());
            // SaveRcWallsData(0) writes floor 0's wall data into the project JSON, and the new
            // horizontal bar text shows up in the file.
            Assert.Equal(0, Hi_SaveCstData.SaveRcWallsData(0));
            Assert.Contains("C12@150", File.ReadAllText(prj));
        }

        [Fact]
        public void WallAudits()
        {
            Hi_LoadFlrRcData flr = Hi_LoadRcData.LoadRcData(NewProject()).FlrRcDataAt(0);
            flr.LoadRcWallData();
            // The audit wraps a single edge member, and each Audi* call returns that member's
            // findings as a list.
            rData_AudiWallInfo audi = new rData_AudiWallInfo(flr.ReturnEdgeM(7));
            Hi_AudiInfo info = audi.AudiEdgM_MBDia().Single();
            // The reason code keeps its trailing "\r\n" exactly as returned.
            Assert.Equal(new[] { "main bar below 12", "B", "E1\r\n" }, new[] { info.ReasonDetail, info.ReasonLevel, info.ReasonCode });
            Assert.Empty(audi.AudiEdgM_JS());
            Assert.Empty(new rData_AudiWallInfo(flr.ReturnWallBody(21)).AudiWBdy_VerDia());
        }

        [Fact]
        public void PrecastIDsPerFloorForTheModel()
        {
            // Hi_PcToModel reads the project through LoadData on its own, without a Hi_LoadRcData
            // instance.
            Hi_PcToModel pcm = new Hi_PcToModel();
            pcm.LoadData(NewProject());
            Assert.Equal(new[] { 11, 12 }, pcm.ReturnBeamIDs(0));
            Assert.Equal(new[] { 21 }, pcm.ReturnColumnIDs(0));
            Assert.Equal(new[] { 41 }, pcm.ReturnWallIDs(0));
            // slab 6 lies in the room, slab 5 outside it, slab 8 on another standard floor
            Assert.Equal(new[] { 6 }, pcm.ReturnSlabIdxs(0));
            Assert.Empty(pcm.ReturnBeamIDs(1).Concat(pcm.ReturnWallIDs(1)).Concat(pcm.ReturnSlabIdxs(1)));
        }

        [Fact]
        public void ProjectLoaderFindsMembersByGeometry()
        {
            Hi_LoadFlrRcData flr = Hi_LoadRcData.LoadRcData(NewProject()).FlrRcDataAt(0);
            flr.LoadRcWallData();
            flr.LoadRcPcWallData();
            // BKZ: 50 by default, (B + H) / 2 = 400 when the caller passes none
            Assert.Null(flr.FindBKZBySegGeo(new Mi_XYZ(4300, 100, 0)));
            // The point at 4300 misses with the default of 50 but is found with 400, so it lies
            // more than 50 and at most 400 from the member.
            Assert.NotNull(flr.FindBKZBySegGeo(new Mi_XYZ(4300, 100, 0), null));
            // precast wall: 50 by default
            Assert.NotNull(flr.FindPcWallByGeo(new Mi_XYZ(3000, 6040, 0)));
            Assert.Null(flr.FindPcWallByGeo(new Mi_XYZ(3000, 6060, 0)));
        }
    }
}
