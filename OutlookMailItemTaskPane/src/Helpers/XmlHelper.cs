using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Helpers
{
	public static class XmlHelper
	{
		internal static string Serialize<T>(T obj) where T : class
		{
			// The UTF-8 writer makes the declaration say utf-8, even though the result is a .NET
			// string.
			using (var stringWriter = new StringWriterWithEncoding(Encoding.UTF8))
			{
				var settings = new XmlWriterSettings
				{
					Indent = false,
					Encoding = Encoding.UTF8,
					NewLineHandling = NewLineHandling.None,
					NewLineChars = "",
					NamespaceHandling = NamespaceHandling.OmitDuplicates
				};

				using (XmlWriter xmlWriter = XmlWriter.Create(stringWriter, settings))
				{
					// The framework builds the serializer for T once and reuses it. T must be
					// serializable by XmlSerializer, or this throws.
					XmlSerializer serializer = new XmlSerializer(typeof(T));
					serializer.Serialize(xmlWriter, obj);

					return stringWriter.ToString();
				}
			}
		}

		internal static T Deserialize<T>(string xml) where T : class
		{
			// Null or empty input returns null instead of throwing. Malformed XML still throws
			// from Deserialize.
			if (String.IsNullOrEmpty(xml)) return null;

			using (var reader = new StringReader(xml))
			{
				//the actual type + type of object the root elem maps to needs to be passed along for both reading and writing:
				XmlSerializer serializer = new XmlSerializer(typeof(T));
				return (T)serializer.Deserialize(reader);
			}
		}
	}// end class XmlHelper
}
