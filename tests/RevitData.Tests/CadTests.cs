/*
 * The tests read a JSON host project from the data/cad folder beside the test binaries and check
 * what the Hi_Cad* classes report. That covers storeys, definitions, members, loads, holes, slabs,
 * grids and floors. Tests that write open a copy in a fresh temporary folder, change it through
 * Hi_CadDataDll or the static Create methods, close it and reopen the same path to see the changes
 * come back. The "HostStore" collection puts the class in one xUnit collection, so its tests never
 * run in parallel with other tests of that collection.
 */
using System;
using System.IO;
using System.Linq;
using RevitGeo;
using Xunit;

namespace RevitData.Tests
{
    /// <summary>
    /// The host CAD layer (Hi_Cad*) read from and written to the host-project JSON.
    /// </summary>
    [Collection("HostStore")]
    public class CadTests
    {
        /// <summary>
        /// The path is built from AppContext.BaseDirectory, so the fixture files must be present
        /// under data/cad in the test output folder.
        /// </summary>
        private static string Data(string name)
        {
            return Path.Combine(AppContext.BaseDirectory, "data", "cad", name);
        }

        /// <summary>a file name in a fresh temporary folder</summary>
        private static string TempFile(string name)
        {
            // The GUID in "N" format (32 hex digits, no hyphens) gives each call its own folder,
            // so files written by different tests never collide; the folders are not deleted
            // afterwards.
            string dir = Path.Combine(Path.GetTempPath(), "cadtest" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        /// <summary>a copy of the test project in a fresh temporary folder</summary>
        private static string Copy(string newName)
        {
            string path = TempFile(newName);
            // File.Copy without overwrite throws if the target exists; the fresh folder from
            // TempFile means it never does here.
            File.Copy(Data("project.json"), path);
            return path;
        }

        /// <summary>a project, by default the test project, opened read-only and loaded in full</summary>
        private static Hi_CadProject Open(string path = null)
        {
            Hi_CadProject prj = new Hi_CadProject();
            prj.OpenProject(path ?? Data("project.json"), true);
            prj.LoadData(true);
            return prj;
        }

        /// <summary>a writable copy of the test project, loaded in full, its first storey current</summary>
        private static Hi_CadProject OpenCopy(out string path)
        {
            // OpenProject gets false, so the project is writable, and
            // AddedLoadsReadBackAsBeamLoads relies on CloseProject writing the changes back to
            // this path.
            path = Copy("p.yjk");
            Hi_CadProject prj = new Hi_CadProject();
            prj.OpenProject(path, false);
            prj.LoadData(true);
            prj.StdFloorAt(0).LoadData();
            return prj;
        }

        [Fact]
        public void ReadsStoreysDefinitionsAndMembers()
        {
            Hi_CadProject prj = Open();
            Assert.Equal(2, prj.StandardFlrNum());
            Assert.Equal(2, prj.NaturalFlrNum());
            // The expectations here fix the fixture's contents: 2 standard storeys, 2 natural
            // floors and 3 beam definitions.
            Assert.Equal(3, prj.BeamDefNum());
            // kind 22 has its own slot order and fixed M, L
            Hi_CadElementDef d22 = prj.BeamDefByID(24);
            Assert.Equal(new[] { 22, 200, 400, 100, 20, 30, 40, 50, 6, 0 },
                new[] { d22.Kind, d22.B, d22.H, d22.U, d22.T, d22.D, d22.F, d22.P, d22.M, d22.L });
            // kind 14 drops U equal to B and T equal to H
            Hi_CadElementDef d14 = prj.BeamDefByIdx(2);
            Assert.Equal(new[] { 300, 500, 0, 80, 12, 3 }, new[] { d14.B, d14.H, d14.U, d14.T, d14.D, d14.M });
            Hi_CadStdFloor f = prj.StdFloorAt(0);
            // The first storey by index has ID 4, so storey IDs and indices are separate
            // numberings.
            Assert.Equal(4, f.ID);
            Assert.Equal(5, f.PointNum());
            Mi_Curve cv = f.GridByIdx(0).Curve;
            // The precision argument 6 compares the doubles rounded to 6 decimal places; the first
            // grid spans 6000 along X.
            Assert.Equal(6000, cv.EndPoint2.X - cv.EndPoint1.X, 6);
            Assert.Equal("A", f.GridByIdx(0).Axis.Name);
            // Assert.Same requires the column's point to be the very object returned by
            // PointByNo(2), not an equal copy.
            Assert.Same(f.PointByNo(2), f.ColumnByIdx(1).Point);
            Assert.Equal(500, f.ColumnByIdx(1).Section.B);
            Assert.Equal(30, f.ColumnByIdx(1).Rotation, 6);

            Hi_CadBeam beam = f.BeamByID(11);
            Assert.Equal(600, beam.Section.H);
            // As with points, the beam's Grid must be the same instance the storey returns for
            // grid index 0.
            Assert.Same(f.GridByIdx(0), beam.Grid);
            Hi_CadLoad load = beam.BeamLoad[0];
            double dPos = 0, dVal = 0;
            load.GetLoad(1, ref dPos, ref dVal);
            // Expected for the fixture load: Case 0, Kind 1, GetSeg() of 2, and for index 1 a
            // position of -1 and a value of 5.0.
            Assert.Equal(new double[] { 0, 1, 2, -1, 5.0 }, new double[] { load.Case, load.Kind, load.GetSeg(), dPos, dVal });

            int b = 0, h = 0, ec = 0, ez = 0, id = 0;
            f.WallByIdx(0).GetHoleInfo(0, ref b, ref h, ref ec, ref ez, ref id);
            // GetHoleInfo fills hole 0 of the first wall: width 900, height 2100, ec 600, ez 900
            // and ID 27, the wall having 1 hole.
            Assert.Equal(new[] { 1, 900, 2100, 600, 900, 27 }, new[] { f.WallByIdx(0).HoleNum, b, h, ec, ez, id });
            Assert.Same(f.GridByIdx(1), f.WallHoleByIdx(0).Grid);

            Hi_CadSlab slab = f.SlabByIdx(0);
            Assert.Equal(4, slab.EdgePoints.Count);
            Assert.Equal(3000, slab.Centroid.X, 6);
            Assert.Equal(3000, slab.Centroid.Y, 6);
            Assert.Equal(2.0, slab.LiveLoad);
            // The first slab hole's HostSlab must be the slab object itself, and that slab counts
            // 1 hole.
            Assert.Same(slab, f.SlabHoleByIdx(0).HostSlab);
            Assert.Equal(1, slab.HoleNum());
            Hi_CadFillWall w = f.FillWallByIdx(0);
            Assert.Equal(33, w.ID);
            Assert.True(w.IsPreElement);

            // room 50 has no grid and is dropped; the room hole belongs to room 51, now the first slab
            Hi_CadStdFloor f2 = prj.StdFloorAt(1);
            Assert.Equal(1, f2.SlabNum());
            Assert.True(f2.SlabByIdx(0).RoomHole);
            Hi_CadGrid g = f2.GridByIdx(0);
            // Assert.IsType passes only for exactly Mi_Arc and returns the curve cast to it, so
            // the arc checks below can use Radius and EndPointC.
            Mi_Arc arc = Assert.IsType<Mi_Arc>(g.Curve);
            Assert.True(g.Axis.bIsArc);
            Assert.Equal(5000, arc.Radius, 6);
            Assert.Equal(0, arc.EndPointC.X, 6);
            Assert.Equal(5000, arc.EndPoint2.Y, 6);

            Hi_CadNaturlFloor n = prj.NtrlFloorAt(1);
            // Natural floor 1 must point at the same instance as standard storey 1; its height is
            // 3600 and its base elevation 3000.
            Assert.Same(prj.StdFloorAt(1), n.StandardFloor);
            Assert.Equal(3600, n.Height);
            Assert.Equal(3000, n.BaseElevation, 6);
            prj.CloseProject();
        }

        [Fact]
        public void BeamByGeoFindsTheBeamOnTheCurve()
        {
            Hi_CadProject prj = Open();
            Hi_CadStdFloor f = prj.StdFloorAt(0);
            // A segment at y 6000 from x 500 to 5500 finds beam 34, while a full line at y 3000
            // finds no beam and gives null.
            Assert.Equal(34, f.BeamByGeo(new Mi_Line(new Mi_XYZ(500, 6000, 0), new Mi_XYZ(5500, 6000, 0))).ID);
            Assert.Null(f.BeamByGeo(new Mi_Line(new Mi_XYZ(0, 3000, 0), new Mi_XYZ(6000, 3000, 0))));
            prj.CloseProject();
        }

        [Fact]
        public void AddedLoadsReadBackAsBeamLoads()
        {
            string path;
            Hi_CadProject prj = OpenCopy(out path);
            // The definition gets type 0, a fresh ID and the values 4, 8.0 and 1.5; the returned
            // number is what the assignments below pass as nIS.
            int nIS = Hi_CadDataDll.yjkAddLoadDef(0, Hi_CadDataDll.yjkGetId(), new double[] { 4, 8.0, 1.5 });
            Hi_CadDataDll.yjkAddLoadById(34, 1, new[] { 2 }, new[] { nIS });
            // Kind 12 with member number 1 adds the same load under case 3 to the first beam of
            // the current storey; the test later expects beam 11 to hold 2 loads.
            Hi_CadDataDll.yjkAddLoad(12, 1, 1, new[] { 3 }, new[] { nIS });
            // Closing saves the copy; it is then reopened read-only so the checks see only what
            // was written.
            prj.CloseProject();

            prj = Open(path);
            Hi_CadLoad load = prj.StdFloorAt(0).BeamByID(34).BeamLoad[0];
            double dPos = 0, dVal = 0;
            load.GetLoad(0, ref dPos, ref dVal);
            // The test expects the load written under case 2 to read back as Case 1, with Kind 0,
            // one segment, and the third value 1.5 appearing as a position of 1500 with value 8.0.
            Assert.Equal(new double[] { 1, 0, 1, 1500, 8.0 }, new double[] { load.Case, load.Kind, load.GetSeg(), dPos, dVal });
            Assert.Equal(2, prj.StdFloorAt(0).BeamByID(11).BeamLoad.Count);
            // a load read again after a crane load (61) takes the type and direction of its own code
            load.bdrCadLoad(Hi_CadDataDll.yjkAddLoadDef(0, Hi_CadDataDll.yjkGetId(), new double[] { 61, 8.0 }));
            load.bdrCadLoad(1);
            Assert.Equal(new[] { 0, 0 }, new[] { load.Type, load.Direction });
            prj.CloseProject();
        }

        [Fact]
        public void PkpmModelBecomesAHostProject()
        {
            string jws = Copy("a.JWS");
            // TransJWS is expected to write the converted project next to the model, under the
            // same name with the .yjk extension.
            new Hi_EDPkpmTrans(jws).TransJWS();
            Hi_CadProject prj = Open(Path.ChangeExtension(jws, ".yjk"));
            Assert.Equal(2, prj.NaturalFlrNum());
            Assert.Equal(600, prj.StdFloorAt(0).BeamByIdx(0).Section.H);
            prj.CloseProject();
        }

        [Fact]
        public void HostCommandsRunInTheProjectFolder()
        {
            string path = Copy("p.yjk");
            string cwd = Directory.GetCurrentDirectory();
            Hi_GlobeVar.CreateModelYDB(path);
            Hi_GlobeVar.CreateJCData(path);
            Hi_GlobeVar.SwichRibbon("model");
            Hi_GlobeVar.RunCommand("yjk_save");
            // Running the commands must leave the process's current directory as it was before.
            Assert.Equal(cwd, Directory.GetCurrentDirectory());
            Assert.Equal(new[] { "yjk_exportydbdefault", "jcdata " + path, "ribbon model", "yjk_save" },
                RevitMiddle.Hi_HostStore.Commands.GetRange(RevitMiddle.Hi_HostStore.Commands.Count - 4, 4));
        }

        [Fact]
        public void SectionShapeFromItsBlock()
        {
            // The project is opened but not loaded, which this test does not need.
            Hi_CadProject prj = new Hi_CadProject();
            prj.OpenProject(Data("project.json"), true);
            // Five values followed by 35 ",0" make a block of 40 comma-separated integers.
            string block = "1,300,600,10,15" + string.Concat(Enumerable.Repeat(",0", 35));
            Hi_CADSSCS.Entry_Normal();
            Hi_CADSSCS.DataBlock160ToSSCS(block);
            Assert.Equal(300, Hi_CADSSCS.SectionWidth());
            Assert.Equal(600, Hi_CADSSCS.SectionHeight());
            Assert.Equal("H300x600", Hi_CADSSCS.Entry_Normal_Name());
            // The block read back is expected to carry a trailing comma after its last value.
            Assert.Equal(block + ",", Hi_CADSSCS.SSCSToDataBlock160());
            Hi_CADSSCS.Destroy();
            prj.CloseProject();
        }

        [Fact]
        public void BuildsSavesAndReadsBackAProject()
        {
            string path = TempFile("new.yjk");
            Hi_CadProject prj = new Hi_CadProject();
            prj.NewProject(path);
            // Create returns the new storey's ID, which the readback later expects as the first
            // storey's ID.
            int nStd = Hi_CadStdFloor.Create(3000);
            Hi_CadNaturlFloor.Create(1, 3000, 0, "1F");
            Hi_CadProject.AddColumnDef(new Hi_CadElementDef { Kind = 1, B = 500, H = 500 });
            Hi_CadProject.AddBeamDef(new Hi_CadElementDef { Kind = 1, B = 300, H = 600 });
            Hi_CadProject.AddBraceDef(new Hi_CadElementDef { Kind = 22, B = 200, H = 400, U = 100, T = 20, D = 30, F = 40, P = 50 });
            Hi_CadProject.AddWallDef(new Hi_CadElementDef { Kind = 1, B = 250, M = 6 });
            Hi_CadProject.AddWallHoleDef(new Hi_CadElementDef { Kind = 1, B = 1200, H = 2400 });
            Hi_CadProject.AddSlabHoleDef(new Hi_CadElementDef { Kind = 3, B = 800 });
            Hi_CadProject.AddCantiSlabDef(new Hi_CadElementDef { Kind = 1, B = 1500, H = 1000, T = 120, M = 6 });
            Hi_CadGrid.Create(new Mi_Line(new Mi_XYZ(0, 0, 0), new Mi_XYZ(6000, 0, 0)));
            // Loading comes after the definitions and the grid are created, so the storey below
            // can hand out the grid and points the members are placed on.
            prj.LoadData(true);
            Hi_CadStdFloor f = prj.StdFloorAt(0);
            f.LoadData();
            // Point index 1 is expected to sit at X 6000, the end of the single grid; the column
            // is rotated 45 on it.
            Hi_CadColumn.Create(prj.ColumnDefByIdx(0).ID, f.PointByIdx(1).ID, 0, 0, 0, 45);
            Hi_CadBeam.Create(prj.BeamDefByIdx(0).ID, f.GridByIdx(0).ID, 50, 0, 0, 0);
            // The readback at the end lists these values in another order: thick 200, height 2900,
            // ends (0, 5400) and (7200, 5400), ea 25 and ez -50.
            Hi_CadFillWall.Create(nStd, 0, 5400, 0, 7200, 5400, 2900, 200, 25, -50);
            // The readback checks Hiddf through the column's point, so the value set here must be
            // saved with the point the column stands on.
            f.PointByIdx(1).Hiddf = -300;
            Assert.Equal(-300, f.PointByIdx(1).Hiddf);
            prj.CloseProject();

            prj = Open(path);
            f = prj.StdFloorAt(0);
            Assert.Equal(nStd, f.ID);
            Assert.Same(f, prj.NtrlFloorAt(0).StandardFloor);
            Assert.Equal(3000, prj.NtrlFloorAt(0).Height);
            Hi_CadColumn col = f.ColumnByIdx(0);
            // Column position, section width, rotation and point Hiddf all must survive save and
            // reopen.
            Assert.Equal(new double[] { 6000, 500, 45, -300 }, new double[] { col.Point.Point.X, col.Section.B, col.Rotation, col.Point.Hiddf });
            Hi_CadBeam beam = f.BeamByIdx(0);
            Assert.Equal(600, beam.Section.H);
            Assert.Equal(50, beam.Ecc);
            Assert.Equal(6000, beam.Grid.Curve.EndPoint2.X, 6);
            Assert.Equal(1, f.FillWallNum());
            Hi_CadFillWall w = f.FillWallByIdx(0);
            Assert.Equal(new double[] { 200, 2900, 0, 5400, 7200, 5400, 25, -50 },
                new double[] { w.Thick, w.Height, w.x1, w.y1, w.x2, w.y2, w.ea, w.ez });

            Hi_CadElementDef br = prj.BraceDefByIdx(0);
            // The kind 22 brace definition is expected back with every slot value as written.
            Assert.Equal(new[] { 22, 200, 400, 100, 20, 30, 40, 50 }, new[] { br.Kind, br.B, br.H, br.U, br.T, br.D, br.F, br.P });
            Assert.Equal(new[] { 250, 6 }, new[] { prj.WallDefByIdx(0).B, prj.WallDefByIdx(0).M });
            Assert.Equal(2400, prj.WallHoleDefByIdx(0).H);
            Assert.Equal(new[] { 3, 800 }, new[] { prj.SlabHoleDefByIdx(0).Kind, prj.SlabHoleDefByIdx(0).B });
            Assert.Equal(new[] { 1500, 1000, 120, 6 }, new[] { prj.CantiSlabDefByIdx(0).B, prj.CantiSlabDefByIdx(0).H,
                prj.CantiSlabDefByIdx(0).T, prj.CantiSlabDefByIdx(0).M });
            prj.CloseProject();
        }
    }
}
