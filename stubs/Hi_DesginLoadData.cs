// STAND-IN for the host program's design-results reader Hi_DesginLoadData. It serves the "des" object of each
// member record in the "design" section (see Hi_Spre.cs) and the section's load-case list. Arrays come from
// the caller in fixed shapes and are filled in place from the stored nested JSON arrays; missing cells stay 0.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace RevitMiddle
{
    /// <summary>a load combination: number, name, index, sort key, host element kind (2 beam)</summary>
    public class Hi_DesLoadCase
    {
        public int no;
        public string name;
        public int idx;
        public int sort;
        public int kind;
    }

    /// <summary>the forces of one combination (lc) and option (opt): f is 9 x 6</summary>
    public class Hi_DesForceRec
    {
        public int lc;
        public int opt;
        public JToken f;
    }

    /// <summary>one member's design results</summary>
    public class Hi_DesRec
    {
        public List<Hi_DesForceRec> forces = new List<Hi_DesForceRec>();
        public JToken asTL;
        public float asc;
        public JToken fpj;
        public JToken fnl;
        public float[] vjm = new float[4];
        public float jointRatio;
        public JToken jointFpj;
        public JToken jointFnl;
        public float[] zyb = new float[3];
        public int zybComb;
        public int hasLimit;
        public int needDesign;
        public string comInf;
    }

    public static class Hi_DesginLoadData
    {
        /// <summary>1 if the open project has design results (load combinations)</summary>
        public static int dsnInitData()
        {
            return Hi_HostStore.IsOpen && Hi_SpreData.Sec.loadCases.Count > 0 ? 1 : 0;
        }

        /// <summary>the results stay with the open project; nothing to release</summary>
        public static void dsnExit()
        {
        }

        /// <summary>every floor's results are held in memory; the getters take the floor</summary>
        public static void dsnReadFloorPJ(int nFlr)
        {
        }

        /// <summary>the load cases of element kind nKind in sort order</summary>
        public static void dsnGetLDCaseBySort(int nKind, ref int n, int[] nos, int[] idx, int[] sort)
        {
            n = 0;
            foreach (Hi_DesLoadCase lc in Hi_SpreData.Sec.loadCases.Where(c => c.kind == nKind).OrderBy(c => c.sort).Take(nos.Length))
            {
                nos[n] = lc.no;
                idx[n] = lc.idx;
                sort[n++] = lc.sort;
            }
        }

        public static string dsnGetLDCaseName(int nNo)
        {
            Hi_DesLoadCase lc = Hi_SpreData.Sec.loadCases.FirstOrDefault(c => c.no == nNo);
            return lc == null ? "" : lc.name;
        }

        /// <summary>writes the member's check text to the console</summary>
        public static void dsnOutputComInf(int nFlr, int nType, int id)
        {
            Console.WriteLine(Des(nFlr, nType, id).comInf);
        }

        public static int dsnComNeedDesign(int nFlr, int nType, int id) { return Des(nFlr, nType, id).needDesign; }
        public static int dsnComHasLimitInf(int nFlr, int nType, int id) { return Des(nFlr, nType, id).hasLimit; }

        public static void dsnGetBeamStdForce(int nFlr, int id, int nLc, int nOpt, ref int cur, float[,] f) { Force(nFlr, 1, id, nLc, nOpt, f); }
        public static void dsnGetColumnStdForce(int nFlr, int id, int nLc, int nOpt, ref int cur, float[,] f) { Force(nFlr, 3, id, nLc, nOpt, f); }
        public static void dsnGetBraceStdForce(int nFlr, int id, int nLc, int nOpt, ref int cur, float[,] f) { Force(nFlr, 5, id, nLc, nOpt, f); }
        public static void dsnGetWallBeamStdForce(int nFlr, int id, int nLc, int nOpt, ref int cur, float[,] f) { Force(nFlr, 6, id, nLc, nOpt, f); }
        public static void dsnGetWallColumnStdForce(int nFlr, int id, int nLc, int nOpt, ref int cur, float[,] f) { Force(nFlr, 7, id, nLc, nOpt, f); }

        public static void dsnGetBeamAsTL(int nFlr, int id, ref int cur, float[,] fpj)
        {
            Fill(fpj, Des(nFlr, 1, id).asTL);
        }

        public static void dsnGetBeamAs(int nFlr, int id, ref int cur, float[,,] fpj, float[,,] fnl) { As(Des(nFlr, 1, id), fpj, fnl); }
        public static void dsnGetWallBeamAs(int nFlr, int id, ref int cur, float[,,] fpj, float[,,] fnl) { As(Des(nFlr, 6, id), fpj, fnl); }
        public static void dsnGetWallColumnAs(int nFlr, int id, ref int cur, float[,,] fpj, float[,,] fnl) { As(Des(nFlr, 7, id), fpj, fnl); }

        public static void dsnGetColumnAs(int nFlr, int id, ref int cur, ref float asc, float[,,] fpj, float[,,] fnl)
        {
            Hi_DesRec d = Des(nFlr, 3, id);
            asc = d.asc;
            As(d, fpj, fnl);
        }

        public static void dsnGetBraceAs(int nFlr, int id, ref int cur, ref float asc, float[,,] fpj, float[,,] fnl)
        {
            Hi_DesRec d = Des(nFlr, 5, id);
            asc = d.asc;
            As(d, fpj, fnl);
        }

        /// <summary>stirrups: "vjm" = [dense zone, normal zone, dense-zone ratio, normal-zone ratio]</summary>
        public static void dsnGetBeamAsVJM(int nFlr, int id, ref float jm, ref float normal, ref float jmRatio, ref float ratio) { VJM(Des(nFlr, 1, id), ref jm, ref normal, ref jmRatio, ref ratio); }
        public static void dsnGetWallBeamAsVJM(int nFlr, int id, ref float jm, ref float normal, ref float jmRatio, ref float ratio) { VJM(Des(nFlr, 6, id), ref jm, ref normal, ref jmRatio, ref ratio); }

        public static void dsnGetColumnJointAs(int nFlr, int id, ref float asRatio, float[,] fpj, float[,] fnl)
        {
            Hi_DesRec d = Des(nFlr, 3, id);
            asRatio = d.jointRatio;
            Fill(fpj, d.jointFpj);
            Fill(fnl, d.jointFnl);
        }

        /// <summary>axial-compression ratio: "zyb" = [ratio, limit, axis], "zybComb" the governing combination</summary>
        public static void dsnGetColumnZYB(int nFlr, int id, ref float zyb, ref float zybMax, ref float zybAxis, ref int nComb)
        {
            Hi_DesRec d = Des(nFlr, 3, id);
            zyb = d.zyb[0];
            zybMax = d.zyb[1];
            zybAxis = d.zyb[2];
            nComb = d.zybComb;
        }

        /// <summary>the results of member id on floor nFlr; type code 1 beam, 3 column, 5 brace, 6 wall beam, 7 wall column</summary>
        private static Hi_DesRec Des(int nFlr, int nType, int id)
        {
            Hi_DesignSection sec = Hi_SpreData.Sec;
            List<Hi_SpreRec> l = nType == 3 ? sec.columns : nType == 5 ? sec.braces : nType == 6 ? sec.wallBeams : nType == 7 ? sec.wallColumns : sec.beams;
            Hi_SpreRec r = l.FirstOrDefault(e => e.id == id && e.flr == nFlr);
            return r == null || r.des == null ? new Hi_DesRec() : r.des;
        }

        private static void Force(int nFlr, int nType, int id, int nLc, int nOpt, float[,] f)
        {
            Hi_DesForceRec rec = Des(nFlr, nType, id).forces.FirstOrDefault(e => e.lc == nLc && e.opt == nOpt);
            if (rec != null)
                Fill(f, rec.f);
        }

        private static void As(Hi_DesRec d, Array fpj, Array fnl)
        {
            Fill(fpj, d.fpj);
            Fill(fnl, d.fnl);
        }

        private static void VJM(Hi_DesRec d, ref float jm, ref float normal, ref float jmRatio, ref float ratio)
        {
            jm = d.vjm[0];
            normal = d.vjm[1];
            jmRatio = d.vjm[2];
            ratio = d.vjm[3];
        }

        /// <summary>copies nested JSON arrays into the rectangular array a, cell by cell, as far as both reach</summary>
        private static void Fill(Array a, JToken t, int nDim = 0, int[] idx = null)
        {
            if (!(t is JArray arr))
                return;
            idx = idx ?? new int[a.Rank];
            for (int i = 0; i < a.GetLength(nDim) && i < arr.Count; i++)
            {
                idx[nDim] = i;
                if (nDim == a.Rank - 1)
                    a.SetValue(arr[i].Value<float>(), idx);
                else
                    Fill(a, arr[i], nDim + 1, idx);
            }
        }
    }
}
