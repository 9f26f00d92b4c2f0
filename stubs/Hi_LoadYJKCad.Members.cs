// STAND-IN for the host program's C-style CAD exports: the members of the current standard storey
// (read by 0-based index, references given as 1-based positions; added with IDs) and their loads.
using System;
using System.Collections.Generic;
using System.Linq;

namespace RevitMiddle
{
    public static partial class Hi_LoadYJKCad
    {
        /// <summary>the storey with this ID; throws when there is none</summary>
        private static CadStd Std(int nBzcId)
        {
            return Find(Cad.stdFloors, nBzcId);
        }

        // ---- beams ----

        public static int yjkGetNBeam()
        {
            return Cur.beams.Count;
        }

        public static void yjkGetBeam(int i, int[] v)
        {
            CadStd std = Cur;
            CadBeam b = std.beams[i];
            new int[] { No(Cad.defs.beam, b.def), No(std.grids, b.grid), b.ecc, b.hiddf1, b.rot, b.hiddf2, b.id }.CopyTo(v, 0);
        }

        public static void yjkAddBeam(int nBzcId, int n0, int nDefId, int nGridId, int nEcc, int nEcc1, int nEcc2, double dAng)
        {
            Std(nBzcId).beams.Add(new CadBeam
            {
                def = nDefId, grid = nGridId, ecc = nEcc, hiddf1 = nEcc1, hiddf2 = nEcc2, rot = (int)Math.Round(dAng),
                id = NewId()
            });
        }

        // ---- columns and caps ----

        public static int yjkGetNColm()
        {
            return Cur.columns.Count;
        }

        /// <summary>the rotation in degrees x 1000</summary>
        public static void yjkGetColm(int i, int[] v)
        {
            CadStd std = Cur;
            CadColumn c = std.columns[i];
            new int[] { No(Cad.defs.column, c.def), No(std.joints, c.joint), c.eccX, c.eccY, c.hiddf,
                (int)Math.Round(c.rotDeg * 1000), 0, c.id }.CopyTo(v, 0);
        }

        public static void yjkAddColm(int nBzcId, int n0, int nDefId, int nJointId, int nEccX, int nEccY, int nEccZ, double dAng)
        {
            Std(nBzcId).columns.Add(new CadColumn
            {
                def = nDefId, joint = nJointId, eccX = nEccX, eccY = nEccY, hiddf = nEccZ, rotDeg = dAng, id = NewId()
            });
        }

        /// <summary>kind bx by h bxtb bytb htb of the column's cap; kind 0 when it has none</summary>
        public static void yjkGetOneColCapInx(int nColId, int[] v)
        {
            CadCap c = Find(Cur.columns, nColId).cap ?? new CadCap();
            new int[] { c.kind, c.bx, c.by, c.h, c.bxtb, c.bytb, c.htb }.CopyTo(v, 0);
        }

        public static void yjkGetColCapCutPt(int nColId, ref int n, double[] x, double[] y, ref int n1, double[] x1,
            double[] y1, int nOpt = 0)
        {
            CadColumn c = Find(Cur.columns, nColId);
            n = GetPoints(c.capCut, x, y, null);
            n1 = GetPoints(c.capCut1, x1, y1, null);
        }

        // ---- braces ----

        public static int yjkGetNCl3d()
        {
            return Cur.braces.Count;
        }

        public static void yjkGetCl3d(int i, int[] v)
        {
            CadStd std = Cur;
            CadBrace b = std.braces[i];
            new int[] { No(Cad.defs.brace, b.def), No(std.joints, b.j1), b.eccX1, b.eccY1, b.hiddf1, No(std.joints, b.j2),
                b.eccX2, b.eccY2, b.hiddf2, b.rot, b.id, b.eccX, b.eccY }.CopyTo(v, 0);
        }

        public static void yjkAddBrace(int nBzcId, int n0, int nDefId, int nJ1Id, int nEx1, int nEy1, int nEz1, int nJ2Id,
            int nEx2, int nEy2, int nEz2, double dAng)
        {
            Std(nBzcId).braces.Add(new CadBrace
            {
                def = nDefId, j1 = nJ1Id, eccX1 = nEx1, eccY1 = nEy1, hiddf1 = nEz1, j2 = nJ2Id, eccX2 = nEx2,
                eccY2 = nEy2, hiddf2 = nEz2, rot = (int)Math.Round(dAng), id = NewId()
            });
        }

        // ---- sub-beams ----

        public static int yjkGetNCilg()
        {
            return Cur.subBeams.Count;
        }

        /// <summary>the coordinates rounded; a grid position of 0 means none</summary>
        public static void yjkGetCilg(int i, int[] v)
        {
            CadStd std = Cur;
            CadSubBeam b = std.subBeams[i];
            new int[] { No(Cad.defs.beam, b.def), (int)Math.Round(b.x1), (int)Math.Round(b.y1), (int)Math.Round(b.z1),
                (int)Math.Round(b.x2), (int)Math.Round(b.y2), (int)Math.Round(b.z2), 0, b.id, No(std.grids, b.grid1),
                No(std.grids, b.grid2) }.CopyTo(v, 0);
        }

        public static void yjkAddCilg(int nBzcId, int n0, int nDefId, double x1, double y1, double z1, int nGrid1Id,
            double x2, double y2, double z2, int nGrid2Id)
        {
            Std(nBzcId).subBeams.Add(new CadSubBeam
            {
                def = nDefId, x1 = x1, y1 = y1, z1 = z1, x2 = x2, y2 = y2, z2 = z2, grid1 = nGrid1Id,
                grid2 = nGrid2Id, id = NewId()
            });
        }

        // ---- walls, fill walls, wall holes ----

        public static int yjkGetNWall()
        {
            return Cur.walls.Count;
        }

        public static void yjkGetWall(int i, int[] v)
        {
            CadStd std = Cur;
            CadWall w = std.walls[i];
            new int[] { No(Cad.defs.wall, w.def), No(std.grids, w.grid), w.ecc, w.hiddfB, w.hiddf1, w.hiddf2, w.id,
                w.eccDown, w.offset1, w.offset2, w.sloping }.CopyTo(v, 0);
        }

        public static void yjkAddWall(int nBzcId, int n0, int nDefId, int nGridId, int nEcc, int nHiddfB, int nHiddf1, int nHiddf2)
        {
            Std(nBzcId).walls.Add(new CadWall
            {
                def = nDefId, grid = nGridId, ecc = nEcc, hiddfB = nHiddfB, hiddf1 = nHiddf1, hiddf2 = nHiddf2, id = NewId()
            });
        }

        /// <summary>the wall holes on the wall's grid, at most 10: def B and H, Ecc, EccZ and the hole ID</summary>
        public static void yjkGetWallWndr(int nWallNo, ref int n, int[] nB, int[] nH, int[] nEc, int[] nEz, int[] nHoleId)
        {
            CadStd std = Cur;
            List<CadWallHole> holes = std.wallHoles.Where(h => h.grid == std.walls[nWallNo - 1].grid).Take(10).ToList();
            n = holes.Count;
            for (int i = 0; i < n; i++)
            {
                CadDef d = Find(Cad.defs.wallHole, holes[i].def);
                nB[i] = d.B;
                nH[i] = d.H;
                nEc[i] = holes[i].ecc;
                nEz[i] = holes[i].eccZ;
                nHoleId[i] = holes[i].id;
            }
        }

        public static int yjkGetNFillWall()
        {
            return Cur.fillWalls.Count;
        }

        public static void yjkGetFillWall(int i, double[] d, int[] nIdWndr, int[] nEc, int[] nEz, int[] nK, int[] nB, int[] nH)
        {
            CadFillWall w = Cur.fillWalls[i];
            new double[] { w.thick, w.height, w.x1, w.y1, w.r, w.x2, w.y2, w.height2, w.ea, w.ez, w.ez1, w.ez2, w.id,
                w.secId, w.holes.Count, w.fillDef, 0, w.kzj }.CopyTo(d, 0);
            for (int j = 0; j < w.holes.Count; j++)
            {
                CadFillHole h = w.holes[j];
                nIdWndr[j] = h.id;
                nEc[j] = h.ec;
                nEz[j] = h.ez;
                nK[j] = h.k;
                nB[j] = h.b;
                nH[j] = h.h;
            }
        }

        public static void yjkAddFillWall(int nBzcId, double x1, double y1, double r, double x2, double y2, int nHeight,
            int nThick, int nEa, int nEz)
        {
            Std(nBzcId).fillWalls.Add(new CadFillWall
            {
                x1 = x1, y1 = y1, r = r, x2 = x2, y2 = y2, height = nHeight, thick = nThick, ea = nEa, ez = nEz, id = NewId()
            });
        }

        public static int yjkGetNWndr()
        {
            return Cur.wallHoles.Count;
        }

        /// <summary>a grid position of 0 means the hole is on no grid</summary>
        public static void yjkGetWndr(int i, int[] v)
        {
            CadStd std = Cur;
            CadWallHole h = std.wallHoles[i];
            new int[] { No(Cad.defs.wallHole, h.def), No(std.grids, h.grid), h.ecc, h.pos, h.eccZ, 0, h.id }.CopyTo(v, 0);
        }

        public static void yjkAddWndr(int nBzcId, int n0, int nDefId, int nGridId, int nEcc, int nEccZ)
        {
            Std(nBzcId).wallHoles.Add(new CadWallHole
            {
                def = nDefId, grid = nGridId, ecc = nEcc, eccZ = nEccZ, id = NewId()
            });
        }

        // ---- rooms (slabs) ----

        public static int yjkGetRoomCnt()
        {
            return Cur.rooms.Count;
        }

        /// <summary>ID, thickness, eccentricity, live and dead load</summary>
        public static void yjkGetRoom(int i, double[] d)
        {
            CadRoom r = Cur.rooms[i];
            new double[] { r.id, r.thick, r.ecc, r.live, r.dead }.CopyTo(d, 0);
        }

        public static void yjkGetHollowSlabIndex(int nNo, ref int nIdx)
        {
            nIdx = Cur.rooms[nNo - 1].hollowIndex;
        }

        public static void yjkGetProfilingSteelSlabDefID(int nRoomId, ref int nDefId)
        {
            nDefId = Find(Cur.rooms, nRoomId).steelDeckDefId;
        }

        /// <summary>the bounding grids' positions; 0 for a grid that is not there</summary>
        public static int yjkGetRoomGird(int i, int[] g)
        {
            CadStd std = Cur;
            List<int> grids = std.rooms[i].grids;
            for (int j = 0; j < grids.Count; j++)
                g[j] = No(std.grids, grids[j]);
            return grids.Count;
        }

        public static int yjkGetRoomPoints(int i, double[] x, double[] y, double[] z)
        {
            return GetPoints(RoomPoints(Cur, Cur.rooms[i]), x, y, z);
        }

        /// <summary>1 when the centroid is set: from the record, else the centroid of the outline</summary>
        public static int yjkGetRoomCentroid(int i, ref double cx, ref double cy)
        {
            CadRoom r = Cur.rooms[i];
            double[] c = r.centroid ?? Centroid(RoomPoints(Cur, r));
            if (c == null)
                return 0;
            cx = c[0];
            cy = c[1];
            return 1;
        }

        /// <summary>the outline: from the record, else the joint each bounding grid shares with the next</summary>
        private static List<double[]> RoomPoints(CadStd std, CadRoom r)
        {
            if (r.points != null)
                return r.points;
            List<double[]> pts = new List<double[]>();
            for (int i = 0; i < r.grids.Count; i++)
            {
                CadGrid g = Find(std.grids, r.grids[i]);
                CadGrid h = Find(std.grids, r.grids[(i + 1) % r.grids.Count]);
                CadJoint j = Find(std.joints, g.j1 == h.j1 || g.j1 == h.j2 ? g.j1 : g.j2);
                pts.Add(new double[] { j.x, j.y, 0 });
            }
            return pts;
        }

        /// <summary>the area centroid of a closed polygon, null when it has no area</summary>
        private static double[] Centroid(List<double[]> pts)
        {
            double a = 0, cx = 0, cy = 0;
            for (int i = 0; i < pts.Count; i++)
            {
                double[] p = pts[i], q = pts[(i + 1) % pts.Count];
                double c = p[0] * q[1] - q[0] * p[1];
                a += c;
                cx += (p[0] + q[0]) * c;
                cy += (p[1] + q[1]) * c;
            }
            return Math.Abs(a) < 1e-9 ? null : new double[] { cx / (3 * a), cy / (3 * a) };
        }

        public static void yjkAddSlab(int nBzcId, int n0, int nEdge, int[] nEdgeIds, int nThick, int nCC, int nShape, int n1)
        {
            Std(nBzcId).rooms.Add(new CadRoom
            {
                grids = nEdgeIds.Take(nEdge).ToList(), thick = nThick, ecc = nCC,
                shape = nShape, id = NewId()
            });
        }

        // ---- slab holes ----

        public static int yjkGetNHole()
        {
            return Cur.slabHoles.Count;
        }

        /// <summary>def (0 = the whole room is a hole), joint, room, EccX, EccY, rotation in degrees, ID</summary>
        public static void yjkGetHole(int i, int[] v)
        {
            CadStd std = Cur;
            CadSlabHole h = std.slabHoles[i];
            new int[] { No(Cad.defs.slabHole, h.def), No(std.joints, h.joint), No(std.rooms, h.room), h.eccX, h.eccY,
                (int)Math.Round(h.rot), h.id }.CopyTo(v, 0);
        }

        /// <summary>the outline in plan: from the record, else the def's B x H rectangle centred at the joint plus
        /// the offsets, turned by the rotation</summary>
        public static void yjkGetHolePoly(int nNo, ref int n, double[] x, double[] y)
        {
            CadStd std = Cur;
            CadSlabHole h = std.slabHoles[nNo - 1];
            List<double[]> pts = h.poly;
            if (pts == null)
            {
                CadDef d = Find(Cad.defs.slabHole, h.def);
                CadJoint j = Find(std.joints, h.joint);
                double a = h.rot * Math.PI / 180, c = Math.Cos(a), s = Math.Sin(a);
                pts = new List<double[]>();
                foreach (double[] f in new double[][] { new double[] { -1, -1 }, new double[] { 1, -1 }, new double[] { 1, 1 }, new double[] { -1, 1 } })
                {
                    double u = h.eccX + f[0] * d.B / 2, w = h.eccY + f[1] * d.H / 2;
                    pts.Add(new double[] { j.x + u * c - w * s, j.y + u * s + w * c });
                }
            }
            n = GetPoints(pts, x, y, null);
        }

        public static void yjkAddHole(int nBzcId, int n0, int nDefId, int nHostId, int nJointId, int nEccX, int nEccY, double dAng)
        {
            Std(nBzcId).slabHoles.Add(new CadSlabHole
            {
                def = nDefId, room = nHostId, joint = nJointId, eccX = nEccX, eccY = nEccY, rot = dAng, id = NewId()
            });
        }

        // ---- cantilever slabs ----

        public static int yjkGetNPlao()
        {
            return Cur.cantiSlabs.Count;
        }

        public static void yjkGetPlao(int i, int[] v)
        {
            CadStd std = Cur;
            CadCanti p = std.cantiSlabs[i];
            new int[] { No(Cad.defs.cantiSlab, p.def), No(std.grids, p.grid), p.ecc, p.eccZ, p.dir, p.id }.CopyTo(v, 0);
        }

        public static int yjkGetPlaoThick(int i)
        {
            return Cur.cantiSlabs[i].thick;
        }

        public static int yjkGetPlaoPoly(int i, double[] x, double[] y, double[] z)
        {
            return GetPoints(Cur.cantiSlabs[i].poly, x, y, z);
        }

        public static int yjkGetPlaoPolyEx(int i, double[] x, double[] y, double[] z)
        {
            return GetPoints(Cur.cantiSlabs[i].polyEx, x, y, z);
        }

        /// <summary>looked up in every storey: the model layer calls it with no storey selected</summary>
        public static int yjkGetPlaoAddDataById(int nId)
        {
            return Find(Cad.stdFloors.SelectMany(s => s.cantiSlabs).ToList(), nId).addData;
        }

        /// <summary>the thickness is the def's T</summary>
        public static void yjkAddPlao(int nBzcId, int n0, int nDefId, int nGridId, int nEcc, int nEccZ, int nDir)
        {
            Std(nBzcId).cantiSlabs.Add(new CadCanti
            {
                def = nDefId, grid = nGridId, ecc = nEcc, eccZ = nEccZ, dir = nDir, thick = Find(Cad.defs.cantiSlab, nDefId).T,
                id = NewId()
            });
        }

        // ---- loads ----

        /// <summary>the load assignments of member nNo of nKind (12 = beam): load case and 1-based load number</summary>
        public static void yjkGetLoad(int nKind, int nNo, ref int n, int[] nCase, int[] nLodIs)
        {
            CadStd std = Cur;
            List<CadLoadRef> refs = nKind == 12 ? std.beams[nNo - 1].loads
                : std.loadAssign.Where(a => a.kind == nKind && a.memberNo == nNo).ToList<CadLoadRef>();
            n = refs.Count;
            for (int i = 0; i < n; i++)
            {
                nCase[i] = refs[i].@case;
                nLodIs[i] = No(Cad.loads, refs[i].load);
            }
        }

        public static void yjkGetLod(int nLodIs, ref int nType, ref int nId, double[] v)
        {
            CadLoad l = Cad.loads[nLodIs - 1];
            nType = l.type;
            nId = l.id;
            CopyTo(l.values, v);
        }
    }
}
