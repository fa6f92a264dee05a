using Microsoft.VisualStudio.TestTools.UnitTesting;
using OutlookMailItemTaskPane.API_Calls;
using OutlookMailItemTaskPane.Properties;

namespace OutlookMailItemTaskPane.Tests
{
	/// <summary>
	/// The client's answer that the options page's reload rests on, against the server stand-in (TestServer).
	/// </summary>
	[TestClass]
	public class RestClientTests
	{
		/// <summary>
		/// The options page resets the client after saving the connection settings; the client must then use them.
		/// </summary>
		[TestMethod]
		public void TestResetRestClientConnectionsUsesNewSettings()
		{
			Assert.IsTrue(PrileVelRestClient.Instance.IsConnectionAvailable());
			try
			{
				Settings.Default.TCP = "1";
				PrileVelRestClient.Instance.ResetRestClientConnections();
				Assert.IsFalse(PrileVelRestClient.Instance.IsConnectionAvailable());
			}
			finally
			{
				Settings.Default.TCP = "8080";
				PrileVelRestClient.Instance.ResetRestClientConnections();
			}
			Assert.IsTrue(PrileVelRestClient.Instance.IsConnectionAvailable());
		}
	}
}
