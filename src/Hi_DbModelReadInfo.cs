/*
 * Reads the model tables from the database that Hi_TFilePath resolves for a project path, and
 * stores each row as a record in one Hi_DbModelData. OpenDataBase must be called before ReadTable
 * or ReadDataBase, because both run queries through the command the base class creates there. Rows
 * are always appended to the same lists, so reading a table twice doubles its rows. Both Return
 * methods give out that one shared instance.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Reflection;
using RevitTool;

namespace RevitData
{
    /// <summary>
    /// 读取模型数据库 (Hi_DbModelWtInfo 写出的各表) 到 Hi_DbModelData
    /// </summary>
    public class Hi_DbModelReadInfo : Hi_DbReadInfo
    {
        private Hi_DbModelData m_Data = new Hi_DbModelData();

        /// <summary>
        /// 表名, 按 ENUM_DBMDL 排列; null 为不读的表. 表 tblXxx 读入列表 m_Xxx
        /// </summary>
        private static readonly string[] m_TableNames =
        {
            "tblStdFlr", "tblStdFlrPara", "tblFloor", "tblAxis", "tblGrid", "tblJoint", "tblWallSect", "tblWallSeg",
            "tblWallHoleDef", "tblWallHole", "tblBeamSect", "tblBeamSeg", null, "tblSlab", "tblSlabHoleDef", "tblSlabHole",
            null, null, "tblColSect", "tblColSeg", "tblBraceSect", "tblBraceSeg", "tblStairDef", "tblStairSeg",
            "tblLoadSect", "tblLoadSeg", "tblProjectPara", null
        };

        public override void OpenDataBase(string strYjkPath)
        {
            OpenDataBaseFromYdb(Hi_TFilePath.ReturnFilePath(strYjkPath, EN_FILETYPE.FIL_CST));
        }

        /// <summary>
        /// 读取 ENUM_DBMDL 序号的表, 每行按列名填入记录的同名字段 (No_ 对 No; 空值为 0 或 "")
        /// </summary>
        public override void ReadTable(int nTableIdx)
        {
            string strTable = m_TableNames[nTableIdx];
            if (strTable == null)
                return;
            // The list is found from the table name: "tblStdFlr".Substring(3) gives "StdFlr",
            // which selects the field m_StdFlr. The list's element type then says which record
            // type to create.
            IList list = (IList)typeof(Hi_DbModelData).GetField("m_" + strTable.Substring(3)).GetValue(m_Data);
            Type type = list.GetType().GetGenericArguments()[0];
            m_Comm.CommandText = "SELECT * FROM " + strTable;
            using (IDataReader dr = m_Comm.ExecuteReader())
            {
                while (dr.Read())
                {
                    object rec = Activator.CreateInstance(type);
                    for (int i = 0; i < dr.FieldCount; i++)
                    {
                        // Trailing underscores are dropped, so column "No_" maps to the field No.
                        string strName = dr.GetName(i).TrimEnd('_');
                        if (type == typeof(Mdl_StdFlrPara))
                            strName = strName == "ParaVal" ? "dParas" : "n" + strName;
                        FieldInfo fi = type.GetField(strName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                        if (fi == null)
                            continue;
                        // A NULL becomes "" for a string field and a boxed 0 for any other field;
                        // the conversion below then turns that 0 into 0f for a float field.
                        object val = dr.IsDBNull(i) ? (fi.FieldType == typeof(string) ? "" : (object)0) : dr.GetValue(i);
                        // Converted with the invariant culture, so a text value "1.5" becomes 1.5
                        // whatever the machine's locale.
                        fi.SetValue(rec, Convert.ChangeType(val, fi.FieldType, CultureInfo.InvariantCulture));
                    }
                    list.Add(rec);
                }
            }
        }

        public override void ReadDataBase()
        {
            for (int i = 0; i < (int)ENUM_DBMDL.TABLE_SUM; i++)
                ReadTable(i);
        }

        public Hi_DbModelData ReturnData()
        {
            return m_Data;
        }

        public Hi_DbModelData ReturnDtlModel()
        {
            return m_Data;
        }
    }
}
