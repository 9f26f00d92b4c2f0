// STAND-IN for the host program's column-span detailing (Hi_DtlRcColSpan), column and BKZ spans: one current span
// record ("detailing" section, Columns or Bkz[flr], CntCols[].Spans[]); the label setters change the record.
namespace RevitMiddle
{
    public static class Hi_DtlRcColSpan
    {
        private static Hi_DtlColSpanRec m_Span = new Hi_DtlColSpanRec();

        public static void LoadColSpan(int spanIdx, int cntColID)
        {
            m_Span = Hi_DtlSection.Get().Columns.FindSpan(cntColID, spanIdx);
        }

        public static void LoadBKZSpan(int flr, int spanIdx, int cntColID)
        {
            m_Span = Hi_DtlSection.Get().BkzAt(flr).FindSpan(cntColID, spanIdx);
        }

        public static int FlrNo1() { return m_Span.FlrNo1; }
        public static int FlrNo2() { return m_Span.FlrNo2; }
        public static int ColSegSteel() { return m_Span.ColSegSteel; }
        public static int IsBKZ() { return m_Span.IsBKZ; }
        public static int SectType() { return m_Span.SectType; }
        public static int isDelegateColSpan() { return m_Span.IsDelegate; }
        public static int Cover() { return m_Span.Cover; }
        public static int HoopBarTypeForTable() { return m_Span.HoopBarTypeForTable; }
        public static int IsMainBarSameDia() { return m_Span.IsMainBarSameDia; }
        public static int IsPcCol() { return m_Span.IsPcCol; }
        public static double LevelB() { return m_Span.LevelB; }
        public static double LevelT() { return m_Span.LevelT; }
        public static double B() { return m_Span.B; }
        public static double H() { return m_Span.H; }
        public static double EccX() { return m_Span.EccX; }
        public static double EccY() { return m_Span.EccY; }
        public static double Rotation() { return m_Span.Rotation; }
        public static double HoopBarDia() { return m_Span.HoopBarDia; }
        public static string Name() { return m_Span.Name; }
        public static string FomatSection() { return m_Span.FormatSection; }
        public static string MainBarCorner() { return m_Span.MainBarCorner; }
        public static string MainBarB() { return m_Span.MainBarB; }
        public static string MainBarH() { return m_Span.MainBarH; }
        public static string MainBarTotal() { return m_Span.MainBarTotal; }
        public static string MainBarFix() { return m_Span.MainBarFix; }
        public static string MainBarFB() { return m_Span.MainBarFB; }
        public static string GetTotalMainBar() { return m_Span.TotalMainBar; }
        public static string HoopBarB() { return m_Span.HoopBarB; }
        public static string HoopBarH() { return m_Span.HoopBarH; }
        public static string FormatHoopBar() { return m_Span.FormatHoopBar; }
        public static string FormatHoopBarNum() { return m_Span.FormatHoopBarNum; }

        public static void BasePoint(ref double x, ref double y)
        {
            x = m_Span.Base[0];
            y = m_Span.Base[1];
        }

        public static void GetRect(ref float b1, ref float b2, ref float h1, ref float h2)
        {
            b1 = m_Span.Rect[0];
            b2 = m_Span.Rect[1];
            h1 = m_Span.Rect[2];
            h2 = m_Span.Rect[3];
        }

        public static int OutLineNum() { return m_Span.Outline.Count; }

        public static void OutLineNumPos(int i, ref int kind, double[] p1, double[] p2, double[] p3)
        {
            Hi_DtlEdge edge = m_Span.Outline[i];
            kind = edge.Kind;
            edge.P1.CopyTo(p1, 0);
            edge.P2.CopyTo(p2, 0);
            edge.P3.CopyTo(p3, 0);
        }

        public static int ColSegNum() { return m_Span.ColSegs.Count; }

        /// <summary>per model member: its zero-based floor, its index on that floor, and its source</summary>
        public static void ColSegInfo(int[] flrs, int[] idxs, int[] srcs)
        {
            for (int i = 0; i < flrs.Length; i++)
            {
                flrs[i] = m_Span.ColSegs[i].Flr;
                idxs[i] = m_Span.ColSegs[i].Idx;
                srcs[i] = m_Span.ColSegs[i].Src;
            }
        }

        /// <summary>the bar drawing is part of the record</summary>
        public static void LoadRebarDraw() { }
        public static int MainBarPtNum() { return m_Span.MainBars.Count; }
        public static double MainBarDia(int i) { return m_Span.MainBars[i].Dia; }

        public static void MainBarPts(int i, ref double x, ref double y)
        {
            x = m_Span.MainBars[i].X;
            y = m_Span.MainBars[i].Y;
        }

        public static int HoopBarPtNum() { return m_Span.Hoops.Count; }
        public static int HoopBarSinglePtNum(int i) { return m_Span.Hoops[i].Count; }

        public static void HoopBarPts(int i, double[] xs, double[] ys)
        {
            for (int j = 0; j < xs.Length; j++)
            {
                xs[j] = m_Span.Hoops[i][j][0];
                ys[j] = m_Span.Hoops[i][j][1];
            }
        }

        /// <summary>ENUM_RCCOLMBLABEL: 0 corner, 1 B side, 2 H side</summary>
        public static int SetMainBar(int label, string text)
        {
            if (label == 0)
                m_Span.MainBarCorner = text;
            else if (label == 1)
                m_Span.MainBarB = text;
            else if (label == 2)
                m_Span.MainBarH = text;
            else
                return 1;
            return 0;
        }

        /// <summary>ENUM_RCCOLHBLABEL: 0 X, 1 Y, 2 core</summary>
        public static int SetHoopBar(int label, string text)
        {
            if (label == 0)
                m_Span.HoopBarB = text;
            else if (label == 1)
                m_Span.HoopBarH = text;
            else if (label == 2)
                m_Span.HoopBarCore = text;
            else
                return 1;
            return 0;
        }
    }
}
