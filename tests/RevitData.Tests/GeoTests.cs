/*
 * Checks RevitGeo's arc, line, area, offset and angle rules and RevitTool's project-file path
 * lookup with small worked coordinates.
 */
using System;
using System.Collections.Generic;
using RevitGeo;
using RevitTool;
using Xunit;

namespace RevitData.Tests
{
    /// <summary>
    /// 几何规则 (RevitGeo) 与工程文件路径 (RevitTool)
    /// </summary>
    public class GeoTests
    {
        /// <summary>
        /// Each coordinate is compared to 6 decimal places, because the values come from
        /// trigonometry and square roots.
        /// </summary>
        private static void AssertPt(double x, double y, double z, Mi_XYZ p)
        {
            Assert.Equal(x, p.X, 6);
            Assert.Equal(y, p.Y, 6);
            Assert.Equal(z, p.Z, 6);
        }

        [Fact]
        public void ArcIsAnticlockwiseAboutCentreAndLinePointAtExtends()
        {
            // The arc runs anticlockwise from (-1000, 0) to (1000, 0) about the origin, so its
            // midpoint (parameter 0.5) is (0, -1000) and its length is 1000π.
            Mi_Arc arc = new Mi_Arc(new Mi_XYZ(-1000, 0, 0), new Mi_XYZ(1000, 0, 0), new Mi_XYZ(0, 0, 0));
            Assert.Equal(1000.0, arc.Radius, 6);
            AssertPt(0, -1000, 0, arc.PointAt3D(0.5));
            Assert.Equal(1000 * Math.PI, arc.Length(), 6);
            Mi_XYZ p = new Mi_XYZ(500, 0, 0);
            // When the start point equals the end point, the arc is a full circle: 2π × 500.
            Assert.Equal(2 * Math.PI * 500, new Mi_Arc(p, p, new Mi_XYZ(0, 0, 0)).Length(), 6);

            Mi_Line line = new Mi_Line(new Mi_XYZ(0, 0, 0), new Mi_XYZ(1000, 0, 200));
            // Parameters outside 0..1 extend the line: -0.1 × (1000, 0, 200) gives (-100, 0, -20)
            // and 1.05 gives (1050, 0, 210).
            AssertPt(-100, 0, -20, line.PointAt(-0.1, 0));
            AssertPt(1050, 0, 210, line.PointAt(1.05, 0));
        }

        [Fact]
        public void IsParallelToGivesOffsetThatOffsetByLands()
        {
            Mi_Line line = new Mi_Line(new Mi_XYZ(0, 0), new Mi_XYZ(10, 0));
            Mi_Line back = new Mi_Line(new Mi_XYZ(10, 5), new Mi_XYZ(0, 5));
            double dDev = 0;
            Assert.True(line.IsParallelTo(back, Mi_Devi.ModelDefault(), ref dDev));
            Mi_Curve moved = back.OffsetBy(-dDev);
            Assert.Equal(0.0, moved.EndPoint1.Y, 6);
            Assert.Equal(0.0, moved.EndPoint2.Y, 6);
            // OffsetBy returns a new curve and leaves back at y 5.
            Assert.Equal(5.0, back.EndPoint1.Y);
            // A line that rises 1 over a length of 10 is not parallel under Mi_Devi(1, 0.01).
            Assert.False(line.IsParallelTo(new Mi_Line(new Mi_XYZ(0, 0), new Mi_XYZ(10, 1)), new Mi_Devi(1, 0.01)));

            Mi_Arc arc = new Mi_Arc(new Mi_XYZ(1000, 0), new Mi_XYZ(0, 1000), new Mi_XYZ(0, 0));
            Mi_Arc wide = new Mi_Arc(new Mi_XYZ(1200, 0), new Mi_XYZ(0, 1200), new Mi_XYZ(0, 0));
            // Concentric arcs of radius 1000 and 1200 count as parallel under Mi_Devi(50), and
            // offsetting the wide arc by dDev gives radius 1000.
            Assert.True(arc.IsParallelTo(wide, new Mi_Devi(50), ref dDev));
            Assert.Equal(1000.0, ((Mi_Arc)wide.OffsetBy(dDev)).Radius, 6);
            // A line and an arc are never parallel in either order.
            Assert.False(arc.IsParallelTo(line, new Mi_Devi(50)));
            Assert.False(line.IsParallelTo(arc, new Mi_Devi(50)));
        }

        [Fact]
        public void IsOverlapToGivesEndsOfSharedStretch()
        {
            Mi_Line line = new Mi_Line(new Mi_XYZ(0, 0), new Mi_XYZ(1000, 0));
            Mi_XYZ p1 = new Mi_XYZ(), p2 = new Mi_XYZ();
            Mi_Devi devi = Mi_Devi.ModelDefault();
            // The other line runs backwards (1500 to 600), and the shared stretch still comes back
            // as 600 then 1000.
            Assert.True(line.IsOverlapTo(new Mi_Line(new Mi_XYZ(1500, 0), new Mi_XYZ(600, 0)), devi, ref p1, ref p2));
            AssertPt(600, 0, 0, p1);
            AssertPt(1000, 0, 0, p2);
            // Lines that are separate along the axis, or parallel but 10 apart, share no stretch.
            Assert.False(line.IsOverlapTo(new Mi_Line(new Mi_XYZ(1100, 0), new Mi_XYZ(1500, 0)), devi, ref p1, ref p2));
            Assert.False(line.IsOverlapTo(new Mi_Line(new Mi_XYZ(0, 10), new Mi_XYZ(1000, 10)), devi, ref p1, ref p2));

            // 第一象限弧与从 45° 到 135° 的弧共有 45°..90°
            Mi_XYZ c = new Mi_XYZ(0, 0);
            Mi_Arc arc = new Mi_Arc(new Mi_XYZ(1000, 0), new Mi_XYZ(0, 1000), c);
            // r = 1000/√2 ≈ 707.1, so (r, r) lies on the circle of radius 1000 at 45°; the shared
            // stretch runs from there to the first arc's end at 90°.
            double r = 1000 / Math.Sqrt(2);
            Assert.True(arc.IsOverlapTo(new Mi_Arc(new Mi_XYZ(r, r), new Mi_XYZ(-r, r), c), devi, ref p1, ref p2));
            AssertPt(r, r, 0, p1);
            AssertPt(0, 1000, 0, p2);
        }

        [Fact]
        public void AreaPtInCountsInsideAndTolerance()
        {
            // The edges are listed with mixed directions, and the area is built from them as
            // given.
            List<Mi_Curve> square = new List<Mi_Curve>
            {
                new Mi_Line(new Mi_XYZ(0, 0), new Mi_XYZ(1000, 0)),
                new Mi_Line(new Mi_XYZ(1000, 1000), new Mi_XYZ(1000, 0)),
                new Mi_Line(new Mi_XYZ(1000, 1000), new Mi_XYZ(0, 1000)),
                new Mi_Line(new Mi_XYZ(0, 1000), new Mi_XYZ(0, 0)),
            };
            Mi_Area area = new Mi_Area(square);
            Assert.True(area.PtIn(new Mi_XYZ(500, 500), 50));
            // x 1040 is 40 outside the edge at 1000, within the tolerance of 50, so it counts as
            // inside; x 1060 does not.
            Assert.True(area.PtIn(new Mi_XYZ(1040, 500), 50));
            Assert.False(area.PtIn(new Mi_XYZ(1060, 500), 50));
            // An area with no curves contains no point.
            Assert.False(new Mi_Area(new List<Mi_Curve>()).PtIn(new Mi_XYZ(0, 0), 50));

            // 两个半圆组成的整圆
            Mi_XYZ a = new Mi_XYZ(-1000, 0), b = new Mi_XYZ(1000, 0), c = new Mi_XYZ(0, 0);
            // Two half arcs, (-1000, 0) to (1000, 0) and back, close a circle of radius 1000: (0,
            // 900) is inside, while (800, 800), about 1131 from the centre, is outside.
            Mi_Area circle = new Mi_Area(new List<Mi_Curve> { new Mi_Arc(a, b, c), new Mi_Arc(b, a, c) });
            Assert.True(circle.PtIn(new Mi_XYZ(0, 900), 50));
            Assert.False(circle.PtIn(new Mi_XYZ(800, 800), 50));
        }

        [Fact]
        public void EccAndEccValueWorkInRotatedFrameAndUniAngleNormalises()
        {
            Mi_XYZ o = new Mi_XYZ(0, 0, 0);
            // The offset is applied in a frame turned by π/2, so 10 along its x axis gives (0,
            // 10); Ecc returns a new point and o stays at the origin.
            AssertPt(0, 10, 0, o.Ecc(10, 0, Math.PI / 2));
            AssertPt(0, 0, 0, o);
            int dx = 0, dy = 0;
            new Mi_XYZ(10, 10).EccValue(o, 0, ref dx, ref dy);
            Assert.Equal((10, 10), (dx, dy));
            // With the frame turned by π/2, the point (0, 10) reads as dx 10, dy 0.
            new Mi_XYZ(0, 10).EccValue(o, Math.PI / 2, ref dx, ref dy);
            Assert.Equal((10, 0), (dx, dy));

            // UniAngle1 changes the angle in place by whole turns: 3π becomes π (180°) and -π/2
            // becomes 1.5π.
            Mi_Angle ang = 3 * Math.PI;
            ang.UniAngle1();
            Assert.Equal(Math.PI, ang, 9);
            Assert.Equal(180.0, ang.ToDeg(), 9);
            ang = -Math.PI / 2;
            ang.UniAngle1();
            Assert.Equal(1.5 * Math.PI, ang, 9);
        }

        [Fact]
        public void ReturnFilePathTakesProjectFolderForBothSeparators()
        {
            // For FIL_CST, the file name in the path is replaced by model.db, whichever separator
            // the path uses.
            Assert.Equal(@"C:\prj\model.db", Hi_TFilePath.ReturnFilePath(@"C:\prj\a.json", EN_FILETYPE.FIL_CST));
            Assert.Equal("/home/u/prj/model.db", Hi_TFilePath.ReturnFilePath("/home/u/prj/a.json", EN_FILETYPE.FIL_CST));
            // YJK_NAME_YDB and FIL_SYJ give the same path for the same project file.
            Assert.Equal(Hi_TFilePath.ReturnFilePath("/p/a.json", EN_FILETYPE.YJK_NAME_YDB),
                Hi_TFilePath.ReturnFilePath("/p/a.json", EN_FILETYPE.FIL_SYJ));
        }
    }
}
