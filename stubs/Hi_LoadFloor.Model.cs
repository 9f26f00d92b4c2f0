// STAND-IN for the host program's floor selector: LoadFloor selects floors[i] of the "model" section
// (Hi_ModelSection) and the getters read it.
namespace RevitMiddle
{
    public static partial class Hi_LoadFloor
    {
        private static Hi_ModelFloor m_Cur;
        private static int m_nCur = -1;

        /// <summary>selects floor nFlrIdx (0-based); false when there is no such floor</summary>
        public static bool LoadFloor(int nFlrIdx)
        {
            Hi_ModelSection sec = Hi_ModelSection.Get();
            if (nFlrIdx < 0 || nFlrIdx >= sec.floors.Count)
            {
                return false;
            }
            m_nCur = nFlrIdx;
            m_Cur = sec.floors[nFlrIdx];
            return true;
        }

        /// <summary>the members are in the file already: nothing more to load</summary>
        public static void LoadFullInfo()
        {
        }

        public static void LoadMiscInfo()
        {
        }

        public static int ID() { return m_Cur.id; }
        /// <summary>the 0-based index given to LoadFloor</summary>
        public static int No() { return m_nCur; }
        public static string Name() { return m_Cur.name; }
        public static double Height() { return m_Cur.height; }
        public static double LevelBottom() { return m_Cur.levelBottom; }
        public static double LevelTop() { return m_Cur.levelTop; }
        public static int StdFlrIndex() { return m_Cur.stdFlrIndex; }
        public static int StdFlrID() { return m_Cur.stdFlrID; }
        public static int IsBasement() { return m_Cur.isBasement; }

        public static int NumAxis() { return m_Cur.axes.Count; }
        public static int NumBeamSeg() { return m_Cur.beams.Count; }
        public static int NumColSeg() { return m_Cur.columns.Count; }
        public static int NumBraceSeg() { return m_Cur.braces.Count; }
        public static int NumSlab() { return m_Cur.slabs.Count; }
        public static int NumCantiSlab() { return m_Cur.cantiSlabs.Count; }
        public static int NumWallSeg() { return m_Cur.walls.Count; }
    }
}
