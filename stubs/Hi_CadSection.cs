// STAND-IN for the host program's CAD project data (the "cad" section of the host-project JSON, see
// Hi_HostStore). Records refer to each other by ID; the getters of Hi_LoadYJKCad turn the IDs into the
// 1-based positions the host returns. IDs are unique across the whole project.
using System.Collections.Generic;

namespace RevitMiddle
{
    public class CadRec
    {
        public int id;
    }

    /// <summary>a member that can be precast and carry named properties</summary>
    public class CadElem : CadRec
    {
        public int precast;
        public Dictionary<string, CadProp> props;
    }

    public class CadProp
    {
        public int kind, def, flg, sub;
        public double beta;
        public double[] data = new double[8];
    }

    /// <summary>the "cad" section</summary>
    public class CadData
    {
        public int nextId;
        public List<CadLoad> loads = new List<CadLoad>();
        public CadDefs defs = new CadDefs();
        public List<CadStairDef> stairDefs = new List<CadStairDef>();
        public List<CadSscs> sscs = new List<CadSscs>();
        public List<CadNatural> naturalFloors = new List<CadNatural>();
        public List<CadStd> stdFloors = new List<CadStd>();
    }

    public class CadLoad : CadRec
    {
        public int type;
        public double[] values = new double[0];
    }

    public class CadDefs
    {
        public List<CadDef> column = new List<CadDef>(), beam = new List<CadDef>(), brace = new List<CadDef>(),
            wall = new List<CadDef>(), wallHole = new List<CadDef>(), slabHole = new List<CadDef>(),
            cantiSlab = new List<CadDef>();
    }

    public class CadDef : CadRec
    {
        public int kind;
        public string name = "";
        public int B, H, U, T, D, F, L, M, P, Igzz, B1;
        public string steelName = "", steelText = "";
        public double[] steel = new double[9];
        public List<List<double[]>> polys = new List<List<double[]>>();
        public CadSp sp;
    }

    /// <summary>a cantilever slab definition's special data</summary>
    public class CadSp
    {
        public int cnt;
        public int[] data = new int[0];
    }

    public class CadStairDef : CadRec
    {
        public int[] data = new int[0];
    }

    /// <summary>a section-shape entry, keyed by its 40-value block</summary>
    public class CadSscs
    {
        public int[] block = new int[40];
        public double width, height, asmDist;
        public string name = "", alias = "";
        public int[] special = new int[10];
        public int[] block80 = new int[80];
    }

    public class CadNatural : CadRec
    {
        public int std, height, baseLayer;
        public double baseElevMm;
        public string name = "";
    }

    public class CadStd : CadRec
    {
        public int height, opt;
        public int[] para = new int[30];
        public List<CadJoint> joints = new List<CadJoint>();
        public List<CadAxis> axes = new List<CadAxis>();
        public List<CadGrid> grids = new List<CadGrid>();
        public List<CadColumn> columns = new List<CadColumn>();
        public List<CadBeam> beams = new List<CadBeam>();
        public List<CadSubBeam> subBeams = new List<CadSubBeam>();
        public List<CadBrace> braces = new List<CadBrace>();
        public List<CadWall> walls = new List<CadWall>();
        public List<CadFillWall> fillWalls = new List<CadFillWall>();
        public List<CadWallHole> wallHoles = new List<CadWallHole>();
        public List<CadRoom> rooms = new List<CadRoom>();
        public List<CadSlabHole> slabHoles = new List<CadSlabHole>();
        public List<CadCanti> cantiSlabs = new List<CadCanti>();
        public List<CadStair> stairs = new List<CadStair>();
        public List<CadLoadAssign> loadAssign = new List<CadLoadAssign>();

        /// <summary>the members that can be precast or carry properties</summary>
        public IEnumerable<CadElem> Elems()
        {
            List<CadElem> list = new List<CadElem>(grids);
            list.AddRange(columns);
            list.AddRange(beams);
            list.AddRange(walls);
            list.AddRange(fillWalls);
            list.AddRange(rooms);
            list.AddRange(cantiSlabs);
            return list;
        }
    }

    public class CadJoint : CadRec
    {
        public double x, y;
        public int eon;
    }

    /// <summary>an axis; for an arc (arc != 0) j1 is the centre joint</summary>
    public class CadAxis : CadRec
    {
        public int j1, j2, type;
        public double rel, ang, arc, x2, y2;
        public string name = "";
    }

    public class CadGrid : CadElem
    {
        public int axis, j1, j2;
        public double len, rel, arc, x2, y2;
    }

    public class CadColumn : CadElem
    {
        public int def, joint, eccX, eccY, hiddf;
        public double rotDeg;
        public CadCap cap;
        public List<double[]> capCut = new List<double[]>(), capCut1 = new List<double[]>();
    }

    public class CadCap
    {
        public int kind, bx, by, h, bxtb, bytb, htb;
    }

    public class CadBeam : CadElem
    {
        public int def, grid, ecc, hiddf1, hiddf2, rot;
        public List<CadLoadRef> loads = new List<CadLoadRef>();
    }

    /// <summary>a load case and the ID of its load record</summary>
    public class CadLoadRef
    {
        public int @case, load;
    }

    /// <summary>a load on a member of another kind than a beam, by the member's number</summary>
    public class CadLoadAssign : CadLoadRef
    {
        public int kind, memberNo;
    }

    public class CadSubBeam : CadRec
    {
        public int def, grid1, grid2;
        public double x1, y1, z1, x2, y2, z2;
    }

    public class CadBrace : CadRec
    {
        public int def, j1, eccX1, eccY1, hiddf1, j2, eccX2, eccY2, hiddf2, rot, eccX, eccY;
    }

    public class CadWall : CadElem
    {
        public int def, grid, ecc, hiddfB, hiddf1, hiddf2, eccDown, offset1, offset2, sloping;
    }

    public class CadFillWall : CadElem
    {
        public double thick, height, x1, y1, r, x2, y2, height2, ea, ez, ez1, ez2;
        public int secId, fillDef, kzj;
        public List<CadFillHole> holes = new List<CadFillHole>();
    }

    public class CadFillHole : CadRec
    {
        public int ec, ez, k, b, h;
    }

    public class CadWallHole : CadRec
    {
        public int def, grid, ecc, pos, eccZ;
    }

    /// <summary>a room (slab) bounded by grids; points and centroid are derived from the grids when absent</summary>
    public class CadRoom : CadElem
    {
        public double thick, live, dead;
        public int ecc, shape, steelDeckDefId, hollowIndex = -1;
        public List<int> grids = new List<int>();
        public List<double[]> points;
        public double[] centroid;
    }

    /// <summary>a slab hole; def 0 makes the whole room a hole</summary>
    public class CadSlabHole : CadRec
    {
        public int def, joint, room, eccX, eccY;
        public double rot;
        public List<double[]> poly;
    }

    public class CadCanti : CadElem
    {
        public int def, grid, ecc, eccZ, dir, thick, addData;
        public List<double[]> poly = new List<double[]>(), polyEx = new List<double[]>();
    }

    public class CadStair : CadRec
    {
        public int section, slabNo, startNode, antiClockwise;
    }
}
