/*
 * Reads a JSON file into a tree of Hi_JsonData nodes, each tagged with the Newtonsoft token kind
 * it came from. The public constructor parses the file and walks each top-level property of the
 * root object through ReadInfoFromJToken. That method recurses into properties, objects and arrays
 * and stores leaf values as text in Hi_JsonValue. Callers then read the finished tree through
 * ReturnDataValue.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.IO;

namespace RevitAssist
{
    public class Hi_JsonValue
    {
        /// <summary>
        /// Convert.ToInt32 throws FormatException on text such as "1.5" or on the initial empty
        /// string.
        /// </summary>
        public int ValueAsInt()
        {
            return Convert.ToInt32(Value);
        }

        public double ValueAsDouble()
        {
            return Convert.ToDouble(Value);
        }

        public String Value = "";
    }
    public class Hi_JsonData
    {
        /// <summary>
        /// Set only on nodes of type JValue. Property, object and array nodes leave it null, so
        /// check Type before reading it.
        /// </summary>
        public Hi_JsonValue Value;
        public String Name = "";
        public String Type = "";
        public List<Hi_JsonData> subDatas = new List<Hi_JsonData>();
    }

    public class Hi_JsonPublic
    {
        /// <summary>
        /// Returns the root node itself, not a copy. Its own Name and Type stay empty, and its
        /// subDatas hold one entry per top-level property.
        /// </summary>
        public Hi_JsonData ReturnDataValue()
        {
            return m_Data;
        }
        private Hi_JsonData m_Data = new Hi_JsonData();

        /// <summary>
        /// Keeps construction tied to a file path, since this is the only other constructor.
        /// </summary>
        private Hi_JsonPublic() { }
        /// <summary>
        /// Reads with the system default encoding, so a UTF-8 file with non-ASCII text may come in
        /// garbled. Throws if the file's root is not a JSON object.
        /// </summary>
        public Hi_JsonPublic(String strPath)
        {
            using JsonTextReader reader = new JsonTextReader(new StreamReader(strPath, Encoding.Default));
            JObject json = (JObject)JToken.ReadFrom(reader);
            var children = json.Children();
            foreach (JToken child in children)
            {
                Hi_JsonData data = ReadInfoFromJToken(child);
                this.m_Data.subDatas.Add(data);
            }
        }
        /// <summary>
        /// Builds one node per token and recurses on children. A JProperty becomes a named node
        /// whose single child is its value. Inside an object, each property's value node is named
        /// directly and no JProperty node is made. For example, {"a":{"b":1}} yields root, then
        /// JProperty "a", then an unnamed JObject, then JValue "b" with Value "1".
        /// </summary>
        private Hi_JsonData ReadInfoFromJToken(JToken jt)
        {
            Hi_JsonData _Data = new Hi_JsonData();
            var jp = jt as JProperty;
            if (jp != null)
            {
                _Data.Name = jp.Name;
                _Data.Type = "JProperty";
                var jts = jt.Children();
                foreach (JToken jtss in jts)
                {
                    Hi_JsonData subData = ReadInfoFromJToken(jtss);  
                    _Data.subDatas.Add(subData);
                }
            }

            var jobj = jt as JObject;
            if (jobj != null)
            {
                _Data.Type = "JObject";
                foreach (JProperty jta in jobj.Properties())
                {
                    Hi_JsonData subData = ReadInfoFromJToken(jta.Value);
                    subData.Name = jta.Name;
                    _Data.subDatas.Add(subData);
                }
            }

            var jarray = jt as JArray;
            if (jarray != null)
            {
                _Data.Type = "JArray";
                foreach (JToken jtl in jarray)
                {
                    Hi_JsonData subData = ReadInfoFromJToken(jtl);
                    _Data.subDatas.Add(subData);
                }
            }

            var jvalue = jt as JValue;
            if (jvalue != null)
            {
                // A leaf under a property takes that property's name, while array elements keep an
                // empty name.
                var parentProp = jvalue.Parent as JProperty;
                if (parentProp != null)
                {
                    _Data.Name = parentProp.Name;
                }
                _Data.Type = "JValue";
                _Data.Value = new Hi_JsonValue();
                _Data.Value.Value = jvalue.ToString();
            }
            return _Data;
        }

    }


}
