/*
 * Keeps the settings in a flat XML file of setting elements, each keyed by a name attribute, and
 * reads or rewrites that file whole on every call. GetPropertyValues fills in the serialized value
 * of each requested property that the file has, and leaves the others to fall back to their
 * defaults. SetPropertyValues reloads the file, merges in only the changed values, and writes
 * every stored pair back. No cache is kept between calls, so the file on disk is the only state
 * they share. A file that does not parse as XML is logged and read as holding no settings.
 */
using log4net;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Xml;

namespace OutlookMailItemTaskPane.Core
{
    /// <summary>
    /// Keeps the user settings in one XML file of name/value pairs in
    /// ApplicationSettings.LocalSettingsPath, instead of the per-user configuration. A setting that
    /// is not in the file takes its DefaultSettingValue.
    /// </summary>
    public class PortableSettingsProvider : SettingsProvider
    {
        static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private const string RootElement = "settings";
        private const string SettingElement = "setting";
        private const string NameAttribute = "name";

        public override string ApplicationName
        {
            get { return ApplicationSettings.Settings.ProductName; }
            // Assignments are ignored, so the name always comes from the product name.
            set { }
        }

        private static string SettingsFile
        {
            get { return Path.Combine(ApplicationSettings.Settings.LocalSettingsPath, ApplicationSettings.Settings.AppSettingsFileName); }
        }

        public override void Initialize(string name, NameValueCollection config)
        {
            // ProviderBase rejects a null or empty name, so the class name is used when the
            // configuration gives none.
            base.Initialize(string.IsNullOrEmpty(name) ? nameof(PortableSettingsProvider) : name, config);
        }

        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
        {
            Dictionary<string, string> stored = Load();
            SettingsPropertyValueCollection values = new SettingsPropertyValueCollection();
            foreach (SettingsProperty property in collection)
            {
                SettingsPropertyValue value = new SettingsPropertyValue(property);
                // Without a serialized value, the SettingsPropertyValue takes the property's
                // DefaultValue when its value is first read.
                if (stored.TryGetValue(property.Name, out string serialized))
                    value.SerializedValue = serialized;
                values.Add(value);
            }
            return values;
        }

        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection)
        {
            Dictionary<string, string> stored = Load();
            foreach (SettingsPropertyValue value in collection)
            {
                // Untouched settings keep what the file holds, or stay at their default.
                if (!value.IsDirty)
                    continue;
                // A null serialized value drops the entry, so the next load falls back to the
                // default.
                if (value.SerializedValue == null)
                    stored.Remove(value.Name);
                else
                    stored[value.Name] = value.SerializedValue.ToString();
                // Clearing the flag marks the value as saved.
                value.IsDirty = false;
            }

            // The document is rebuilt from the merged dictionary, so entries for settings outside
            // this collection are written back unchanged.
            XmlDocument document = new XmlDocument();
            XmlElement root = document.CreateElement(RootElement);
            document.AppendChild(root);
            foreach (KeyValuePair<string, string> setting in stored)
            {
                XmlElement element = document.CreateElement(SettingElement);
                element.SetAttribute(NameAttribute, setting.Key);
                element.InnerText = setting.Value;
                root.AppendChild(element);
            }
            // Creating the folder does nothing if it already exists, and lets the first save
            // succeed.
            Directory.CreateDirectory(ApplicationSettings.Settings.LocalSettingsPath);
            document.Save(SettingsFile);
        }

        private static Dictionary<string, string> Load()
        {
            Dictionary<string, string> stored = new Dictionary<string, string>();
            if (!File.Exists(SettingsFile))
                return stored;
            try
            {
                // Keeping whitespace keeps leading and trailing spaces inside a stored value's
                // text.
                XmlDocument document = new XmlDocument { PreserveWhitespace = true };
                document.Load(SettingsFile);
                foreach (XmlElement element in document.DocumentElement.GetElementsByTagName(SettingElement))
                    stored[element.GetAttribute(NameAttribute)] = element.InnerText;
            }
            catch (XmlException ex)
            {
                log.Error($"Settings file {SettingsFile} could not be read, defaults are used", ex);
            }
            return stored;
        }
    }
}
