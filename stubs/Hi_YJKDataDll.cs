// STAND-IN for the host program's data library, two of its fronts: RevitMiddle.Hi_YJKDataDll (save,
// IDs, member loads) and YJKDatadll.Hi_YJKDatadll (stair and cantilever-slab definitions, stairs).
// Both serve the "cad" section of the one store, as Hi_LoadYJKCad does.
using System.Collections.Generic;
using System.Linq;

namespace RevitMiddle
{
    public static class Hi_YJKDataDll
    {
        public static void yjkSaveProject()
        {
            Hi_LoadYJKCad.yjkSaveProject();
        }

        public static int yjkGetId()
        {
            return Hi_LoadYJKCad.NewId();
        }

        /// <summary>appends a load record {type K, ID, values P}; returns its 1-based number (IS)</summary>
        public static int yjkAddLoadDef(int K, int nId, double[] P)
        {
            List<CadLoad> loads = Hi_LoadYJKCad.Cad.loads;
            loads.Add(new CadLoad { type = K, id = nId, values = P.Take(7).ToArray() });
            return loads.Count;
        }

        /// <summary>n assignments {case, load IS} to member nNo of nKind (12 = beam) in the current storey</summary>
        public static void yjkAddLoad(int nKind, int nNo, int n, int[] nCase, int[] nIS)
        {
            CadData cad = Hi_LoadYJKCad.Cad;
            CadStd std = Hi_LoadYJKCad.Cur;
            for (int i = 0; i < n; i++)
            {
                int nLoad = cad.loads[nIS[i] - 1].id;
                if (nKind == 12)
                    std.beams[nNo - 1].loads.Add(new CadLoadRef { @case = nCase[i], load = nLoad });
                else
                    std.loadAssign.Add(new CadLoadAssign { kind = nKind, memberNo = nNo, @case = nCase[i], load = nLoad });
            }
        }

        /// <summary>the same for the beam with this ID in the current storey</summary>
        public static void yjkAddLoadById(int nId, int n, int[] nCase, int[] nIS)
        {
            yjkAddLoad(12, Hi_LoadYJKCad.No(Hi_LoadYJKCad.Cur.beams, nId), n, nCase, nIS);
        }
    }
}

namespace YJKDatadll
{
    using RevitMiddle;

    public static class Hi_YJKDatadll
    {
        /// <summary>the cantilever def's special data; cnt 0 when it has none</summary>
        public static void Hi_yjkGetPlaoDefPara(int nDefId, ref int nCnt, int[] nData)
        {
            CadSp sp = Hi_LoadYJKCad.Find(Hi_LoadYJKCad.Cad.defs.cantiSlab, nDefId).sp ?? new CadSp();
            nCnt = sp.cnt;
            Hi_LoadYJKCad.CopyTo(sp.data, nData);
        }

        public static void Hi_yjkStairDefNum(ref int n)
        {
            n = Hi_LoadYJKCad.Cad.stairDefs.Count;
        }

        public static void Hi_yjkStairDefByIndex(int nNo, ref int nId, int[] nData)
        {
            CadStairDef d = Hi_LoadYJKCad.Cad.stairDefs[nNo - 1];
            nId = d.id;
            Hi_LoadYJKCad.CopyTo(d.data, nData);
        }

        public static void Hi_yjkStairNum(ref int n)
        {
            n = Hi_LoadYJKCad.Cur.stairs.Count;
        }

        public static void Hi_yjkStairEx(int nNo, ref int nId, ref int nSection, ref int nSlabNo, ref int nStartNode,
            ref int nAntiClockwise)
        {
            CadStair s = Hi_LoadYJKCad.Cur.stairs[nNo - 1];
            nId = s.id;
            nSection = s.section;
            nSlabNo = s.slabNo;
            nStartNode = s.startNode;
            nAntiClockwise = s.antiClockwise;
        }
    }
}
