/*
 * Keeps one project open at a time through static state. LoadPrjData closes, reopens and reloads
 * only when no path is current, the path differs from strCurPrjName, or bForce is set, and then
 * resets the three cst flags to -1. The cst loaders use those flags as caches: -1 means nothing
 * loaded, the column flag becomes 0 once loaded, and the beam and wall flags hold the floor index
 * loaded last.
 */
using RevitMiddle;

namespace RevitData
{
    public class Hi_LoadYJKFile
    {
        public static string strCurPrjName = "";
        public static int m_bIsBeamCstLoad = -1;
        public static int m_bIsColCstLoad = -1;
        public static int m_bIsWallCstLoad = -1;
        public static bool OpenYJKFile(string strPath, string strType)
        {
            return Hi_LoadYjkProjectFile.LoadYJKFile(strPath, strType);
        }
       
        public static void CloseYJKFile()
        {
            Hi_LoadYjkProjectFile.CloseYJKFile();
            strCurPrjName = "";
        }

        public static bool LoadPrjData(string strPath, bool bForce = false) 
        {
            bool bResult = true;
            // For example, two calls with the same path load once, and a third call with bForce
            // true closes and reloads it.
            if (strCurPrjName == "" || bForce || strPath != strCurPrjName)
            {
                CloseYJKFile();
                //打开工程
                bResult = OpenYJKFile(strPath, "YJK");

                Hi_LoadProject.ClearProjectData();
                // A file that fails to open is not loaded.
                bResult = bResult && Hi_LoadProject.LoadProjectData(strPath);

                m_bIsColCstLoad = -1;
                m_bIsBeamCstLoad = -1;
                m_bIsWallCstLoad = -1;
            }
            strCurPrjName = strPath;
            return bResult;
        }
        public static void ClearPrjData() {
            strCurPrjName = "";
            RevitMiddle.Hi_LoadProject.ClearProjectData();
        }
       

        public static bool LoadColCst()
        {
            if (m_bIsColCstLoad != 0)
            {
                int nResult = Hi_LoadProject.LoadColumnCstData();
                if (nResult != 0)
                {
                    return false;
                }
                m_bIsColCstLoad = 0;
            }
            return true;
        }
        /// <summary>
        /// A failed load returns false and leaves the flag unchanged, so the next call for that
        /// floor tries again. Loading floor 2 and then floor 3 loads twice, and a second call for
        /// floor 3 loads nothing.
        /// </summary>
        public static bool LoadBeamCst(int nFlrIdx) 
        {
            if (nFlrIdx != m_bIsBeamCstLoad)
            {
                int nResult = Hi_LoadProject.LoadBeamCstData(nFlrIdx);
                if (nResult != 0)
                {
                    return false;
                }
                m_bIsBeamCstLoad = nFlrIdx;
            }
            return true;
        }
        public static bool LoadWallCst(int nFlrIdx)
        {
            if (nFlrIdx != m_bIsWallCstLoad)
            {
                int nResult = Hi_LoadProject.LoadWallCstData(nFlrIdx);
                if (nResult != 0)
                {
                    return false;
                }
                m_bIsWallCstLoad = nFlrIdx;
            }
            return true;
        }
    }
}
