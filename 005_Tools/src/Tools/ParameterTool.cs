using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace Tools
{
    public static class ParameterTool
    {
        private static XmlSerializer xmlser;
        /// <summary>
        /// This method convert an object (data) to xml string included serilize the object
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="target"></param>
        /// <returns></returns>
        public static string GetXml<T>(T target)
        {
            xmlser = new XmlSerializer(typeof(T));
            MemoryStream memStream = new MemoryStream();
            xmlser.Serialize(memStream, target);
            // The serializer writes to the stream as UTF-8, so the bytes are decoded with the same
            // encoding.
            byte[] arrbytes = new byte[memStream.Length];
            memStream.Position = 0L;
            memStream.Read(arrbytes, 0, arrbytes.Length);
            memStream.Close();
            memStream.Dispose();
            return Encoding.UTF8.GetString(arrbytes);
        }
        /// <summary>
        /// Deserializes the xml string, creating a new object when the result is null
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static T GetObject<T>(string xml)
        {
            return GetObject<T>(xml, true);
        }

        /// <summary>
        /// This method takes the two parameters and returns an object of T type which is deserialized from xml string
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="xml"></param> Serialized xml string
        /// <param name="autoNew"></param> If true, if xml param is null --> New object  is returned
        /// <returns></returns>
        public static T GetObject<T>(string xml, bool autoNew)
        {
            xmlser = new XmlSerializer(typeof(T));
            MemoryStream memStream = new MemoryStream();
            // A null xml still gets an empty stream, but only null skips deserialization. An empty
            // string reaches Deserialize and throws.
            byte[] arrbytes = Encoding.UTF8.GetBytes(xml ?? string.Empty);
            memStream.Write(arrbytes, 0, arrbytes.Length);
            memStream.Position = 0L;

            // A null result, from null input or a nil root element, takes the fallback below.
            var t = xml == null ? null : xmlser.Deserialize(memStream);
            T res;
            if(t == null)
            {
                Type type = typeof(T);
                if (autoNew)
                {
                    // 执行 type无参构造函数创建 对象
                    t = type.GetConstructor(new Type[] { }).Invoke(new object[] { });
                    res = (T)t;
                }
                else
                {
                    res = default(T);
                }
            }
            else
            {
                res = (T)t;
            }
            memStream.Close();
            memStream.Dispose();
            return res;
        }
    }
}
