/*
 * Collects, from the drawing data that Hi_CstDwyInfo loads, five kinds of base-map items: beam
 * dimensions, wall dimensions, slab hole edge lines, axis lines and axis dimensions. LoadInfo
 * loads the drawing once and passes it to five private filters. Each filter walks every dimension
 * or line and skips any whose STPLAN integer equals -10000 or whose layer name differs from its
 * own layer. It keeps the rest in its list field. The Return methods hand out these lists, which
 * stay empty until LoadInfo runs.
 */
using System.Collections.Generic;
using RevitMiddle;

namespace RevitData
{
    /// <summary>
    /// 全局内存存储的构件底图直线、CAD和TG底层数据
    /// </summary>
    public class Hi_CstBaseMapInfo
    {
        /// <summary>
        /// Each list starts empty and is refilled by its own loader. Beam, wall and axis dimensions
        /// come from ReturnDim, and hole and axis lines come from ReturnLine.
        /// </summary>
        List<Hi_DrawDim> m_BeamDims = new List<Hi_DrawDim>();  // 构件底图类的梁标注
        List<Hi_DrawDim> m_WallDims = new List<Hi_DrawDim>();  // 构件底图类的墙标注
        List<Hi_DrawCurve> m_HoleLines = new List<Hi_DrawCurve>();  // 构件底图类的板洞边线
        List<Hi_DrawCurve> m_Axis = new List<Hi_DrawCurve>();
        List<Hi_DrawDim> m_AxisDim = new List<Hi_DrawDim>();

        /// <summary>
        /// 一次性载入
        /// </summary>
        public void LoadInfo()
        {
            // The drawing is loaded a single time here, and the same object is passed to all five
            // filters.
            Hi_CstDwyInfo cstDwy = Hi_CstDwyInfo.LoadCstDwyInfo();
            LoadBeamDimInfo(cstDwy);
            LoadWallDimInfo(cstDwy);
            LoadHoleLine(cstDwy);
            LoadAxis(cstDwy);
            LoadAxisDim(cstDwy);
        }

        private void LoadBeamDimInfo(Hi_CstDwyInfo cstDwy)
        {
            // Clearing first means a second LoadInfo replaces the beam dimensions instead of
            // appending duplicates. The other four loaders clear their lists the same way.
            m_BeamDims.Clear();
            foreach (Hi_DrawDim dim in cstDwy.ReturnDim())
            {
                // The STPLAN integer is read with key 12 for beam dimensions. Walls use 1, hole
                // lines use 65, and axis lines and axis dimensions use 0. A result of -10000 skips
                // the item before its layer is looked up.
                if (RevitMiddle.Hi_ReadFromDwy.ReturnXDataInt(dim.nObjID,
                    "STPLAN", 12) == -10000)
                {
                    continue;
                }

                // The layer name must match exactly, so a dimension on any other layer is dropped
                // even if it passed the STPLAN check.
                if (RevitMiddle.Hi_ReadFromDwy.ReturnLayerNameByID(
                    dim.nObjID) != "尺寸标注-梁")
                {
                    continue;
                }

                m_BeamDims.Add(dim);
            }
        }

        private void LoadWallDimInfo(Hi_CstDwyInfo cstDwy)
        {
            m_WallDims.Clear();
            foreach (Hi_DrawDim dim in cstDwy.ReturnDim())
            {
                if (RevitMiddle.Hi_ReadFromDwy.ReturnXDataInt(dim.nObjID,
                    "STPLAN", 1) == -10000)
                {
                    continue;
                }

                if (RevitMiddle.Hi_ReadFromDwy.ReturnLayerNameByID(
                    dim.nObjID) != "尺寸标注-墙")
                {
                    continue;
                }

                m_WallDims.Add(dim);
            }
        }


        private void LoadHoleLine(Hi_CstDwyInfo cstDwy)
        {
            m_HoleLines.Clear();
            foreach (Hi_DrawCurve line in cstDwy.ReturnLine())
            {
                if (RevitMiddle.Hi_ReadFromDwy.ReturnXDataInt(line.nObjID,
                    "STPLAN", 65) == -10000)
                {
                    continue;
                }

                if (RevitMiddle.Hi_ReadFromDwy.ReturnLayerNameByID(
                    line.nObjID) != "板洞边线")
                {
                    continue;
                }

                m_HoleLines.Add(line);
            }
        }
        /// <summary>
        /// Axis lines and axis dimensions both test STPLAN key 0. They differ only in their source,
        /// ReturnLine or ReturnDim, and in the layer name they require.
        /// </summary>
        private void LoadAxis(Hi_CstDwyInfo cstDwy)
        {
            m_Axis.Clear();
            foreach (Hi_DrawCurve line in cstDwy.ReturnLine())
            {
                if (RevitMiddle.Hi_ReadFromDwy.ReturnXDataInt(line.nObjID,
                    "STPLAN", 0) == -10000)
                {
                    continue;
                }

                if (RevitMiddle.Hi_ReadFromDwy.ReturnLayerNameByID(
                    line.nObjID) != "轴线")
                {
                    continue;
                }

                m_Axis.Add(line);
            }
        }
        private void LoadAxisDim(Hi_CstDwyInfo cstDwy)
        {
            m_AxisDim.Clear();
            foreach (Hi_DrawDim dim in cstDwy.ReturnDim())
            {
                if (RevitMiddle.Hi_ReadFromDwy.ReturnXDataInt(dim.nObjID,
                    "STPLAN", 0) == -10000)
                {
                    continue;
                }

                if (RevitMiddle.Hi_ReadFromDwy.ReturnLayerNameByID(
                    dim.nObjID) != "轴线标注")
                {
                    continue;
                }

                m_AxisDim.Add(dim);
            }
        }

        /// <summary>
        /// Returns the stored list itself rather than a copy, so a caller that adds or removes
        /// items changes what later callers see. The other four Return methods work the same way.
        /// </summary>
        public List<Hi_DrawDim> ReturnBeamDims()
        {
            return m_BeamDims;
        }
        public List<Hi_DrawDim> ReturnWallDims()
        {
            return m_WallDims;
        }
        public List<Hi_DrawCurve> ReturnHoleLines()
        {
            return m_HoleLines;
        }
        public List<Hi_DrawCurve> ReturnAxis()
        {
            return m_Axis;
        }
        public List<Hi_DrawDim> ReturnAxisDims()
        {
            return m_AxisDim;
        }

    }
}
