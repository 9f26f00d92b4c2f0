/*
 * Checks how reinforcement label texts are parsed into bar objects: main bars split into groups,
 * hoops with dense and mid zones, distributed bars, and single bar specs. The tests pin the grade
 * each leading letter gives: A is HPB300, B is HRB335, C is HRB400 and D is HRB500. Malformed text
 * is not rejected by exception; the parser sets IsExceed to 1 and leaves no bars.
 */
using System;
using RevitData;
using Xunit;

namespace RevitData.Tests
{
    /// <summary>bar texts</summary>
    public class DetailingBarTextTests
    {
        [Fact]
        public void MainBar_GroupsRowsAreaAndGrade()
        {
            // Two groups give 4 bars with DiaMax 25. The area is π/4·(2·625 + 2·484) = π/4·2218 ≈
            // 1742.0. The weight is the count times 0.00617 times the mean squared diameter.
            Hi_DtlMainBar bar = new Hi_DtlMainBar("2C25+2C22");
            Assert.Equal(new[] { 4, 2, 0, 0 }, new[] { bar.BarNum, bar.BarGroupCount, bar.IsExceed, bar.IsEmpty });
            Assert.Equal(25, bar.DiaMax);
            Assert.Equal(1742.0, bar.Area, 1);
            Assert.Equal(4 * 0.00617 * (625 + 484) / 2, bar.Weight, 6);
            Assert.Equal("HRB400", bar.Grade);
            // BarGroupAt is zero-based, so index 1 is the "2C22" group.
            Hi_DtlGroupBar group = bar.BarGroupAt(1);
            Assert.Equal(new object[] { 2, 22.0, "HRB400" }, new object[] { group.Num, group.Dia, group.Grade });
            // The number before the slash in "4/2" is taken as OneRowNum.
            Assert.Equal(4, new Hi_DtlMainBar("6C25 4/2").OneRowNum);
            Assert.Equal(1, new Hi_DtlMainBar(" ").IsEmpty);
        }

        [Fact]
        public void HoopDispatchAndSpec()
        {
            // A single leg count "(4)" applies to both zones. AreaDense is 4 legs × 16π, where 16π
            // is the area of one 8 mm bar.
            Hi_DtlHoopBar hoop = new Hi_DtlHoopBar("A8@100/200(4)");
            Assert.Equal(new[] { 100, 200, 4, 4, 0 }, new[] { hoop.IntervalDense, hoop.IntervalMid, hoop.LegNumDense, hoop.LegNumMid, hoop.IsExceed });
            Assert.Equal("HPB300", hoop.GradeDense);
            Assert.Equal(4 * Math.PI * 16, hoop.AreaDense, 6);
            Assert.Equal(8, hoop.SpecMid.Dia);
            // With two specs joined by "/", each zone takes its own grade and diameter, and
            // "(4/2)" splits the legs as dense/mid.
            Hi_DtlHoopBar hoop2 = new Hi_DtlHoopBar("C10@100/B8@200(4/2)");
            Assert.Equal(new object[] { "HRB400", "HRB335", 8.0, 2 }, new object[] { hoop2.GradeDense, hoop2.GradeMid, hoop2.DiaMid, hoop2.LegNumMid });

            Hi_DtlDispatchBar dispatch = new Hi_DtlDispatchBar("C8@200");
            Assert.Equal(new object[] { 200, 8.0, "HRB400" }, new object[] { dispatch.Interval, dispatch.Dia, dispatch.Grade });
            // The expected area is five 8 mm bar areas; 5 equals 1000 / 200.
            Assert.Equal(5 * Math.PI * 16, dispatch.Area, 6);

            Hi_DtlBarSpec spec = new Hi_DtlBarSpec("D32");
            Assert.Equal(new object[] { 32.0, "HRB500", 0 }, new object[] { spec.Dia, spec.Grade, spec.IsExceed });
        }

        [Fact]
        public void MalformedTexts_AreFlaggedWithNoBars()
        {
            Hi_DtlMainBar bar = new Hi_DtlMainBar("2C25+2X22");
            // The unknown letter X makes the whole text fail: BarNum and BarGroupCount are 0
            // instead of keeping the valid first group.
            Assert.Equal(new[] { 1, 0, 0 }, new[] { bar.IsExceed, bar.BarNum, bar.BarGroupCount });
            // The row split 4 + 3 does not add up to the 6 bars, so the text is flagged.
            Assert.Equal(1, new Hi_DtlMainBar("6C25 4/3").IsExceed);
            Assert.Equal(1, new Hi_DtlHoopBar("A8@").IsExceed);
            Assert.Equal(1, new Hi_DtlDispatchBar("C8").IsExceed);
            Assert.Equal(1, new Hi_DtlBarSpec("25").IsExceed);
        }
    }
}
