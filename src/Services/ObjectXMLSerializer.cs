using System.IO;
using System.Xml.Serialization;

namespace NeocronSuite.Plugins.MissionEditor.Services
{
    /// <summary>
    /// Writes an object to an XML file and reads it back with XmlSerializer.
    /// </summary>
    public static class ObjectXMLSerializer<T> where T : class
    {
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(T));

        /// <summary>
        /// Overwrites the file if it exists.
        /// </summary>
        public static void Save(T obj, string path)
        {
            using (var stream = File.Create(path))
            {
                Serializer.Serialize(stream, obj);
            }
        }

        public static T Load(string path)
        {
            using (var stream = File.OpenRead(path))
            {
                return (T)Serializer.Deserialize(stream);
            }
        }
    }
}
