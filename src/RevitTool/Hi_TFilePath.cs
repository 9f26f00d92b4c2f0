/*
 * Maps each file kind to a fixed file name and joins that name to the folder part of a project
 * path, so the data file sits beside the project file. The path is built from text only and is not
 * checked on disk.
 */
using System.Collections.Generic;

namespace RevitTool
{
    /// <summary>
    /// 工程文件夹下各数据文件的路径
    /// </summary>
    public static class Hi_TFilePath
    {
        /// <summary>
        /// YJK_NAME_YDB and FIL_SYJ share pc_slab.db. A new enum value needs an entry here, or the
        /// lookup in ReturnFilePath throws KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<EN_FILETYPE, string> m_FileNames = new Dictionary<EN_FILETYPE, string>
        {
            { EN_FILETYPE.en_CSTBEAM, "cst_beam.db" },
            { EN_FILETYPE.en_CSTCOLUMN, "cst_column.db" },
            { EN_FILETYPE.CST_YDB, "cst_slab.db" },
            { EN_FILETYPE.YDB文件, "cst_wall.db" },
            { EN_FILETYPE.YJK_NAME_YDB, "pc_slab.db" },
            { EN_FILETYPE.FIL_SYJ, "pc_slab.db" },
            { EN_FILETYPE.FIL_CST, "model.db" },
            { EN_FILETYPE.JCBar3D, "jc_bar3d.db" },
            { EN_FILETYPE.JCCADYDBPATH, "jc_model.db" },
            { EN_FILETYPE.EN_JCCAD_DB, "jc_label.db" },
            { EN_FILETYPE.HPC, "pc_beam.dat" },
            { EN_FILETYPE.CPC, "pc_column.dat" },
            { EN_FILETYPE.ADPC, "pc_wall.dat" },
            { EN_FILETYPE.PCB, "pc_slab.dat" },
        };

        /// <summary>
        /// 工程文件 prjPath 所在文件夹下 type 类文件的路径 (不检查是否存在)
        /// </summary>
        public static string ReturnFilePath(string prjPath, EN_FILETYPE type)
        {
            // Either slash counts as a separator. With no separator nPos is -1, so the prefix is
            // empty and only the file name comes back. For example, C:\prj\a.yjk with en_CSTBEAM
            // gives C:\prj\cst_beam.db.
            int nPos = prjPath.LastIndexOfAny(new char[] { '\\', '/' });
            return prjPath.Substring(0, nPos + 1) + m_FileNames[type];
        }
    }
}
