using System.IO;
using System.Xml.Serialization;

namespace Connector.Common
{
    public static class Utils
    {
        /// <summary>
        /// Reads an object of type T from an XML file; a missing, empty or unreadable file gives
        /// null.
        /// </summary>
        public static T DeserializeFromFile<T>(string path) where T : class
        {
            try
            {
                using (var stream = File.OpenRead(path))
                {
                    return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
                }
            }
            catch
            {
                return null;
            }
        }
    }
}
