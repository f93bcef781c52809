/*
 * Static helpers that write an object to an XML file and read one back by delegating to
 * xml_serializer_manager, creating a new manager on each call.
 */
using NovelSPECTAcqDefine;
using System;

namespace LanbeFen.MainParamCtrls.Utils
{
    public class NovelTools
    {
        public static void CreateXml(string path, object obj)
        {
            xml_serializer_manager manager = new xml_serializer_manager();
            manager.serialize_to_xml(path, obj);

        }
        public static object ReadXml(string path, Type type)
        {
            xml_serializer_manager manager = new xml_serializer_manager();
            return manager.deserialize_from_xml(path, type);
        }
    }
}
