/*
 * Base for database readers: it owns one SQLite connection and one command on it. Subclasses open
 * the file in their OpenDataBase and run their queries through m_Comm.
 */
using System.Data.SQLite;

namespace RevitData
{
    /// <summary>
    /// 数据库读取基类: 打开 SQLite 文件, 子类按表读取
    /// </summary>
    public abstract class Hi_DbReadInfo
    {
        private SQLiteConnection m_Conn = null;

        protected SQLiteCommand m_Comm = null;

        /// <summary>
        /// 以读写方式打开已有的数据库文件 (文件不存在时抛出异常)
        /// </summary>
        protected void OpenDataBaseFromYdb(string strDbFile)
        {
            // Any earlier connection is released first, so reopening does not leave the old file
            // open.
            CloseDataBase();
            m_Conn = new SQLiteConnection("Data Source=" + strDbFile + ";FailIfMissing=True");
            m_Conn.Open();
            m_Comm = m_Conn.CreateCommand();
        }

        /// <summary>
        /// 关闭数据库, 可重复调用
        /// </summary>
        public void CloseDataBase()
        {
            if (m_Comm != null)
                m_Comm.Dispose();
            if (m_Conn != null)
                m_Conn.Dispose();
            // Both are set to null after disposal, so a second call finds nothing to dispose and
            // does nothing.
            m_Comm = null;
            m_Conn = null;
        }

        public abstract void OpenDataBase(string strYjkPath);

        public abstract void ReadTable(int nTableIdx);

        public abstract void ReadDataBase();

        /// <summary>
        /// 预制板库读取结果 (仅预制板读取类给出)
        /// </summary>
        public virtual Hi_DbCstPcSlabData ReturnDtlRcPcSlab()
        {
            return null;
        }
    }
}
