/*
 * Builds a slab floor's 3D bars in eight separate categories from Hi_Load3DRebar. The constructor
 * calls LoadSlab3DRebar with the floor number. Each Return method has the loader select its
 * category, reads the node count and builds the bars with Hi_3DRebar.Return3DRebar as RCTSLAB in
 * per-bar mode. In that mode each bar gets its own diameter and grade, and since a slab counts as
 * one kind, every bar has kind 0 and an empty KindName. Each call reads the data again and
 * replaces the stored list.
 */
#region using

using System.Collections.Generic;

using RevitGeo;
using RevitMiddle;

#endregion

namespace RevitData
{
    public class Hi_Slab3DRebar
    {
        #region data

        private List<Hi_3DRebar> m_TopRebar = new List<Hi_3DRebar>();
        private List<Hi_3DRebar> m_BtnRebar = new List<Hi_3DRebar>();
        private List<Hi_3DRebar> m_SupRebar = new List<Hi_3DRebar>();
        private List<Hi_3DRebar> m_ZmRebar = new List<Hi_3DRebar>();
        private List<Hi_3DRebar> m_ZsbdRebar = new List<Hi_3DRebar>();
        private List<Hi_3DRebar> m_KzbdRebar = new List<Hi_3DRebar>();
        private List<Hi_3DRebar> m_ZzFbjRebar = new List<Hi_3DRebar>();
        private List<Hi_3DRebar> m_JyRebar = new List<Hi_3DRebar>();

        #endregion

        #region constructors

        public Hi_Slab3DRebar(int nFlrNo)
        {
            Hi_Load3DRebar.LoadSlab3DRebar(nFlrNo);
        }

        #endregion

        #region func

        public List<Hi_3DRebar> ReturnTopRebar()
        {
            // The field still points to the list returned by the previous call, so Clear empties
            // that caller's list before the field is replaced.
            m_TopRebar.Clear();
            Hi_Load3DRebar.Slab3DRebarTopData();
            int nNum = Hi_Load3DRebar.GetSlabRebarJdNum();
            // Per-bar mode: the nth bar takes the nth diameter and grade read from the loader.
            m_TopRebar = Hi_3DRebar.Return3DRebar(nNum, ENUM_RCTYPE.RCTSLAB, true);
            return m_TopRebar;
        }
        public List<Hi_3DRebar> ReturnBtnRebar()
        {
            m_BtnRebar.Clear();
            Hi_Load3DRebar.Slab3DRebarBtnData();
            int nNum = Hi_Load3DRebar.GetSlabRebarJdNum();
            m_BtnRebar = Hi_3DRebar.Return3DRebar(nNum, ENUM_RCTYPE.RCTSLAB, true);
            return m_BtnRebar;
        }
        /// <summary>
        /// Same steps as ReturnTopRebar; only the loader call that picks the category differs.
        /// </summary>
        public List<Hi_3DRebar> ReturSupRebar()
        {
            m_SupRebar.Clear();
            Hi_Load3DRebar.Slab3DRebarSupData();
            int nNum = Hi_Load3DRebar.GetSlabRebarJdNum();
            m_SupRebar = Hi_3DRebar.Return3DRebar(nNum, ENUM_RCTYPE.RCTSLAB, true);
            return m_SupRebar;
        }
        public List<Hi_3DRebar> ReturnZmRebar()
        {
            // The last five methods repeat that pattern, each with its own category call.
            m_ZmRebar.Clear();
            Hi_Load3DRebar.Slab3DRebarZmData();
            int nNum = Hi_Load3DRebar.GetSlabRebarJdNum();
            m_ZmRebar = Hi_3DRebar.Return3DRebar(nNum, ENUM_RCTYPE.RCTSLAB, true);
            return m_ZmRebar;
        }
        public List<Hi_3DRebar> ReturnZsbdRebar()
        {
            m_ZsbdRebar.Clear();
            Hi_Load3DRebar.Slab3DRebarZsBdData();
            int nNum = Hi_Load3DRebar.GetSlabRebarJdNum();
            m_ZsbdRebar = Hi_3DRebar.Return3DRebar(nNum, ENUM_RCTYPE.RCTSLAB, true);
            return m_ZsbdRebar;
        }
        public List<Hi_3DRebar> ReturnKzbdRebar()
        {
            m_KzbdRebar.Clear();
            Hi_Load3DRebar.Slab3DRebarKzBdData();
            int nNum = Hi_Load3DRebar.GetSlabRebarJdNum();
            m_KzbdRebar = Hi_3DRebar.Return3DRebar(nNum, ENUM_RCTYPE.RCTSLAB, true);
            return m_KzbdRebar;
        }
        public List<Hi_3DRebar> ReturnZzFbjRebar()
        {
            m_ZzFbjRebar.Clear();
            Hi_Load3DRebar.Slab3DRebarZzFbjData();
            int nNum = Hi_Load3DRebar.GetSlabRebarJdNum();
            m_ZzFbjRebar = Hi_3DRebar.Return3DRebar(nNum, ENUM_RCTYPE.RCTSLAB, true);
            return m_ZzFbjRebar;
        }
        public List<Hi_3DRebar> ReturnJyRebar()
        {
            m_JyRebar.Clear();
            Hi_Load3DRebar.Slab3DRebarJyData();
            int nNum = Hi_Load3DRebar.GetSlabRebarJdNum();
            m_JyRebar = Hi_3DRebar.Return3DRebar(nNum, ENUM_RCTYPE.RCTSLAB, true);
            return m_JyRebar;
        }
        #endregion
    }
}
