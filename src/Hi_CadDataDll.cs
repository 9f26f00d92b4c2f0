/*
 * Static pass-through to RevitMiddle.Hi_YJKDataDll: each of the five methods forwards its
 * arguments unchanged and returns the callee's result, if it has one.
 */
namespace RevitData
{
    public class Hi_CadDataDll
    {
        public static void yjkSaveProject()
        {
            RevitMiddle.Hi_YJKDataDll.yjkSaveProject();
        }
        public static int yjkGetId()
        {
            return RevitMiddle.Hi_YJKDataDll.yjkGetId();
        }
        public static int yjkAddLoadDef(int K, int ID, double[] P)
        {
            return RevitMiddle.Hi_YJKDataDll.yjkAddLoadDef(K, ID, P);

        }
        /// <summary>
        /// The count is passed beside the two arrays as given; nothing here checks it against their
        /// lengths.
        /// </summary>
        public static void yjkAddLoadById(int nID, int nCnt, int[] nLoadType, int[] nLoadIS)
        {
            RevitMiddle.Hi_YJKDataDll.yjkAddLoadById(nID, nCnt, nLoadType, nLoadIS);
        }
        public static void yjkAddLoad(int nKind, int IBG, int nCnt, int[] nLoadType, int[] nLoadIS)
        {
            RevitMiddle.Hi_YJKDataDll.yjkAddLoad(nKind, IBG, nCnt, nLoadType, nLoadIS);
        }
    }

}
