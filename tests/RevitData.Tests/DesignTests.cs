/*
 * Checks that design data for every member type is read correctly from a sample project. The
 * constructor runs before each fact and reloads data/design/project.json. The tests then cover
 * four things: per-type design information (Hi_LoadSpre), forces and steel areas by load case
 * (Hi_LoadDesign), the column envelope across its sections, and the mapping from model numbers to
 * section ids. Design results need this call order: IntiData, then ReadFlrInfo(1), then
 * LoadDesign. The facts repeat that order each time and do not rely on another test having run it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RevitData;
using RevitMiddle;
using Xunit;

namespace RevitData.Tests
{
    /// <summary>
    /// This class shares the "HostStore" collection with DetailingColBeamTests. xUnit therefore
    /// never runs the two in parallel, which matters because both load a project through static
    /// loaders.
    /// </summary>
    [Collection("HostStore")]
    public class DesignTests
    {
        public DesignTests()
        {
            // xUnit builds a new instance for every fact, so this load runs once per test.
            // Asserting its result makes a missing or unreadable file fail at this point rather
            // than inside a later lookup.
            Assert.True(Hi_LoadYjkProjectFile.LoadYJKFile(Path.Combine(AppContext.BaseDirectory, "data", "design", "project.json"), "YJK"));
        }

        [Fact]
        public void LoadSpre_ReadsDesignInformationOfEveryMemberType()
        {
            Hi_LoadSpre beams = Hi_LoadSpre.LoadSpre(1, Hi_LoadSpre.EN_SPREINFOTYPE.EN_SPREBEAM);
            Hi_SpreBeamInfo beam = null;
            Assert.Equal(new List<int> { 101 }, beams.ReturnSpreBeamIDs());
            // Model number 5 resolves to section 101, the same mapping GetSpreNo asserts further
            // down.
            Assert.True(beams.ReturnSpreBeamInfoByMdlNo(5, ref beam));
            Assert.True(beam.BeamIsConcrete());
            Assert.False(beam.BeamIsSteel());
            Assert.Equal("C30", beam.BeamConcreteGrade());
            Assert.Equal("二级", beam.BeamKZDJ());
            Assert.Equal("HRB400", beam.BeamMainStl());
            Assert.Equal("HPB300", beam.BeamHoopStl());

            Hi_LoadSpre columns = Hi_LoadSpre.LoadSpre(1, Hi_LoadSpre.EN_SPREINFOTYPE.EN_SPRECOLUMN);
            Hi_SpreColumnInfo column = null;
            Assert.Equal(2, columns.ReturnColumnNum());
            // Columns are looked up by section id instead: 201 is one of the two sections that
            // model 7 maps to.
            Assert.True(columns.ReturnSpreColumnInfoBySpreID(201, ref column));
            Assert.True(column.ColumnIsConcrete() && column.ColumnIsRainCon());
            Assert.Equal("C40", column.ColumnConcreteGrade());
            Assert.Equal("Q345", column.ColumnSteelRibGrade());
            Assert.Equal("一级", column.ColumnKZDJ());
            Assert.Equal(1, column.IsJIAOZHU());
            Assert.Equal(0, column.IsZHUANHUANZHU());

            Hi_SpreBraceInfo brace = null;
            Assert.True(Hi_LoadSpre.LoadSpre(1, Hi_LoadSpre.EN_SPREINFOTYPE.EN_SPREBRACE).ReturnSpreBraceInfoByMdlNo(9, ref brace));
            Assert.True(brace.BraceIsSteel());
            Assert.Equal("Q355", brace.BraceSteelGrade());
            Assert.Equal("桁架弦杆", brace.IsBraceTruss());
            Assert.Equal(1, brace.IsRENZIC());
            Assert.Equal(0, brace.IsPUTONGXC());

            Hi_SpreSlabInfo slab = null;
            Assert.True(Hi_LoadSpre.LoadSpre(1, Hi_LoadSpre.EN_SPREINFOTYPE.EN_SPRESLAB).ReturnSpreSlabInfoByMdlNo(12, ref slab));
            Assert.Equal(1, slab.IsSlabAd());

            Hi_LoadSpre walls = Hi_LoadSpre.LoadSpre(1, Hi_LoadSpre.EN_SPREINFOTYPE.EN_SPREWALL);
            List<Hi_SpreWallColumnInfo> wcs = null;
            Hi_SpreWallBeamInfo wb = null;
            // Wall model 50 yields a list with one entry per section (501, 502, 503). Each entry
            // keeps its own flags, so the first and second entries differ.
            Assert.True(walls.ReturnSpreWCInfoByMdlNo(50, ref wcs));
            Assert.Equal(3, wcs.Count);
            Assert.Equal(1, wcs[0].IsEWHNT());
            Assert.Equal(0, wcs[1].IsEWHNT());
            Assert.Equal("C35", wcs[2].WallColumnConcreteGrade());
            Assert.True(walls.ReturnSpreWBInfoByMdlNo(21, ref wb));
            Assert.Equal("C35", wb.WallBeamConcreteGrade());

            // the tower's slab grade is stored as -30
            Hi_SpreTowerInfo tower = Hi_SpreTowerInfo.LoadSpreTowerInfo();
            // LoadFloorInfo(0) has to run before the grade getter. The expected 30 shows that the
            // stored -30 comes back without its sign.
            tower.LoadFloorInfo(0);
            Assert.Equal(30, tower.SlabConcreteGrade());
        }

        [Fact]
        public void LoadDesign_ReadsBeamResults()
        {
            Assert.True(Hi_LoadDesign.IntiData());
            Hi_LoadDesign.ReadFlrInfo(1);
            // The load case numbers come back in stored order (3 before 1), not sorted.
            Assert.Equal(new List<int> { 3, 1 }, Hi_LoadDesign.LoadLCNOs());
            Assert.Equal("SLS", Hi_LoadDesign.GetLCName(1));

            Hi_LoadDesign design = Hi_LoadDesign.LoadDesign(En_DesElemType.EN_DESBEAM);
            Hi_DesBeam beam = null;
            Hi_DesElemForce force = new Hi_DesElemForce();
            Assert.True(design.ReturnBeamForceByJmNo(5, ref beam));
            // A force is matched by both case name and number. "ULS1"/2 is found but holds zero at
            // [0,0], while the unknown name "XX" returns false.
            Assert.True(beam.FindBeamForce("SLS", 1, ref force));
            Assert.Equal(60f, force.Force[0, 5]);
            Assert.Equal(-5f, force.Force[1, 0]);
            // Force is indexed at least up to row 8, column 5; that cell is zero in the sample.
            Assert.Equal(0f, force.Force[8, 5]);
            Assert.True(beam.FindBeamForce("ULS1", 2, ref force));
            Assert.Equal(0f, force.Force[0, 0]);
            Assert.False(beam.FindBeamForce("XX", 1, ref force));
            Assert.Equal(250f, beam.ReturnBeamAsTL().fpj[0, 1]);
            Assert.Equal(14f, beam.ReturnBeamAs().fpj[0, 0, 2]);
            Assert.Equal(0.6f, beam.ReturnBeamSpcAs().fHoopBar);
            Assert.False(beam.HasLimit());
            // The design flag is queried by element type plus model number, here beam 5.
            Assert.True(design.dsnComNeedDesign(En_DesElemType.EN_DESBEAM, 5));

            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            // OutputComInf prints to Console, so Console.Out is swapped for a StringWriter to
            // capture the text. It is restored straight after the call so later output reaches the
            // real console again.
            Console.SetOut(output);
            Hi_LoadDesign.OutputComInf(En_DesElemType.EN_DESBEAM, 1, 101);
            Console.SetOut(console);
            Assert.Equal("beam 101 ok", output.ToString().Trim());

            // Braces and wall beams load directly from (1, section id) without going through
            // LoadDesign.
            Hi_DesBrace brace = Hi_DesBrace.LoadDesBrace(1, 301);
            Assert.Equal(0.5f, brace.ReturnBraceAs().Asc);
            Assert.Equal(33f, brace.ReturnBraceAs().fnl[0, 1, 5]);
            Assert.True(brace.HasLimit());
            Hi_DesWallBeam wallBeam = Hi_DesWallBeam.LoadDesWallBeam(1, 601);
            Assert.True(wallBeam.FindWallBeamForce("ULS1", 2, ref force));
            Assert.Equal(2f, force.Force[0, 1]);
            Assert.Equal(1.1f, wallBeam.ReturnWallBeamSpcAs().fHoopBarJM);
        }

        [Fact]
        public void ColumnByModelNumber_IsTheEnvelopeOverItsSections()
        {
            Hi_LoadDesign.IntiData();
            Hi_LoadDesign.ReadFlrInfo(1);
            Hi_LoadDesign design = Hi_LoadDesign.LoadDesign(En_DesElemType.EN_DESCOLUMN);
            Hi_DesColumn column = null;
            Hi_DesElemForce force = new Hi_DesElemForce();
            // Model 7 maps to sections 201 and 202, so this result is their envelope. Asc reads
            // 1.1 here, against 0.8 for section 201 alone further down.
            Assert.True(design.ReturnColumnForceByJmNo(7, ref column));
            Assert.True(column.FindColumnForce("SLS", 1, ref force));
            Assert.Equal(new float[] { 100, -10, 9 }, new[] { force.Force[0, 0], force.Force[0, 1], force.Force[0, 2] });
            Assert.Equal(1.1f, column.ReturnColumnAs().Asc);
            Assert.Equal(new float[] { 500, 420 }, new[] { column.ReturnColumnAs().fpj[0, 0, 0], column.ReturnColumnAs().fpj[0, 0, 1] });
            Hi_DesColumnAs spc = column.ReturnColumnSpcAs();
            Assert.Equal(0.71f, spc.fZYB);
            Assert.Equal(0.4f, spc.fAsRatio);
            // fpj of the special-section areas is checked across its first three columns: 70, 5
            // and 10.
            Assert.Equal(new float[] { 70, 5, 10 }, new[] { spc.fpj[0, 0], spc.fpj[0, 1], spc.fpj[0, 2] });
            Assert.True(column.HasLimit());
            Assert.True(design.dsnComNeedDesign(En_DesElemType.EN_DESCOLUMN, 7));
            // the first section keeps its own results
            Assert.True(design.ReturnColumnForceBySpreID(201, ref column));
            Assert.Equal(0.8f, column.ReturnColumnAs().Asc);
        }

        [Fact]
        public void WallColumnSlotsAndGetSpreNo_FollowEachType()
        {
            // GetSpreNo runs before IntiData in this fact, so it relies only on the constructor's
            // project load.
            Assert.Equal(new List<int> { 101 }, Hi_LoadDesign.GetSpreNo(En_DesElemType.EN_DESBEAM, 1, 5));
            Assert.Equal(new List<int> { 201, 202 }, Hi_LoadDesign.GetSpreNo(En_DesElemType.EN_DESCOLUMN, 1, 7));
            Assert.Equal(new List<int> { 301 }, Hi_LoadDesign.GetSpreNo(En_DesElemType.EN_DESBRACE, 1, 9));
            // 5 is a beam model number, not a wall beam one, so the wall-beam lookup comes back
            // empty instead of failing.
            Assert.Empty(Hi_LoadDesign.GetSpreNo(En_DesElemType.EN_DESWALLBEAM, 1, 5));
            Assert.Equal(new List<int> { 501, 502, 503 }, Hi_LoadDesign.GetSpreNo(En_DesElemType.EN_DESWALLCOLUMN, 1, 50));

            Hi_LoadDesign.IntiData();
            Hi_LoadDesign.ReadFlrInfo(1);
            Hi_LoadDesign design = Hi_LoadDesign.LoadDesign(En_DesElemType.EN_DESWALLCOLUMN);
            List<Hi_DesWallColumn> wcs = null;
            Assert.True(design.ReturnWallColumnForceByJmNo(50, ref wcs));
            // The three wall columns keep the section order 501 to 503 and their distinct fpj
            // values (210, 220, 230).
            Assert.Equal(new float[] { 210, 220, 230 }, wcs.ConvertAll(w => w.ReturnWallColumnAs().fpj[0, 1, 0]).ToArray());
        }
    }
}
