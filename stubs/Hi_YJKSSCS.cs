// STAND-IN for the host program's section-shape engine. Its state is the 40-value block last given;
// width, height, names, distance and the special and 80-value blocks come from the "cad" section's
// table "sscs", keyed by that block (0 or "" when the block has no entry).
using System.Linq;

namespace RevitMiddle
{
    public static class Hi_YJKSSCS
    {
        private static int[] s_Block = new int[40];

        /// <summary>the table entry of the current block; an empty one when there is none</summary>
        private static CadSscs Entry
        {
            get
            {
                return Hi_LoadYJKCad.Cad.sscs.FirstOrDefault(e => e.block.SequenceEqual(s_Block))
                    ?? new CadSscs();
            }
        }

        public static void Entry_Normal(int nThin)
        {
            s_Block = new int[40];
        }

        public static void DataBlock160ToSSCS(int[] v)
        {
            s_Block = (int[])v.Clone();
        }

        public static void Destroy()
        {
            s_Block = new int[40];
        }

        public static double Entry_Normal_Width() { return Entry.width; }
        public static double Entry_Normal_Height() { return Entry.height; }
        public static string Entry_Normal_Name() { return Entry.name; }
        public static string Entry_Normal_RTTI_AliasName() { return Entry.alias; }
        public static double Entry_Normal_Assembly_Dist() { return Entry.asmDist; }

        public static void SSCSToDataBlock160(int[] v)
        {
            s_Block.CopyTo(v, 0);
        }

        public static void SSCSNormalToDataSpecial(int[] v)
        {
            Entry.special.CopyTo(v, 0);
        }

        public static void SSCSToDataBlock80(int[] v)
        {
            Entry.block80.CopyTo(v, 0);
        }
    }
}
