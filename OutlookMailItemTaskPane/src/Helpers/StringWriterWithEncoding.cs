/*
 * A StringWriter that reports the encoding given by the caller, so an XmlWriter writing to it
 * declares that encoding.
 */
using System.IO;
using System.Text;

namespace OutlookMailItemTaskPane.Helpers
{
	public sealed class StringWriterWithEncoding : StringWriter
	{
		private readonly Encoding _encoding;

		public StringWriterWithEncoding(Encoding encoding)
		{
			_encoding = encoding;
		}

		public override Encoding Encoding
		{
			get { return _encoding; }
		}
	}
}
