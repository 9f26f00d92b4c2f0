// STAND-IN for the host program's C-style CAD exports: joints and grids added to the current storey,
// built by the grid builder's core (Hi_GridNet in Hi_CreateYJKGrid.cs): joints within 1 mm merged,
// grids split where they cross, an arc axis with its centre joint.
using System;
using System.Linq;

namespace RevitMiddle
{
    public static partial class Hi_LoadYJKCad
    {
        private const double TOL = 1;

        /// <summary>adds a joint (elevation offset round(z)) unless one is within 1 mm</summary>
        public static void yjkAddNode(double x, double y, double z)
        {
            CadStd std = Cur;
            int nCnt = std.joints.Count;
            Build(std, net => net.Joint(x, y, TOL));
            if (std.joints.Count > nCnt)
                std.joints[nCnt].eon = (int)Math.Round(z);
        }

        public static void yjkAddNodeEx(double x, double y)
        {
            yjkAddNode(x, y, 0);
        }

        /// <summary>c == 0: the line (a,b)-(d,e); c > 0: the arc about (a,b) of radius c from d to e degrees
        /// anticlockwise, its axis keeping the sweep</summary>
        public static void yjkAddGridEx(double a, double b, double c, double d, double e)
        {
            CadStd std = Cur;
            if (c == 0)
            {
                Build(std, net => net.AddLine(a, b, d, e, TOL));
                return;
            }
            Build(std, net => net.AddArc(a, b, c, d, e, TOL));
            std.axes.Last().arc = ((e - d) % 360 + 360) % 360;
        }

        /// <summary>a line whose end joints take z as their elevation offset</summary>
        public static void yjkAddGrid(double x1, double y1, double z1, double x2, double y2, double z2)
        {
            yjkAddNode(x1, y1, z1);
            yjkAddNode(x2, y2, z2);
            yjkAddGridEx(x1, y1, 0, x2, y2);
        }

        /// <summary>runs the builder on the storey: its joints, axes and grids go in, new ones and split
        /// grid ends come back</summary>
        private static void Build(CadStd std, Action<Hi_GridNet> add)
        {
            Hi_GridNet net = new Hi_GridNet(NewId);
            foreach (CadJoint j in std.joints)
            {
                net.m_X.Add(j.x);
                net.m_Y.Add(j.y);
                net.m_JtID.Add(j.id);
            }
            foreach (CadAxis ax in std.axes)
            {
                CadJoint c = Find(std.joints, ax.j1), p = Find(std.joints, ax.j2);
                net.m_AxJt1.Add(ax.arc != 0 ? -ax.j1 : ax.j1);
                net.m_AxJt2.Add(ax.j2);
                net.m_AxID.Add(ax.id);
                net.m_AxR.Add(ax.arc != 0 ? Math.Sqrt((p.x - c.x) * (p.x - c.x) + (p.y - c.y) * (p.y - c.y)) : 0);
            }
            foreach (CadGrid g in std.grids)
            {
                net.m_GdAxis.Add(g.axis);
                net.m_GdJt1.Add(g.j1);
                net.m_GdJt2.Add(g.j2);
                net.m_GdID.Add(g.id);
            }
            add(net);
            for (int i = std.joints.Count; i < net.m_JtID.Count; i++)
                std.joints.Add(new CadJoint { id = net.m_JtID[i], x = net.m_X[i], y = net.m_Y[i] });
            for (int i = std.axes.Count; i < net.m_AxID.Count; i++)
                std.axes.Add(new CadAxis { id = net.m_AxID[i], j1 = Math.Abs(net.m_AxJt1[i]), j2 = net.m_AxJt2[i] });
            for (int i = 0; i < net.m_GdID.Count; i++)
            {
                if (i == std.grids.Count)
                    std.grids.Add(new CadGrid { id = net.m_GdID[i], axis = net.m_GdAxis[i], j1 = net.m_GdJt1[i] });
                std.grids[i].j2 = net.m_GdJt2[i];
            }
        }
    }
}
