/*
 * Holds a source path and a derived .yjk path and hands both to Hi_LoadYJKCad.yjkTransJwsEx.
 */
using RevitMiddle;

namespace RevitData
{
    /// <summary> 2020.04.20 PKPM转ETABS类，要求：JWS-YJK-EDB </summary>
    public class Hi_EDPkpmTrans
    {
        private string m_pkpmPath = "";
        private string m_yjkPath = "";
        public Hi_EDPkpmTrans(string JwsPath)
        {
            m_pkpmPath = JwsPath;
            // Replaces the last four characters with ".yjk", so "a.jws" gives "a.yjk"; SetYjkPath
            // overrides this.
            m_yjkPath = JwsPath.Substring(0, JwsPath.Length - 4) + ".yjk";
        }

        public void SetYjkPath(string yjkPath)
        {
            m_yjkPath = yjkPath;
        }
        public string GetYjkPath()
        {
            return m_yjkPath;
        }

        public void TransJWS()
        {
            Hi_LoadYJKCad.yjkTransJwsEx(m_pkpmPath, m_yjkPath, 1);
        }
    }
}
