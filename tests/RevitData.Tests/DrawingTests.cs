/*
 * Checks what the drawing readers take out of JSON drawing files under data/dwy. Open passes a
 * path to Hi_CstDwyInfo.OpenCstDwy; after that, the Load* factories take no path and read the
 * drawing that was opened most recently. Opening another file and loading again therefore gives
 * new results. Each test covers one drawing kind (beam, column, slab, wall, foundation), built
 * from the drawing's entities, texts, dimensions and layers. The readers share this open drawing,
 * so these tests sit in the HostStore collection and xUnit does not run them in parallel with the
 * detailing tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RevitData;
using RevitGeo;
using Xunit;

namespace RevitData.Tests
{
    /// <summary>construction drawings (data/dwy/*.json stand in for .dwy files)</summary>
    [Collection("HostStore")]
    public class DrawingTests
    {
        /// <summary>
        /// The assert makes a missing or unreadable data file fail here, before any loader runs
        /// against the previous drawing.
        /// </summary>
        private static void Open(string strName)
        {
            Assert.True(Hi_CstDwyInfo.OpenCstDwy(Path.Combine(AppContext.BaseDirectory, "data", "dwy", strName)));
        }

        [Fact]
        public void OpenDrawing_ReadsEntitiesLayersColoursAndBaseMap()
        {
            // A path that does not exist makes OpenCstDwy return false instead of throwing.
            Assert.False(Hi_CstDwyInfo.OpenCstDwy(Path.Combine(AppContext.BaseDirectory, "data", "dwy", "none.json")));
            Open("beam.json");
            Hi_CstDwyInfo dwy = Hi_CstDwyInfo.LoadCstDwyInfo();

            Assert.Equal(5, dwy.ReturnLine().Count);
            Assert.IsType<Mi_Line>(dwy.ReturnLine()[0].Cv);
            Assert.Equal(800, dwy.ReturnLine()[0].Cv.EndPoint2.Y);
            // Find picks the entity with object ID 15, an arc among the line entities; the cast
            // exposes its centre EndPointC at x 50.
            Hi_DrawCurve arc = dwy.ReturnLine().Find(c => c.nObjID == 15);
            Assert.Equal(50, ((Mi_Arc)arc.Cv).EndPointC.X);
            // the second polyline's segments follow the first one's two in the shared arrays
            Assert.Equal(2, dwy.ReturnPoly().Count);
            // Index 1 is the second polyline, with three segments; its segment 1 ends at y 100.
            Mi_PolyCurve pc = dwy.ReturnPoly()[1].Pc;
            Assert.Equal(3, pc.SegNum);
            Assert.Equal(100, pc.GetSegCurve(1).EndPoint2.Y);
            Assert.Single(dwy.ReturnHatch());
            Assert.Equal(6, dwy.ReturnText().Count);
            Hi_DrawText text = dwy.ReturnText()[0];
            Assert.Equal("KL1(2) 300x600", text.strValue);
            Assert.Equal(1000, text.TextPt.X);
            // Along with the insertion point, each text carries its box width, here 2400.
            Assert.Equal(2400, text.dBdBoxWidth);
            // A multi-line text comes back as one string per line.
            Assert.Equal(new List<string> { "说明：", "1. 混凝土C30" }, dwy.ReturnMText()[0].strMtValue);
            Hi_DrawDim dim = dwy.ReturnDim()[0];
            // The dimension distance is a computed double, so it is compared to 6 decimal places.
            Assert.Equal(1000, dim.dDis, 6);
            Assert.Equal(2, dim.module);
            Assert.Equal("1000", dim.strValue);

            Assert.Equal(11, dwy.ReturnLayNames().Count);
            Assert.Equal("轴线", dwy.ReturnLayNameById(12));
            // The colour lookup is static and takes a colour ID; ID 1 gives red 255 and blue 0.
            System.Drawing.Color color = Hi_CstDwyInfo.ReturEntColorByID(1);
            Assert.Equal(255, color.R);
            Assert.Equal(0, color.B);

            // The base map is filled by LoadInfo from the drawing already open, not from a path.
            Hi_CstBaseMapInfo baseMap = new Hi_CstBaseMapInfo();
            baseMap.LoadInfo();
            Assert.Equal(1000, baseMap.ReturnBeamDims()[0].dDis, 6);
            Assert.Single(baseMap.ReturnWallDims());
            // Assert.Single returns the only element, so its object ID can be checked in the same
            // line; 12UL matches the unsigned type of nObjID.
            Assert.Equal(12UL, Assert.Single(baseMap.ReturnAxis()).nObjID);
            Assert.Single(baseMap.ReturnAxisDims());
            Assert.Empty(baseMap.ReturnHoleLines());
        }

        [Fact]
        public void BeamDrawing_MergesConcentratedAndInPlaceLabels()
        {
            Open("beam.json");
            Hi_CstBeamDwyInfo info = Hi_CstBeamDwyInfo.LoadBeamDwyInfo();

            // The result merges the concentrated text "KL1(2) 300x600" with the in-place bar
            // texts: Name drops the "(2)", which ReturnBeNameByCBID(5) keeps.
            Hi_BeamCstLabel lab = info.ReturnBeamInfoComplete(5, 0);
            Assert.Equal("KL1", lab.Name);
            Assert.Equal("300x600", lab.Section);
            Assert.Equal("C8@100/200(2)", lab.HoopBar);
            Assert.Equal("2C20", lab.LongRebarUp);
            Assert.Equal("3C22", lab.LongRebarDown);
            Assert.Equal("4C22", lab.RebarUpLeft);
            Assert.Equal("3C20", lab.RebarDown);
            Assert.True(lab.bIsDetail);
            Assert.Equal("KL1(2)", info.ReturnBeNameByCBID(5));

            Hi_BeamCstLabel con = new Hi_BeamCstLabel();
            // The concentrated label is copied into the ref argument, and its leader line ends at
            // y 800.
            Assert.True(info.ReturnBeamConLab(5, 0, ref con));
            Assert.Equal(800, con.cvLine.EndPoint2.Y);
            Hi_BeamAddDj dj = Assert.Single(info.ReturnAddDjBar());
            Assert.True(dj.bHasLabel);
            Assert.Equal("2C18", dj.DjText.strValue);
            Assert.Equal(1500, dj.dDis);
            Assert.Equal(800, Assert.Single(info.ReturnAddHoopBar()).dDis);
            Assert.Single(info.ReturnBaseMap().ReturnAxis());

            // a 907 text without section, a 300 text without ';', hangers at one distance in two spans
            Open("beam2.json");
            // The loader is called again after the reopen, because the earlier info still holds
            // the first drawing's data.
            info = Hi_CstBeamDwyInfo.LoadBeamDwyInfo();
            lab = info.ReturnBeamInfoComplete(6, 0);
            Assert.Equal("KL2", lab.Name);
            Assert.Equal("2C18", lab.LongRebarUp);
            Assert.False(info.ReturnAddDjBar()[0].bHasLabel);
            Assert.Equal("2C16", info.ReturnAddDjBar()[1].DjText.strValue);
            Assert.Equal(5UL, info.ReturnAddDjBar()[1].DjLine.nObjID);
        }

        [Fact]
        public void ColumnDrawing_GivesOneLabelPerTaggedColumn()
        {
            Open("column.json");
            Hi_CstColumnDwyInfo info = Hi_CstColumnDwyInfo.LoadColumnDwyInfo();

            // the untagged "KZ9" text makes no column
            Assert.Equal(new List<int> { 7 }, info.ReturnCntColIDOnCurDraw());
            // The label for column 7 gathers name, section, bar texts, the leader line, one
            // dimension and the drawn bars.
            Hi_ColumnCstLabel lab = info.ReturnColLabelByCntColID(7);
            Assert.Equal("KZ1", lab.Name.strValue);
            Assert.Equal("500x500", lab.Section.strValue);
            Assert.Equal("12C20", lab.MainBar.strValue);
            Assert.Equal("C10@100/200", lab.HoopBar.strValue);
            Assert.Equal("4C20", lab.MainBarB.strValue);
            Assert.True(lab.bIsDetail);
            Assert.Equal(7UL, lab.cvLine.nObjID);
            // the dimension tagged with column 0 is left out
            Assert.Equal(8UL, Assert.Single(lab.Dim).nObjID);
            Hi_DrawXYZ bar = Assert.Single(lab.DwMainBar);
            Assert.Equal(10, bar.nRad);
            // The single main-bar dot has radius 10 and sits at y -200.
            Assert.Equal(-200, bar.pt.Y);
            Assert.Equal(4, Assert.Single(lab.DwHoopBar).Pc.SegNum);
            // A column ID not present on the drawing gives null, not an exception.
            Assert.Null(info.ReturnColLabelByCntColID(9));
            Assert.Single(info.ReturnBaseMap().ReturnAxis());
        }

        [Fact]
        public void SlabDrawing_ReadsTopBarsLabelsAndLineBars()
        {
            Open("slab.json");
            Hi_CstSlabDwyInfo info = Hi_CstSlabDwyInfo.LoadSlabDwyInfo();

            Assert.Equal(1, info.ReturnSlabNegRebarNum());
            Hi_SlabCstNegRebar neg = info.ReturnSlabNegRebar(0);
            Assert.Equal("1", neg.No.strValue);
            Assert.Equal("C10@200", neg.Text.strValue);
            Assert.Equal(2UL, neg.RebarLine.nObjID);
            Assert.Single(neg.Dim);
            // In slab.json the bar lengths come from dimensions, so ReturnLenIsDim is true.
            Assert.True(info.ReturnLenIsDim());
            Assert.Equal(1, info.ReturnSlabPosRebarNum());
            Hi_SlabCstPosRebar pos = info.ReturnSlabPosRebar(0);
            Assert.Equal("LB1", pos.strNo());
            Assert.Equal(120, pos.dThick());
            Assert.Equal("(-0.050)", pos.EccZ());
            // a bare thickness, and one written against the eccentricity
            Func<string, double> thick = s => new Hi_SlabCstPosRebar { SText = new List<Hi_DrawText> { new Hi_DrawText { strValue = s } } }.dThick();
            Assert.Equal(100, thick("LB2 100"));
            // "LB2 100" and "LB2 h=100(-0.050)" both give 100: the bracketed eccentricity does not
            // change the thickness.
            Assert.Equal(100, thick("LB2 h=100(-0.050)"));
            Assert.Equal("C8@200", pos.BtnRebarX());
            Assert.Equal("C8@200", pos.BtnRebarY());
            Assert.Equal(1, info.ReturnSlabPosRebarLnNum());
            Assert.Equal(6UL, info.ReturnSlabPosRebarLn(0).RebarLine.nObjID);
            // strip labels and outlines once each, though both bottom-bar passes run
            Assert.Equal(1, info.ReturnSlabPosBoardNum());
            Assert.Equal(1, info.ReturnColBoardingNum());
            Assert.Single(info.ReturnBaseMap().ReturnAxis());

            // the draw type: labels only, lines only or both
            Hi_CstDwyInfo all = Hi_CstDwyInfo.LoadCstDwyInfo();
            Assert.Equal(1, new Hi_CstSlabDwyInfo().GetDrawType(all));
            all.m_Pcs = new List<Hi_DrawPolyCurve>();
            Assert.Equal(0, new Hi_CstSlabDwyInfo().GetDrawType(all));

            Open("slab_line.json");
            Assert.Equal(2, new Hi_CstSlabDwyInfo().GetDrawType(Hi_CstDwyInfo.LoadCstDwyInfo()));
            info = Hi_CstSlabDwyInfo.LoadSlabDwyInfo();
            // slab_line.json has no bottom-bar labels, only bar lines.
            Assert.Equal(0, info.ReturnSlabPosRebarNum());
            // the untagged note on the text layer makes no bar
            Assert.Equal(1, info.ReturnSlabPosRebarLnNum());
            Hi_SlabCstPosRebarLn ln = info.ReturnSlabPosRebarLn(0);
            // The line bar has ID 31 and text "C8@150" and is drawn by object 1.
            Assert.Equal(31, ln.nID);
            Assert.Equal("C8@150", ln.Text.strValue);
            Assert.Equal(1UL, ln.RebarLine.nObjID);
            // a second bar text is passed over; a top-bar number that is not an integer keeps its bar
            Assert.Equal("2A", info.ReturnSlabNegRebar(0).No.strValue);
        }

        [Fact]
        public void WallDrawing_ReadsEdgeMembersWallsWallBeamsAndTables()
        {
            Open("wall.json");
            Hi_CstWallDwyInfo info = Hi_CstWallDwyInfo.LoadCstWallDwyInfo();

            Assert.Equal(new List<int> { 3 }, info.ReturnEmIDs());
            Hi_EdgeMLabel em = info.ReturnEmLabel(3);
            Assert.Equal("12C16", em.MainBar.strValue);
            Assert.Equal("C8@100", em.HoopBar.strValue);
            // The edge member is the representative one, so ReturnRepEm finds it by name "GBZ1"
            // and returns ID 3.
            Assert.True(em.bIsRep);
            Assert.Equal(4UL, em.Hatch.nObjID);
            Hi_DrawXYZ bar = Assert.Single(em.MainBarPos);
            Assert.Equal(8, bar.nRad);
            Assert.Equal(50, bar.pt.X);
            Assert.Equal(3, info.ReturnRepEm("GBZ1").ID);

            Hi_WallBodyLabel body = info.ReturnWbodyLabel(4);
            // Wall-body texts are kept whole, prefix included, exactly as written on the drawing.
            Assert.Equal("墙厚200", body.Think.strValue);
            Assert.Equal("水平C10@200", body.HorRebar.strValue);
            Assert.Equal("Q1", info.ReturnRepWallBody("Q1").Name.strValue);
            Hi_WallBeamLabel beam = info.ReturnWbeamLabel(5);
            Assert.Equal("200x500", beam.Size.strValue);
            Assert.Equal("C8@100(2)", beam.HoopBar.strValue);
            Assert.Equal("4C18", beam.MainRebar.strValue);
            // a wall beam with its size text only
            Assert.Equal("200x400", info.ReturnWbeamLabel(6).Size.strValue);

            // a wall-beam table text makes a table row with no name cell
            Hi_EdgeMTable table = info.ReturnEdgeMTable("GBZ1");
            Assert.Equal("12C16", table.MainBar.strValue);
            Assert.Single(table.BoundPos);
            Assert.Equal(1, info.ReturnEmDimNum());
            Assert.Equal("墙体说明", Assert.Single(info.ReturnTip()).strValue);
        }

        [Fact]
        public void FoundationPlan_CapsFootingsBeamsAndPiers()
        {
            // Each foundation reader's LoadInfo reads its own kind of member from the same open
            // jc.json.
            Open("jc.json");
            Hi_JCPlanDwyCTInfo ctInfo = Hi_JCPlanDwyCTInfo.LoadInfo();
            Hi_CTTip ct = Assert.Single(ctInfo.ReturnCTTips());
            Assert.Equal("CT1", ct.CTNo);
            Assert.Equal("CT1 h=1000", ct.SText[0].strValue);
            Assert.Equal(4, Assert.Single(ctInfo.ReturnCTPolyCurves()).polyCurve.Pc.SegNum);
            // Dimensions are matched to members by object ID; the cap has dimension 4.
            Assert.Equal(4UL, Assert.Single(ctInfo.ReturnCTDims()).nObjID);

            Hi_JCPlanDwyDJInfo dj = Hi_JCPlanDwyDJInfo.LoadInfo();
            Assert.Equal("DJ1", Assert.Single(dj.ReturnDJTips()).DJNo);
            Assert.Single(dj.ReturnDJPolyCurves());
            Assert.Equal(8UL, Assert.Single(dj.ReturnDJDims()).nObjID);

            Hi_JCPlanDwyJLBeamInfo jl = Hi_JCPlanDwyJLBeamInfo.LoadInfo();
            Assert.Equal("JL1", Assert.Single(jl.ReturnTips()).DJNo);
            Assert.Equal(12UL, Assert.Single(jl.ReturnJLBeamDims()).nObjID);
            Hi_JCPlanDwyLLBeamInfo ll = Hi_JCPlanDwyLLBeamInfo.LoadInfo();
            Hi_JLBeamTip llTip = Assert.Single(ll.ReturnTips());
            Assert.Equal("LL1 300x600", llTip.SText[0].strValue);
            // a label line with no number slot gives null
            Assert.Null(llTip.DJNo);
            // With no number slot, the tip line has no curve either.
            Assert.Null(llTip.TipLine.Cv);
            Assert.Single(ll.ReturnLLBeamDims());

            Hi_JCPlanDwyZDInfo zd = Hi_JCPlanDwyZDInfo.LoadInfo();
            Assert.Equal("ZD1", Assert.Single(zd.ReturnZDTips()).ZDNo);
            Assert.Single(zd.ReturnZDPolyCurves());
            Assert.Equal(26UL, Assert.Single(zd.ReturnZDDims()).nObjID);
        }

        [Fact]
        public void FoundationPlan_RaftPilesAndNotes()
        {
            // jc.json is opened again so that this test does not depend on the drawing left open
            // by another test.
            Open("jc.json");
            Hi_JCPlanDwyRaftInfo raft = Hi_JCPlanDwyRaftInfo.LoadInfo();
            Hi_RaftTip tip = Assert.Single(raft.ReturnRaftTips());
            Assert.Equal("BPB1", tip.RaftNo);
            Assert.Equal("1", tip.IsJiZhong);
            Assert.Equal("BPB1 h=800", tip.SText[0].strValue);
            // Room tip 0 belongs to room 12; its number is "1" and its first text is "C20@200".
            Hi_RaftRoomPos room = raft.ReturnRaftRoomTips()[0];
            Assert.Equal(12, room.nRoomId);
            Assert.Equal("1", room.No.strValue);
            Assert.Equal("C20@200", room.SText[0].strValue);
            Assert.Equal(8, Assert.Single(raft.ReturnRaftPolyCurves()).nID);
            // a number text with no flag slot gives 0
            room = raft.ReturnRaftRoomTips().Find(r => r.nID == 10);
            // The raft tip keeps IsJiZhong as the string "1", while a room tip holds a number,
            // here 0.
            Assert.Equal(0, room.IsJiZhong);
            Assert.Equal("2", room.No.strValue);

            // the untagged pile text "ZH9" makes no pile
            Hi_PileInfo pile = Assert.Single(Hi_JCPlanDwyPileInfo.LoadInfo().ReturnPiles());
            Assert.Equal("ZH1", pile.No.strValue);
            // The pile outline's first segment is an arc centred at x 9000.
            Assert.Equal(9000, ((Mi_Arc)pile.polyCurve.Pc.GetSegCurve(0)).EndPointC.X);
            // The detail reader returns the note text as a single entry.
            Assert.Equal("1. 基础混凝土C30", Assert.Single(Hi_JCPLanDwyDetail.LoadInfo().ReturnDetailTips()).strValue);
        }
    }
}
