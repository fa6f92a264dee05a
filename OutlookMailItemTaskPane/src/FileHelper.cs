using System.Collections.Generic;
using System.IO;
using System.Linq;
using OutlookMailItemTaskPane.Core;
using OutlookMailItemTaskPane.Helpers;
using OutlookMailItemTaskPane.Models;

namespace OutlookMailItemTaskPane
{
    /// <summary>
    /// Debug dumps (MailItemConfig.Debug) as XML beside the settings file, to keep data for tests.
    /// </summary>
    public static class FileHelper
    {
        public static void SaveVisitorTypeToFile(VisitorType visitorType)
        {
            Save("visitorType.xml", XmlHelper.Serialize(visitorType));
        }

        public static void SaveCompaniesToFile(List<Visitor> visitors)
        {
            Save("companies.xml", XmlHelper.Serialize(new Companies { CompanyList = visitors.Select(v => v.Company).ToList() }));
        }

        private static void Save(string fileName, string xml)
        {
            Directory.CreateDirectory(ApplicationSettings.Settings.LocalSettingsPath);
            File.WriteAllText(Path.Combine(ApplicationSettings.Settings.LocalSettingsPath, fileName), xml);
        }
    }
}
