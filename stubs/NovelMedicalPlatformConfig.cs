// Stand-in for the maker's NovelMedicalPlatformConfigNS library, which no package registry serves.
// It reads the platform settings file PlatformConfig.xml beside the program; a path such as
// SystemConfig\ScanConfig\TableHeight names nested elements from the root down.
using System;
using System.Globalization;
using System.IO;
using System.Xml.Linq;

namespace NovelMedicalPlatformConfigNS
{
    public class NovelMedicalPlatformConfig
    {
        private static NovelMedicalPlatformConfig instance;
        private readonly XDocument document;

        private NovelMedicalPlatformConfig()
        {
            document = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "PlatformConfig.xml"));
        }

        public static NovelMedicalPlatformConfig Instance()
        {
            if (instance == null)
            {
                instance = new NovelMedicalPlatformConfig();
            }
            return instance;
        }

        /// <summary>
        /// The element at the path, or null when any step of it is missing.
        /// </summary>
        private XElement Find(string path)
        {
            string[] names = path.Split('\\');
            XElement element = document.Root;
            if (element == null || element.Name != names[0])
            {
                return null;
            }
            for (int i = 1; i < names.Length && element != null; i++)
            {
                element = element.Element(names[i]);
            }
            return element;
        }

        /// <summary>
        /// False when the setting is missing.
        /// </summary>
        public bool GetConfigValueBoolean(string path)
        {
            XElement element = Find(path);
            return element != null && bool.Parse(element.Value.Trim());
        }

        /// <summary>
        /// 0 when the setting is missing.
        /// </summary>
        public double GetConfigValueDouble(string path)
        {
            XElement element = Find(path);
            return element == null ? 0.0 : double.Parse(element.Value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Null when the element or the attribute is missing.
        /// </summary>
        public string GetAttributeValue(string path, string attributeName)
        {
            return Find(path)?.Attribute(attributeName)?.Value;
        }
    }
}
