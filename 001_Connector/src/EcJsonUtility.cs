/*
 * Turns data-contract objects into JSON strings and back with DataContractJsonSerializer, using an
 * in-memory stream each way.
 */
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace Connector
{
    public class EcJsonUtility
    {
        public static string Serialize<T>(T obj)
        {
            // The serializer is built for obj's runtime type, not T, so obj must be non-null.
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(obj.GetType());
            MemoryStream memStream = new MemoryStream();
            serializer.WriteObject(memStream, obj);
            string data = Encoding.UTF8.GetString(memStream.ToArray());
            return data;
        }

        public static T Deserialize<T>(string json)
        {
            // T needs a public parameterless constructor; this instance only supplies the type and
            // is then replaced by the result.
            T obj = System.Activator.CreateInstance<T>();
            MemoryStream memStream = new MemoryStream(Encoding.Unicode.GetBytes(json));
            DataContractJsonSerializer dcJsonSerializer = new DataContractJsonSerializer(obj.GetType());
            obj = (T)dcJsonSerializer.ReadObject(memStream);
            memStream.Close();
            return obj;
        }
    }
}
