// STAND-IN for the host program's drawing reader (.dwy construction drawings), which can't be had here.
// A drawing is a JSON file, opened by Hi_LoadYjkProjectFile.LoadYJKFile(path, "dwy") into Hi_HostStore:
// {"layers":[{"name":"梁集中标注","dwyLayer":4097}],
//  "entities":[
//   {"id":1,"type":"text","layer":"…","x":0,"y":0,"align":0,"height":300,"width":0.7,"angle":0,
//    "boxH":300,"boxW":900,"text":"…","color":[255,0,0],"xdata":{"RcPlan":[5,1,907]}},
//   {"id":2,"type":"mtext", …same as text…, "rows":["LB1 h=120","B:X&YC8@200"]},
//   {"id":3,"type":"line","layer":"…","x1":0,"y1":0,"x2":6000,"y2":0,"lineWeight":0,"lineType":"Continuous"},
//   {"id":4,"type":"polyline","layer":"…","segs":[{"x1":0,"y1":0,"x2":1,"y2":0,"cx":0.5,"cy":0,"w1":10,"w2":10}]},
//   {"id":5,"type":"hatch","layer":"…","segs":[…]},
//   {"id":6,"type":"dim","layer":"…","x1":0,"y1":0,"x2":300,"y2":400,"tx":150,"ty":500,"scale":1,"text":"","offset":0,"module":0}]}
// cx/cy is an arc's centre; no cx means a straight segment. xdata is {app:[slot0, slot1, …]}, values int, double or string.
// angle in radians. ReadInfoFromDWY picks the working set that the count, array and index getters read;
// the by-id lookups (layer, extended data, colour) search the whole drawing.
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using RevitEnum;

namespace RevitMiddle
{
    /// <summary>one segment of a line, polyline or hatch outline</summary>
    public class Hi_DwySeg
    {
        public double x1, y1, x2, y2, cx = -10000, cy, w1, w2;
    }

    /// <summary>one drawing entity (a line is its own segment)</summary>
    public class Hi_DwyEntity : Hi_DwySeg
    {
        public ulong id;
        public string type, layer, text, lineType;
        public double x, y, height, width, angle, boxH, boxW, tx, ty, scale = 1, offset, module;
        public int align, lineWeight;
        public int[] color;
        public List<string> rows = new List<string>();
        public List<Hi_DwySeg> segs = new List<Hi_DwySeg>();
        public Dictionary<string, List<JToken>> xdata;
    }

    public class Hi_DwyLayerRow
    {
        public string name;
        public int dwyLayer;
    }

    public class Hi_DwyFile
    {
        public List<Hi_DwyLayerRow> layers = new List<Hi_DwyLayerRow>();
        public List<Hi_DwyEntity> entities = new List<Hi_DwyEntity>();
    }

    public static class Hi_ReadFromDwy
    {
        // entity types in EM_DrawKind order
        private static readonly string[] m_Types = { "line", "polyline", "hatch", "text", "mtext", "dim" };
        private static List<Hi_DwyEntity>[] m_Sel = { new List<Hi_DwyEntity>(), new List<Hi_DwyEntity>(), new List<Hi_DwyEntity>(),
            new List<Hi_DwyEntity>(), new List<Hi_DwyEntity>(), new List<Hi_DwyEntity>() };
        private static Hi_DwyEntity m_MText;

        private static Hi_DwyFile Dwy { get { return Hi_HostStore.Drawing<Hi_DwyFile>(); } }

        internal static List<Hi_DwyEntity> Selection(EM_DrawKind kind)
        {
            return m_Sel[(int)kind];
        }

        /// <summary>working set: layer "NULL" = any layer, app "NULL" = any entity, else one with XData under app; n kinds of layer group</summary>
        public static void ReadInfoFromDWY(string strLayer, string strApp, int n, int[] kinds)
        {
            Hi_DwyFile dwy = Dwy;
            for (int k = 0; k < m_Types.Length; k++)
            {
                m_Sel[k] = dwy.entities.FindAll(e => e.type == m_Types[k]
                    && (strLayer == "NULL" || e.layer == strLayer)
                    && (strApp == "NULL" || (e.xdata != null && e.xdata.ContainsKey(strApp)))
                    && (n == 0 || Array.IndexOf(kinds, LayerKind(dwy, e.layer), 0, n) >= 0));
            }
        }

        private static int LayerKind(Hi_DwyFile dwy, string strLayer)
        {
            Hi_DwyLayerRow row = dwy.layers.Find(l => l.name == strLayer);
            return row == null ? 0 : row.dwyLayer;
        }

        private static Hi_DwyEntity Find(ulong id)
        {
            return Dwy.entities.Find(e => e.id == id);
        }

        public static void ReturnObjectID(int drawKind, ulong[] ids)
        {
            List<Hi_DwyEntity> sel = m_Sel[drawKind];
            for (int i = 0; i < sel.Count && i < ids.Length; i++)
                ids[i] = sel[i].id;
        }

        public static void ReturnEntColorByID(ulong id, ref int r, ref int g, ref int b)
        {
            Hi_DwyEntity e = Find(id);
            if (e == null || e.color == null)
                return;
            r = e.color[0];
            g = e.color[1];
            b = e.color[2];
        }

        public static int ReturnLayNum()
        {
            return Dwy.layers.Count;
        }

        public static string ReturnLayName(int i)
        {
            return Dwy.layers[i].name;
        }

        public static string ReturnLayerNameByID(ulong id)
        {
            Hi_DwyEntity e = Find(id);
            return e == null ? "" : e.layer;
        }

        // lines and arcs
        public static void ReturnLineNum(ref int n)
        {
            n = Selection(EM_DrawKind.enim_line).Count;
        }

        /// <summary>start, end, then the arc centre (cx = -10000 for a straight line)</summary>
        public static void ReturnLine(int[] x1, int[] y1, int[] x2, int[] y2, int[] cx, int[] cy)
        {
            for (int i = 0; i < Selection(EM_DrawKind.enim_line).Count && i < x1.Length; i++)
                PutSeg(Selection(EM_DrawKind.enim_line)[i], i, x1, y1, x2, y2, cx, cy);
        }

        public static int ReturnLineLnWeight(int i)
        {
            return Selection(EM_DrawKind.enim_line)[i].lineWeight;
        }

        public static string ReturnLineLnType(int i)
        {
            return Selection(EM_DrawKind.enim_line)[i].lineType;
        }

        private static void PutSeg(Hi_DwySeg s, int k, int[] x1, int[] y1, int[] x2, int[] y2, int[] cx, int[] cy)
        {
            x1[k] = (int)Math.Round(s.x1);
            y1[k] = (int)Math.Round(s.y1);
            x2[k] = (int)Math.Round(s.x2);
            y2[k] = (int)Math.Round(s.y2);
            cx[k] = (int)Math.Round(s.cx);
            cy[k] = (int)Math.Round(s.cy);
        }

        // polylines and hatches: segment counts, then all segments one after another, up to the array length
        private static void Outlines(List<Hi_DwyEntity> sel, int[] segCount, int[] sx, int[] sy, int[] ex, int[] ey, int[] cx, int[] cy)
        {
            int k = 0;
            for (int i = 0; i < sel.Count && i < segCount.Length; i++)
            {
                segCount[i] = sel[i].segs.Count;
                foreach (Hi_DwySeg s in sel[i].segs)
                {
                    if (k >= sx.Length)
                        return;
                    PutSeg(s, k++, sx, sy, ex, ey, cx, cy);
                }
            }
        }

        public static void ReturnPolyCurveNum(ref int n)
        {
            n = Selection(EM_DrawKind.enim_polyline).Count;
        }

        public static void ReturnPolyCurve(int[] segCount, int[] sx, int[] sy, int[] ex, int[] ey, int[] cx, int[] cy)
        {
            Outlines(Selection(EM_DrawKind.enim_polyline), segCount, sx, sy, ex, ey, cx, cy);
        }

        public static void ReturnPolyCurveLnWeight(int iPoly, int jSeg, ref double w1, ref double w2)
        {
            Hi_DwySeg s = Selection(EM_DrawKind.enim_polyline)[iPoly].segs[jSeg];
            w1 = s.w1;
            w2 = s.w2;
        }

        public static void ReturnHatchNum(ref int n)
        {
            n = Selection(EM_DrawKind.enim_hatch).Count;
        }

        public static void ReturnHatch(int[] segCount, int[] sx, int[] sy, int[] ex, int[] ey, int[] cx, int[] cy)
        {
            Outlines(Selection(EM_DrawKind.enim_hatch), segCount, sx, sy, ex, ey, cx, cy);
        }

        // texts and multi-line texts
        private static void TextAtt(List<Hi_DwyEntity> sel, int[] x, int[] y, int[] align, double[] h, double[] w, double[] ang)
        {
            for (int i = 0; i < sel.Count && i < x.Length; i++)
            {
                x[i] = (int)Math.Round(sel[i].x);
                y[i] = (int)Math.Round(sel[i].y);
                align[i] = sel[i].align;
                h[i] = sel[i].height;
                w[i] = sel[i].width;
                ang[i] = sel[i].angle;
            }
        }

        private static void TextBox(List<Hi_DwyEntity> sel, double[] boxH, double[] boxW)
        {
            for (int i = 0; i < sel.Count && i < boxH.Length; i++)
            {
                boxH[i] = sel[i].boxH;
                boxW[i] = sel[i].boxW;
            }
        }

        public static void ReturnTextNum(ref int n)
        {
            n = Selection(EM_DrawKind.enim_text).Count;
        }

        public static void ReturnTextAtt(int[] x, int[] y, int[] align, double[] h, double[] w, double[] ang)
        {
            TextAtt(Selection(EM_DrawKind.enim_text), x, y, align, h, w, ang);
        }

        public static void ReturnTextBoundingBox(double[] boxH, double[] boxW)
        {
            TextBox(Selection(EM_DrawKind.enim_text), boxH, boxW);
        }

        public static string ReturnText(int i)
        {
            return Selection(EM_DrawKind.enim_text)[i].text ?? "";
        }

        public static void ReturnMTextNum(ref int n)
        {
            n = Selection(EM_DrawKind.enim_mtext).Count;
        }

        public static void ReturnMTextAtt(int[] x, int[] y, int[] align, double[] h, double[] w, double[] ang)
        {
            TextAtt(Selection(EM_DrawKind.enim_mtext), x, y, align, h, w, ang);
        }

        public static void ReturnMTextBoundingBox(double[] boxH, double[] boxW)
        {
            TextBox(Selection(EM_DrawKind.enim_mtext), boxH, boxW);
        }

        /// <summary>selects multi-line text i for ReturnMTextValueByRows and returns its row count</summary>
        public static int ReturnMTextRowNum(int i)
        {
            m_MText = Selection(EM_DrawKind.enim_mtext)[i];
            return m_MText.rows.Count;
        }

        public static string ReturnMTextValueByRows(int j)
        {
            return m_MText.rows[j];
        }

        // dimensions
        public static void ReturnDimNum(ref int n)
        {
            n = Selection(EM_DrawKind.enim_dim).Count;
        }

        public static void ReturnDim(double[] x1, double[] y1, double[] x2, double[] y2, double[] tx, double[] ty, double[] module)
        {
            List<Hi_DwyEntity> sel = Selection(EM_DrawKind.enim_dim);
            for (int i = 0; i < sel.Count && i < x1.Length; i++)
            {
                x1[i] = sel[i].x1;
                y1[i] = sel[i].y1;
                x2[i] = sel[i].x2;
                y2[i] = sel[i].y2;
                tx[i] = sel[i].tx;
                ty[i] = sel[i].ty;
                module[i] = sel[i].module;
            }
        }

        public static double ReturnDimScale(int i)
        {
            return Selection(EM_DrawKind.enim_dim)[i].scale;
        }

        public static string ReturnDimText(int i)
        {
            return Selection(EM_DrawKind.enim_dim)[i].text ?? "";
        }

        public static double ReturnDimOffset(int i)
        {
            return Selection(EM_DrawKind.enim_dim)[i].offset;
        }

        public static double ReturnDimModule(int i)
        {
            return Selection(EM_DrawKind.enim_dim)[i].module;
        }

        // extended data of an entity of the whole drawing: -10000 (numbers) or null (text) when missing
        private static JToken XData(ulong id, string strApp, int idx)
        {
            Hi_DwyEntity e = Find(id);
            List<JToken> vals;
            if (e == null || e.xdata == null || !e.xdata.TryGetValue(strApp, out vals) || idx < 0 || idx >= vals.Count)
                return null;
            return vals[idx];
        }

        public static int ReturnXDataInt(ulong id, string strApp, int idx)
        {
            return (int)ReturnXDataDouble(id, strApp, idx);
        }

        public static double ReturnXDataDouble(ulong id, string strApp, int idx)
        {
            JToken t = XData(id, strApp, idx);
            if (t == null || (t.Type != JTokenType.Integer && t.Type != JTokenType.Float))
                return -10000;
            return (double)t;
        }

        public static string ReturnXDataString(ulong id, string strApp, int idx)
        {
            JToken t = XData(id, strApp, idx);
            return t == null ? null : (string)t;
        }
    }
}
