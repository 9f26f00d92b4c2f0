// STAND-IN for the host program's column-group and continuous-column detailing (Hi_DtlRcCntCol), column and frame-column-in-wall
// (BKZ) parts. Two slots: the current group and the current continuous column ("detailing" section, Columns).
namespace RevitMiddle
{
    public static class Hi_DtlRcCntCol
    {
        private static Hi_DtlColGroup m_Group = new Hi_DtlColGroup();
        private static Hi_DtlCntColRec m_CntCol = new Hi_DtlCntColRec();

        private static Hi_DtlColumns Columns()
        {
            return Hi_DtlSection.Get().Columns;
        }

        /// <summary>the frame columns in walls of the current wall floor</summary>
        private static Hi_DtlColumns Bkz()
        {
            Hi_DtlSection sec = Hi_DtlSection.Get();
            return sec.BkzAt(sec.WallFlr);
        }

        public static int RcCntColNum() { return Columns().Groups.Count; }
        public static int CntColNum() { return Columns().CntCols.Count; }

        public static void LoadRcCntCol(int idx) { m_Group = Hi_DtlSection.At(Columns().Groups, idx); }
        public static int RcCntColID() { return m_Group.Id; }
        public static string RcCntColName() { return m_Group.Name; }
        public static int NumCntCol() { return m_Group.CntColIDs.Count; }
        public static void CntColIDs(int[] ids) { m_Group.CntColIDs.CopyTo(0, ids, 0, ids.Length); }

        /// <summary>the number of frame-column-in-wall groups of floor flr, which becomes the current wall floor</summary>
        public static int RcBKZNum(int flr)
        {
            Hi_DtlSection.Get().WallFlr = flr;
            return Bkz().Groups.Count;
        }

        public static void LoadRcBKZ(int idx) { m_Group = Hi_DtlSection.At(Bkz().Groups, idx); }
        public static void LoadCntBKZ(int id) { m_CntCol = Bkz().FindCntCol(id); }

        public static void LoadCntColByIndex(int idx) { m_CntCol = Hi_DtlSection.At(Columns().CntCols, idx); }
        public static void LoadCntCol(int id) { m_CntCol = Columns().FindCntCol(id); }
        public static int CntColID() { return m_CntCol.Id; }
        public static double LevelB() { return m_CntCol.LevelB; }
        public static double LevelT() { return m_CntCol.LevelT; }
        public static int NumSpan() { return m_CntCol.Spans.Count; }
        public static int IsDelegate() { return m_CntCol.IsDelegate; }

        public static void BasePoint(ref double x, ref double y)
        {
            x = m_CntCol.Base[0];
            y = m_CntCol.Base[1];
        }
    }
}
