/*
 * Reads one construction drawing's entities (texts, lines, hatches, dimensions and polylines) and
 * sorts them into staging dictionaries keyed by an ID taken from their "RcPlan" XData, using the
 * entity's layer name and further XData values to pick the dictionary. Edge-member, wall-body and
 * wall-beam labels are then built from those dictionaries, along with wall-table rows keyed by row
 * number and frame tables keyed by ID. LoadCstWallDwyInfo fills a fresh instance by running the
 * readers in a fixed order and then the assembly step. The public Return methods afterwards serve
 * lookups by ID or by name. Staged lists are handed on to labels and tables by reference rather
 * than copied, so later changes to a returned list are seen everywhere it is held.
 */
using RevitMiddle;
using RevitGeo;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RevitData
{
  /// <summary>
  /// Holds both the intermediate per-ID collections filled by the Read methods and the assembled
  /// results that the Return methods expose. An instance made with new stays empty until the
  /// private readers and InfoCollect have run, which only LoadCstWallDwyInfo does.
  /// </summary>
  public class Hi_CstWallDwyInfo
  {
    /// <summary>
    /// Loads the drawing through Hi_CstDwyInfo and passes the same loaded object to every reader,
    /// so each reader sees the same entity set.
    /// </summary>
    public static Hi_CstWallDwyInfo LoadCstWallDwyInfo()
    {
      //获取施工图文件
      Hi_CstDwyInfo cstDwy = Hi_CstDwyInfo.LoadCstDwyInfo();

      // The call order below matters. ReadTextInfo must run first because it is the only reader
      // that creates m_dEdgeMTable rows; ReadCurveInfo, ReadDimInfo and ReadPolyCurveInfo only
      // attach data to rows that already exist, or else route polyline data to m_dBKZTable.
      // InfoCollect has to come after all readers, since it only sees what the staging
      // dictionaries already hold.
      Hi_CstWallDwyInfo cstWallDw = new Hi_CstWallDwyInfo();
      //读取文字标注
      cstWallDw.ReadTextInfo(cstDwy);
      //读取线段数据
      cstWallDw.ReadCurveInfo(cstDwy);
      //读取阴影区块线段
      cstWallDw.ReadHatchInfo(cstDwy);
      //读取标注
      cstWallDw.ReadDimInfo(cstDwy);
      //读取多段线标注
      cstWallDw.ReadPolyCurveInfo(cstDwy);
      //信息整理
      cstWallDw.InfoCollect();
      //读取轴网信息
      cstWallDw.m_BaseMap.LoadInfo();
      // The base map has been loaded by now, so ReturnBaseMap gives filled axis-grid data.
      return cstWallDw;
    }
    public Hi_CstBaseMapInfo ReturnBaseMap()
    {
      return m_BaseMap;
    }
    public int ReturnEmDimNum()
    {
      // Counts every dimension kept by ReadDimInfo in the plan-label ranges; these carry no member
      // ID, so they can only be walked by index.
      return m_EmDim.Count;
    }
    public Hi_DrawDim ReturnEmDim(int nIdx)
    {
      // nIdx must be in the range 0 to ReturnEmDimNum() - 1; any other value makes the List
      // indexer throw ArgumentOutOfRangeException.
      return m_EmDim[nIdx];
    }
    public List<Hi_DrawText> ReturnTip()
    {
      // Returns the live list of note texts, so callers that change it change this instance's
      // data.
      return m_WallDrawTip;
    }
    public List<int> ReturnEmIDs()
    {
      // ToList makes a new list of the keys, so callers may change it or keep it while the
      // dictionary is still used.
      return m_dEdgeMLab.Keys.ToList<int>();
    }
    public List<int> ReturnWbodyIDs()
    {
      return m_dWallBodyLab.Keys.ToList<int>();
    }
    public List<int> ReturnWbeamIDs()
    {
      return m_dWallBeamLab.Keys.ToList<int>();
    }
    public Hi_EdgeMLabel ReturnEmLabel(int nEmID)
    {
      // An ID that InfoCollect never built a label for gives null rather than an exception, so
      // callers must check for null.
      if (m_dEdgeMLab.ContainsKey(nEmID))
      {
        return m_dEdgeMLab[nEmID];
      }
      else
      {
        return null;
      }
    }
    public Hi_WallBodyLabel ReturnWbodyLabel(int nWbodyID)
    {
      // Wall-body labels exist only for IDs that had a name text, so an ID seen only on lead lines
      // or labels still returns null here.
      if (m_dWallBodyLab.ContainsKey(nWbodyID))
      {
        return m_dWallBodyLab[nWbodyID];
      }
      else
      {
        return null;
      }
    }
    public Hi_WallBeamLabel ReturnWbeamLabel(int nWbeamID)
    {
      // Same null-on-miss rule as the two lookups above, applied to wall-beam IDs.
      if (m_dWallBeamLab.ContainsKey(nWbeamID))
      {
        return m_dWallBeamLab[nWbeamID];
      }
      else
      {
        return null;
      }
    }
    public Hi_EdgeMLabel ReturnRepEm(string strName)
    {
      // Among edge-member labels with this name, only the one marked as representative is wanted,
      // that is one that had rebar texts in InfoCollect. When several share the name, the first in
      // dictionary enumeration order is returned.
      var repEm = from emLab in m_dEdgeMLab.Values
                  where emLab.Name.strValue.Equals(strName) && emLab.bIsRep == true
                  select emLab;
      // Count() runs the query once to test for a match, and First() below runs it again to fetch
      // it.
      if (repEm.Count() == 0)
      {
        return null;
      }
      else
      {
        return repEm.First();
      }
    }
    public Hi_WallBodyLabel ReturnRepWallBody(string strName)
    {
      // Same selection as ReturnRepEm, but here bIsRep means the wall body had at least one label
      // text, even one that matched none of the keywords.
      var repWallBody = from wbLab in m_dWallBodyLab.Values
                        where wbLab.Name.strValue.Equals(strName) && wbLab.bIsRep == true
                        select wbLab;
      if (repWallBody.Count() == 0)
      {
        return null;
      }
      else
      {
        return repWallBody.First();
      }
    }
    public Hi_WallBeamLabel ReturnRepWallBeam(string strName)
    {
      // Wall beams are representative when they had label texts, so this returns the beam whose
      // texts carry size and rebar data for the given name.
      var repWallBeam = from wbLab in m_dWallBeamLab.Values
                        where wbLab.Name.strValue.Equals(strName) && wbLab.bIsRep == true
                        select wbLab;
      if (repWallBeam.Count() == 0)
      {
        return null;
      }
      else
      {
        return repWallBeam.First();
      }
    }
    //读取界面表数据
    public Hi_EdgeMTable ReturnEdgeMTable(string strName)
    {
      // Several table rows can share one name, for example when a member's data is split over more
      // than one row, so every matching row is collected before deciding what to return.
      var repEdgeExcel = from edgeExcel in m_dEdgeMTable.Values
                         where edgeExcel.Name.strValue == strName
                         select edgeExcel;
      // A name with no row gives null.
      if (repEdgeExcel.Count() == 0)
      {
        return null;
      }
      else if (repEdgeExcel.Count() == 1)
      {
        // With exactly one match the stored row object itself is returned, not a copy.
        return repEdgeExcel.First();
      }
      else
      {
        // With several matches a new table is built, and each field takes the value from the last
        // row in enumeration order that has it. For example, if row 3 holds only MainBar and row 4
        // holds only HoopBar, the merged table has both. If both rows hold Level, row 4's Level
        // wins.
        Hi_EdgeMTable tableExcel = new Hi_EdgeMTable();
        foreach (Hi_EdgeMTable table in repEdgeExcel)
        {
          // Every matching row has Name.strValue equal to strName, so with a non-null strName the
          // merged Name is always set.
          if (table.Name.strValue != null)
          {
            tableExcel.Name = table.Name;
          }
          if (table.Level.strValue != null)
          {
            tableExcel.Level = table.Level;
          }
          if (table.MainBar.strValue != null)
          {
            tableExcel.MainBar = table.MainBar;
          }
          if (table.HoopBar.strValue != null)
          {
            tableExcel.HoopBar = table.HoopBar;
          }
          if (table.MBRatio.strValue != null)
          {
            tableExcel.MBRatio = table.MBRatio;
          }
          if (table.HBRatio.strValue != null)
          {
            tableExcel.HBRatio = table.HBRatio;
          }
          if (table.GZAs.strValue != null)
          {
            tableExcel.GZAs = table.GZAs;
          }
          if (table.CalcAsMerged.strValue != null)
          {
            tableExcel.CalcAsMerged = table.CalcAsMerged;
          }
          if (table.RealAs.strValue != null)
          {
            tableExcel.RealAs = table.RealAs;
          }
          if (table.HBCalcRatio.strValue != null)
          {
            tableExcel.HBCalcRatio = table.HBCalcRatio;
          }
          if (table.HBRealRatio.strValue != null)
          {
            tableExcel.HBRealRatio = table.HBRealRatio;
          }
          if (table.State.strValue != null)
          {
            tableExcel.State = table.State;
          }
          if (table.ZYB.strValue != null)
          {
            tableExcel.ZYB = table.ZYB;
          }
          // List fields are taken whole from the last row with a non-empty list, not concatenated.
          // The merged table therefore shares that row's list object.
          if (table.MainBarPos.Count != 0)
          {
            tableExcel.MainBarPos = table.MainBarPos;
          }
          if (table.HoopBarPos.Count != 0)
          {
            tableExcel.HoopBarPos = table.HoopBarPos;
          }
          if (table.HoopLoftPos.Count != 0)
          {
            tableExcel.HoopLoftPos = table.HoopLoftPos;
          }
          if (table.BoundPos.Count != 0)
          {
            tableExcel.BoundPos = table.BoundPos;
          }
          if (table.CutLine.Count != 0)
          {
            tableExcel.CutLine = table.CutLine;
          }
          if (table.CutDotLine.Count != 0)
          {
            tableExcel.CutDotLine = table.CutDotLine;
          }
          if (table.Dim.Count != 0)
          {
            tableExcel.Dim = table.Dim;
          }
          
        }
        // The merged table is a fresh object and is not stored in m_dEdgeMTable, so each call
        // builds it again.
        return tableExcel;
      }
    }
    //读取边框表数据
    public Hi_BKZTable ReturnBKZTable(int nID)
    {
      // Frame tables exist only for IDs that ReadPolyCurveInfo sent there because no edge-table
      // row had that number; any other ID gives null.
      if (m_dBKZTable.ContainsKey(nID))
      {
        return m_dBKZTable[nID];
      }
      else
      {
        return null;
      }
    }
    //读取文字标注
    private void ReadTextInfo(Hi_CstDwyInfo cstDwy)
    {
      // For each text, XData index 1 supplies the ID and the layer name picks the target
      // collection. Texts on layers not listed below are dropped.
      foreach (Hi_DrawText strText in cstDwy.ReturnText())
      {
        int nID = Hi_ReadFromDwy.ReturnXDataInt(strText.nObjID, "RcPlan", 1);
        // Texts whose index-1 XData equals -10000 are skipped entirely, including those on the
        // note and table layers.
        if (nID != -10000)
        {
          string strLayName = Hi_ReadFromDwy.ReturnLayerNameByID(strText.nObjID);
          //墙柱名称编号
          if (strLayName == "墙柱名称编号")
          {
            // Only the first name text seen for an ID is kept; later duplicates are ignored.
            if (!m_EmName.ContainsKey(nID))
            {
              m_EmName.Add(nID, strText);
            }
          }
          //墙柱标注
          else if (strLayName == "墙柱标注")
          {
            // On this layer, XData index 2 tells rebar texts apart from the non-shaded-area texts.
            // Texts with any other type value are dropped.
            int nType = Hi_ReadFromDwy.ReturnXDataInt(strText.nObjID, "RcPlan", 2);
            //墙柱配筋
            if (nType == (int)EnumRcXDataKind.kxkWcLsMassLabel)
            {
              if (!m_EmRebar.ContainsKey(nID))
              {
                List<Hi_DrawText> rebars = new List<Hi_DrawText>();
                m_EmRebar.Add(nID, rebars);
              }
              // Rebar texts are appended in the order ReturnText yields them; InfoCollect later
              // reads position 0 as the main bar and position 1 as the hoop bar.
              m_EmRebar[nID].Add(strText);
            }
            //非阴影区配筋
            else if (nType >= (int)EnumRcXDataKind.kxkWcLcLabelS && nType <= (int)EnumRcXDataKind.kxkWcLcLabelE)
            {
              if (!m_EmUnShadeHoopBar.ContainsKey(nID))
              {
                List<Hi_DrawText> hoopBars = new List<Hi_DrawText>();
                m_EmUnShadeHoopBar.Add(nID, hoopBars);
              }
              m_EmUnShadeHoopBar[nID].Add(strText);
            }
          }
          //墙体作法说明
          else if (strLayName == "说明文字")
          {
            // Note texts are kept in a flat list with no ID grouping; the ID only had to pass the
            // check above.
            m_WallDrawTip.Add(strText);
          }
          //墙身名称编号
          else if (strLayName == "墙身名称编号")
          {
            if (!m_WbName.ContainsKey(nID))
            {
              m_WbName.Add(nID, strText);
            }
          }
          //墙身标注
          else if (strLayName == "墙身标注")
          {
            // Label texts build up per ID; InfoCollect sorts them later by keyword, not by
            // position.
            if (!m_WbLabel.ContainsKey(nID))
            {
              List<Hi_DrawText> wbLabels = new List<Hi_DrawText>();
              m_WbLabel.Add(nID, wbLabels);
            }
            m_WbLabel[nID].Add(strText);
          }
          //墙梁名称编号
          else if (strLayName == "墙梁名称编号")
          {
            if (!m_WbeamName.ContainsKey(nID))
            {
              m_WbeamName.Add(nID, strText);
            }
          }
          //墙梁标注
          else if (strLayName == "墙梁标注")
          {
            if (!m_WbeamLabel.ContainsKey(nID))
            {
              List<Hi_DrawText> wbeamLabels = new List<Hi_DrawText>();
              m_WbeamLabel.Add(nID, wbeamLabels);
            }
            // Wall-beam label texts are read by position in InfoCollect (size, hoop, main bar,
            // then one extra), so their order here decides which field each text fills.
            m_WbeamLabel[nID].Add(strText);
          }
          //墙身非贯通筋标注
          else if (strLayName == "墙身非贯通筋标注")
          {
            if (!m_WbNonPreText.ContainsKey(nID))
            {
              List<Hi_DrawText> wbNonPreTexts = new List<Hi_DrawText>();
              m_WbNonPreText.Add(nID, wbNonPreTexts);
            }
            m_WbNonPreText[nID].Add(strText);
          }
          //表格数据
          else if (strLayName == "墙表文字")
          {
            // For table texts the three XData slots mean column, row and cell type. nRow is the
            // same index-1 value as nID above.
            int nCol = Hi_ReadFromDwy.ReturnXDataInt(strText.nObjID, "RcPlan", 0);
            int nRow = Hi_ReadFromDwy.ReturnXDataInt(strText.nObjID, "RcPlan", 1);
            int nType = Hi_ReadFromDwy.ReturnXDataInt(strText.nObjID, "RcPlan", 2);
            // A row entry is created for any table text, whatever its column, so later readers
            // find the row even if no field gets filled here.
            if (!m_dEdgeMTable.ContainsKey(nRow))
            {
              Hi_EdgeMTable eTable = new Hi_EdgeMTable();
              m_dEdgeMTable.Add(nRow, eTable);
            }
            //边缘构件表
            if (nCol == (int)EnumRcXDataKind.kxkWcTblBase)
            {
              // Each cell type maps to one field. A later text with the same row and type
              // overwrites the earlier one, and an unlisted type leaves the row unchanged.
              switch (nType)
              {
                case (int)EnumRcXDataKind.kxkWcTblName:
                  m_dEdgeMTable[nRow].Name = strText;
                  break;
                case (int)EnumRcXDataKind.kxkWcTblLevel:
                  m_dEdgeMTable[nRow].Level = strText; ;
                  break;
                case (int)EnumRcXDataKind.kxkWcTblMainBar:
                  m_dEdgeMTable[nRow].MainBar = strText;
                  break;
                case (int)EnumRcXDataKind.kxkWcTblHoopBar:
                  m_dEdgeMTable[nRow].HoopBar = strText;
                  break;
                case (int)EnumRcXDataKind.kxkWcTblMBRatio:
                  m_dEdgeMTable[nRow].MBRatio = strText;
                  break;
                case (int)EnumRcXDataKind.kxkWcTblHBRatio:
                  m_dEdgeMTable[nRow].HBRatio = strText;
                  break;
                case (int)EnumRcXDataKind.kxkWcTblGZAs:
                  m_dEdgeMTable[nRow].GZAs = strText;
                  break;
                case (int)EnumRcXDataKind.kxkWcTblCalcAsMerged:
                  m_dEdgeMTable[nRow].CalcAsMerged = strText;
                  break;
                case (int)EnumRcXDataKind.kxkWcTblRealAs:
                  m_dEdgeMTable[nRow].RealAs = strText;
                  break;
                case (int)EnumRcXDataKind.kxkWcTblHBCalcRatio:
                  m_dEdgeMTable[nRow].HBCalcRatio = strText;
                  break;
                case (int)EnumRcXDataKind.kxkWcTblHBRealRatio:
                  m_dEdgeMTable[nRow].HBRealRatio = strText;
                  break;
                case (int)EnumRcXDataKind.kxkWcTblState:
                  m_dEdgeMTable[nRow].State = strText;
                  break;
                case (int)EnumRcXDataKind.kxkWcTblZYB:
                  m_dEdgeMTable[nRow].ZYB = strText;
                  break;
              }
            }
          }
        }
      }
    }

    //读取线型列表
    private void ReadCurveInfo(Hi_CstDwyInfo cstDwy)
    {
      // Mirrors ReadTextInfo for line entities: the index-1 XData gives the ID and the layer name
      // picks the collection.
      foreach (Hi_DrawCurve drawLine in cstDwy.ReturnLine())
      {
        int nID = Hi_ReadFromDwy.ReturnXDataInt(drawLine.nObjID, "RcPlan", 1);
        if (nID != -10000)
        {
          string strLayName = Hi_ReadFromDwy.ReturnLayerNameByID(drawLine.nObjID);
          //墙柱标注引线
          if (strLayName == "墙柱标注引线")
          {
            // As with label texts, index 2 tells main lead lines apart from the inclusive
            // non-shaded range; other values are dropped.
            int nType = Hi_ReadFromDwy.ReturnXDataInt(drawLine.nObjID, "RcPlan", 2);
            //墙柱配筋
            if (nType == (int)EnumRcXDataKind.kxkWcLsMassLine)
            {
              if (!m_EmLeadLine.ContainsKey(nID))
              {
                List<Hi_DrawCurve> leads = new List<Hi_DrawCurve>();
                m_EmLeadLine.Add(nID, leads);
              }
              m_EmLeadLine[nID].Add(drawLine);
            }
            //非阴影区配筋
            else if (nType >= (int)EnumRcXDataKind.kxkWcLcLineS && nType <= (int)EnumRcXDataKind.kxkWcLcLineE)
            {
              if (!m_EmUnShadeLine.ContainsKey(nID))
              {
                List<Hi_DrawCurve> unShadeLeads = new List<Hi_DrawCurve>();
                m_EmUnShadeLine.Add(nID, unShadeLeads);
              }
              m_EmUnShadeLine[nID].Add(drawLine);
            }
          }
          //墙柱非阴影区
          else if (strLayName == "墙柱非阴影区")
          {
            if (!m_EmUnShadeEdge.ContainsKey(nID))
            {
              List<Hi_DrawCurve> unShadeCurves = new List<Hi_DrawCurve>();
              m_EmUnShadeEdge.Add(nID, unShadeCurves);
            }
            m_EmUnShadeEdge[nID].Add(drawLine);
          }
          //墙身标注引线
          else if (strLayName == "墙身标注引线")
          {
            if (!m_WbLine.ContainsKey(nID))
            {
              List<Hi_DrawCurve> wbLines = new List<Hi_DrawCurve>();
              m_WbLine.Add(nID, wbLines);
            }
            m_WbLine[nID].Add(drawLine);
          }
          //墙梁标注引线
          else if (strLayName == "墙梁标注引线")
          {
            if (!m_WbeamLine.ContainsKey(nID))
            {
              List<Hi_DrawCurve> wbeamLines = new List<Hi_DrawCurve>();
              m_WbeamLine.Add(nID, wbeamLines);
            }
            m_WbeamLine[nID].Add(drawLine);
          }
          //表格线条
          else if (strLayName == "墙柱轮廓")
          {
            // Table lines reuse the XData slots as kind, row and dimension index. nRow equals nID
            // read above.
            int nType = Hi_ReadFromDwy.ReturnXDataInt(drawLine.nObjID, "RcPlan", 0);
            int nRow = Hi_ReadFromDwy.ReturnXDataInt(drawLine.nObjID, "RcPlan", 1);
            int nDimIndex = Hi_ReadFromDwy.ReturnXDataInt(drawLine.nObjID, "RcPlan", 2);
            //边缘构件截面
            if (nType == (int)EnumRcXDataKind.kxkWcTblSectBase && nDimIndex == (int)EnumRcXDataKind.kxkWcTsBound)
            {
              // Line type chooses the target: continuous lines become boundary positions, and
              // lines of the other named type become dashed cut lines. Any other line type is
              // dropped.
              if (drawLine.strType == "Continuous")
              {
                // Lines for a row that ReadTextInfo did not create are dropped here, because this
                // reader never adds rows.
                if (m_dEdgeMTable.ContainsKey(nRow))
                {
                  m_dEdgeMTable[nRow].BoundPos.Add(drawLine);
                }
              }
              if (drawLine.strType == "短虚线")
              {
                if (m_dEdgeMTable.ContainsKey(nRow))
                {
                  m_dEdgeMTable[nRow].CutDotLine.Add(drawLine);
                }
              }
            }
          }
        }
      }
    }

    //读取阴影区块列表
    private void ReadHatchInfo(Hi_CstDwyInfo cstDwy)
    {
      // Hatches follow the same ID check as other entities; only one layer is read.
      foreach (Hi_DrawHatch drawHatch in cstDwy.ReturnHatch())
      {
        int nID = Hi_ReadFromDwy.ReturnXDataInt(drawHatch.nObjID, "RcPlan", 1);
        if (nID != -10000)
        {
          string strLayName = Hi_ReadFromDwy.ReturnLayerNameByID(drawHatch.nObjID);
          //墙柱填充
          if (strLayName == "边缘构件填充")
          {
            // Each ID keeps its first hatch; later hatches with the same ID are ignored.
            if (!m_EmHatch.ContainsKey(nID))
            {
              m_EmHatch.Add(nID, drawHatch);
            }
          }
        }
      }
    }

    //读取多段线列表
    private void ReadPolyCurveInfo(Hi_CstDwyInfo cstDwy)
    {
      // All three XData values are read up front because each layer below checks combinations of
      // index 0 and index 2.
      foreach (Hi_DrawPolyCurve poly in cstDwy.ReturnPoly())
      {
        int nType1 = Hi_ReadFromDwy.ReturnXDataInt(poly.nObjID, "RcPlan", 0);
        int nID = Hi_ReadFromDwy.ReturnXDataInt(poly.nObjID, "RcPlan", 1);
        int nType2 = Hi_ReadFromDwy.ReturnXDataInt(poly.nObjID, "RcPlan", 2);
        // The -10000 check applies to the ID only; type values that match no branch just fall
        // through.
        if (nID != -10000)
        {
          string strLayName = Hi_ReadFromDwy.ReturnLayerNameByID(poly.nObjID); 
          //墙柱纵筋
          if (strLayName == "墙柱纵筋")
          {
            // Plan-view main bars are stored as raw polylines and converted to points later in
            // InfoCollect.
            if (nType1 == (int)EnumRcXDataKind.kxkWallColData && nType2 == (int)EnumRcXDataKind.kxkWcLsMainBar)
            {
              if (!m_EmMbPos.ContainsKey(nID))
              {
                List<Hi_DrawPolyCurve> mbPos = new List<Hi_DrawPolyCurve>();
                m_EmMbPos.Add(nID, mbPos);
              }
              m_EmMbPos[nID].Add(poly);
            }
            else if (nType1 == (int)EnumRcXDataKind.kxkWcTblSectBase && nType2 == (int)EnumRcXDataKind.kxkWcTsMainBar)
            {
              // Table-section main bars are converted at once. The first segment must be an arc,
              // its EndPointC gives the point, and the start width truncated to int gives nRad.
              // For example, a width of 21.9 gives 21; a polyline with no segments or a non-arc
              // first segment is dropped.
              if (poly.Pc.SegNum > 0)
              {
                Mi_Arc arc = poly.Pc.GetSegCurve(0) as Mi_Arc;
                if (arc != null)
                {
                  Hi_DrawXYZ drawXYZ = new Hi_DrawXYZ();
                  drawXYZ.nObjID = poly.nObjID;
                  drawXYZ.nRad = (int)poly.dWidthS[0];
                  drawXYZ.pt = arc.EndPointC;
                  // If the number matches an edge-table row the bar goes there; otherwise a frame
                  // table for that ID is created on first use.
                  if (m_dEdgeMTable.ContainsKey(nID))
                  {
                    m_dEdgeMTable[nID].MainBarPos.Add(drawXYZ);
                  }
                  else
                  {
                    if (!m_dBKZTable.ContainsKey(nID))
                    {
                      Hi_BKZTable bkzTable = new Hi_BKZTable();
                      m_dBKZTable.Add(nID, bkzTable);
                    }
                    // This check always passes, since the entry was added just above when missing.
                    if (m_dBKZTable.ContainsKey(nID))
                    {
                      m_dBKZTable[nID].MainBarPos.Add(drawXYZ);
                    }
                  }
                }
              }
            }
          }
          //墙柱箍筋
          else if (strLayName == "墙柱箍筋")
          {
            if (nType1 == (int)EnumRcXDataKind.kxkWallColData && nType2 == (int)EnumRcXDataKind.kxkWcLsHoopBar)
            {
              if (!m_EmHbPos.ContainsKey(nID))
              {
                List<Hi_DrawPolyCurve> hbPos = new List<Hi_DrawPolyCurve>();
                m_EmHbPos.Add(nID, hbPos);
              }
              m_EmHbPos[nID].Add(poly);
            }
            else if (nType1 == (int)EnumRcXDataKind.kxkWcTblSectBase && nType2 == (int)EnumRcXDataKind.kxkWcTsHoopBar)
            {
              // Section hoop bars use the same routing as section main bars, but the polyline is
              // stored unconverted.
              if (m_dEdgeMTable.ContainsKey(nID))
              {
                m_dEdgeMTable[nID].HoopBarPos.Add(poly);
              }
              else
              {
                if (!m_dBKZTable.ContainsKey(nID))
                {
                  Hi_BKZTable bkzTable = new Hi_BKZTable();
                  m_dBKZTable.Add(nID, bkzTable);
                }
                if (m_dBKZTable.ContainsKey(nID))
                {
                  m_dBKZTable[nID].HoopBarPos.Add(poly);
                }
              }
            }
          }
          //墙柱轮廓大样
          else if (strLayName == "墙柱轮廓")
          {
            // Outline polylines, unlike hoop and main bars, have no frame-table fallback; without
            // an existing row they are dropped.
            if (nType1 == (int)EnumRcXDataKind.kxkWcTblSectBase && nType2 == (int)EnumRcXDataKind.kxkWcTsBound)
            {
              if (m_dEdgeMTable.ContainsKey(nID))
              {
                m_dEdgeMTable[nID].CutLine.Add(poly);
              }
            }
          }
          else if (strLayName == "墙柱箍筋大样")
          {
            // Section hoop-loft shapes go to the edge-table row if it exists, or else to a frame
            // table.
            if (nType1 == (int)EnumRcXDataKind.kxkWcTblSectBase && nType2 == (int)EnumRcXDataKind.kxkWcTsHoopLoft)
            {
              if (m_dEdgeMTable.ContainsKey(nID))
              {
                m_dEdgeMTable[nID].HoopLoftPos.Add(poly);
              }
              else
              {
                if (!m_dBKZTable.ContainsKey(nID))
                {
                  Hi_BKZTable bkzTable = new Hi_BKZTable();
                  m_dBKZTable.Add(nID, bkzTable);
                }
                if (m_dBKZTable.ContainsKey(nID))
                {
                  m_dBKZTable[nID].HoopLoftPos.Add(poly);
                }
              }
            }
            else if (nType1 == (int)EnumRcXDataKind.kxkWallColData)
            {
              // Among plan data on this layer, this type always goes to a frame table, even when
              // an edge-table row with the same number exists.
              if (nType2 == (int)EnumRcXDataKind.kxkWcLsHBarMastT)
              {
                if (!m_dBKZTable.ContainsKey(nID))
                {
                  Hi_BKZTable bkzTable = new Hi_BKZTable();
                  m_dBKZTable.Add(nID, bkzTable);
                }
                if (m_dBKZTable.ContainsKey(nID))
                {
                  m_dBKZTable[nID].HoopLoftPos.Add(poly);
                }
              }
              else if (nType2 == (int)EnumRcXDataKind.kxkWcLsHBarMast)
              {
                // The other plan type is staged per member ID for InfoCollect to attach as the
                // label's HoopLoftPos.
                if (!m_EmHbLoftPos.ContainsKey(nID))
                {
                  List<Hi_DrawPolyCurve> hbLoft = new List<Hi_DrawPolyCurve>();
                  m_EmHbLoftPos.Add(nID, hbLoft);
                }
                m_EmHbLoftPos[nID].Add(poly);
              }
            }
          }
          //墙身非贯通筋
          else if (strLayName == "墙身非贯通筋")
          {
            // Polylines on this layer are grouped by ID without any type check.
            if (!m_WbNonPreLine.ContainsKey(nID))
            {
              List<Hi_DrawPolyCurve> wbNonPreLines = new List<Hi_DrawPolyCurve>();
              m_WbNonPreLine.Add(nID, wbNonPreLines);
            }
            m_WbNonPreLine[nID].Add(poly); 
          }
        }
      }
    }
    
    //读取标注列表
    private void ReadDimInfo(Hi_CstDwyInfo cstDwy)
    {
      // Unlike the other readers, this one checks the layer before reading XData and never
      // compares the ID with -10000.
      foreach (Hi_DrawDim dim in cstDwy.ReturnDim())
      {
        string strLayName = Hi_ReadFromDwy.ReturnLayerNameByID(dim.nObjID);
        if (strLayName == "墙柱尺寸标注")
        {
          int nID = Hi_ReadFromDwy.ReturnXDataInt(dim.nObjID, "RcPlan", 1);
          int nLaytType = Hi_ReadFromDwy.ReturnXDataInt(dim.nObjID, "RcPlan", 2);
          // Dimensions in these two inclusive plan ranges go to a flat list without their ID, so
          // only ReturnEmDim can reach them.
          if ((nLaytType >= (int)EnumRcXDataKind.kxkWcLsDimCntWall && nLaytType <= (int)EnumRcXDataKind.kxkWcLsDimCntWallE) || (nLaytType >= (int)EnumRcXDataKind.kxkWcLsDimLablS && nLaytType <= (int)EnumRcXDataKind.kxkWcLsDimLablE))
          {
            m_EmDim.Add(dim);
          }
          else if ((nLaytType >= (int)EnumRcXDataKind.kxkWcTsDimStart && nLaytType <= (int)EnumRcXDataKind.kxkWcTsDimEnd) || (nLaytType >= (int)EnumRcXDataKind.kxkWcLsDimLablTS && nLaytType <= (int)EnumRcXDataKind.kxkWcLsDimLablTE))
          {
            // Table dimensions attach only to existing rows; otherwise they are dropped.
            if (m_dEdgeMTable.ContainsKey(nID))
            {
              m_dEdgeMTable[nID].Dim.Add(dim);
            }
          }
        }
      }
    }
    /// <summary>
    /// Builds one label per name ID from the staging dictionaries, so members without a name text
    /// never get a label. Keys come from a dictionary, so each Add below sees a new ID; the result
    /// dictionaries are filled only here, and InfoCollect is called once per instance.
    /// </summary>
    private void InfoCollect()
    {
      foreach (int nEmID in m_EmName.Keys)
      {
        Hi_EdgeMLabel eLabel = new Hi_EdgeMLabel();
        eLabel.ID = nEmID;
        eLabel.Name = m_EmName[nEmID];
        eLabel.bIsRep = false;
        //如果边缘构件有详图
        if (m_EmRebar.ContainsKey(nEmID))
        {
          // A member counts as representative when it has rebar texts. Each staged list holds at
          // least one entry, because lists are only created just before an Add, so index 0 is
          // present.
          eLabel.bIsRep = true;
          List<Hi_DrawText> textList = m_EmRebar[nEmID];
          eLabel.MainBar = textList[0];
          if (textList.Count > 1)
          {
            eLabel.HoopBar = textList[1];
          }
        }
        if (m_EmHatch.ContainsKey(nEmID))
        {
          eLabel.Hatch = m_EmHatch[nEmID];
        }
        if (m_EmLeadLine.ContainsKey(nEmID))
        {
          eLabel.LeadLine = m_EmLeadLine[nEmID];
        }
        if (m_EmUnShadeHoopBar.ContainsKey(nEmID))
        {
          eLabel.UnShadeHoopBar = m_EmUnShadeHoopBar[nEmID];
        }
        if (m_EmUnShadeLine.ContainsKey(nEmID))
        {
          eLabel.UnShadeLine = m_EmUnShadeLine[nEmID];
        }
        if (m_EmUnShadeEdge.ContainsKey(nEmID))
        {
          eLabel.UnShadeEdge = m_EmUnShadeEdge[nEmID];
        }
        if (m_EmHbLoftPos.ContainsKey(nEmID))
        {
          eLabel.HoopLoftPos = m_EmHbLoftPos[nEmID];
        }
        if (m_EmMbPos.ContainsKey(nEmID))
        {
          // Plan main-bar polylines get the same arc conversion as table section bars: the first
          // arc segment's EndPointC and the truncated start width. Polylines without an arc first
          // segment are skipped, so the list may end up empty.
          List<Hi_DrawPolyCurve> mbIDPoly = m_EmMbPos[nEmID];
          eLabel.MainBarPos = new List<Hi_DrawXYZ>();
          foreach (Hi_DrawPolyCurve poly in mbIDPoly)
          {
            Mi_PolyCurve pc = poly.Pc;
            if (pc.SegNum > 0)
            {
              Mi_Arc arc = pc.GetSegCurve(0) as Mi_Arc;
              if (arc != null)
              {
                Hi_DrawXYZ drawXYZ = new Hi_DrawXYZ();
                drawXYZ.nObjID = poly.nObjID;
                drawXYZ.nRad = (int)poly.dWidthS[0];
                drawXYZ.pt = arc.EndPointC;
                eLabel.MainBarPos.Add(drawXYZ);
              }
            }
          }
        }
        if (m_EmHbPos.ContainsKey(nEmID))
        {
          eLabel.HoopBarPos = m_EmHbPos[nEmID];
        }
        m_dEdgeMLab.Add(nEmID, eLabel);
      }

      foreach (int nWbodyID in m_WbName.Keys)
      {
        Hi_WallBodyLabel wbLabel = new Hi_WallBodyLabel();
        wbLabel.ID = nWbodyID;
        wbLabel.Name = m_WbName[nWbodyID];
        wbLabel.bIsRep = false;
        if (m_WbLine.ContainsKey(nWbodyID))
        {
          wbLabel.LeadLine = m_WbLine[nWbodyID];
        }
        if (m_WbLabel.ContainsKey(nWbodyID))
        {
          // Each text is tested for the keywords in this order, so a text holding two keywords
          // fills only the first matching field. A later text of the same kind overwrites the
          // earlier one, and texts matching none are ignored.
          foreach (Hi_DrawText drawText in m_WbLabel[nWbodyID])
          {
            if (drawText.strValue.Contains("墙厚"))
            {
              wbLabel.Think = drawText;
            }
            else if (drawText.strValue.Contains("水平"))
            {
              wbLabel.HorRebar = drawText;
            }
            else if (drawText.strValue.Contains("竖向"))
            {
              wbLabel.VerRebar = drawText;
            }
            else if (drawText.strValue.Contains("拉筋"))
            {
              wbLabel.LaRebar = drawText;
            }
          }
          // Any label text marks the body representative, even when none matched a keyword.
          wbLabel.bIsRep = true;
        }
        else
        {
          wbLabel.bIsRep = false;
        }
        if (m_WbNonPreLine.ContainsKey(nWbodyID))
        {
          wbLabel.NonPerRebarLine = m_WbNonPreLine[nWbodyID];
        }
        if (m_WbNonPreText.ContainsKey(nWbodyID))
        {
          wbLabel.NonPerRebarMark = m_WbNonPreText[nWbodyID];
        }
        m_dWallBodyLab.Add(nWbodyID, wbLabel);
      }
      foreach (int nWbeamID in m_WbeamName.Keys)
      {
        Hi_WallBeamLabel wbLabel = new Hi_WallBeamLabel();
        wbLabel.nID = nWbeamID;
        wbLabel.Name = m_WbeamName[nWbeamID];
        wbLabel.bIsRep = false;
        if (m_WbeamLine.ContainsKey(nWbeamID))
        {
          wbLabel.LeadLine = m_WbeamLine[nWbeamID];
        }
        if (m_WbeamLabel.ContainsKey(nWbeamID))
        {
          // Beam texts are read by position. For example, a list of three texts gives Size,
          // HoopBar and MainRebar, and texts after the fourth are ignored.
          List<Hi_DrawText> wbeamTextList = m_WbeamLabel[nWbeamID];
          wbLabel.Size = wbeamTextList[0];
          if (wbeamTextList.Count > 1)
          {
            wbLabel.HoopBar = wbeamTextList[1];
          }
          if (wbeamTextList.Count > 2)
          {
            wbLabel.MainRebar = wbeamTextList[2];
          }
          if (wbeamTextList.Count > 3)
          {
            // The fourth text fills YaoBar when it contains "N", and DiagonalBar otherwise.
            if (wbeamTextList[3].strValue.Contains("N"))
            {
              wbLabel.YaoBar = wbeamTextList[3];
            }
            else
            {
              wbLabel.DiagonalBar = wbeamTextList[3];
            }
          }
          wbLabel.bIsRep = true;
        }
        m_dWallBeamLab.Add(nWbeamID, wbLabel);
      }
      
    }
    //图内轴网信息
    private Hi_CstBaseMapInfo m_BaseMap = new Hi_CstBaseMapInfo();
    //图内构件标注
    Dictionary<int, Hi_EdgeMLabel> m_dEdgeMLab = new Dictionary<int, Hi_EdgeMLabel>();
    //以下为相关标注信息
    private Dictionary<int, Hi_DrawText> m_EmName = new Dictionary<int, Hi_DrawText>();
    /// <summary>
    /// Rebar texts per member ID, in drawing-read order; position decides main versus hoop bar.
    /// </summary>
    private Dictionary<int, List<Hi_DrawText>> m_EmRebar = new Dictionary<int, List<Hi_DrawText>>();
    /// <summary>
    /// Lead lines of the main rebar label per member ID.
    /// </summary>
    private Dictionary<int, List<Hi_DrawCurve>> m_EmLeadLine = new Dictionary<int, List<Hi_DrawCurve>>();
    /// <summary>
    /// At most one hatch per member ID, since the first one found wins.
    /// </summary>
    private Dictionary<int, Hi_DrawHatch> m_EmHatch = new Dictionary<int, Hi_DrawHatch>();
    /// <summary>
    /// Lead lines of non-shaded-area labels, grouped per member ID across the whole inclusive kind
    /// range.
    /// </summary>
    private Dictionary<int, List<Hi_DrawCurve>> m_EmUnShadeLine = new Dictionary<int, List<Hi_DrawCurve>>();
    /// <summary>
    /// Non-shaded-area label texts per member ID.
    /// </summary>
    private Dictionary<int, List<Hi_DrawText>> m_EmUnShadeHoopBar = new Dictionary<int, List<Hi_DrawText>>();
    /// <summary>
    /// Non-shaded-area outline curves per member ID.
    /// </summary>
    private Dictionary<int, List<Hi_DrawCurve>> m_EmUnShadeEdge = new Dictionary<int, List<Hi_DrawCurve>>();
    /// <summary>
    /// Raw plan main-bar polylines, converted to points only in InfoCollect.
    /// </summary>
    private Dictionary<int, List<Hi_DrawPolyCurve>> m_EmMbPos = new Dictionary<int, List<Hi_DrawPolyCurve>>();
    /// <summary>
    /// Plan hoop-bar polylines, passed to labels unconverted.
    /// </summary>
    private Dictionary<int, List<Hi_DrawPolyCurve>> m_EmHbPos = new Dictionary<int, List<Hi_DrawPolyCurve>>();
    /// <summary>
    /// Plan hoop-loft polylines of the one type not sent to frame tables.
    /// </summary>
    private Dictionary<int, List<Hi_DrawPolyCurve>> m_EmHbLoftPos = new Dictionary<int, List<Hi_DrawPolyCurve>>();
    //墙身
    private Dictionary<int, Hi_WallBodyLabel> m_dWallBodyLab = new Dictionary<int, Hi_WallBodyLabel>();
    //以下为相关标注信息
    private Dictionary<int, List<Hi_DrawCurve>> m_WbLine = new Dictionary<int, List<Hi_DrawCurve>>();
    /// <summary>
    /// First name text per wall-body ID; its keys decide which bodies get labels.
    /// </summary>
    private Dictionary<int, Hi_DrawText> m_WbName = new Dictionary<int, Hi_DrawText>();
    /// <summary>
    /// Wall-body label texts, sorted into fields by keyword in InfoCollect.
    /// </summary>
    private Dictionary<int, List<Hi_DrawText>> m_WbLabel = new Dictionary<int, List<Hi_DrawText>>();
    /// <summary>
    /// Non-through rebar polylines per wall-body ID, taken from their layer without a type check.
    /// </summary>
    private Dictionary<int, List<Hi_DrawPolyCurve>> m_WbNonPreLine = new Dictionary<int, List<Hi_DrawPolyCurve>>();
    /// <summary>
    /// Non-through rebar texts per wall-body ID.
    /// </summary>
    private Dictionary<int, List<Hi_DrawText>> m_WbNonPreText = new Dictionary<int, List<Hi_DrawText>>();
    //墙梁
    private Dictionary<int, Hi_WallBeamLabel> m_dWallBeamLab = new Dictionary<int, Hi_WallBeamLabel>();
    //以下为相关标注信息
    private Dictionary<int, List<Hi_DrawCurve>> m_WbeamLine = new Dictionary<int, List<Hi_DrawCurve>>();
    /// <summary>
    /// First name text per wall-beam ID; its keys decide which beams get labels.
    /// </summary>
    private Dictionary<int, Hi_DrawText> m_WbeamName = new Dictionary<int, Hi_DrawText>();
    /// <summary>
    /// Wall-beam label texts whose order sets the field each one fills.
    /// </summary>
    private Dictionary<int, List<Hi_DrawText>> m_WbeamLabel = new Dictionary<int, List<Hi_DrawText>>();
    //以下为墙表
    //边缘构件表＋说明
    Dictionary<int, Hi_EdgeMTable> m_dEdgeMTable = new Dictionary<int, Hi_EdgeMTable>();
    //边框表
    Dictionary<int, Hi_BKZTable> m_dBKZTable = new Dictionary<int, Hi_BKZTable>();
    //以下为相关标注信息
    private List<Hi_DrawDim> m_EmDim = new List<Hi_DrawDim>();
    //图内墙身绘制说明
    private List<Hi_DrawText> m_WallDrawTip = new List<Hi_DrawText>();
  }
}
