// STAND-IN for the structural design program (the host), which can't be had here.
// The one store of the host's open project: it holds the host-project JSON in memory (one top-level
// section per facade family: "cad", "model", "detailing", "design") and the open drawing JSON.
// Each facade reads its section through Section<T>(name); Save() writes every section back.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RevitMiddle
{
    public static class Hi_HostStore
    {
        private static JObject m_Root;
        private static Dictionary<string, object> m_Sections = new Dictionary<string, object>();
        private static JObject m_Drawing;
        private static object m_DrawingData;

        /// <summary>path of the open host-project file, null when none is open</summary>
        public static string ProjectPath { get; private set; }

        /// <summary>the host commands run on the store, in order</summary>
        public static List<string> Commands { get; } = new List<string>();

        public static bool IsOpen { get { return m_Root != null; } }

        /// <summary>load a host-project JSON file; false if it is missing or unreadable</summary>
        public static bool Load(string path)
        {
            JObject root = ReadJson(path);
            if (root == null)
                return false;
            m_Root = root;
            m_Sections.Clear();
            ProjectPath = path;
            return true;
        }

        /// <summary>an empty project bound to path</summary>
        public static void New(string path)
        {
            m_Root = new JObject();
            m_Sections.Clear();
            ProjectPath = path;
        }

        public static void Close()
        {
            m_Root = null;
            m_Sections.Clear();
            ProjectPath = null;
        }

        /// <summary>the typed view of one section, made once per open project; an empty one if the file has none</summary>
        public static T Section<T>(string strName) where T : class, new()
        {
            object data;
            if (!m_Sections.TryGetValue(strName, out data))
            {
                JToken token = m_Root == null ? null : m_Root[strName];
                data = token == null ? new T() : token.ToObject<T>();
                m_Sections[strName] = data;
            }
            return (T)data;
        }

        /// <summary>write every section, with the in-memory changes, back to the project file</summary>
        public static bool Save()
        {
            if (m_Root == null || string.IsNullOrEmpty(ProjectPath))
                return false;
            foreach (KeyValuePair<string, object> kv in m_Sections)
                m_Root[kv.Key] = JToken.FromObject(kv.Value);
            File.WriteAllText(ProjectPath, m_Root.ToString(Formatting.Indented));
            return true;
        }

        /// <summary>load a drawing JSON file; false if it is missing or unreadable</summary>
        public static bool LoadDrawing(string path)
        {
            JObject root = ReadJson(path);
            if (root == null)
                return false;
            m_Drawing = root;
            m_DrawingData = null;
            return true;
        }

        /// <summary>the typed view of the open drawing</summary>
        public static T Drawing<T>() where T : class, new()
        {
            if (m_DrawingData == null)
                m_DrawingData = m_Drawing == null ? new T() : m_Drawing.ToObject<T>();
            return (T)m_DrawingData;
        }

        private static JObject ReadJson(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return null;
            try
            {
                return JObject.Parse(File.ReadAllText(path));
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }
}
