/*
 * Wraps numbered structural-model records (nodes, axes, grid segments, sections, beams, columns
 * and floors) read from and written to Hi_LoadYJKCad. Each element is built from a sequence
 * number, and a bdr method then pulls its raw values by that number and stores the element ID in
 * m_ID. References in those values are resolved through the owning Hi_CadStdFloor (points, axes,
 * grids) and Hi_CadProject (section definitions). Static Create methods go the other way and push
 * new nodes, grid segments, beams, columns and floors to the loader. Grid and column building read
 * Point from nodes they look up, so those nodes must already have run bdrCadPoint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RevitGeo;
using RevitMiddle;

namespace RevitData
{

    /// <summary>
    /// YJK 的Cad元素
    /// </summary>
    public class Hi_CadElement : Hi_CadEntity 
    {
        /// <summary>
        /// Only beams and columns assign this, in their bdr methods, so Section stays null for
        /// axes, grid segments and nodes.
        /// </summary>
        protected Hi_CadElementDef m_Def;

        /// <summary>
        /// Looked up through Owner on every access rather than cached; the bdr methods use it to
        /// turn loader numbers into points, axes and grids.
        /// </summary>
        public Hi_CadStdFloor stdFloor
        {
            get { return this.Owner<Hi_CadStdFloor>(); }
        }

        /// <summary>
        /// Two owner hops, from element to standard floor to project; beams and columns use it to
        /// find their section definitions.
        /// </summary>
        public Hi_CadProject prjInfo
        {
            get { return stdFloor.Owner<Hi_CadProject>(); }
        }

        public Hi_CadElementDef Section
        {
            get { return m_Def; }
        }
    }

    /// <summary>
    /// 轴线元素
    /// </summary>
    public class Hi_CadAxis : Hi_CadElement
    {
        private Hi_CadPoint m_pt1;

        private Hi_CadPoint m_pt2;

        private Mi_XYZ m_ptc;

        private string m_Name;

        private bool m_bArc;

        //构造函数，nNo为对应的楼层轴网中的总和序号
        public Hi_CadAxis(int nNo)
        {
            // m_No is passed unchanged to yjkAxicoo, but bdrCadAxis passes m_No - 1 to the name
            // lookup, so names are indexed from zero while coordinates use the number as given.
            m_No = nNo;
        }

        double X2;
        double Y2;
        //函数定义区域
        public void bdrCadAxis()
        {
            int nStart = 0, nEnd = 0;
            int nType = 0;
            double dREL = 0;
            double dAng = 0;
            double dArc = 0;

            // Fills the start and end node numbers, the arc value and m_ID directly; these are the
            // values the fields below are built from.
            Hi_LoadYJKCad.yjkAxicoo(m_No, ref nStart, ref nEnd, ref m_ID, ref nType, ref dREL, ref dAng, ref dArc, ref X2, ref Y2);

            // Nodes are found by number with PointByNo, not by index, so the floor's nodes must be
            // loaded before this runs.
            m_pt1 = stdFloor.PointByNo(nStart);
            m_pt2 = stdFloor.PointByNo(nEnd);
            // A tolerance decides the arc flag: any absolute dArc below 1e-6, such as 0.0000004,
            // counts as straight.
            m_bArc = Math.Abs(dArc) >= 0.000001;

            m_Name = Hi_LoadYJKCad.yjkGetAxisName(m_No - 1);
        }

        //轴起始点
        public Hi_CadPoint Point1
        {
            get { return m_pt1; }
        }
        //轴终点
        public Hi_CadPoint Point2
        {
            get { return m_pt2; }
        }
        //轴是否为圆弧轴
        public bool bIsArc
        {
            get { return m_bArc; }
        }
        //轴名字
        public string Name
        {
            get { return m_Name; }
        }
    }

    /// <summary>
    ///墙线段 
    /// </summary>
    public class Hi_CadGrid : Hi_CadElement
    {
        private Hi_CadPoint m_pt1;

        private Hi_CadPoint m_pt2;

        private Hi_CadAxis m_Axis;

        /// <summary>
        /// Starts as an empty curve and is replaced by a line or an arc in bdrCadGrid.
        /// </summary>
        private Mi_Curve m_Curve = new Mi_Curve();

        /// <summary>
        /// -1 in both width and height is the no-haunch marker that LeftSlabHaunch and
        /// RightSlabHaunch test for.
        /// </summary>
        private int m_shLeftB = -1;
        private int m_shLeftH = -1;
        private int m_shRightB = -1;
        private int m_shRightH = -1;

        double X2;
        double Y2;

        /// <summary>
        /// 创建墙线段
        /// </summary>
        /// <param name="cv"></param>
        /// <param name="bIs3D"></param>
        public static void Create(Mi_Curve cv,bool bIs3D=false)
        {
            // In 2D mode a straight curve is sent as two XY end points with 0 between them, while
            // an arc goes through the same yjkAddGridEx call as centre, radius and two end angles
            // in degrees; 3D mode always sends both end points with Z and ignores arc shape.
            Mi_XYZ pt1, pt2;
            pt1 = cv.EndPoint1;
            pt2 = cv.EndPoint2;
            if (!bIs3D)
            {
                if (!cv.IsArc)
                    Hi_LoadYJKCad.yjkAddGridEx(pt1.X, pt1.Y, 0, pt2.X, pt2.Y);
                else
                {
                    // Curves reporting IsArc must be Mi_Arc instances for the centre and radius to
                    // be read.
                    Mi_Arc arc = cv as Mi_Arc;
                    Mi_XYZ ptc = arc.EndPointC;
                    // Both angles are measured from the arc centre to each end point, so start and
                    // end follow the EndPoint1 and EndPoint2 order.
                    Mi_Angle ag1 = (Mi_Angle)arc.EndPointC.Degre2D(pt1);
                    Mi_Angle ag2 = (Mi_Angle)arc.EndPointC.Degre2D(pt2);
                    Hi_LoadYJKCad.yjkAddGridEx(ptc.X, ptc.Y, arc.Radius, ag1.ToDeg(), ag2.ToDeg());
                }
            }
            else
            {
                Hi_LoadYJKCad.yjkAddGrid(pt1.X, pt1.Y, pt1.Z, pt2.X, pt2.Y, pt2.Z);
            }
        }

        public Hi_CadGrid(int nNo)
        {
            m_No = nNo;
        }

        public void bdrCadGrid()
        {
            int nTxid = 0;
            int nSpt = 0;
            int nDpt = 0;
            double dLengh = 0;
            double dREL = 0;
            double dArc = 0;
            // Returns the axis number, the start and end node numbers and the element ID in m_ID;
            // bdrSlabHaunch later looks up properties by that m_ID.
            Hi_LoadYJKCad.yjkNetcoo(m_No, ref nTxid, ref nSpt, ref nDpt, ref dLengh, ref dREL, ref dArc, ref X2, ref Y2, ref m_ID);

            m_pt1 = stdFloor.PointByNo(nSpt);
            m_pt2 = stdFloor.PointByNo(nDpt);
            // A null axis is handled below the same way as a straight one.
            m_Axis = stdFloor.AxisByNo(nTxid);
            Mi_XYZ pt1;
            Mi_XYZ pt2;

            // Point must be non-null here, so both nodes must have been built by bdrCadPoint
            // before this method runs.
            pt1 = m_pt1.Point.Copy();
            pt2 = m_pt2.Point.Copy();
            if (m_Axis == null || m_Axis.bIsArc == false)
            {
                Mi_Line ln = new Mi_Line(pt1, pt2);
                // Near-horizontal snap: an X run over 1000 with a Y difference strictly between 0
                // and 2 moves pt1 onto pt2's Y. For example, (0,100) to (5000,101.5) gives pt1 =
                // (0,101.5); a difference of exactly 0, or of 2 or more, is left alone.
                if (Math.Abs(pt1.X - pt2.X) > 1000 && Math.Abs(pt1.Y - pt2.Y) < 2 && Math.Abs(pt1.Y - pt2.Y) > 0)
                {
                    pt1.SetY(pt2.Y);
                }
                // Same rule for near-vertical segments, snapping pt1's X onto pt2's.
                if (Math.Abs(pt1.Y - pt2.Y) > 1000 && Math.Abs(pt1.X - pt2.X) < 2 && Math.Abs(pt1.X - pt2.X) > 0)
                {
                    pt1.SetX(pt2.X);
                }
                m_Curve = ln;
            }
            else
            {
                // For an arc axis the centre is the axis's first point flattened to Z = 0, and the
                // arc runs through this segment's two end points.
                Mi_XYZ ptc = new Mi_XYZ(m_Axis.Point1.Point.X, m_Axis.Point1.Point.Y, 0);
                Mi_Arc arc = new Mi_Arc(pt1, pt2, ptc);
                m_Curve = arc;
            }

            // Runs last because it reads slab haunch properties by the m_ID set above.
            bdrSlabHaunch();
        }

        /// <summary>
        /// 获取b,h数据
        /// </summary>
        private void bdrSlabHaunch()
        {
            // nLRM records which sides got data: -1 none, 1 left only, 2 right only, 0 both.
            int nLRM = -1;
            int nID = 0, nDef = 0;
            double dBeta = 0;
            int nFlg = 0, nSub = 0;
            double[] dData = new double[8];
            Hi_LoadYJKCad.yjkGetLayerPropertyEx(m_ID, "slabjyL", ref nID, ref nDef, ref dBeta, ref nFlg, ref nSub,
                dData);
            // Only nID == 27 counts as a hit; entries 1 and 2 of dData become width and height,
            // truncated to int.
            if (nID == 27)
            {
                nLRM = 1;
                m_shLeftB = (int) dData[1];
                m_shLeftH = (int) dData[2];
            }
            Hi_LoadYJKCad.yjkGetLayerPropertyEx(m_ID, "slabjyR", ref nID, ref nDef, ref dBeta, ref nFlg, ref nSub,
                dData);
            // A right-side hit after a left-side hit turns nLRM into 0, meaning both sides.
            if (nID == 27)
            {
                if (nLRM == 1)
                {
                    nLRM = 0;
                }
                else
                {
                    nLRM = 2;
                }
                m_shRightB = (int) dData[1];
                m_shRightH = (int) dData[2];
            }
            // The combined key is read only when neither side-specific key hit. Its entry 0,
            // rounded to nearest (1.6 + 0.5 truncates to 2), picks the side: 0 both, 1 left, 2
            // right; any other value stores nothing.
            if (nLRM == -1)
            {
                Hi_LoadYJKCad.yjkGetLayerPropertyEx(m_ID, "slabjy", ref nID, ref nDef, ref dBeta, ref nFlg, ref nSub,
                    dData);
                if (nID != 27)
                    return;
                nLRM = (int) (dData[0] + 0.5);
                if (nLRM == 0 || nLRM == 1)
                {
                    m_shLeftB = (int) dData[1];
                    m_shLeftH = (int) dData[2];
                }
                if (nLRM == 0 || nLRM == 2)
                {
                    m_shRightB = (int) dData[1];
                    m_shRightH = (int) dData[2];
                }
            }
        }

        public Hi_CadPoint Point1
        {
            get { return m_pt1; }
        }

        public Hi_CadPoint Point2
        {
            get { return m_pt2; }
        }

        public Mi_Curve Curve
        {
            get { return m_Curve; }
        }

        public Hi_CadAxis Axis
        {
            get { return m_Axis; }
        }

        /// <summary>
        /// Returns false only when both stored values are -1; the ref values are written either
        /// way, so callers see -1 when there is no haunch.
        /// </summary>
        public bool LeftSlabHaunch(ref int LeftB, ref int LeftH)
        {
            LeftB = m_shLeftB;
            LeftH = m_shLeftH;
            if (m_shLeftB == -1 && m_shLeftH == -1)
                return false;
            return true;
        }

        public bool RightSlabHaunch(ref int RightB, ref int RightH)
        {
            RightB = m_shRightB;
            RightH = m_shRightH;
            if (m_shRightB == -1 && m_shRightH == -1)
                return false;
            return true;
        }
    }

    /// <summary>
    /// 节点元素
    /// </summary>
    public class Hi_CadPoint : Hi_CadElement
    {

        private Mi_XYZ m_pt;

        private int m_Hiddf;

        /// <summary>
        /// The three-argument overload sends Z through yjkAddNode, and the two-argument overload
        /// below sends XY only through yjkAddNodeEx.
        /// </summary>
        public static void Create(double x, double y, double z)
        {
            Hi_LoadYJKCad.yjkAddNode(x, y, z);
        }

        public static void Create(double x, double y)
        {
            Hi_LoadYJKCad.yjkAddNodeEx(x, y);
        }

        public Hi_CadPoint(int nNo)
        {
            m_No = nNo;
        }

        //函数定义区域
        public void bdrCadPoint()
        {
            double dX = 0, dY = 0;
            // Coordinates come back as XY only, so Z is always 0; the element ID is written into
            // m_ID.
            Hi_LoadYJKCad.yjkNodcoo(m_No, ref dX, ref dY, ref m_ID);
            m_pt = new Mi_XYZ(dX, dY, 0);

            //获取Hiddf数据
            Hi_LoadYJKCad.yjkGetEon(ref m_No, ref m_Hiddf);
        }


        public Mi_XYZ Point
        {
            get { return m_pt; }
        }

        public int Hiddf
        {
            get { return m_Hiddf; }

            // The setter first pushes the value to the loader for this m_No and then caches it;
            // the getter only returns the cache and never re-reads.
            set { Hi_LoadYJKCad.yjkSetEon(ref m_No, value); m_Hiddf = value; }
        }
    }

    /// <summary>
    /// 平面楼层,用于组装在一起
    /// </summary>
    public class Hi_CadNaturlFloor : Hi_CadEntity
    {
        //标准构件层
        private Hi_CadStdFloor m_stdFlr;
        //层高度
        private int m_Height;
        //层底标高
        private double m_BaseElevation;

        //构造函数，自然层序号
        public Hi_CadNaturlFloor(int nNo, int nID)
        {
            // Number and ID both come from the caller; no loader call happens here, and the other
            // fields are set through the properties.
            m_No = nNo;
            m_ID = nID;
        }

        //创建自然层
        public static int Create(int BzcNo, int Height, int Level, string Name)
        {
            // The ID handed to yjkAddZrcDef is the current maximum reported by yjkGetCurrentMaxId,
            // and that same value is returned.
            int ID = 0;
            Hi_LoadYJKCad.yjkGetCurrentMaxId(ref ID);
            // The name is passed as a char array; a null Name throws here before anything is
            // added.
            char[] chName = Name.ToArray<char>();
            Hi_LoadYJKCad.yjkAddZrcDef(ID, BzcNo, Height, Level, chName);
            return ID;
        }

        //标准构件层
        public Hi_CadStdFloor StandardFloor
        {
            get { return m_stdFlr; }
            set { m_stdFlr = value; }
        }

        //层高度
        public int Height
        {
            get { return m_Height; }
            set { m_Height = value; }
        }

        //层底标高
        public double BaseElevation
        {
            get { return m_BaseElevation; }
            set { m_BaseElevation = value; }
        }
    }

    public class Hi_CadStairDef
    {
        public int nID;
        public int nNo;
        public int[] nData;

        public Hi_CadStairDef()
        {
            // Fixed 70-entry buffer allocated up front so callers can fill it in place.
            nData = new int[70];
        }
    }

    public class Hi_CadPiaoDef
    {
        public int nID;
        public int nKind;
        public int[] nData;

        public Hi_CadPiaoDef()
        {
            // Same fixed 70-entry buffer as the stair definition.
            nData = new int[70];
        }
    }

    /// <summary>
    /// 构件截面定义
    /// </summary>
    public class Hi_CadElementDef :Hi_CadEntity
    {
        private int m_Kind;
        private string m_Name="";

        private int m_M;

        private int m_B;

        private int m_H;

        private int m_U;

        private int m_T;

        private int m_D;

        private int m_F;

        private int m_L;

        private int m_P;

        private int m_Igzz;

        private int m_B1;

        //多边形截面相关====================================================
        private List<Mi_Area> m_AreaList = new List<Mi_Area>();

        //钢截面相关==================================================
        //0:B1;1:B2;2:B3;C:H1;E:H2;F:T;γ:Hs;G:Rs;d:Ds
        private double[] m_SteelSection = new double[9];

        private string m_SSText = "";

        public Hi_CadElementDef()
        {
        }

        /// <summary>
        /// value must hold at least 13 entries: entry 0 selects the section kind and entry 12 is
        /// the ID used by every loader call below.
        /// </summary>
        public Hi_CadElementDef(string strName, int[] value)
        {
            // Resets containers the field initialisers already created, so this constructor always
            // starts from empty state.
            m_Name = "";
            m_AreaList = new List<Mi_Area>();
            m_SteelSection = new double[9];
            m_SSText = "";

            m_ID = value[12];

            m_Kind = value[0];
            // Kind 405 builds polygons. Kinds 26 and 303 read a steel section whose name comes
            // from the loader instead of strName. Every other kind keeps strName and maps integer
            // parameters.
            if (value[0] == 405)
            {
                CustomSeciton();
            }
            else if (value[0] == 26 || value[0] == 303)
            {
                // Fills m_SteelSection in place and returns the name; the steel text is fetched
                // right after.
                m_Name = Hi_LoadYJKCad.yjkSecSteelSec(m_ID, m_SteelSection);
                m_SSText = Hi_LoadYJKCad.yjkSecSteelText();
            }
            else
            {
                m_Name = strName;

                // For kinds 101 and 105 the caller's array is handed to yjkGetDefParaExById and
                // then read from index 0 after the call; H is forced to 0.
                if (value[0] == 101 || value[0] == 105)
                {
                    int cy = 0;
                    Hi_LoadYJKCad.yjkGetDefParaExById(m_ID, ref cy, value);

                    m_B = value[0];
                    m_U = value[1];
                    m_T = value[2];
                    m_D = value[3];
                    m_F = value[4];
                    m_L = value[5];
                    m_P = value[6];
                    m_B1 = value[7];
                    m_Igzz = value[8];
                    m_M = value[9];
                    m_H = 0;
                }
                else if (value[0] == 22)
                {
                    // Kind 22 has its own layout: entry 5 is B, 2 is H, 1 is U, 3 is D. M is fixed
                    // at 6, and L, B1 and Igzz are zeroed.
                    m_B = value[5];
                    m_D = value[3];
                    m_H = value[2];
                    m_F = value[7];
                    m_U = value[1];
                    m_T = value[6];
                    m_P = value[4];
                    m_M = 6;
                    m_L = 0;
                    m_B1 = 0;
                    m_Igzz = 0;
                }
                else if (value[0] == 14)
                {
                    m_B = value[1];
                    m_H = value[2];
                    m_U = value[3];
                    m_T = value[4];
                    // Equal pairs are cleared: B 400 with U 400 gives U = 0, and T is zeroed the
                    // same way when it equals H.
                    if (m_B == m_U)
                        m_U = 0;
                    if (m_H == m_T)
                        m_T = 0;
                    m_D = value[5];
                    m_F = value[6];
                    m_L = value[7];
                    m_M = value[8];
                    m_P = value[9];
                    m_Igzz = value[10];
                    m_B1 = value[11];
                }
                else
                {
                    // Default layout: entries 1 to 11 map in order to B, H, U, T, D, F, L, M, P,
                    // Igzz, B1.
                    m_B = value[1];
                    m_H = value[2];
                    m_U = value[3];
                    m_T = value[4];
                    m_D = value[5];
                    m_F = value[6];
                    m_L = value[7];
                    m_M = value[8];
                    m_P = value[9];
                    m_Igzz = value[10];
                    m_B1 = value[11];
                }
            }
        }

        private void CustomSeciton()
        {
            m_AreaList.Clear();

            // The one-argument overload returns the polygon count for m_ID; each polygon i is then
            // fetched by the overload that fills point buffers.
            var n405 = Hi_LoadYJKCad.yjkLoadSec405(m_ID);

            for (var i = 0; i < n405; i++)
            {
                int numPnt = 0;
                // Each polygon can hold up to 1000 points; numPnt says how many are valid.
                var pntx = new double[1000];
                var pnty = new double[1000];
                Hi_LoadYJKCad.yjkLoadSec405(i, ref numPnt, pntx, pnty);
                var cs = new List<Mi_Curve>();
                for (var j = 0; j < numPnt; j++)
                {
                    // k wraps to 0 on the last point to close the loop: with 4 points the edges
                    // are 0-1, 1-2, 2-3, 3-0.
                    var k = j + 1;
                    if (k == numPnt)
                        k = 0;
                    var pt1 = new Mi_XYZ(pntx[j], pnty[j], 0);
                    var pt2 = new Mi_XYZ(pntx[k], pnty[k], 0);
                    var ln = new Mi_Line(pt1, pt2);
                    cs.Add(ln);
                }
                var area = new Mi_Area(cs);
                m_AreaList.Add(area);
            }
        }

        public int Kind
        {
            get { return m_Kind; }
            set { m_Kind = value; }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public void SetID(int nID)
        {
            m_ID = nID;
        }

        public int M
        {
            get { return m_M; }
            set { m_M = value; }
        }

        public int B
        {
            get { return m_B; }
            set { m_B = value; }
        }

        public int H
        {
            get { return m_H; }
            set { m_H = value; }
        }

        public int U
        {
            get { return m_U; }
            set { m_U = value; }
        }

        public int T
        {
            get { return m_T; }
            set { m_T = value; }
        }

        public int D
        {
            get { return m_D; }
            set { m_D = value; }
        }

        public int F
        {
            get { return m_F; }
            set { m_F = value; }
        }

        public int L
        {
            get { return m_L; }
            set { m_L = value; }
        }

        public int P
        {
            get { return m_P; }
            set { m_P = value; }
        }

        public int Igzz
        {
            get { return m_Igzz; }
            set { m_Igzz = value; }
        }

        public int B1
        {
            get { return m_B1; }
            set { m_B1 = value; }
        }

        /// <summary>
        /// Returns the stored list itself, so callers' changes affect this definition; SteelSection
        /// likewise returns the live array.
        /// </summary>
        public List<Mi_Area> AreaList
        {
            get { return m_AreaList; }
        }

        public double[] SteelSection
        {
            get { return m_SteelSection; }
        }

        public string SSText
        {
            get { return m_SSText; }
            set { m_SSText = value; }
        }
    }

    //钢梁加腋信息
    public class Hi_CadBeamHaunch:Hi_CadEntity
    {
        /// <summary>
        /// kind is the loop index 0 to 3 from bdrCadBeam, matching the order of the four property
        /// keys read there.
        /// </summary>
        public int kind;
        public double len1;
        public double widthL1;
        public double widthL2;
        public double len2;
        public double widthR1;
        public double widthR2;
    }
    public class Hi_CadBeam : Hi_CadElement
    {
        private bool m_isPre;
        private Hi_CadGrid m_Grid;

        private int m_Ecc;

        private int m_Hiddf1;

        private int m_Hiddf2;

        private int m_Rotation;

        //钢梁加腋
        private List<Hi_CadBeamHaunch> m_HaunchDef;

        //加载过的加载
        private List<Hi_CadLoad> m_BeamLoad;

        /// <summary>
        /// Adds the beam to whatever standard floor ID yjkGetCurrentBzcID reports, so the current
        /// floor must be set before calling.
        /// </summary>
        public static void Create(int DefID, int GridID, int Ecc, int Ecc1, int Ecc2, double Ang)
        {
            int BzcID = 0;

            Hi_LoadYJKCad.yjkGetCurrentBzcID(ref BzcID);
            Hi_LoadYJKCad.yjkAddBeam(BzcID, 0, DefID, GridID, Ecc, Ecc1, Ecc2, Ang);
        }

        public Hi_CadBeam(int nIdx)
        {
            // Stores a 1-based number from a 0-based index; bdrCadBeam and GetBeamLoad use it as
            // m_No - 1 and m_No respectively.
            m_No = nIdx + 1;
        }

        //函数定义区域
        public void bdrCadBeam()
        {
            int[] Data = new int[7];
            // Data layout: 0 section and 1 grid (both 1-based, hence the -1), 2 eccentricity, 3
            // and 5 the two Hiddf values, 4 rotation, 6 element ID.
            Hi_LoadYJKCad.yjkGetBeam(m_No - 1, Data);

            m_Def = prjInfo.BeamDefByIdx(Data[0] - 1);
            m_Grid = stdFloor.GridByIdx(Data[1] - 1);
            m_Ecc = Data[2];
            m_Hiddf1 = Data[3];
            m_Rotation = Data[4];
            m_Hiddf2 = Data[5];
            m_ID = Data[6];

            // Queried with the floor ID and this beam's ID, which must already be set from
            // Data[6]; any non-zero result marks it pre.
            int nPreA = Hi_LoadYJKCad.isYzgj(stdFloor.ID, ID);
            m_isPre = nPreA == 0 ? false : true;

            //加腋定义
            m_HaunchDef = new List<Hi_CadBeamHaunch>();
            // Four fixed keys are read in order, and each hit (nID 27) adds one haunch whose kind
            // is the loop index, so the list holds 0 to 4 entries.
            for (int i = 0; i < 4; i++)
            {
                var strKey = "";
                switch (i)
                {
                    case 0:
                        strKey = "beamjy1";
                        break;
                    case 1:
                        strKey = "beamjy2";
                        break;
                    case 2:
                        strKey = "beamjy1sp";
                        break;
                    case 3:
                        strKey = "beamjy2sp";
                        break;
                }
                int nID = 0, nDef = 0;
                double dBeta = 0;
                int nFlg = 0, nSub = 0;
                double[] dData = new double[8];
                Hi_LoadYJKCad.yjkGetLayerPropertyEx(m_ID, strKey, ref nID, ref nDef, ref dBeta, ref nFlg, ref nSub, dData);
                if (nID==27)
                {
                    var haunch = new Hi_CadBeamHaunch();
                    haunch.kind = i;
                    haunch.len1 = dData[1];
                    haunch.widthL1 = dData[2];
                    haunch.len2 = dData[3];
                    haunch.widthR1 = dData[4];
                    haunch.widthL2 = dData[6];
                    haunch.widthR2 = dData[7];
                    m_HaunchDef.Add(haunch);
                }
            }

            //获取荷载
            GetBeamLoad();
        }

        /// <summary>
        /// 获得结构荷载
        /// </summary>
        public void GetBeamLoad()
        {
            int nLoad = 0;
            int[] nCase = new int[100];
            int[] p_no = new int[100];
            // Requests code 12 for the 1-based m_No; results are limited to 100 by the buffer
            // sizes.
            Hi_LoadYJKCad.yjkGetLoad(12, m_No, ref nLoad, nCase, p_no);

            // Recreated on each call, so calling again replaces the previous loads instead of
            // appending.
            m_BeamLoad = new List<Hi_CadLoad>();

            for (int i = 0; i < nLoad; ++i)
            {
                Hi_CadLoad loadData = new Hi_CadLoad();
                // Odd case numbers map to Case 0 and even ones to 1: case 3 gives 0, case 4 gives
                // 1.
                loadData.Case = (nCase[i] % 2 == 1) ? 0 : 1;
                loadData.bdrCadLoad(p_no[i]);
                m_BeamLoad.Add(loadData);
            }
        }

        public bool IsPreElement
        {
            get { return m_isPre; }
        }

        public Hi_CadGrid Grid
        {
            get { return m_Grid; }
        }

        public int Ecc
        {
            get { return m_Ecc; }
        }

        public int Hiddf1
        {
            get { return m_Hiddf1; }
        }

        public int Hiddf2
        {
            get { return m_Hiddf2; }
        }

        public int Rotation
        {
            get { return m_Rotation; }
        }

        public List<Hi_CadBeamHaunch> HaunchDef
        {
            get
            {
                return m_HaunchDef;
            }
        }

        public List<Hi_CadLoad> BeamLoad
        {
            get
            {
                return m_BeamLoad;
            }
        }
    }

    /// <summary>
    /// 柱帽--目前就定义生成直线段
    /// </summary>
    public class Hi_CadColumnCapDef : Hi_CadEntity
    {
        public int kind;
        public int bx;
        public int by;
        public int h;
        public int bxtb;
        public int bytb;
        public int htb;
    }


    public class Hi_CadColumn : Hi_CadElement
    {
        private bool m_isPre;
        private Hi_CadPoint m_Point;

        private int m_EccX;

        private int m_EccY;

        private int m_Hiddf;

        private double m_Rotation;

        //柱帽
        private bool m_HasCap;
        private Hi_CadColumnCapDef m_CapDef;
        /// <summary>
        /// Gets its four flags only when a cap exists; without a cap it stays empty.
        /// </summary>
        private List<bool> m_CapCut = new List<bool>();

        public Hi_CadColumn(int nIdx)
        {
            // Stores a 1-based number; bdrCadColumn passes m_No - 1 back to the loader.
            m_No = nIdx + 1;
        }

        public static void Create(int DefID, int JointID, int EccX, int EccY, int EccZ, double Ang)
        {
            int BzcID = 0;
            Hi_LoadYJKCad.yjkGetCurrentBzcID(ref BzcID);
            // The column goes to the floor ID reported by yjkGetCurrentBzcID and is attached to
            // JointID.
            Hi_LoadYJKCad.yjkAddColm(BzcID, 0, DefID, JointID, EccX, EccY, EccZ, Ang);
        }

        //函数定义区域
        public void bdrCadColumn()
        {
            int[] Data = new int[8];
            // Data layout: 0 section and 1 node (both 1-based), 2 and 3 eccentricities, 4 Hiddf, 5
            // rotation scaled by 1000, 7 element ID.
            Hi_LoadYJKCad.yjkGetColm(m_No - 1, Data);
            m_Def = prjInfo.ColumnDefByIdx(Data[0] - 1);
            m_Point = stdFloor.PointByIdx(Data[1] - 1);
            m_EccX = Data[2];
            m_EccY = Data[3];
            m_Hiddf = Data[4];
            // Divides out the 1000 scale: 45000 becomes 45.0, later multiplied by Mi_Angle.ATR for
            // the cap checks.
            m_Rotation = Data[5] / 1000.0;
            m_ID = Data[7];

            int nPreA = Hi_LoadYJKCad.isYzgj(stdFloor.ID, ID);
            m_isPre = nPreA == 0 ? false : true;

            int[] capData = new int[7];
            Hi_LoadYJKCad.yjkGetOneColCapInx(m_ID, capData);
            // A zero kind means no cap: m_HasCap stays false and m_CapDef stays null.
            if (capData[0] != 0)
            {
                m_HasCap = true;
                m_CapDef = new Hi_CadColumnCapDef();
                m_CapDef.kind = capData[0];
                m_CapDef.bx = capData[1];
                m_CapDef.by = capData[2];
                m_CapDef.h = capData[3];
                m_CapDef.bxtb = capData[4];
                m_CapDef.bytb = capData[5];
                m_CapDef.htb = capData[6];

                int cnt = 0;
                double[] cutptx = new double[300];
                double[] cutpty = new double[300];
                int cnt1 = 0;
                double[] cutptx1 = new double[300];
                double[] cutpty1 = new double[300];
                // The call fills two point sets; kind 3 or -3 uses the second set and every other
                // kind uses the first.
                Hi_LoadYJKCad.yjkGetColCapCutPt(m_ID, ref cnt, cutptx, cutpty, ref cnt1, cutptx1, cutpty1, 0);

                var points = new List<Mi_XYZ>();
                for (int i = 0; i < 4; i++)
                {
                    m_CapCut.Add(false);
                }
                if (Math.Abs(m_CapDef.kind) != 3)
                {
                    for (int i = 0; i < cnt; i++)
                    {
                        var cutPt = new Mi_XYZ(cutptx[i], cutpty[i], 0.0);
                        points.Add(cutPt);
                    }
                }
                else if (Math.Abs(m_CapDef.kind) == 3)
                {
                    for (int i = 0; i < cnt1; i++)
                    {
                        var cutPt = new Mi_XYZ(cutptx1[i], cutpty1[i], 0.0);
                        points.Add(cutPt);
                    }
                }
                
                foreach (var item in points)
                {
                    // Each cut point is measured against the column's node with the column angle,
                    // giving integer offsets from EccValue; the node must already be built.
                    var center = m_Point.Point.Copy();
                    double ang = m_Rotation * Mi_Angle.ATR;
                    int xOffset = 0;
                    int yOffset = 0;
                    item.EccValue(center, ang, ref xOffset, ref yOffset);
                    // Offsets choose a quadrant: +x+y sets flag 0, -x+y flag 1, -x-y flag 2, +x-y
                    // flag 3. Because the offsets are ints, any non-zero value passes the 0.01
                    // tests, and a point with either offset 0 sets no flag; offsets (120, -80) set
                    // flag 3.
                    if (xOffset > 0.01 && yOffset > 0.01)
                    {
                        m_CapCut[0] = true;
                    }
                    else if (xOffset < -0.01 && yOffset > 0.01)
                    {
                        m_CapCut[1] = true;
                    }
                    else if (xOffset < -0.01 && yOffset < -0.01)
                    {
                        m_CapCut[2] = true;
                    }
                    else if (xOffset > 0.01 && yOffset < -0.01)
                    {
                        m_CapCut[3] = true;
                    }
                }
            }
        }


        public bool IsPreElement
        {
            get { return m_isPre; }
        }

        public Hi_CadPoint Point
        {
            get { return m_Point; }
        }

        public int EccX
        {
            get { return m_EccX; }
        }

        public int EccY
        {
            get { return m_EccY; }
        }

        public int Hiddf
        {
            get { return m_Hiddf; }
        }

        public double Rotation
        {
            get { return m_Rotation; }
        }

        public bool HasCap
        {
            get { return m_HasCap; }
        }

        public Hi_CadColumnCapDef CapDef
        {
            get { return m_CapDef; }
        }

        /// <summary>
        /// Returns the live list, indexed by the quadrant numbers set in bdrCadColumn.
        /// </summary>
        public List<bool> CapCut
        {
            get { return m_CapCut; }
        }
    }
}
