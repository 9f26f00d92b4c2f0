// STAND-IN for the host program's project tables: beam, column and brace sections (Hi_LoadBarSec), wall
// thicknesses and wall-hole and slab-hole definitions, served from the "model" section (Hi_ModelSection).
namespace RevitMiddle
{
    public static class Hi_LoadBarSec
    {
        private static Hi_ModelSect m_Cur;
        private static int m_nIdx;

        /// <summary>selects section i of colSects (kind 1), beamSects (2) or braceSects (3)</summary>
        public static void LoadBarSec(int i, int nKind)
        {
            Hi_ModelSection sec = Hi_ModelSection.Get();
            m_Cur = (nKind == 1 ? sec.colSects : nKind == 2 ? sec.beamSects : sec.braceSects)[i];
            m_nIdx = i;
        }

        public static int ID() { return m_Cur.id; }
        public static int Idx() { return m_nIdx; }
        public static int Material() { return m_Cur.material; }
        public static bool HaveSteel() { return m_Cur.haveSteel; }
        public static string Name() { return m_Cur.name; }
        public static int SecSizeNum() { return m_Cur.secSize.Length; }
        public static void SecSize(int[] buf) { Hi_ModelSection.Fill(m_Cur.secSize, buf); }
    }

    public static class Hi_LoadWallThick
    {
        private static Hi_ModelDef m_Cur;

        public static void LoadWallThick(int i) { m_Cur = Hi_ModelSection.Get().wallThicks[i]; }
        public static int ID() { return m_Cur.id; }
        public static int B() { return (int)m_Cur.b; }
    }

    public static class Hi_LoadWallHoleDef
    {
        private static Hi_ModelDef m_Cur;

        public static void LoadWaHoleSec(int i) { m_Cur = Hi_ModelSection.Get().wallHoleDefs[i]; }
        public static int ID() { return m_Cur.id; }
        public static int B() { return (int)m_Cur.b; }
        public static int H() { return (int)m_Cur.h; }
    }

    public static class Hi_LoadSlabHoleDef
    {
        private static Hi_ModelDef m_Cur;

        public static void LoadSlabHoleSec(int i) { m_Cur = Hi_ModelSection.Get().slabHoleDefs[i]; }
        public static int ID() { return m_Cur.id; }
        public static double B() { return m_Cur.b; }
        public static double H() { return m_Cur.h; }
    }

    /// <summary>
    /// The host's section splitter: a section array {kind, dimensions..., two more values} gives the kind and,
    /// in order, B, H, U, T, D, F, U1, T1, D1, F1 (0 when absent).
    /// </summary>
    public static class Hi_DividSection
    {
        private static int m_nKind;
        private static int[] m_Dims = new int[10];

        public static void DividSectionData(int n, int[] a)
        {
            m_nKind = n > 0 ? a[0] : 0;
            m_Dims = new int[10];
            for (int i = 1; i < n - 2 && i <= m_Dims.Length; i++)
            {
                m_Dims[i - 1] = a[i];
            }
        }

        public static int Kind() { return m_nKind; }
        public static int B() { return m_Dims[0]; }
        public static int H() { return m_Dims[1]; }
        public static int U() { return m_Dims[2]; }
        public static int T() { return m_Dims[3]; }
        public static int D() { return m_Dims[4]; }
        public static int F() { return m_Dims[5]; }
        public static int U1() { return m_Dims[6]; }
        public static int T1() { return m_Dims[7]; }
        public static int D1() { return m_Dims[8]; }
        public static int F1() { return m_Dims[9]; }
    }
}
