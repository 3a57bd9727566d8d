using System.Collections.Generic;
using LitJson;

namespace Pixysoft.Json
{
    /// <summary>
    /// A read-only view of JSON text. Lookups of a missing key, or of the wrong kind of node,
    /// give null.
    /// </summary>
    public class CommonJsonModel
    {
        private JsonData m_kData;

        public CommonJsonModel(string strJson)
        {
            m_kData = JsonMapper.ToObject(strJson);
        }

        private CommonJsonModel(JsonData kData)
        {
            m_kData = kData;
        }

        public string Rawjson
        {
            get { return m_kData.ToJson(); }
        }

        private JsonData GetNode(string strKey)
        {
            if (!m_kData.IsObject || !((System.Collections.IDictionary)m_kData).Contains(strKey))
                return null;

            return m_kData[strKey];
        }

        /// <summary>
        /// The object under strKey.
        /// </summary>
        public CommonJsonModel GetModel(string strKey)
        {
            JsonData kNode = GetNode(strKey);
            return (kNode == null || !kNode.IsObject) ? null : new CommonJsonModel(kNode);
        }

        /// <summary>
        /// The array under strKey.
        /// </summary>
        public CommonJsonModel GetCollection(string strKey)
        {
            JsonData kNode = GetNode(strKey);
            return (kNode == null || !kNode.IsArray) ? null : new CommonJsonModel(kNode);
        }

        /// <summary>
        /// The elements of this array; empty when this is not an array.
        /// </summary>
        public List<CommonJsonModel> GetCollection()
        {
            List<CommonJsonModel> kList = new List<CommonJsonModel>();
            if (m_kData.IsArray)
            {
                for (int i = 0; i < m_kData.Count; i++)
                {
                    kList.Add(new CommonJsonModel(m_kData[i]));
                }
            }
            return kList;
        }

        /// <summary>
        /// The text of the value under strKey; numbers and booleans as their JSON text.
        /// </summary>
        public string GetValue(string strKey)
        {
            JsonData kNode = GetNode(strKey);
            if (kNode == null)
                return null;

            return kNode.IsString ? (string)kNode : kNode.ToJson();
        }

        public List<string> GetKeys()
        {
            List<string> kKeys = new List<string>();
            if (m_kData.IsObject)
            {
                kKeys.AddRange(m_kData.Keys);
            }
            return kKeys;
        }
    }
}
