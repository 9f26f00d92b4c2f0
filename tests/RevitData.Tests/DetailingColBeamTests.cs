/*
 * Checks column and beam detailing on a fresh temp copy of data/detailing/colbeam_project.json, so
 * label writes and saves never touch the shipped file. Open loads the project data, then the
 * column detailing, then floor 0's beam detailing. Span and group loaders expect that order. The
 * tests cover five areas: span, support and segment loading; renaming through a name-map file; 3D
 * bar generation; required-against-provided labels; and label writes that survive a save and
 * reload. Audit findings are checked last.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RevitData;
using RevitGeo;
using Xunit;

namespace RevitData.Tests
{
    /// <summary>column and beam detailing, 3D bars, steel labels, label writes and audits on data/detailing/colbeam_project.json</summary>
    [Collection("HostStore")]
    public class DetailingColBeamTests
    {
        /// <summary>a fresh copy of the project (writes go to the copy)</summary>
        private static string Copy()
        {
            // A Guid in "N" format makes each copy name unique, so repeated or parallel runs never
            // collide. File.Copy would throw if the target already existed.
            string strPath = Path.Combine(Path.GetTempPath(), "colbeam_" + Guid.NewGuid().ToString("N") + ".json");
            File.Copy(Path.Combine(AppContext.BaseDirectory, "data", "detailing", "colbeam_project.json"), strPath);
            return strPath;
        }

        /// <summary>opens a fresh copy of the project with the column and floor-0 beam detailing</summary>
        private static string Open()
        {
            string strPath = Copy();
            Assert.True(Hi_LoadYJKFile.LoadPrjData(strPath, true));
            Assert.True(Hi_LoadYJKFile.LoadColCst());
            Assert.True(Hi_LoadYJKFile.LoadBeamCst(0));
            return strPath;
        }

        private static Hi_BeamSpan BeamSpan(int nSpanIdx)
        {
            // Builds a span of beam 5 on the floor Open loaded, with an empty map and the label
            // "KL1(2)".
            return Hi_BeamSpan.LoadBeamSpan(0, nSpanIdx, 5, new Dictionary<int, string>(), "KL1(2)");
        }

        [Fact]
        public void ColumnGroup_LoadsTwoSpanColumnWithBarsAndMembers()
        {
            // The RcData path reads the copy directly and does not need Open.
            Hi_LoadRcData prj = Hi_LoadRcData.LoadRcData(Copy());
            Assert.True(prj.LoadRcColumnData());
            Assert.Equal(1, prj.NumRcCntCol());
            Hi_RcCntCol rc = prj.ReturnRcCntCol(0);
            Assert.Equal("KZ1", rc.Name());
            Assert.Equal(new List<int> { 10 }, rc.CntColIDs());
            Hi_CntCol cntCol = rc.CntColByID(10);
            Assert.Equal(2, cntCol.NumSpan());
            Assert.Equal(6000, cntCol.LevelT());
            Assert.True(cntCol.IsDelegate());

            Hi_ColSpan span = cntCol.ColSpanAt(0);
            // A span holds a reference back to the very column group that owns it, not to a copy.
            Assert.Same(cntCol, span.CntCol());
            Assert.Equal(1, span.FlrNo());
            Assert.Equal(500, span.B());
            Assert.Equal("4C25", span.MainBarCorner());
            Assert.Equal("A8@100/200(4x4)", span.FormatHoopBar());
            Assert.Equal(4, span.OutLine().SegNum);
            Assert.True(span.OutLine().PtIn(new Mi_XYZ(100, 100, 0), 1));
            Assert.Equal(4, span.MainBarPts().Count);
            // The corner label is 4C25, yet the fourth bar point has diameter 22, so bar diameters
            // are stored per point.
            Assert.Equal(22, span.MainBarDia()[3]);
            Assert.Equal(5, span.HoopBarPts(0).Count);
            Assert.Equal(216, span.HoopBarPts(0)[2].X);
            // each member segment is loaded from the model by (floor, index)
            Assert.Equal(21, span.ColSeg()[0].ID);

            // a span without table data keeps its bar fields unset
            Hi_ColSpan span2 = cntCol.ColSpanAt(1);
            Assert.Equal(3000, span2.LevelB());
            Assert.Equal(22, span2.ColSeg()[0].ID);
            Assert.Equal(-10000, span2.HoopBarTypeForTable());
            Assert.Null(span2.MainBarCorner());
            Assert.Null(span2.MainBarPts());

            Assert.Equal(2, prj.NumColSpan());
            // The point at height 4500 falls inside the upper span, which starts at 3000.
            Assert.Equal(3000, prj.FindColSpanByColSegGeo(new Mi_XYZ(0, 0, 4500)).LevelB());
            // the upper span's own (500 + 1100) / 2 tolerance, not the first span's 500
            Assert.Equal(3000, prj.FindColSpanByColSegGeo(new Mi_XYZ(700, 0, 4500)).LevelB());
        }

        [Fact]
        public void BeamGroup_LoadsTwoSpanBeamWithSupportsFromSpanEnds()
        {
            Hi_LoadFlrRcData flr = Hi_LoadRcData.LoadRcData(Copy()).FlrRcDataAt(0);
            Assert.True(flr.LoadRcBeamData());
            Assert.Equal(1, flr.NumRcCntBeam());
            Hi_RcCntBeam rc = flr.ReturnRcCntBeam(0);
            Assert.Equal("KL1", rc.Name());
            // Name(false) keeps the span-count suffix that Name() drops.
            Assert.Equal("KL1(2)", rc.Name(false));
            Assert.Equal("A8@100/200(2)", rc.LabelMass(ENUM_RCBEAMLABEL.KBLBHOOP));
            Hi_CntBeam cntBeam = rc.CntBeamByID(5);
            Assert.Same(rc, cntBeam.RcCntBeam());
            Assert.Equal(2, cntBeam.NumSpan());
            // no host support data: one support at each span end, at z 0
            Assert.Equal(3, cntBeam.NumSup());
            // The third support sits at the far end of the second span, X 12000.
            Assert.Equal(12000, cntBeam.BeamSupAt(2).Point().X);
            Assert.Equal(0, cntBeam.BeamSupAt(2).Point().Z);

            Hi_BeamSpan span = cntBeam.BeamSpanAt(1);
            Assert.Equal(1, span.SpanNo());
            Assert.Equal(new List<int> { 12 }, span.BeamSegIDs());
            Assert.Equal(12, span.BeamSegs()[0].ID);
            Assert.Equal(3000, span.Curve().EndPoint2.Z);
            Assert.Equal(6250, span.Curve(true).EndPoint1.X);
            Assert.Equal(250, span.B());
            Assert.Equal("KL1(2)", span.FormatLabel(ENUM_RCBEAMLABEL.KBLBNAME));
            // Fraction 0.5 along the span from 6000 to 12000 gives X 9000.
            Assert.Equal(9000, span.MarkPos(0, 0.5).X);
            Assert.Equal("3C25", cntBeam.BeamSpanAt(0).FormatLabel(ENUM_RCBEAMLABEL.KBLBMB_LT));
            // Searching with a span's own curve returns that same span object.
            Assert.Same(span, flr.FindBeamSpanBySegGeo(span.Curve()));
            // with no tolerance given, beam 6's span is found within its own width 600, not the first span's 250
            Assert.Same(rc.CntBeamByID(6).BeamSpanAt(0), flr.FindBeamSpanBySegGeo(new Mi_Line(new Mi_XYZ(0, 6300, 3000), new Mi_XYZ(6000, 6300, 3000))));
        }

        [Fact]
        public void BeamGroup_NameMapRenamesByBeamType()
        {
            Open();
            string strMap = Path.Combine(Path.GetTempPath(), "colbeam_names_" + Guid.NewGuid().ToString("N") + ".txt");
            // The map holds one valid pair, an empty line and a line with no pair. Loading must
            // skip the last two without failing.
            File.WriteAllText(strMap, "4209 WKL\n\nnot a pair\n");
            Hi_RcCntBeam.SetPath(strMap);
            try
            {
                // two beams: each renames the group from the original description
                Hi_RcCntBeam rc = Hi_RcCntBeam.LoadRcCntBeam(0, 0);
                Assert.Equal("WKL1", rc.Name());
                Assert.Equal("WKL1(2)", rc.Name(false));
                Assert.Equal("WKL1(2)", rc.CntBeamByID(5).BeamSpanAt(0).FormatLabel(ENUM_RCBEAMLABEL.KBLBNAME));
                // beam 6's label holds no digit
                Assert.Equal("WKL(2)", rc.CntBeamByID(6).BeamSpanAt(0).FormatLabel(ENUM_RCBEAMLABEL.KBLBNAME));
            }
            finally
            {
                // SetPath is static, so it is reset in finally to keep the map from leaking into
                // other tests.
                Hi_RcCntBeam.SetPath(null);
            }
        }

        [Fact]
        public void BeamSpan_ReLoadKeepsOneSetOfSegments()
        {
            Open();
            Hi_BeamSpan span = BeamSpan(0);
            // After ReLoad the span must still hold exactly one segment, not the first load's
            // segments plus a second set.
            span.ReLoad();
            Assert.Single(span.BeamSegs());
        }

        [Fact]
        public void Rebar3D_ColumnSpanBeamSpanAndSlabLayers()
        {
            Open();
            Hi_ColSpan col = Hi_ColSpan.LoadColSpan(0, 10);
            // No 3D bars exist until Load3DRebar is called; before that the list is null.
            Assert.Null(col.Return3DRebar());
            col.Load3DRebar();
            List<Hi_3DRebar> bars = col.Return3DRebar();
            // Column 10 yields four bars: the main bars, two straight hoops and one arc hoop.
            Assert.Equal(4, bars.Count);
            Assert.Equal(25, bars[0].Dia());
            Assert.Equal("HRB400", bars[0].Grade());
            Assert.Equal("纵筋", bars[0].KindName());
            // each hoop keeps its own diameter within its kind
            Assert.Equal(new[] { 8, 10 }, new[] { bars[1].Dia(), bars[2].Dia() });
            Assert.Equal("HPB300", bars[1].Grade());
            Assert.Equal(2, bars[1].RebarPath().SegNum);
            // an arc hoop becomes a full circle round its centre
            Assert.Equal(2, bars[3].Kind());
            Assert.Equal(1, bars[3].RebarPath().SegNum);
            Assert.Equal(300, ((Mi_Arc)bars[3].RebarPath().GetSegCurve(0)).EndPointC.Z);

            Hi_BeamSpan beam = BeamSpan(0);
            beam.Load3DRebar();
            bars = beam.Return3DRebar();
            Assert.Equal(2, bars.Count);
            // The first beam bar's path ends at X 6000, the end of span 0.
            Assert.Equal(6000, bars[0].RebarPath().GetSegCurve(0).EndPoint2.X);
            Assert.Equal(9, bars[1].Kind());
            Assert.Equal("箍筋", bars[1].KindName());
            Assert.Equal(8, bars[1].Dia());

            // The slabs are built directly from their numbers, without a loader call. Slab 1 has
            // one top layer and two bottom layers; slab 2 has no top layer.
            Hi_Slab3DRebar slab = new Hi_Slab3DRebar(1);
            Assert.Equal(10, Assert.Single(slab.ReturnTopRebar()).Dia());
            bars = slab.ReturnBtnRebar();
            Assert.Equal(new[] { 8, 12 }, new[] { bars[0].Dia(), bars[1].Dia() });
            Assert.Equal(new[] { "HPB300", "HRB400" }, new[] { bars[0].Grade(), bars[1].Grade() });
            Assert.Empty(slab.ReturnJyRebar());
            Assert.Empty(new Hi_Slab3DRebar(2).ReturnTopRebar());
        }

        [Fact]
        public void CalcLabels_ColumnAndBeamRequiredAgainstProvided()
        {
            Open();
            Hi_ColSpan col = Hi_ColSpan.LoadColSpan(0, 10);
            Assert.Equal(1200, col.ReturnMainBarCalcArea(1));
            Assert.Equal(0.8, col.ReturnHoopBarCalcArea(1));
            Hi_ColActualRebar calc = Assert.Single(col.ReturnActualRebar(ENUM_DETAILCOLKIND.KASCCALCAS));
            // The required main area 1200 appears in the calc label as the string "1200" at
            // position 1.
            Assert.Equal(new object[] { 1, "1200" }, new object[] { calc.nPos, calc.strValue });
            Hi_ColActualRebar real = Assert.Single(col.ReturnActualRebar(ENUM_DETAILCOLKIND.KASCREALRSV));
            // The provided ratio label carries nExceet 1 for this sample.
            Assert.Equal(new object[] { 0, "0.5%", 1 }, new object[] { real.nPos, real.strValue, real.nExceet });
            Assert.Empty(col.ReturnActualRebar(ENUM_DETAILCOLKIND.KASCEMPTY));
            Assert.Empty(col.ReturnActualRebar(ENUM_DETAILCOLKIND.KASCSUM));

            Hi_BeamSpan beam = BeamSpan(0);
            Assert.Equal(800, beam.ReturnMbCalcArea(0, 1));
            Assert.Equal(0.5, beam.ReturnHbSDCalcArea(0));
            Assert.Equal(0.3, beam.ReturnHbMDCalcArea(0));
            List<Hi_BeamActualRebar> mb = beam.ReturnActualRebar(ENUM_DETAILBEAMAKIND.KASBASCALC);
            Assert.Equal(new[] { 0, 2 }, new[] { mb[0].nPos, mb[1].nPos });
            Assert.Equal(new object[] { "10", 1 }, new object[] { mb[1].strValue, mb[1].nColor });
            // The hoop calc label joins the two required areas from above, 0.5 and 0.3, as
            // "G0.5-0.3".
            Assert.Equal("G0.5-0.3", Assert.Single(beam.ReturnActualRebar(ENUM_DETAILBEAMAKIND.KASBASVCALC)).strValue);
            Assert.Empty(beam.ReturnActualRebar(ENUM_DETAILBEAMAKIND.KASBCRACK));
        }

        [Fact]
        public void LabelWrites_ShowAfterReLoadAndSave()
        {
            string strPath = Open();
            Hi_ColSpan col = Hi_ColSpan.LoadColSpan(0, 10);
            // SetMainBar returns 0 on success. The new value is hidden until ReLoad, which is why
            // the corner still reads 4C25 just below.
            Assert.Equal(0, col.SetMainBar(ENUM_RCCOLMBLABEL.KCMBCORNER, "4C28"));
            Assert.Equal(0, col.SetHoopBar(ENUM_RCCOLHBLABEL.kchbY, "A10@100/200"));
            Assert.Equal("4C25", col.MainBarCorner());
            col.ReLoad();
            Assert.Equal(new[] { "4C28", "A10@100/200" }, new[] { col.MainBarCorner(), col.HoopBarH() });

            Hi_BeamSpan beam = BeamSpan(1);
            Assert.Equal(0, beam.SetLabelInplace(ENUM_RCBEAMLABEL.KBLBHOOP, "A10@100(2)"));
            Hi_RcCntBeam rc = Hi_RcCntBeam.LoadRcCntBeam(0, 0);
            // another floor's beams are loaded before the write: it still goes to this group
            Assert.True(Hi_LoadYJKFile.LoadBeamCst(1));
            Assert.Equal(0, rc.SetMass(ENUM_RCBEAMLABEL.KBLBMB_B, "3C25"));
            rc.ReLoad();
            Assert.Equal("3C25", rc.LabelMass(ENUM_RCBEAMLABEL.KBLBMB_B));

            // Both saves write to the temp copy. Reloading it with LoadPrjData then proves the
            // labels were persisted, not just cached.
            Assert.Equal(0, Hi_SaveCstData.SaveRcColData());
            Assert.Equal(0, Hi_SaveCstData.SaveRcBeamsData(0));
            Assert.True(Hi_LoadYJKFile.LoadPrjData(strPath, true));
            Assert.Equal("4C28", Hi_ColSpan.LoadColSpan(0, 10).MainBarCorner());
            // FormatLabelModify returns the label written in place earlier.
            Assert.Equal("A10@100(2)", BeamSpan(1).FormatLabelModify(ENUM_RCBEAMLABEL.KBLBHOOP));
            Assert.Equal("3C25", Hi_RcCntBeam.LoadRcCntBeam(0, 0).LabelMass(ENUM_RCBEAMLABEL.KBLBMB_B));
        }

        [Fact]
        public void Audits_ReturnTheFindingsOfEachCheck()
        {
            Open();
            // The audit wraps a loaded span, and each check method returns a list of findings that
            // is empty when nothing is found.
            Hi_AudiColumnInfo col = new Hi_AudiColumnInfo(Hi_ColSpan.LoadColSpan(0, 10));
            Hi_AudiInfo info = Assert.Single(col.AudiColHoopDia());
            Assert.Equal(new[] { "hoop too thin", "B", "C1" }, new[] { info.ReasonDetail, info.ReasonLevel, info.ReasonCode });
            Assert.Empty(col.AudiColMainRbDia());
            Hi_AudiBeamInfo beam = new Hi_AudiBeamInfo(BeamSpan(0));
            // line breaks are stripped from the code
            Assert.Equal("A1", Assert.Single(beam.AudiBeamHoopDia()).ReasonCode);
            Assert.Empty(beam.AudiBeamSR());
            // The second beam span gives no hoop-diameter finding, unlike span 0.
            Assert.Empty(new Hi_AudiBeamInfo(BeamSpan(1)).AudiBeamHoopDia());
        }
    }
}
