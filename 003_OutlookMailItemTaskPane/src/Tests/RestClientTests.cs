using Microsoft.VisualStudio.TestTools.UnitTesting;
using OutlookMailItemTaskPane.API_Calls;
using OutlookMailItemTaskPane.Models;
using OutlookMailItemTaskPane.Properties;

namespace OutlookMailItemTaskPane.Tests
{
	/// <summary>
	/// The client's answers that the add-in's branches rest on, against the server stand-in (TestServer).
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

		/// <summary>
		/// An unknown host is null (the add-in then tells the user), not an exception.
		/// </summary>
		[TestMethod]
		public void TestGetHostOfUnknownAddressIsNull()
		{
			Assert.IsNull(PrileVelRestClient.Instance.GetHost("nobody@company.example"));
		}

		/// <summary>
		/// The participant list shows each visitor's company, which GetCompany fetches by the visitor's company id.
		/// </summary>
		[TestMethod]
		public void TestVisitorGetCompany()
		{
			Visitor visitor = PrileVelRestClient.Instance.GetVisitors("mira.tolven@company.example").VisitorList[0];
			visitor.GetCompany();
			Assert.AreEqual(visitor.CompanyId, visitor.Company.Id);
			Assert.IsNotNull(visitor.Company.Name);
		}
	}
}
