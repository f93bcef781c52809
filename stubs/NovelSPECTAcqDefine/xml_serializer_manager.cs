// Stand-in for the XML serializer helper of the maker's NovelSPECTAcqDefine library, which no
// package registry serves. It hands on to System.Xml.Serialization.
using System;
using System.IO;
using System.Xml.Serialization;

namespace NovelSPECTAcqDefine
{
    public class xml_serializer_manager
    {
        public void serialize_to_xml(string path, object obj)
        {
            using (FileStream stream = File.Create(path))
            {
                new XmlSerializer(obj.GetType()).Serialize(stream, obj);
            }
        }

        public object deserialize_from_xml(string path, Type type)
        {
            using (FileStream stream = File.OpenRead(path))
            {
                return new XmlSerializer(type).Deserialize(stream);
            }
        }
    }
}
