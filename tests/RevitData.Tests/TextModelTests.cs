/*
 * Tests that each text reader (ETABS .e2k, SAP2000 .s2k, Midas .mgt and JSON) parses its sample
 * from the samples folder in the test output. Each test reads a sample, checks looked-up values,
 * then confirms the file handle was released. The ETABS and SAP2000 files are read a second time
 * under a decimal-comma culture to show that number parsing does not follow the current culture.
 * The Midas test also writes a small file with short rows.
 */
using System;
using System.Globalization;
using System.IO;
using RevitAssist;
using RevitData;
using Xunit;

namespace RevitData.Tests
{
    /// <summary>
    /// The ETABS, SAP2000, Midas and JSON readers on the example samples.
    /// </summary>
    public class TextModelTests
    {
        private static string Sample(string name)
        {
            return Path.Combine(AppContext.BaseDirectory, "samples", name);
        }

        // A reader left open keeps its lock, so the file can't be opened unshared.
        private static void AssertClosed(string path)
        {
            // FileShare.None fails with an IOException if any handle on the file is still open, so
            // getting here proves the reader closed it.
            new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.None).Dispose();
        }

        private static void InCommaCulture(Action read)
        {
            CultureInfo old = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            // The finally restores the culture even when the read throws, so other tests are not
            // run under de-DE.
            try { read(); } finally { CultureInfo.CurrentCulture = old; }
        }

        [Fact]
        public void EtabsModelIsRead()
        {
            Hi_EDEtabsRead etabs = new Hi_EDEtabsRead();
            etabs.ReadEtabsData(Sample("demo.e2k"));

            Assert.Equal(3, etabs.StoryNum());
            Assert.Equal(3.6, etabs.StoryBy("Story1").HEIGHT);
            Assert.Equal("Story2", etabs.StoryBy("Story1").SIMILARTO);
            Assert.Equal(0.5, etabs.FramesectionBy("C500").D);
            Assert.Equal(0.12, etabs.SlabpropertieBy("S120").SLABTHICKNESS);
            Assert.Equal(1.5, etabs.PointcoordinateBy("4").ECCZ);
            Assert.Equal("2", etabs.LineconnectivitieBy("B1").POINT2);
            Assert.Equal(new[] { "1", "2", "3", "4" }, etabs.AreaconnectivitieBy("F1").POINTS);
            Assert.Equal(90, etabs.LineassignAt(0).ANG);
            Assert.Equal("Yes", etabs.AreaAssignAt(0).ISOPENING);
            AssertClosed(Sample("demo.e2k"));

            etabs = new Hi_EDEtabsRead();
            // A fresh reader under de-DE has to give the same 3.6 and 1.5; a culture-bound parse
            // would misread the decimal points.
            InCommaCulture(() => etabs.ReadEtabsData(Sample("demo.e2k")));
            Assert.Equal(3.6, etabs.StoryBy("Story1").HEIGHT);
            Assert.Equal(1.5, etabs.PointcoordinateBy("4").ECCZ);
        }

        [Fact]
        public void SapModelIsRead()
        {
            Hi_EDSapRead sap = new Hi_EDSapRead();
            sap.ReadSapData(Sample("demo.s2k"));

            Assert.Equal(6, sap.JointcoordBy("3").Y);
            Assert.Equal(new[] { "1", "2", "3", "4" }, sap.AreaconnectivityBy("1").JOINTS);
            Assert.Equal(0.6, sap.FramesectionBy("B300X600").T3);
            Assert.Equal(0.8, sap.FramesectionBy("SD1").T3);
            Assert.Equal(0.12, sap.AreasectionBy("S120").THICKNESS);
            Assert.Equal(30, sap.FrameassignBy("1").ANG);
            Assert.Equal("S120", sap.AreaassignmentBy("1").SECTION);
            // Position 1 gives null rather than throwing.
            Assert.Null(sap.FrameassignAt(1));
            AssertClosed(Sample("demo.s2k"));

            sap = new Hi_EDSapRead();
            InCommaCulture(() => sap.ReadSapData(Sample("demo.s2k")));
            Assert.Equal(0.6, sap.FramesectionBy("B300X600").T3);
        }

        [Fact]
        public void MidasModelIsReadPastCommentRows()
        {
            Hi_EDMidasRead midas = new Hi_EDMidasRead();
            midas.ReadMidasData(Sample("demo.mgt"));

            Assert.Equal(5, midas.NodeNum());
            Assert.Equal(3, midas.NodeBy(5).Z);
            Assert.Equal(new[] { 1, 5 }, midas.ElementBy(2).ptList);
            Assert.Equal(90, midas.ElementBy(2).angle);
            Assert.Equal(new[] { 1, 2, 3, 4 }, midas.ElementBy(3).ptList);
            Assert.Equal(new[] { 1, 2, 3 }, midas.ElementBy(4).ptList);
            Assert.Equal("SB", midas.SectionBy(1).Type);
            // Section sizes are scaled by 1000, so the first size reads back as 600 to six places.
            Assert.Equal(600, midas.SectionBy(1).SizeList[0], 6);
            Assert.Equal(0.12, midas.ThickBy(1).Thick);
            AssertClosed(Sample("demo.mgt"));

            // A beam row without its angle column, and a general section's size line ending in a comma.
            string path = Path.Combine(Path.GetTempPath(), "short_rows.mgt");
            // The beam row stops after its two node numbers with no angle column, and the size
            // line ends in a trailing comma.
            File.WriteAllText(path, "*ELEMENT\n 1, BEAM, 1, 1, 1, 2\n*SECT-GENERAL\n SECT=2, GEN, G1, CC, 0, 0, 0, 0, 0, 0, YES, NO, GEN\n 0.4, 0.2,\n");
            midas = new Hi_EDMidasRead();
            midas.ReadMidasData(path);
            // The short row still yields its two nodes.
            Assert.Equal(new[] { 1, 2 }, midas.ElementBy(1).ptList);
            // 0.4 and 0.2 become 400 and 200, and the trailing comma adds no third size.
            Assert.Equal(new[] { 400.0, 200.0 }, midas.SectionBy(2).SizeList);
        }

        [Fact]
        public void JsonFileIsReadAsTree()
        {
            // The whole file is read into a tree of Hi_JsonData nodes reached through subDatas.
            Hi_JsonData root = new Hi_JsonPublic(Sample("demo.json")).ReturnDataValue();

            Assert.Equal(3, root.subDatas.Count);
            Assert.Equal("Demo", root.subDatas[0].subDatas[0].Value.Value);
            Hi_JsonData floor = root.subDatas[1].subDatas[0].subDatas[0];
            // Type holds the node kind as the string "JObject".
            Assert.Equal("JObject", floor.Type);
            Assert.Equal(1, floor.subDatas[0].Value.ValueAsInt());
            // An empty JSON string comes back as "", not null.
            Assert.Equal("", root.subDatas[2].subDatas[0].subDatas[1].Value.Value);
            AssertClosed(Sample("demo.json"));
        }
    }
}
