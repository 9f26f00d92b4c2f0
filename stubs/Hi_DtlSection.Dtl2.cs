// STAND-IN for the host program's detailing data (walls, precast members): the wall and precast part of the
// "detailing" section of the host-project JSON, and the select-then-get plumbing the Hi_Dtl* wall and precast
// classes share. Each member record is a JSON object whose keys are the names of the getters that read it.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;

namespace RevitMiddle
{
    public partial class Hi_DtlSection
    {
        /// <summary>wall detailing per floor index</summary>
        public List<Dtl2WallFloor> walls = new List<Dtl2WallFloor>();

        /// <summary>precast detailing per floor index</summary>
        public List<Dtl2PcFloor> precast = new List<Dtl2PcFloor>();

        /// <summary>flags set by Hi_LoadProject.SetCstPara / SetUsePrecastModule</summary>
        public int cstPara;
        public int usePrecastModule;

        /// <summary>the wall floor selected last by any wall class (edge members, wall bodies, wall beams, BKZ)</summary>
        internal static Dtl2WallFloor CurWallFlr = new Dtl2WallFloor();
    }

    /// <summary>one floor's wall detailing: groups and members</summary>
    public class Dtl2WallFloor
    {
        public List<JObject> edgeGroups = new List<JObject>();
        public List<JObject> edgeMembers = new List<JObject>();
        public List<JObject> bodyGroups = new List<JObject>();
        public List<JObject> bodies = new List<JObject>();
        public List<JObject> beamGroups = new List<JObject>();
        public List<JObject> beams = new List<JObject>();
    }

    /// <summary>one floor's precast detailing: groups (wall groups hold their BandE, LL and Cxq items) and members</summary>
    public class Dtl2PcFloor
    {
        public List<JObject> beamGroups = new List<JObject>();
        public List<JObject> pcBeams = new List<JObject>();
        public List<JObject> colGroups = new List<JObject>();
        public List<JObject> pcCols = new List<JObject>();
        public List<JObject> wallGroups = new List<JObject>();
        public List<JObject> pcWalls = new List<JObject>();
    }

    /// <summary>
    /// The current record of one host class (T) and its getters: I/D/S read the key named as the calling getter.
    /// </summary>
    public class Dtl2Rec<T>
    {
        protected static JObject m_Cur;

        internal static Hi_DtlSection Sec { get { return Hi_HostStore.Section<Hi_DtlSection>("detailing"); } }

        /// <summary>the wall detailing of floor nFlr (empty when the floor has none)</summary>
        internal static Dtl2WallFloor WallFlr(int nFlr)
        {
            return nFlr >= 0 && nFlr < Sec.walls.Count ? Sec.walls[nFlr] ?? new Dtl2WallFloor() : new Dtl2WallFloor();
        }

        internal static Dtl2PcFloor PcFlr(int nFlr)
        {
            return nFlr >= 0 && nFlr < Sec.precast.Count ? Sec.precast[nFlr] ?? new Dtl2PcFloor() : new Dtl2PcFloor();
        }

        internal static JObject ById(List<JObject> list, int nID)
        {
            return list.FirstOrDefault(o => (int?)o["id"] == nID);
        }

        /// <summary>selects the idx-th record of list</summary>
        protected static void Pick(List<JObject> list, int nIdx)
        {
            m_Cur = list[nIdx];
        }

        protected static int I([CallerMemberName] string k = null) { return (int?)m_Cur?[k] ?? 0; }
        protected static double D([CallerMemberName] string k = null) { return (double?)m_Cur?[k] ?? 0; }
        protected static string S([CallerMemberName] string k = null) { return (string)m_Cur?[k]; }
        protected static JArray A(string k) { return m_Cur?[k] as JArray ?? new JArray(); }
        protected static int N(string k) { return A(k).Count; }
        protected static JToken At(string k, int i) { return A(k)[i]; }

        /// <summary>copies the int list under k into buf</summary>
        protected static void Fill(string k, int[] buf)
        {
            JArray a = A(k);
            for (int i = 0; i < a.Count && i < buf.Length; i++)
                buf[i] = (int)a[i];
        }

        /// <summary>copies column c of the rows under k into buf (rows are number arrays)</summary>
        protected static void Col<V>(string k, int c, V[] buf)
        {
            JArray a = A(k);
            for (int i = 0; i < a.Count && i < buf.Length; i++)
                buf[i] = a[i][c].ToObject<V>();
        }

        /// <summary>the first two columns of the rows under k</summary>
        protected static void Pts<V>(string k, V[] xs, V[] ys)
        {
            Col(k, 0, xs);
            Col(k, 1, ys);
        }

        /// <summary>x, y from items i, i + 1 of a number array</summary>
        protected static void Xy(JToken p, ref double x, ref double y, int i = 0)
        {
            x = (double)p[i];
            y = (double)p[i + 1];
        }

        /// <summary>a segment [kind, sx, sy, sz, ex, ey, ez, cx, cy, cz] (kind 1 = arc, c = its centre)</summary>
        protected static void Seg(JToken s, ref int nKind, double[] st, double[] ed, double[] c)
        {
            nKind = (int)s[0];
            for (int i = 0; i < 3; i++)
            {
                st[i] = (double)s[1 + i];
                ed[i] = (double)s[4 + i];
                c[i] = s.Count() > 7 ? (double)s[7 + i] : 0;
            }
        }

        /// <summary>writes a label text into the current record</summary>
        protected static int Set(string k, JToken value)
        {
            m_Cur[k] = value;
            return 0;
        }
    }
}
