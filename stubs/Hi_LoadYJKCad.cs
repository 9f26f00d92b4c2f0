// STAND-IN for the host program's C-style CAD exports (open/save a project, storeys, section
// definitions, joints, axes, grids, properties). Served from the "cad" section of the one store
// (Hi_HostStore, records in Hi_CadSection.cs). Members and loads: Hi_LoadYJKCad.Members.cs; joints and grids
// added: Hi_LoadYJKCad.Grid.cs.
// Getters report 1-based positions where the records hold IDs; "nothing" is kind 0, index -1, count 0.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace RevitMiddle
{
    public static partial class Hi_LoadYJKCad
    {
        private static int s_nCurStd;
        private static CadDef s_SelDef;

        internal static CadData Cad
        {
            get { return Hi_HostStore.Section<CadData>("cad"); }
        }

        /// <summary>the current standard storey; an empty one when none is selected</summary>
        internal static CadStd Cur
        {
            get { return s_nCurStd >= 1 && s_nCurStd <= Cad.stdFloors.Count ? Cad.stdFloors[s_nCurStd - 1] : new CadStd(); }
        }

        /// <summary>1-based position of the record with this ID, 0 when there is none</summary>
        internal static int No<T>(List<T> list, int id) where T : CadRec
        {
            return list.FindIndex(r => r.id == id) + 1;
        }

        /// <summary>the record with this ID; throws when there is none</summary>
        internal static T Find<T>(List<T> list, int id) where T : CadRec
        {
            return list.First(r => r.id == id);
        }

        /// <summary>a fresh ID, above every ID in the project</summary>
        internal static int NewId()
        {
            CadData cad = Cad;
            int nMax = JToken.FromObject(cad).SelectTokens("..id").Select(t => (int)t).DefaultIfEmpty(0).Max();
            int nId = Math.Max(cad.nextId, nMax + 1);
            cad.nextId = nId + 1;
            return nId;
        }

        internal static void CopyTo<T>(T[] src, T[] dst)
        {
            Array.Copy(src, dst, Math.Min(src.Length, dst.Length));
        }

        // ---- project ----

        public static void yjkClearAll()
        {
            Hi_HostStore.Close();
            s_nCurStd = 0;
            s_SelDef = null;
        }

        public static void yjkOpenProjectWithoutScreen(string strPath)
        {
            Hi_HostStore.Load(strPath);
            s_nCurStd = 0;
        }

        public static void yjkNewProject(string strPath)
        {
            Hi_HostStore.New(strPath);
            s_nCurStd = 0;
        }

        /// <summary>the stand-in does not lock the project, so opening and closing the database do nothing</summary>
        public static void yjkOpenDatabase()
        {
        }

        public static void yjkCloseDatabase()
        {
        }

        public static void yjkSaveProject()
        {
            Hi_HostStore.Save();
        }

        public static void yjkCloseProjectWithoutScreen()
        {
            yjkClearAll();
        }

        public static void yjkGetCurrentMaxId(ref int nId)
        {
            nId = NewId();
        }

        public static void yjkGetCurrentBzcID(ref int nId)
        {
            nId = Cur.id;
        }

        /// <summary>PKPM transfer: the stand-in's .JWS model is a JSON file with a "cad" section as in a host
        /// project; the transfer writes that model as a new host project at strYjkPath</summary>
        public static void yjkTransJwsEx(string strJwsPath, string strYjkPath, int nOpt = 1)
        {
            JObject prj = new JObject(new JProperty("cad", JObject.Parse(File.ReadAllText(strJwsPath))["cad"]));
            File.WriteAllText(strYjkPath, prj.ToString());
        }

        // ---- storeys ----

        public static void yjkGetKjb(ref int n)
        {
            n = Cad.stdFloors.Count;
        }

        public static void yjkGetBzcId(int nNo, ref int nId)
        {
            nId = Cad.stdFloors[nNo - 1].id;
        }

        public static void yjkRedlyr(int nNo)
        {
            s_nCurStd = nNo;
        }

        public static void yjkAddBzcDef(int nId, int nHeight, int[] nPara, int nOpt = 1)
        {
            CadStd std = new CadStd { id = nId, height = nHeight, opt = nOpt };
            CopyTo(nPara, std.para);
            Cad.stdFloors.Add(std);
            s_nCurStd = Cad.stdFloors.Count;
        }

        /// <summary>one row per natural storey; the base elevation in metres, the name padded with '\0'</summary>
        public static void yjkGetLayerEx(ref int nG, ref int nJ, ref int nN, int[] nStdNo, int[] nHeight, int[] nBaseLayer,
            int[] nId, double[] dBaseElev, char[,] cName)
        {
            List<CadNatural> list = Cad.naturalFloors;
            nN = Math.Min(list.Count, nId.Length);
            nG = nN;
            nJ = Cad.stdFloors.Count;
            for (int i = 0; i < nN; i++)
            {
                nStdNo[i] = No(Cad.stdFloors, list[i].std);
                nHeight[i] = list[i].height;
                nBaseLayer[i] = list[i].baseLayer;
                nId[i] = list[i].id;
                dBaseElev[i] = list[i].baseElevMm / 1000;
                for (int j = 0; j < cName.GetLength(1); j++)
                    cName[i, j] = j < list[i].name.Length ? list[i].name[j] : '\0';
            }
        }

        /// <summary>nBzcNo is the standard storey's 1-based number; nLevel is the base elevation in mm</summary>
        public static void yjkAddZrcDef(int nId, int nBzcNo, int nHeight, int nLevel, char[] cName)
        {
            Cad.naturalFloors.Add(new CadNatural
            {
                id = nId, std = Cad.stdFloors[nBzcNo - 1].id, height = nHeight, baseElevMm = nLevel, name = new string(cName)
            });
        }

        // ---- section definitions ----

        public static int yjkGetNCol() { return Cad.defs.column.Count; }
        public static int yjkGetNBem() { return Cad.defs.beam.Count; }
        public static int yjkGetNC3d() { return Cad.defs.brace.Count; }
        public static int yjkGetNWal() { return Cad.defs.wall.Count; }
        public static int yjkGetNWdr() { return Cad.defs.wallHole.Count; }
        public static int yjkGetNHol() { return Cad.defs.slabHole.Count; }
        public static int yjkGetNPlo() { return Cad.defs.cantiSlab.Count; }
        public static string yjkGetCol(int i, int[] v) { return Pack(Cad.defs.column[i], v); }
        public static string yjkGetBem(int i, int[] v) { return Pack(Cad.defs.beam[i], v); }
        public static string yjkGetC3d(int i, int[] v) { return Pack(Cad.defs.brace[i], v); }
        public static string yjkGetWal(int i, int[] v) { return Pack(Cad.defs.wall[i], v); }
        public static string yjkGetWdr(int i, int[] v) { return Pack(Cad.defs.wallHole[i], v); }
        public static string yjkGetHol(int i, int[] v) { return Pack(Cad.defs.slabHole[i], v); }
        public static string yjkGetPlo(int i, int[] v) { return Pack(Cad.defs.cantiSlab[i], v); }

        /// <summary>the 13-value packing of a definition: kind first, ID last, kind 22 in its own order</summary>
        private static string Pack(CadDef d, int[] v)
        {
            int[] vals = d.kind == 22
                ? new int[] { d.kind, d.U, d.H, d.D, d.P, d.B, d.T, d.F }
                : new int[] { d.kind, d.B, d.H, d.U, d.T, d.D, d.F, d.L, d.M, d.P, d.Igzz, d.B1 };
            vals.CopyTo(v, 0);
            v[12] = d.id;
            return d.name;
        }

        private static CadDef DefById(int nId)
        {
            CadDefs defs = Cad.defs;
            return Find(defs.column.Concat(defs.beam).Concat(defs.brace).Concat(defs.wall).Concat(defs.wallHole)
                .Concat(defs.slabHole).Concat(defs.cantiSlab).ToList(), nId);
        }

        /// <summary>kinds 101 and 105: B U T D F L P B1 Igzz M</summary>
        public static void yjkGetDefParaExById(int nDefId, ref int nCnt, int[] v)
        {
            CadDef d = DefById(nDefId);
            new int[] { d.B, d.U, d.T, d.D, d.F, d.L, d.P, d.B1, d.Igzz, d.M }.CopyTo(v, 0);
            nCnt = 10;
        }

        /// <summary>kinds 26 and 303: the steel name and sizes; selects the def for yjkSecSteelText</summary>
        public static string yjkSecSteelSec(int nDefId, double[] s)
        {
            s_SelDef = DefById(nDefId);
            CopyTo(s_SelDef.steel, s);
            return s_SelDef.steelName;
        }

        public static string yjkSecSteelText()
        {
            return s_SelDef.steelText;
        }

        /// <summary>kind 405: the number of polygons; selects the def</summary>
        public static int yjkLoadSec405(int nDefId)
        {
            s_SelDef = DefById(nDefId);
            return s_SelDef.polys.Count;
        }

        public static void yjkLoadSec405(int i, ref int n, double[] x, double[] y)
        {
            n = GetPoints(s_SelDef.polys[i], x, y, null);
        }

        /// <summary>copies points into coordinate buffers (z may be null) and returns their count</summary>
        private static int GetPoints(List<double[]> pts, double[] x, double[] y, double[] z)
        {
            int n = Math.Min(pts.Count, x.Length);
            for (int i = 0; i < n; i++)
            {
                x[i] = pts[i][0];
                y[i] = pts[i][1];
                if (z != null)
                    z[i] = pts[i].Length > 2 ? pts[i][2] : 0;
            }
            return n;
        }

        private static void AddDef(List<CadDef> list, CadDef def, ref int nId)
        {
            def.id = nId = NewId();
            list.Add(def);
        }

        public static void yjkAddColumnDef(int kind, int B, int H, int U, int T, int D, int F, int L, int M, int P, ref int nId)
        {
            AddDef(Cad.defs.column, new CadDef { kind = kind, B = B, H = H, U = U, T = T, D = D, F = F, L = L, M = M, P = P }, ref nId);
        }

        public static void yjkAddBeamDef(int kind, int B, int H, int U, int T, int D, int F, int L, int M, int P, ref int nId)
        {
            AddDef(Cad.defs.beam, new CadDef { kind = kind, B = B, H = H, U = U, T = T, D = D, F = F, L = L, M = M, P = P }, ref nId);
        }

        public static void yjkAddBraceDef(int kind, int B, int H, int U, int T, int D, int F, int L, int M, int P, ref int nId)
        {
            AddDef(Cad.defs.brace, new CadDef { kind = kind, B = B, H = H, U = U, T = T, D = D, F = F, L = L, M = M, P = P }, ref nId);
        }

        public static void yjkAddWallDef(int kind, int B, int M, ref int nId)
        {
            AddDef(Cad.defs.wall, new CadDef { kind = kind, B = B, M = M }, ref nId);
        }

        public static void yjkAddWindowDef(int kind, int B, int H, ref int nId)
        {
            AddDef(Cad.defs.wallHole, new CadDef { kind = kind, B = B, H = H }, ref nId);
        }

        public static void yjkAddHoleDef(int kind, int B, int H, ref int nId)
        {
            AddDef(Cad.defs.slabHole, new CadDef { kind = kind, B = B, H = H }, ref nId);
        }

        public static void yjkAddPlaoDef(int kind, int B, int H, int T, int M, ref int nId)
        {
            AddDef(Cad.defs.cantiSlab, new CadDef { kind = kind, B = B, H = H, T = T, M = M }, ref nId);
        }

        // ---- joints, axes, grids of the current storey ----

        public static int yjkGetNjd()
        {
            return Cur.joints.Count;
        }

        public static void yjkNodcoo(int nNo, ref double x, ref double y, ref int nId)
        {
            CadJoint j = Cur.joints[nNo - 1];
            x = j.x;
            y = j.y;
            nId = j.id;
        }

        public static void yjkGetEon(ref int nNo, ref int nEon)
        {
            nEon = Cur.joints[nNo - 1].eon;
        }

        public static void yjkSetEon(ref int nNo, int nEon)
        {
            Cur.joints[nNo - 1].eon = nEon;
        }

        public static int yjkGetNzx()
        {
            return Cur.axes.Count;
        }

        public static void yjkAxicoo(int nNo, ref int nJ1, ref int nJ2, ref int nId, ref int nType, ref double dRel,
            ref double dAng, ref double dArc, ref double x2, ref double y2)
        {
            CadStd std = Cur;
            CadAxis a = std.axes[nNo - 1];
            nJ1 = No(std.joints, a.j1);
            nJ2 = No(std.joints, a.j2);
            nId = a.id;
            nType = a.type;
            dRel = a.rel;
            dAng = a.ang;
            dArc = a.arc;
            x2 = a.x2;
            y2 = a.y2;
        }

        public static string yjkGetAxisName(int i)
        {
            return Cur.axes[i].name;
        }

        public static int yjkGetNwg()
        {
            return Cur.grids.Count;
        }

        public static void yjkNetcoo(int nNo, ref int nAxis, ref int nJ1, ref int nJ2, ref double dLen, ref double dRel,
            ref double dArc, ref double x2, ref double y2, ref int nId)
        {
            CadStd std = Cur;
            CadGrid g = std.grids[nNo - 1];
            nAxis = No(std.axes, g.axis);
            nJ1 = No(std.joints, g.j1);
            nJ2 = No(std.joints, g.j2);
            dLen = g.len;
            dRel = g.rel;
            dArc = g.arc;
            x2 = g.x2;
            y2 = g.y2;
            nId = g.id;
        }

        // ---- properties ----

        /// <summary>property strKey of element nElemId (any storey); kind 27 when present, else kind 0 and zero data</summary>
        public static void yjkGetLayerPropertyEx(int nElemId, string strKey, ref int nKind, ref int nDef, ref double dBeta,
            ref int nFlg, ref int nSub, double[] dData)
        {
            CadProp p = null;
            CadElem e = Cad.stdFloors.SelectMany(s => s.Elems()).FirstOrDefault(r => r.id == nElemId);
            if (e != null && e.props != null)
                e.props.TryGetValue(strKey, out p);
            p = p ?? new CadProp();
            nKind = p.kind;
            nDef = p.def;
            dBeta = p.beta;
            nFlg = p.flg;
            nSub = p.sub;
            Array.Clear(dData, 0, dData.Length);
            CopyTo(p.data, dData);
        }

        /// <summary>the element's precast flag (0 = not precast)</summary>
        public static int isYzgj(int nStdId, int nElemId)
        {
            CadElem e = Std(nStdId).Elems().FirstOrDefault(r => r.id == nElemId);
            return e == null ? 0 : e.precast;
        }
    }
}
