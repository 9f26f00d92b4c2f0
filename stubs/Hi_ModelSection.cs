// STAND-IN for the host program's model data: the records of the host-project JSON's "model" section
// (project, section tables, floors and their members), served by Hi_LoadProject, Hi_LoadFloor, Hi_LoadBarSec
// and the Hi_Load*Seg loaders. Field names are the JSON keys. Classes other areas extend are partial.
using System;
using System.Collections.Generic;

namespace RevitMiddle
{
    public class Hi_ModelSection
    {
        public Hi_ModelProject project = new Hi_ModelProject();
        public List<Hi_ModelSect> beamSects = new List<Hi_ModelSect>();
        public List<Hi_ModelSect> colSects = new List<Hi_ModelSect>();
        public List<Hi_ModelSect> braceSects = new List<Hi_ModelSect>();
        public List<Hi_ModelDef> wallThicks = new List<Hi_ModelDef>();
        public List<Hi_ModelDef> wallHoleDefs = new List<Hi_ModelDef>();
        public List<Hi_ModelDef> slabHoleDefs = new List<Hi_ModelDef>();
        public List<Hi_ModelFloor> floors = new List<Hi_ModelFloor>();

        /// <summary>the "model" section of the open project</summary>
        internal static Hi_ModelSection Get()
        {
            return Hi_HostStore.Section<Hi_ModelSection>("model");
        }

        /// <summary>copies src into buf, at most buf's length; nothing when src is absent</summary>
        internal static void Fill(Array src, Array buf)
        {
            if (src != null)
            {
                Array.Copy(src, buf, Math.Min(src.Length, buf.Length));
            }
        }
    }

    public partial class Hi_ModelProject
    {
        public string name;
        public string path;
    }

    /// <summary>a beam, column or brace section; secSize is {kind, dimensions..., two more values}</summary>
    public class Hi_ModelSect
    {
        public int id;
        public int material;
        public bool haveSteel;
        public int[] secSize = new int[0];
        public string name;
    }

    /// <summary>a wall thickness (b) or a wall-hole or slab-hole definition (b, h)</summary>
    public class Hi_ModelDef
    {
        public int id;
        public double b;
        public double h;
    }

    public class Hi_ModelFloor
    {
        public int id;
        public string name;
        public double height;
        public double levelBottom;
        public double levelTop;
        public int stdFlrIndex;
        public int stdFlrID;
        public int isBasement;
        public List<Hi_ModelAxis> axes = new List<Hi_ModelAxis>();
        public List<Hi_ModelBeam> beams = new List<Hi_ModelBeam>();
        public List<Hi_ModelColumn> columns = new List<Hi_ModelColumn>();
        public List<Hi_ModelBrace> braces = new List<Hi_ModelBrace>();
        public List<Hi_ModelSlab> slabs = new List<Hi_ModelSlab>();
        public List<Hi_ModelSlab> cantiSlabs = new List<Hi_ModelSlab>();
        public List<Hi_ModelWall> walls = new List<Hi_ModelWall>();
    }

    /// <summary>an axis (plan points); pc is the centre of an arc axis</summary>
    public class Hi_ModelAxis
    {
        public int id;
        public string name;
        public int isArc;
        public double[] p1;
        public double[] p2;
        public double[] pc;
    }

    /// <summary>a beam; results holds its force (54) and steel (9) arrays by getter name, e.g. "forceDead", "asTop"</summary>
    public class Hi_ModelBeam
    {
        public int id;
        public int sectId;
        public int material;
        public bool isSub;
        public bool isArc;
        public double ecc;
        public double hDiff1;
        public double hDiff2;
        public double[] p1;
        public double[] p2;
        public double[] pc;
        public string gradeConcrete;
        public int gradeSeismic;
        public bool isHinging1;
        public bool isHinging2;
        public bool isSliding1;
        public bool isSliding2;
        public double stiffCoef;
        public double torsionCoef;
        public double mAdjustCoef;
        public double numGapLL;
        public Dictionary<string, float[]> results = new Dictionary<string, float[]>();
    }

    public class Hi_ModelColumn
    {
        public int id;
        public int sectId;
        public int material;
        public double[] p;
        public double hDiffBottom;
        public double hDiffTop;
        public double rotation;
    }

    public class Hi_ModelBrace
    {
        public int id;
        public int sectId;
        public int material;
        public double[] p1;
        public double[] p2;
        public double hDiff1;
        public double hDiff2;
    }

    /// <summary>a wall; sectId is a wall-thickness ID; hole is absent when the wall has none</summary>
    public class Hi_ModelWall
    {
        public int id;
        public int sectId;
        public bool isArc;
        public double[] p1;
        public double[] p2;
        public double[] pc;
        public double hDiffB;
        public double hDiffT1;
        public double hDiffT2;
        public Hi_ModelWallHole hole;
    }

    public class Hi_ModelWallHole
    {
        public int def;
        public double height;
        public double width;
        public double xLeft;
        public double xRight;
        public double yBottom;
        public double yTop;
    }

    /// <summary>a slab: base, inner and outer outlines and its holes</summary>
    public class Hi_ModelSlab
    {
        public int id;
        public double thickness;
        public double eccZ;
        public bool isSloped;
        public bool isRoomHole;
        public double[] normal;
        public List<Hi_ModelEdge> edges = new List<Hi_ModelEdge>();
        public List<Hi_ModelEdge> edgesIn = new List<Hi_ModelEdge>();
        public List<Hi_ModelEdge> edgesOut = new List<Hi_ModelEdge>();
        public List<Hi_ModelSlabHole> holes = new List<Hi_ModelSlabHole>();
    }

    /// <summary>an outline edge; an arc when pc (its centre) is given; ecc is read for base edges</summary>
    public class Hi_ModelEdge
    {
        public double[] p1;
        public double[] p2;
        public double[] pc;
        public double ecc;
    }

    /// <summary>a slab hole: kind 1 has four corners p, kind 3 a centre c and radius r</summary>
    public class Hi_ModelSlabHole
    {
        public int kind;
        public double[][] p;
        public double[] c;
        public double r;
    }
}
