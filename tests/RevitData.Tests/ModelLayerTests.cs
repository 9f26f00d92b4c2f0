/*
 * Tests that read a host project from data/model/project.json into a process-wide store and query
 * it through Hi_BuildProject and Hi_BuildFloor. Hi_BuildProject.BdrProjectInfo loads or reuses the
 * project for a path, and Hi_BuildFloor.BdrFloorInfo then reads floors from whatever project was
 * loaded last, so a floor is only meaningful after a project call. The "HostStore" collection
 * keeps these tests from running alongside others that use the same store. One test works on a
 * temporary copy to show when the cache is reused and when the file is read again.
 */
using System;
using System.IO;
using RevitData;
using RevitGeo;
using Xunit;

namespace RevitData.Tests
{
    /// <summary>
    /// The model layer: a host project read as a model, members matched by geometry and the
    /// project-open cache, on data/model/project.json.
    /// </summary>
    [Collection("HostStore")]
    public class ModelLayerTests
    {
        /// <summary>
        /// Resolved under the test output directory, so the data file has to be copied there with
        /// the build.
        /// </summary>
        private static readonly string m_strPath = Path.Combine(AppContext.BaseDirectory, "data", "model", "project.json");

        private static Hi_BuildProject LoadProject()
        {
            // Passing true forces a fresh read even if this path is already cached, so an earlier
            // test's temporary project cannot leak in.
            Hi_BuildProject proj = Hi_BuildProject.BdrProjectInfo(m_strPath, true);
            proj.LoadFloorInfoAll();
            return proj;
        }

        [Fact]
        public void BdrProjectInfo_ReadsSectionsFloorsAndMembers()
        {
            Hi_BuildProject proj = LoadProject();

            Assert.Equal("Demo", proj.ProjectName());
            Assert.Equal(2, proj.FloorNum());
            Hi_BarSection sec = proj.FindBeamSectByID(1);
            // Section kind and sizes compare as ints, while the name is the separate string
            // "300X600".
            Assert.Equal(new[] { 1, 300, 600 }, new[] { sec.SecKind, sec.B, sec.H });
            Assert.Equal("300X600", sec.Name);
            Assert.Equal(1, proj.WallHoleDefNum());
            Assert.Equal(2100, proj.FindWallHoleDefByID(1).H);
            Assert.Equal(600, proj.FindSlabHoleDefByID(1).B);

            Hi_Floor f2 = proj.FindBuildFloorByIdx(1).FloorInfo();
            // The int literals widen to double, so this compares the floor's index and both levels
            // as doubles; the floor at index 1 spans 3000 to 6300 and has no beams.
            Assert.Equal(new[] { 1.0, 3000, 6300 }, new[] { f2.Idx, f2.LevelBottom, f2.LevelTop });
            Assert.Equal(0, proj.FindBuildFloorByIdx(1).BeamSegNum());

            Hi_BuildFloor flr = proj.FindBuildFloorByID(101);
            // Floors and members are looked up by their IDs here (floor 101, beam 11), not by
            // position.
            Hi_BeamSeg beam = flr.FindBeamSegByID(11);
            Assert.Equal(1, beam.SectionID);
            Assert.Equal(6000, beam.Curve.EndPoint2.X);
            Assert.Equal(3000, beam.Curve.EndPoint2.Z);
            Assert.Equal(-300, beam.Hiddf2);
            Assert.Equal("C30", beam.GradeConcrete());
            Assert.Equal(2.5f, beam.ForceDead()[1]);
            Assert.Equal(600f, beam.AsTop()[2]);
            Assert.Equal(101, flr.FindColumnSegByID(21).FlrID);

            Hi_SlabSeg slab = flr.FindSlabSegByID(51);
            Assert.Equal(120, slab.Thickness);
            Assert.Equal(4, slab.BoundaryPlan.SegNum);
            Assert.Equal(new[] { 10.0, 0, 0, 0 }, slab.SlabEdgeEccs);
            Assert.Equal(2, slab.SlabHoleBoundary.Count);

            Hi_WallSeg wall = flr.FindWallSegByID(41);
            Assert.Equal(200, wall.Thickness);
            Assert.True(wall.HasHole);
            Assert.Equal(1900, wall.HoleXRight);
        }

        [Fact]
        public void FindByGeo_MatchesMembersWithinTolerance()
        {
            // Only the side effect matters: the project lands in the store, and BdrFloorInfo(0)
            // reads its first floor from there.
            Hi_BuildProject.BdrProjectInfo(m_strPath, true);
            Hi_BuildFloor flr = Hi_BuildFloor.BdrFloorInfo(0);

            // The beam sits at the floor top plus the mean of its height differences: 3000 - 200.
            Mi_Line onBeam = new Mi_Line(new Mi_XYZ(6000, 0, 2800), new Mi_XYZ(0, 0, 2800));
            // The probe runs from 6000 back to 0, against the beam's own 0 to 6000, so matching
            // does not depend on direction.
            Assert.Equal(11, flr.FindBeamByGeo(onBeam, 50).ID);
            Mi_Line besideBeam = new Mi_Line(new Mi_XYZ(0, 100, 2800), new Mi_XYZ(6000, 100, 2800));
            // Offset 100 in Y is outside a tolerance of 50, so the single finder returns null;
            // with 150 the plural finder returns exactly this one beam.
            Assert.Null(flr.FindBeamByGeo(besideBeam, 50));
            Assert.Single(flr.FindBeamsByGeo(besideBeam, 150));

            Mi_Line colLine = new Mi_Line(new Mi_XYZ(0, 0, 0), new Mi_XYZ(0, 0, 3000));
            Assert.Equal(21, flr.FindColumnByGeo(colLine, 10).ID);
            Mi_Line braceLine = new Mi_Line(new Mi_XYZ(6000, 0, 0), new Mi_XYZ(6000, 6000, 3000));
            Assert.Equal(31, flr.FindBraceByGeo(braceLine, 10).ID);
            Mi_Line wallLine = new Mi_Line(new Mi_XYZ(0, 6000, 0), new Mi_XYZ(6000, 6000, 0));
            Assert.Equal(41, flr.FindWallByGeo(wallLine, 10).ID);
            Assert.Single(flr.FindWallsByGeo(wallLine, 10));
        }

        [Fact]
        public void LoadPrjData_ReloadsOnlyForNewPathForceOrClear()
        {
            // A fresh GUID name keeps this copy apart from the shared data file and from other
            // runs.
            string strTmp = Path.Combine(Path.GetTempPath(), "model_" + Guid.NewGuid().ToString("N") + ".json");
            string strText = File.ReadAllText(m_strPath);
            try
            {
                File.WriteAllText(strTmp, strText);
                Assert.Equal("Demo", Hi_BuildProject.BdrProjectInfo(strTmp).ProjectName());

                File.WriteAllText(strTmp, strText.Replace("\"Demo\"", "\"Changed\""));
                // Same path without force: the cached project is returned and the changed name on
                // disk is ignored.
                Assert.Equal("Demo", Hi_BuildProject.BdrProjectInfo(strTmp).ProjectName());
                Assert.Equal("Changed", Hi_BuildProject.BdrProjectInfo(strTmp, true).ProjectName());

                File.WriteAllText(strTmp, strText.Replace("\"Demo\"", "\"Cleared\""));
                // Clearing the cache makes LoadPrjData read the file again and report true, after
                // which a plain BdrProjectInfo call sees the new name.
                Hi_LoadYJKFile.ClearPrjData();
                Assert.True(Hi_LoadYJKFile.LoadPrjData(strTmp));
                Assert.Equal("Cleared", Hi_BuildProject.BdrProjectInfo(strTmp).ProjectName());
            }
            finally
            {
                // Releases the loaded project before the temporary file is removed.
                Hi_LoadYJKFile.CloseYJKFile();
                File.Delete(strTmp);
            }
        }

        [Fact]
        public void SteelSection_KeepsItsOwnName()
        {
            // Kind 26 takes its name from the host; the brace section read last must not rename it.
            Hi_BuildProject proj = Hi_BuildProject.BdrProjectInfo(m_strPath, true);
            Assert.Equal("HN300x150", proj.FindBeamSectByID(2).Name);
            Assert.Equal("L75x6", proj.FindBraceSectByID(1).Name);
        }

        [Fact]
        public void MissingProjectFile_GivesEmptyProject()
        {
            string strMissing = Path.Combine(AppContext.BaseDirectory, "data", "model", "missing.json");
            // A missing file makes LoadPrjData return false even when forced; BdrProjectInfo still
            // returns a project, with no floors and no sections, instead of throwing.
            Assert.False(Hi_LoadYJKFile.LoadPrjData(strMissing, true));
            Hi_BuildProject proj = Hi_BuildProject.BdrProjectInfo(strMissing);
            Assert.Equal(0, proj.FloorNum());
            Assert.Equal(0, proj.BeamSectNum());
        }

        [Fact]
        public void UnknownFloor_GivesEmptyFloorOrNoMatch()
        {
            Hi_BuildProject proj = LoadProject();
            // An index past the two floors gives an empty floor with ID 0 and no beams, whereas an
            // unknown floor ID gives null.
            Hi_BuildFloor flr = Hi_BuildFloor.BdrFloorInfo(5);
            Assert.Equal(0, flr.FloorInfo().ID);
            Assert.Equal(0, flr.BeamSegNum());
            Assert.Null(proj.FindBuildFloorByID(999));
        }
    }
}
