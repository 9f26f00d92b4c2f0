// STAND-IN for the host program's reinforcement-detailing data: the "detailing" section of the host-project JSON.
// This part holds the column, beam and slab-bar records and the selection state shared by the detailing classes.
// Property names are matched case-insensitively, so the JSON may write them in camelCase.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RevitMiddle
{
    public partial class Hi_DtlSection
    {
        /// <summary>column groups and continuous columns of the whole project</summary>
        public Hi_DtlColumns Columns = new Hi_DtlColumns();
        /// <summary>frame columns in walls (BKZ), per zero-based floor</summary>
        public List<Hi_DtlColumns> Bkz = new List<Hi_DtlColumns>();
        /// <summary>beam groups and continuous beams, per zero-based floor</summary>
        public List<Hi_DtlBeamFloor> Beams = new List<Hi_DtlBeamFloor>();
        /// <summary>slab bar layers, by one-based floor number</summary>
        public Dictionary<int, Hi_DtlSlab3D> Slab3d = new Dictionary<int, Hi_DtlSlab3D>();
        /// <summary>detailing status codes: columns by kind, beams and walls by zero-based floor</summary>
        public List<int> StatColumn = new List<int>(), StatBeam = new List<int>(), StatWall = new List<int>();

        /// <summary>current beam floor (RcCntBeamNum, LoadBeamCstData), shared by the beam and precast-beam groups</summary>
        [JsonIgnore] public int BeamFlr;
        /// <summary>current wall floor (RcCntEdgeMNum, RcBKZNum, ...), shared by the wall classes and the BKZ groups</summary>
        [JsonIgnore] public int WallFlr;

        public static Hi_DtlSection Get()
        {
            return Hi_HostStore.Section<Hi_DtlSection>("detailing");
        }

        /// <summary>the item at i, or a fresh empty one when the list is too short</summary>
        public static T At<T>(List<T> list, int i) where T : new()
        {
            return list != null && i >= 0 && i < list.Count ? list[i] : new T();
        }

        /// <summary>the frame columns in walls of floor flr</summary>
        public Hi_DtlColumns BkzAt(int flr)
        {
            return At(Bkz, flr);
        }

        /// <summary>span spanIdx of continuous beam cntBeamID on floor flr</summary>
        public Hi_DtlBeamSpanRec FindBeamSpan(int flr, int cntBeamID, int spanIdx)
        {
            return At(At(Beams, flr).FindCntBeam(cntBeamID).Spans, spanIdx);
        }
    }

    public class Hi_DtlColumns
    {
        public List<Hi_DtlColGroup> Groups = new List<Hi_DtlColGroup>();
        public List<Hi_DtlCntColRec> CntCols = new List<Hi_DtlCntColRec>();

        public Hi_DtlCntColRec FindCntCol(int id)
        {
            return CntCols.Find(e => e.Id == id) ?? new Hi_DtlCntColRec();
        }

        /// <summary>span spanIdx of continuous column cntColID</summary>
        public Hi_DtlColSpanRec FindSpan(int cntColID, int spanIdx)
        {
            return Hi_DtlSection.At(FindCntCol(cntColID).Spans, spanIdx);
        }
    }

    public class Hi_DtlColGroup
    {
        public int Id;
        public string Name = "";
        public List<int> CntColIDs = new List<int>();
    }

    public class Hi_DtlCntColRec
    {
        public int Id;
        public double LevelB, LevelT;
        public double[] Base = new double[2];
        public int IsDelegate;
        public List<Hi_DtlColSpanRec> Spans = new List<Hi_DtlColSpanRec>();
    }

    /// <summary>one edge of an outline: kind 1 is an arc with P3 its centre</summary>
    public class Hi_DtlEdge
    {
        public int Kind;
        public double[] P1 = new double[3], P2 = new double[3], P3 = new double[3];
    }

    /// <summary>model member of a column span: Flr and Idx go to the model loader, Src 0 column, 1 brace</summary>
    public class Hi_DtlColSeg
    {
        public int Flr, Idx, Src;
    }

    public class Hi_DtlMainBarPt
    {
        public double X, Y, Dia;
    }

    public class Hi_DtlColSpanRec
    {
        public int FlrNo1, FlrNo2, ColSegSteel, IsBKZ, SectType, IsDelegate, Cover, HoopBarTypeForTable, IsMainBarSameDia, IsPcCol;
        public string Name = "", FormatSection = "";
        public double LevelB, LevelT, B, H, EccX, EccY, Rotation, HoopBarDia;
        public double[] Base = new double[2];
        public float[] Rect = new float[4];
        public string MainBarCorner = "", MainBarB = "", MainBarH = "", MainBarTotal = "", MainBarFix = "", MainBarFB = "", TotalMainBar = "";
        public string HoopBarB = "", HoopBarH = "", HoopBarCore = "", FormatHoopBar = "", FormatHoopBarNum = "";
        public List<Hi_DtlEdge> Outline = new List<Hi_DtlEdge>();
        public List<Hi_DtlColSeg> ColSegs = new List<Hi_DtlColSeg>();
        public List<Hi_DtlMainBarPt> MainBars = new List<Hi_DtlMainBarPt>();
        /// <summary>hoop polylines, each a list of [x, y]</summary>
        public List<List<double[]>> Hoops = new List<List<double[]>>();
        public Hi_DtlColCalc Calc = new Hi_DtlColCalc();
        /// <summary>wall-style calc labels of a BKZ span, by ENUM_DETAILEMKIND</summary>
        public Dictionary<int, Hi_DtlCalcText> CalcEM = new Dictionary<int, Hi_DtlCalcText>();
        public Dictionary<string, List<Hi_DtlFinding>> Audit = new Dictionary<string, List<Hi_DtlFinding>>();
        public List<Hi_DtlBar3D> Rebar3d = new List<Hi_DtlBar3D>();
    }

    public class Hi_DtlColCalc
    {
        public Dictionary<int, double> MainBarCalcArea = new Dictionary<int, double>();
        public Dictionary<int, double> HoopBarCalcArea = new Dictionary<int, double>();
        public List<Hi_DtlCalcRst> Area = new List<Hi_DtlCalcRst>(), Ratio = new List<Hi_DtlCalcRst>();
        public List<Hi_DtlCalcRst> Asv = new List<Hi_DtlCalcRst>(), Rsv = new List<Hi_DtlCalcRst>();
    }

    /// <summary>required (calc) against provided (real) text</summary>
    public class Hi_DtlCalcRst
    {
        public string Calc = "", Real = "";
        public int Exceed;
    }

    /// <summary>one calc label text with its exceed flag (or colour)</summary>
    public class Hi_DtlCalcText
    {
        public string Text = "";
        public int Exceed;
    }

    /// <summary>one audit finding</summary>
    public class Hi_DtlFinding
    {
        public string Detail = "", Level = "", Code = "";
    }

    /// <summary>one 3D bar; each point is [x, y, z, arc, cx, cy, cz] and arc 1 bends to the next point round (cx, cy, cz)</summary>
    public class Hi_DtlBar3D
    {
        public int Kind, Grade;
        public double Dia;
        public List<int[]> Pts = new List<int[]>();
    }

    public class Hi_DtlBeamFloor
    {
        public List<Hi_DtlBeamGroup> Groups = new List<Hi_DtlBeamGroup>();
        public List<Hi_DtlCntBeamRec> CntBeams = new List<Hi_DtlCntBeamRec>();

        public Hi_DtlCntBeamRec FindCntBeam(int id)
        {
            return CntBeams.Find(e => e.Id == id) ?? new Hi_DtlCntBeamRec();
        }
    }

    public class Hi_DtlBeamGroup
    {
        public string Name = "";
        public string[] LabelMass = new string[11];
        public List<int> CntBeamIDs = new List<int>();
    }

    public class Hi_DtlCntBeamRec
    {
        public int Id;
        /// <summary>support points [x, y]; none means the host has no support data for this beam</summary>
        public List<double[]> Sups = new List<double[]>();
        public List<Hi_DtlBeamSpanRec> Spans = new List<Hi_DtlBeamSpanRec>();
    }

    public class Hi_DtlBeamSpanRec
    {
        public List<int> SegIDs = new List<int>(), SegIdx = new List<int>();
        public int Type, CanBeReinforced, IsArc;
        /// <summary>[0] the axis curve, [1] the net curve, each [start, end] of [x, y, z]</summary>
        public double[][][] Curves = { new double[][] { new double[3], new double[3] }, new double[][] { new double[3], new double[3] } };
        public double[] Center = new double[2];
        public double B, H, Cover, Dist;
        public string[] FormatLabel = new string[11], FormatLabelModify = new string[11];
        public Hi_DtlBeamCalc Calc = new Hi_DtlBeamCalc();
        public Dictionary<string, List<Hi_DtlFinding>> Audit = new Dictionary<string, List<Hi_DtlFinding>>();
        public List<Hi_DtlBar3D> Rebar3d = new List<Hi_DtlBar3D>();
    }

    public class Hi_DtlBeamCalc
    {
        /// <summary>required main-bar areas [nRL][nFlag]</summary>
        public List<double[]> MbArea = new List<double[]>();
        public double[] HbSD = new double[0], HbMD = new double[0];
        /// <summary>main-bar labels by kind 1..5, three positions each (null = none)</summary>
        public Dictionary<int, Hi_DtlCalcText[]> Mb = new Dictionary<int, Hi_DtlCalcText[]>();
        /// <summary>hoop labels by kind 6..8</summary>
        public Dictionary<int, Hi_DtlCalcText> Hb = new Dictionary<int, Hi_DtlCalcText>();
        public Hi_DtlCalcText[] RatioSr = new Hi_DtlCalcText[3], Crack = new Hi_DtlCalcText[3];
    }

    /// <summary>the eight slab bar layers of a floor</summary>
    public class Hi_DtlSlab3D
    {
        public List<Hi_DtlBar3D> Top = new List<Hi_DtlBar3D>(), Btn = new List<Hi_DtlBar3D>(), Sup = new List<Hi_DtlBar3D>();
        public List<Hi_DtlBar3D> Zm = new List<Hi_DtlBar3D>(), ZsBd = new List<Hi_DtlBar3D>(), KzBd = new List<Hi_DtlBar3D>();
        public List<Hi_DtlBar3D> ZzFbj = new List<Hi_DtlBar3D>(), Jy = new List<Hi_DtlBar3D>();
    }
}
