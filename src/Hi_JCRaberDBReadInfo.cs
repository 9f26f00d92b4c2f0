/*
 * Reads foundation 3D reinforcement models from a YJK database file and sorts them by the kind of
 * member they belong to. OpenDataBase resolves the file path and opens it through the base class.
 * ReadDataBase then calls ReadTable for every table index, and only the 3D bar index runs a query.
 * Each row becomes a Hi_JCRaber with its polyline points parsed from comma-separated coordinate
 * strings, then is added to the matching list in m_Db, which ReturnData hands back.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using RevitTool;
using RevitGeo;

namespace RevitData
{
    /// <summary>
    /// 基础施工图数据库钢筋模型数据
    /// </summary>
    public class Hi_JCRaber //基础施工图钢筋模型数据类
    {
        /// <summary>
        /// ID, nOwnerID and nKind are copied straight from the same-named columns, and nKind
        /// decides which list in Hi_JCRaberDBData receives the record.
        /// </summary>
        public int ID; //：整数类型钢筋模型自编号
        public int nOwnerID; //整数类型钢筋模型所附构件编号
        public int nKind; //整数类型区分所附构件的类型
        public List<Mi_XYZ> Mipts = new List<Mi_XYZ>();
        public string BarSpec;
    }

    /// <summary>
    /// 基础施工图数据库中的所有钢筋模型数据
    /// </summary>
    public class Hi_JCRaberDBData
    {
        public List<Hi_JCRaber> JcDJRaber = new List<Hi_JCRaber>();//基础施工图钢筋模型数据单基数据
        public List<Hi_JCRaber> JcCTRaber = new List<Hi_JCRaber>();//基础施工图钢筋模型数据柱帽数据
        public List<Hi_JCRaber> JcZDRaber = new List<Hi_JCRaber>();//基础施工图钢筋模型数据柱墩数据
        public List<Hi_JCRaber> JcFBRaber = new List<Hi_JCRaber>();//基础施工图钢筋模型数据筏板数据
        public List<Hi_JCRaber> JcDJBeamRaber = new List<Hi_JCRaber>();//基础施工图钢筋模型数据基础梁数据
        public List<Hi_JCRaber> JcLLBeamRaber = new List<Hi_JCRaber>();//基础施工图钢筋模型数据连梁数据
    }

    /// <summary>
    /// 基础施工图数据库读取信息
    /// </summary>
    public class Hi_JCRaberDBReadInfo : Hi_DbReadInfo
    {
        /// <summary>
        /// The path is derived from the YJK project path with the JCBar3D file type, so callers
        /// pass the project location rather than the database file.
        /// </summary>
        public override void OpenDataBase(string strYjkPath)
        {
            string strDBFile = Hi_TFilePath.ReturnFilePath(strYjkPath, EN_FILETYPE.JCBar3D);
            base.OpenDataBaseFromYdb(strDBFile);
        }
        /// <summary>
        /// Every other table index is ignored.
        /// </summary>
        public override void ReadTable(int nTabIdx)
        {
            if (nTabIdx == (int)EN_ELETYPE_JC.ENUM_BAR3D)
            {
                ReadBar3DInfo();
            }
        }
        /// <summary>
        /// Iterates all indices below ENUM_JC_NUM, but only ENUM_BAR3D produces data through
        /// ReadTable.
        /// </summary>
        public override void ReadDataBase()
        {
            for (int i = 0; i < (int)EN_ELETYPE_JC.ENUM_JC_NUM; i++)
            {
                ReadTable(i);
            }
        }
        public Hi_JCRaberDBData ReturnData()
        {
            return m_Db;
        }

        private void ReadBar3DInfo()
        {
            m_Comm.CommandText = "SELECT * FROM tblJCBar3d";
            m_Comm.CommandType = System.Data.CommandType.Text;
            using (System.Data.IDataReader dr = m_Comm.ExecuteReader())
            {
                while (dr.Read())
                {
                    Hi_JCRaber jr = new Hi_JCRaber();
                    jr.ID = Convert.ToInt32(dr["ID"]);
                    jr.nOwnerID = Convert.ToInt32(dr["nOwnerID"]);
                    jr.nKind = Convert.ToInt32(dr["nKind"]);
                    // Each point is rebuilt from the same position in the X, Y and Z strings, so
                    // the three strings must list their values in the same order.
                    string[] strPtX = Convert.ToString(dr["PolyX"]).Split(',');
                    string[] strPtY = Convert.ToString(dr["PolyY"]).Split(',');
                    string[] strPtZ = Convert.ToString(dr["PolyZ"]).Split(',');
                    // The loop stops one short of the split count, which fits strings ending in a
                    // comma: "1,2,3," splits to four parts, the last one empty, and gives three
                    // points. The Y and Z strings need at least as many parts as X, or indexing
                    // throws.
                    for (int i = 0; i < strPtX.Count() - 1; i++)
                    {
                        Mi_XYZ pt = new RevitGeo.Mi_XYZ(Convert.ToDouble(strPtX[i]), Convert.ToDouble(strPtY[i]), Convert.ToDouble(strPtZ[i]));
                        jr.Mipts.Add(pt);
                    }
                    jr.BarSpec = Convert.ToString(dr["BarSpec"]);
                    //根据类型分类
                    if (jr.nKind == (int)EN_ELETYPE_JC.ENUM_JC_DJ)
                    {
                        m_Db.JcDJRaber.Add(jr);
                    }
                    if (jr.nKind == (int)EN_ELETYPE_JC.ENUM_JC_CTHatch ||
                        jr.nKind == (int)EN_ELETYPE_JC.ENUM_JC_CT)
                    {
                        m_Db.JcCTRaber.Add(jr);
                    }
                    if (jr.nKind == (int)EN_ELETYPE_JC.ENUM_JC_ZD)
                    {
                        m_Db.JcZDRaber.Add(jr);
                    }
                    if (jr.nKind == (int)EN_ELETYPE_JC.ENUM_JC_FB)
                    {
                        m_Db.JcFBRaber.Add(jr);
                    }
                    if (jr.nKind == (int)EN_ELETYPE_JC.ENUM_JC_LLBEAM)
                    {
                        m_Db.JcLLBeamRaber.Add(jr);
                    }
                    if (jr.nKind == (int)EN_ELETYPE_JC.ENUM_JC_DJBEAM)
                    {
                        m_Db.JcDJBeamRaber.Add(jr);
                    }
                }
            }
        }
        /// <summary>
        /// m_Db is created once per reader and never reset here, so calling ReadDataBase again
        /// appends the same rows a second time.
        /// </summary>
        private Hi_JCRaberDBData m_Db = new Hi_JCRaberDBData();
    }
}
