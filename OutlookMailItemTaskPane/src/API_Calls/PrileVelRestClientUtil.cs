/*
 * Builds RestSharp requests that exchange XML, and composes a User-Agent string for the add-in.
 * The two-argument ComposeRestRequest passes the 15-second default timeout to the three-argument
 * overload. That overload sets both timeouts, forces responses to be read as XML and attaches
 * headers from GetRequestHeaders. GetRequestHeaders builds its dictionary from settings on the
 * first call and caches it in a static field, so every later request gets that same instance.
 */
using OutlookMailItemTaskPane.Core;
using OutlookMailItemTaskPane.Properties;
using WelneTix.Shared;
using RestSharp;
using RestSharp.Deserializers;
using RestSharp.Serializers;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.API_Calls
{
	internal class PrileVelRestClientUtil
	{
		#region Fields
		public static readonly TimeSpan defaultRequestTimeout = TimeSpan.FromSeconds(15);
		public static readonly TimeSpan baseUriDeterminationTimeout = TimeSpan.FromSeconds(20);
		/// <summary>
		/// Stays null until the first GetRequestHeaders call; settings changed after that call are
		/// not picked up.
		/// </summary>
		static Dictionary<string, string> _requestHeaders = null;
		#endregion Fields

		#region Methods
		internal static RestRequest ComposeRestRequest(Uri resource, Method method)
		{
			return ComposeRestRequest(resource, method, defaultRequestTimeout);
		}

		internal static RestRequest ComposeRestRequest(Uri resource, Method method, TimeSpan timeout)
		{
			// Timeouts become whole milliseconds, so the default 15 seconds gives 15000. The
			// deserialization hook overwrites the response content type so RestSharp always picks
			// its XML deserializer.
			var restRequest = new RestRequest(resource, method, DataFormat.Xml)
			{
				Timeout = Convert.ToInt32(timeout.TotalMilliseconds),
				ReadWriteTimeout = Convert.ToInt32(timeout.TotalMilliseconds),
				OnBeforeDeserialization = resp => { resp.ContentType = "application/xml"; }
			};
			restRequest.AddHeader("Content-Type", "application/xml");
			restRequest.AddHeader("Accept", "application/xml");
			restRequest.AddHeaders(GetRequestHeaders());
			return restRequest;
		}

		internal static Dictionary<string, string> GetRequestHeaders()
		{
			if (_requestHeaders == null)
			{
				_requestHeaders = new Dictionary<string, string>()
				{
					{ Settings.Default.IdentificationHttpHeader, Settings.Default.IdentificationHttpHeaderPrileVelOutlookPlugin }
				};


				// A null or empty culture setting leaves Accept-Language out entirely.
				if (Settings.Default.cultureInfo != null && Settings.Default.cultureInfo.Length > 0)
				{
					_requestHeaders.Add("Accept-Language", new System.Net.Http.Headers.StringWithQualityHeaderValue(Settings.Default.cultureInfo).ToString());
				}
			}

			return _requestHeaders;
		}

		internal static string GetUserAgent()
		{
			string productName = ApplicationSettings.Settings.ProductName;
			string version = VersionHelper.GetVersion(null, Assembly.GetExecutingAssembly());
			string OsVersion = Environment.OSVersion.ToString();

			// Spaces become hyphens because an HTTP product token cannot contain whitespace. For
			// example, "My App" at version 1.2 yields "My-App/1.2 (" followed by the OS string and
			// ")".
			StringBuilder sb = new StringBuilder(
				new System.Net.Http.Headers.ProductInfoHeaderValue(productName.Replace(' ', '-'), version).ToString()
			);
			sb.Append(" (");
			sb.Append(OsVersion);
			sb.Append(")");

			return sb.ToString();
		}

		#endregion Methods
	}// end class PrileVelRestClientUtil
}
