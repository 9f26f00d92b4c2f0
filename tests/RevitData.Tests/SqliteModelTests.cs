using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using RevitGeo;
using RevitTool;
using Xunit;

namespace RevitData.Tests
{
    /// <summary>
    /// SQLite 读取类 (J5-J12), 模型库写读 (J13), 轴网生成 (J14)
    /// </summary>
    [Collection("HostStore")]
    public class SqliteModelTests
    {
        /// <summary>新建临时工程文件夹, 返回其中的工程文件路径</summary>
        private static string NewProject()
        {
            string strDir = Path.Combine(Path.GetTempPath(), "sqlite_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strDir);
            return Path.Combine(strDir, "test.yjk");
        }

        /// <summary>在工程文件夹中按 data/sqlite/name.sql 建库</summary>
        private static string MakeDb(string strPrj, EN_FILETYPE type, string strName)
        {
            string strFile = Hi_TFilePath.ReturnFilePath(strPrj, type);
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + strFile))
            {
                conn.Open();
                SQLiteCommand comm = conn.CreateCommand();
                comm.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "sqlite", strName + ".sql"));
                comm.ExecuteNonQuery();
            }
            return strFile;
        }

        [Fact]
        public void AxisSystemSplitsCrossingLinesAndGivesArcCentre()
        {
            Hi_CreateAxisSystem axis = new Hi_CreateAxisSystem(1);
            axis.AddCurve(new Mi_Line(new Mi_XYZ(6000, 0, 0), new Mi_XYZ(0, 0, 0)));
            axis.AddCurve(new Mi_Line(new Mi_XYZ(3000, -3000, 0), new Mi_XYZ(3000, 3000, 0)));
            axis.CreateAxisData();
            Assert.Equal(5, axis.JointNum());
            Assert.Equal(2, axis.AxisNum());
            Assert.Equal(4, axis.GridNum());
            Assert.Contains(axis.GetJoint(), j => j.X == 3000 && j.Y == 0);
            foreach (Mdl_Grid gd in axis.GetGrid())
            {
                Mdl_Joint j1 = axis.GetJoint().Find(j => j.ID == gd.Jt1ID);
                Mdl_Joint j2 = axis.GetJoint().Find(j => j.ID == gd.Jt2ID);
                Assert.True(j1.X < j2.X || (j1.X == j2.X && j1.Y < j2.Y));
            }

            axis = new Hi_CreateAxisSystem(1);
            axis.AddCurve(new Mi_Arc(new Mi_XYZ(1000, 0, 0), new Mi_XYZ(0, 1000, 0), new Mi_XYZ(0, 0, 0)));
            axis.AddCurve(new Mi_Line(new Mi_XYZ(0, 0, 0), new Mi_XYZ(2000, 2000, 0)));
            List<Mi_Curve> cvs = new List<Mi_Curve>();
            List<Mi_XYZ> pts = new List<Mi_XYZ>();
            axis.GetCurvePt(ref cvs, ref pts);
            Mdl_Axis arcAxis = axis.GetAxis().Find(a => a.Jt1ID < 0);
            Mdl_Joint ctr = axis.GetJoint().Find(j => j.ID == -arcAxis.Jt1ID);
            Assert.Equal(0, ctr.X);
            Assert.Equal(0, ctr.Y);
            Assert.Equal(5, pts.Count);
            Assert.Equal(2, cvs.Count(c => c.IsArc));
            Mi_Arc half = (Mi_Arc)cvs.First(c => c.IsArc);
            Assert.Equal(1000, half.Radius, 3);
            Assert.Equal(1000 * Math.PI / 4, half.Length(), 3);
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
            pd.m_Joint.AddRange(axis.GetJoint());
            pd.m_Axis.AddRange(axis.GetAxis());
            pd.m_Grid.AddRange(axis.GetGrid());
            pd.m_BeamSect.Add(new Mdl_Sect { ID = 3, No = 1, Name = "B300", Mat = 6, Kind = 1, ShapeVal = "1,300,600" });
            pd.m_BeamSeg.Add(new Mdl_BeamSeg { ID = 4, No = 1, StdFlrID = 1, SectID = 3, GridID = axis.GetGrid()[0].ID, Ecc = 50, Rotation = 1.5f });
            pd.m_Slab.Add(new Mdl_Slab { ID = 6, No = 1, StdFlrID = 1, VertexX = "0,6000", Thickness = 120, xc = 1500, yc = 1200 });
            Mdl_StairDef stair = new Mdl_StairDef { ID = 8, No = 1, Col71 = 71 };
            pd.m_StairDef.Add(stair);
            pd.m_LoadSeg.Add(new Mdl_LoadSeg { ID = 9, No = 1, SectID = 2, strParas1 = "5", stdFlrID = 1 });

            new Hi_DbModelWtInfo().CreateDatabaseInfo(Hi_TFilePath.ReturnFilePath(strPrj, EN_FILETYPE.FIL_CST), pd);
            Hi_DbModelReadInfo rd = new Hi_DbModelReadInfo();
            rd.OpenDataBase(strPrj);
            rd.ReadDataBase();
            rd.CloseDataBase();
            Hi_DbModelData md = rd.ReturnDtlModel();
            Assert.Same(md, rd.ReturnData());

            Assert.Equal(1.5, md.m_StdFlrPara.Single().dParas);
            Assert.Equal(2, md.m_StdFlrPara.Single().nKind);
            Mdl_Floor flr = md.m_Floor.Single();
            Assert.Equal((10, 1, "F1", 1, 0.5f, 3000f), (flr.ID, flr.No, flr.Name, flr.StdFlrID, flr.LevelB, flr.Height));
            Assert.Equal(axis.GetJoint().Select(j => (j.ID, j.X, j.Y)), md.m_Joint.Select(j => (j.ID, j.X, j.Y)));
            Assert.Equal(axis.GetGrid().Select(g => (g.ID, g.Jt1ID, g.Jt2ID, g.AxisID)), md.m_Grid.Select(g => (g.ID, g.Jt1ID, g.Jt2ID, g.AxisID)));
            Assert.Equal("", md.m_Axis.Single().Name);
            Assert.Equal("1,300,600", md.m_BeamSect.Single().ShapeVal);
            Assert.Equal((50, 1.5f), (md.m_BeamSeg.Single().Ecc, md.m_BeamSeg.Single().Rotation));
            Assert.Equal(("0,6000", 120, 1500f, ""), (md.m_Slab.Single().VertexX, md.m_Slab.Single().Thickness, md.m_Slab.Single().xc, md.m_Slab.Single().VertexY));
            Assert.Equal(71, md.m_StairDef.Single().Col71);
            Assert.Equal(("5", 1), (md.m_LoadSeg.Single().strParas1, md.m_LoadSeg.Single().stdFlrID));
            Assert.Equal(new[] { "20150901", "20120101", "3" }, md.m_ProjectPara.Where(p => p.ID != 4).OrderBy(p => p.ID).Select(p => p.ParaVal));
        }
    }
}
