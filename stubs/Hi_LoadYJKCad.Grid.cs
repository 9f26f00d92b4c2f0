// STAND-IN for the host program's C-style CAD exports: joints and grids added to the current storey.
using System;

namespace RevitMiddle
{
    public static partial class Hi_LoadYJKCad
    {
        public static void yjkAddNode(double x, double y, double z) { throw new NotImplementedException(); }
        public static void yjkAddNodeEx(double x, double y) { throw new NotImplementedException(); }
        public static void yjkAddGridEx(double a, double b, double c, double d, double e) { throw new NotImplementedException(); }
        public static void yjkAddGrid(double x1, double y1, double z1, double x2, double y2, double z2) { throw new NotImplementedException(); }
    }
}
