// STAND-IN for the host program's wall and precast detailing data: this part of the "detailing" section holds the
// walls and precast members per floor, and the select-then-get plumbing of the Hi_Dtl* wall and precast classes.
// A member record is a JSON object whose keys (any case) are the names of the getters that read it; "Calc",
// "Audit" and "Rebar3d" in it have the shapes of Hi_DtlCalcText, Hi_DtlFinding and Hi_DtlBar3D.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;

namespace RevitMiddle
{
    public partial class Hi_DtlSection
    {
        /// <summary>wall detailing per zero-based floor</summary>
        public List<Hi_DtlWallFloor> Walls = new List<Hi_DtlWallFloor>();
        /// <summary>precast detailing per zero-based floor</summary>
        public List<Hi_DtlPcFloor> Precast = new List<Hi_DtlPcFloor>();
    }

    /// <summary>one floor's wall detailing: edge-member, wall-body and wall-beam groups and members</summary>
    public class Hi_DtlWallFloor
    {
        public List<JObject> EdgeGroups = new List<JObject>(), EdgeMembers = new List<JObject>();
        public List<JObject> BodyGroups = new List<JObject>(), Bodies = new List<JObject>();
        public List<JObject> BeamGroups = new List<JObject>(), Beams = new List<JObject>();
    }

    /// <summary>one floor's precast detailing; a wall group holds its BandE, LL and Cxq items</summary>
    public class Hi_DtlPcFloor
    {
        public List<JObject> BeamGroups = new List<JObject>(), PcBeams = new List<JObject>();
        public List<JObject> ColGroups = new List<JObject>(), PcCols = new List<JObject>();
        public List<JObject> WallGroups = new List<JObject>(), PcWalls = new List<JObject>();
    }

    /// <summary>the wall and precast floors and the lookups in their records</summary>
    public class Hi_DtlWallPcData
    {
        internal static Hi_DtlWallFloor WallFlr(int nFlr) { return Hi_DtlSection.At(Hi_DtlSection.Get().Walls, nFlr); }
        internal static Hi_DtlPcFloor PcFlr(int nFlr) { return Hi_DtlSection.At(Hi_DtlSection.Get().Precast, nFlr); }
        /// <summary>the wall floor selected last by any wall class</summary>
        internal static Hi_DtlWallFloor CurWallFlr() { return WallFlr(Hi_DtlSection.Get().WallFlr); }

        /// <summary>makes nFlr the current wall floor</summary>
        internal static Hi_DtlWallFloor SelectWallFlr(int nFlr)
        {
            Hi_DtlSection.Get().WallFlr = nFlr;
            return CurWallFlr();
        }

        /// <summary>the record with key Id == nID (an empty one when there is none)</summary>
        internal static JObject ById(List<JObject> list, int nID)
        {
            return list.Find(o => (int?)Key(o, "Id") == nID) ?? new JObject();
        }

        /// <summary>the value under key k (any case)</summary>
        internal static JToken Key(JObject o, string k) { return o.GetValue(k, StringComparison.OrdinalIgnoreCase); }

        /// <summary>the part k of record o as the shared record type V (a new V when absent)</summary>
        internal static V Part<V>(JObject o, string k) where V : new()
        {
            JToken t = Key(o, k);
            return t == null ? new V() : t.ToObject<V>();
        }
    }

    /// <summary>
    /// The current record of one host class (T) and its getters: I/D/S read the key named as the calling getter.
    /// </summary>
    public class Hi_DtlCurRec<T> : Hi_DtlWallPcData
    {
        protected static JObject m_Cur = new JObject();

        protected static void Pick(List<JObject> list, int nIdx) { m_Cur = list[nIdx]; }

        protected static int I([CallerMemberName] string k = null) { return (int?)Key(m_Cur, k) ?? 0; }
        protected static double D([CallerMemberName] string k = null) { return (double?)Key(m_Cur, k) ?? 0; }
        protected static string S([CallerMemberName] string k = null) { return (string)Key(m_Cur, k); }
        protected static JArray A(string k) { return Key(m_Cur, k) as JArray ?? new JArray(); }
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
                c[i] = ((JArray)s).Count > 7 ? (double)s[7 + i] : 0;
            }
        }

        /// <summary>writes a label into the current record</summary>
        protected static int Set(string k, JToken value)
        {
            JProperty p = m_Cur.Property(k, StringComparison.OrdinalIgnoreCase);
            if (p != null)
                p.Value = value;
            else
                m_Cur[k] = value;
            return 0;
        }
    }
}
