using System;
using System.IO;
using RevitAssist;
using RevitData;
using Xunit;

namespace RevitData.Tests
{
    /// <summary>
    /// J1-J4: the ETABS, SAP2000, Midas and JSON readers on the example samples.
    /// </summary>
    public class TextModelTests
    {
        private static string Sample(string name)
        {
            return Path.Combine(AppContext.BaseDirectory, "samples", name);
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
            Assert.Null(sap.FrameassignAt(1));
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
            Assert.Equal(600, midas.SectionBy(1).SizeList[0], 6);
            Assert.Equal(0.12, midas.ThickBy(1).Thick);
        }

        [Fact]
        public void JsonFileIsReadAsTree()
        {
            Hi_JsonData root = new Hi_JsonPublic(Sample("demo.json")).ReturnDataValue();

            Assert.Equal(3, root.subDatas.Count);
            Assert.Equal("Demo", root.subDatas[0].subDatas[0].Value.Value);
            Hi_JsonData floor = root.subDatas[1].subDatas[0].subDatas[0];
            Assert.Equal("JObject", floor.Type);
            Assert.Equal(1, floor.subDatas[0].Value.ValueAsInt());
            Assert.Equal("", root.subDatas[2].subDatas[0].subDatas[1].Value.Value);
        }
    }
}
