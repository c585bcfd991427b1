/*
 * Converts objects to and from JSON text with DataContractJsonSerializer, passing UTF-8 bytes
 * through an in-memory stream.
 */
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace RaldaZa.Framework.Extension
{
    public static class JsonHelper
    {
        /// <summary> 
        /// 从一个对象信息生成Json串 
        /// </summary> 
        /// <typeparam name="T"></typeparam>
        /// <param name="jsonObject"></param>
        /// <returns></returns>
        public static string DataContractJsonSerialize<T>(T jsonObject)
        {
            // The contract comes from the runtime type, so a derived object writes its own
            // members; a null jsonObject throws NullReferenceException here.
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(jsonObject.GetType());
            MemoryStream ms = new MemoryStream();
            serializer.WriteObject(ms, jsonObject);
            // ToArray copies all written bytes, so the stream position does not matter.
            string szJson = Encoding.UTF8.GetString(ms.ToArray());
            return szJson;
        }

        /// <summary> 
        /// 将json串转换成对象
        /// </summary> 
        /// <typeparam name="T"></typeparam>
        /// <param name="json"></param>
        /// <returns></returns>
        public static T DataContractJsonDeserialize<T>(string json)
        {
            using (MemoryStream stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(json)))
            {
                // Here the contract comes from T, so the JSON must match T's data contract.
                DataContractJsonSerializer dcj = new DataContractJsonSerializer(typeof(T));
                var dictionaryJsonStr = (T)dcj.ReadObject(stream);
                return dictionaryJsonStr;
            }
        }
    }
}
