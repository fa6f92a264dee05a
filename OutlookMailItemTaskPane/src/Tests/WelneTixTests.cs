/*
 * Integration tests that run against a live server through the shared PrileVelRestClient.Instance,
 * plus local checks of the encryption payload layout and of equality on list options and visitors.
 * Most tests pass only when the server is reachable and holds specific records, such as a known
 * host, a single matching visitor and one visit for the current day. The write tests create
 * records with a new GUID in their names, read them back by the returned id, change one field,
 * update and read again. The visit test also deletes what it created. The Outlook mock repeats
 * calls while pool threads fetch texts and rule sets at the same time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using OutlookMailItemTaskPane.API_Calls;
using static OutlookMailItemTaskPane.Core.ApplicationSettings;
using OutlookMailItemTaskPane.Fields;
using OutlookMailItemTaskPane.Fields.Definitions;
using OutlookMailItemTaskPane.Helpers;
using OutlookMailItemTaskPane.Models;

namespace OutlookMailItemTaskPane.Tests
{
	[TestClass]
	public class WelneTixTests
	{
		/// <summary>
		/// Start of the local day used in the visit search window, taken once when the test class is
		/// created, so a run crossing midnight searches the previous day.
		/// </summary>
		private readonly DateTime currentDate = DateTime.Today;

		/// <summary>
		/// Used both as the salt length at the start of the decoded payload and as the derived key
		/// length, which gives a 256-bit AES key.
		/// </summary>
		private const int SaltSize = 32;
		/// <summary>
		/// The passphrase Helpers/Encryption uses, read from it so that this file holds none.
		/// </summary>
		private static readonly string Key = (string)typeof(Encryption).GetField("Key", BindingFlags.NonPublic | BindingFlags.Static).GetRawConstantValue();
		/// <summary>
		/// Plaintext that the encrypt and decrypt round trip must reproduce.
		/// </summary>
		private const string Password = "prileVel";

		[TestMethod]
		public void TestDecrypt()
		{
			// Assumes Encrypt returns Base64 of the 32-byte salt followed by the AES ciphertext.
			var encrypted = Convert.FromBase64String(Encryption.Encrypt(Password));

			var salt = encrypted.Take(SaltSize).ToArray();
			// Takes every byte after the salt; for an 80-byte payload that is 48 bytes of
			// ciphertext, a multiple of the 16-byte AES block.
			var ciphertext = encrypted.Skip(SaltSize).Take(encrypted.Length - SaltSize).ToArray();

			// Uses the default iteration count and hash of Rfc2898DeriveBytes, so the encryptor
			// must use the same settings for the bytes to match.
			using (var deriveBytes = new Rfc2898DeriveBytes(Key, salt))
			{
				var keyBytes = deriveBytes.GetBytes(SaltSize);
				// Order matters: successive GetBytes calls continue one derived stream, so the key
				// must be read before the IV, as the encryptor must also do.
				var iv = deriveBytes.GetBytes(16);

				string decrypted = DecryptWithAes(ciphertext, keyBytes, iv);
				Console.WriteLine("Decrypted: " + decrypted);
				Assert.AreEqual(Password, decrypted);

			}
		}

		/// <summary>
		/// Decrypts with AesManaged defaults (CBC mode, PKCS7 padding) and reads the plaintext as
		/// text. A wrong key or IV usually surfaces as a padding CryptographicException while
		/// reading.
		/// </summary>
		private static string DecryptWithAes(byte[] ciphertextBytes, byte[] keyBytes, byte[] ivBytes)
		{
			using (var aes = new AesManaged())
			{
				using (var transform = aes.CreateDecryptor(keyBytes, ivBytes))
				{
					MemoryStream ms = null;

					try
					{
						ms = new MemoryStream(ciphertextBytes);

						var cs = new CryptoStream(ms, transform, CryptoStreamMode.Read);
						var sr = new StreamReader(cs);

						return sr.ReadToEnd();
					}
					finally
					{
						// Releases the memory stream here even when decryption throws.
						if (ms != null)
						{
							ms.Dispose();
						}
					}
				}
			}
		}

		/// <summary>
		/// Equal list options and visitors hash alike, and visitors without a first or last name compare.
		/// </summary>
		[TestMethod]
		public void TestListOptionAndVisitorEquality()
		{
			// Three options with two distinct ids must collapse to two entries, so ListOption
			// equality and hashing must ignore Description.
			var options = new HashSet<ListOption> { new ListOption { Id = 1, Description = "Yes" }, new ListOption { Id = 1, Description = "Ja" }, new ListOption { Id = 2 } };
			Assert.AreEqual(2, options.Count);

			var visitors = new[] { new Visitor { Id = 7, FirstName = "Mira" }, new Visitor { Id = 7, FirstName = "Mira" }, new Visitor { Id = 8, LastName = "Tolven" } };
			// The two id 7 visitors count once, leaving 2.
			Assert.AreEqual(2, visitors.Distinct(new VisitorComparer()).Count());
			// Except also removes duplicates from the first sequence, so taking out the id 8
			// visitor leaves one id 7 visitor.
			Assert.AreEqual(1, visitors.Except(new[] { new Visitor { Id = 8, LastName = "Tolven" } }, new VisitorComparer()).Count());
		}

		[TestMethod]
		public void TestGetApplicationInfo()
		{
			// Needs a reachable server and only checks that a version is reported.
			var applicationInfo = PrileVelRestClient.Instance.GetApplicationInfo();
			Assert.IsNotNull(applicationInfo.Version);
		}

		[TestMethod]
		public void TestGetSetupFileLocation()
		{
			// Expects the server base at localhost port 8080 plus the configured context; false
			// selects the 32-bit installer name, true the x64 one.
			Assert.AreEqual("http://localhost:8080" + Properties.Settings.Default.prileVelContext + @"/downloads/PluginSetup.msi", PrileVelRestClient.Instance.GetSetupFileLocation(false));
		    Assert.AreEqual("http://localhost:8080" + Properties.Settings.Default.prileVelContext + @"/downloads/PluginSetup-x64.msi", PrileVelRestClient.Instance.GetSetupFileLocation(true));
		}

		[TestMethod]
		public void TestIsConnectionAvailable()
		{
			var result = PrileVelRestClient.Instance.IsConnectionAvailable();
			Assert.IsTrue(result);
		}

		[TestMethod]
		public void TestIsConnectionAvailableMultipleTimes()
		{
			// Twenty consecutive checks on the same client instance must each succeed.
			for (int i = 0; i < 20; i++)
			{
				Boolean result = PrileVelRestClient.Instance.IsConnectionAvailable();
				Assert.IsTrue(result);
			}
		}

		/// <summary>
		/// Mimics the behavior inside Outlook, where each individual method is executed on a different thread.
		/// </summary>
		[TestMethod]
		public void TestMockOutlookBehavior()
		{
			const int nrOfTimes = 10;
			// Ten runs, each followed by a five-second pause, take at least 50 seconds.
			const int waitTimeInMillis = 5000;
			for (int i = 0; i < nrOfTimes; i++)
			{
				Console.WriteLine("*** RUN " + i + " ***");
				bool connectionAvailable = Settings.ConnectionAvailable;
				Assert.IsTrue(connectionAvailable);
				if (connectionAvailable)
				{
					String availableSetupVersion = PrileVelRestClient.Instance.GetSetupVersion();
					Console.WriteLine("available setup version: " + availableSetupVersion);
					// Requires the server to offer a setup whose version text starts with Version:
					// 1.6.
					Assert.IsTrue(availableSetupVersion.StartsWith("Version: 1.6"));

					// apply translations
					ThreadPool.QueueUserWorkItem(state => ApplyTranslations());

					// initialize rule sets
					ThreadPool.QueueUserWorkItem(state => InitializeRuleSets());

					// simulate getHost
					connectionAvailable = Settings.ConnectionAvailable;
					Assert.IsTrue(connectionAvailable);
					if (connectionAvailable)
					{
						// Runs while the queued text and rule-set requests may still be in flight
						// on pool threads; the test never waits for them or checks their results.
						Host myHost = PrileVelRestClient.Instance.GetHost("harold.quist@company.example");
						Console.WriteLine("Host: " + myHost.FirstName + " " + myHost.LastName);
						Assert.AreEqual("Harold", myHost.FirstName);
						Assert.AreEqual("Quist", myHost.LastName);
					}

					// simulate menu init
					connectionAvailable = Settings.ConnectionAvailable;
					Assert.IsTrue(connectionAvailable);
					if (connectionAvailable)
					{
						// An unknown address must yield an empty list rather than null, since
						// Count is read directly.
						Visitors blablas = PrileVelRestClient.Instance.GetVisitors("blabla@test.com");
						Console.WriteLine("#visitors for blabla@test.com: " + blablas.VisitorList.Count.ToString());
						Assert.AreEqual(0, blablas.VisitorList.Count);

						Visitors knownVisitors = PrileVelRestClient.Instance.GetVisitors("visitor@company.example");
						Console.WriteLine("#visitors for visitor@company.example: " + knownVisitors.VisitorList.Count.ToString());
						Assert.IsTrue(knownVisitors.VisitorList.Count > 0);

						// This address must match exactly one visitor on the server.
						Visitors singleVisitors = PrileVelRestClient.Instance.GetVisitors("mira.tolven@company.example");
						Console.WriteLine("#visitors for mira.tolven@company.example: " + singleVisitors.VisitorList.Count.ToString());
						Assert.AreEqual(1, singleVisitors.VisitorList.Count);
					}
				}

				Thread.Sleep(waitTimeInMillis);
			}
		}



		/// <summary>
		/// Runs on a pool thread and discards the fetched texts, so only the request itself is
		/// exercised.
		/// </summary>
		private void ApplyTranslations()
		{
			PrileVelRestClient.Instance.GetTexts();
		}

		private void InitializeRuleSets()
		{
			PrileVelRestClient.Instance.GetRuleSets();
		}

		[TestMethod]
		public void TestGetVisitTypes()
		{
			// Field definitions are then requested for the fetched visit types and must yield at
			// least one definition type.
			var visitTypes = PrileVelRestClient.Instance.GetVisitTypes();
			Assert.IsTrue(visitTypes.VisitTypeList.Count > 0);

			var definitionTypes = PrileVelRestClient.Instance.GetVisitFieldDefinitions(visitTypes);
			Assert.IsTrue(definitionTypes.Count > 0);
		}

		[TestMethod]
		public void TestGetCountries()
		{
			var countries = PrileVelRestClient.Instance.GetCountries();
			// Passes only when the server returns exactly 249 countries.
			Assert.AreEqual(249, countries.CountryList.Count);
		}

		[TestMethod]
		public void TestGetVisitor()
		{
			// A name search with no third criterion must give exactly one match; its id is then
			// used to fetch the full record.
			var searchResults = PrileVelRestClient.Instance.GetVisitorsWithResemblance("Mira", "Tolven", null);
			Assert.AreEqual(1, searchResults.VisitorList.Count);
			
			int? idFromSearch = searchResults.VisitorList.First().Id;
			// The nullable id becomes its decimal string; a null id would give an empty string.
			var detailedVisitor = PrileVelRestClient.Instance.GetVisitor(idFromSearch.ToString());
			Assert.AreEqual(idFromSearch, detailedVisitor.Id);
		}

		[TestMethod]
		public void TestGetCompanies()
		{
			var companies = PrileVelRestClient.Instance.GetCompanies();
			Assert.IsTrue(companies.CompanyList.Count > 0);

			var firstCompany = companies.CompanyList.First();
			var fetchedCompany = PrileVelRestClient.Instance.GetCompany(firstCompany.Id.ToString());
			Assert.AreEqual(firstCompany.Id, fetchedCompany.Id);

			var searchResults = PrileVelRestClient.Instance.GetCompaniesByName(firstCompany.Name);
			Assert.IsTrue(companies.CompanyList.Count > 0);
			// Find returns null when no company in the name search has the same id, which fails
			// the next assert.
			var firstCompanyInSearchResult = searchResults.CompanyList.Find(x => x.Id == firstCompany.Id);
			Assert.IsNotNull(firstCompanyInSearchResult);
		}

		[TestMethod]
		public void TestGetSites()
		{
			var sites = PrileVelRestClient.Instance.GetSites();
			Assert.IsTrue(sites.SiteList.Count > 0);
		}

		[TestMethod]
		public void TestGetVisit()
		{
			Visit visit;
			try
			{
				visit = PrileVelRestClient.Instance.GetVisit("123456");
				// If GetVisit returns, this assertion throws. The catch below then sees its
				// message, which lacks the expected prefix, so the test still fails.
				Assert.IsFalse(true);
			}
			catch (Exception e)
			{
				Assert.IsTrue(e.Message.StartsWith("Visit not found in database"));
			}

			// Finds today's visit with search string AE7788, from 00:00 to 23:59 local time, given in
			// UTC. Example in UTC+02:00: 2024-04-30T22:00Z to 2024-05-01T21:59Z. Requires exactly one
			// such visit to exist on the server for the current date.
			var visits =
				PrileVelRestClient.Instance.GetRequestWithStringParameters<Visits>("visitsbysearchstring",
				                                                                     "searchString=AE7788&startDateTime=" +
				                                                                     currentDate.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm") +
				                                                                     "Z&endDateTime=" +
				                                                                     currentDate.AddMinutes(1439).ToUniversalTime().ToString("yyyy-MM-ddTHH:mm") + "Z");
			Assert.AreEqual(1, visits.VisitList.Count);

			// Takes the id from the search result and fetches the full visit by it.
			int? id = visits.VisitList.First().Id;
			visit = PrileVelRestClient.Instance.GetVisit(id.ToString());
			Assert.AreEqual(id, visit.Id);
		}

		[TestMethod]
		public void TestGetVisitorFieldDefinitions()
		{
			FieldDefinitions myDefinitions = PrileVelRestClient.Instance.GetVisitorFieldDefinitions();

			// The fixed text, fixed numeric and custom field groups must each be non-empty.
			Assert.IsTrue(myDefinitions.FixedFieldGroup.FixedTextFieldDefinitions.Count > 0);
			Assert.IsTrue(myDefinitions.FixedFieldGroup.FixedNumericFieldDefinitions.Count > 0);

			Assert.IsTrue(myDefinitions.CustomFieldGroups.Count > 0);
		}

		[TestMethod]
		public void TestPostAndUpdateCompany()
		{
			// The GUID suffix makes the name unique per run, so repeated runs do not meet an
			// existing company.
			var newDepartment = new Company
				{
					Name = "TestCompany_" + Guid.NewGuid(),
					Street = "Devils street 666"
				};

			var postResult = PrileVelRestClient.Instance.PostCompany(newDepartment);
			int responseId = postResult.Item1;
			// Item1 carries the new id; 0 means nothing was created.
			Assert.AreNotEqual(0, responseId);

			var countries = PrileVelRestClient.Instance.GetCountries();
			var firstCountry = countries.CountryList.First();

			newDepartment = PrileVelRestClient.Instance.GetCompany(responseId.ToString());
			// No country was sent on creation, so the stored record must have none; the update
			// then sets the first listed country.
			Assert.IsNull(newDepartment.CountryId);
			newDepartment.CountryId = firstCountry.Id;

			var updateResult = PrileVelRestClient.Instance.UpdateCompany(newDepartment);
			// The update must report the same id back.
			Assert.AreEqual(responseId, updateResult.Item1);

			PrileVelRestClient.Instance.GetCompany(responseId.ToString());
		}

		[TestMethod]
		public void TestPostAndUpdateVisitor()
		{
			// Needs at least one company on the server matching this name.
			var companies = PrileVelRestClient.Instance.GetCompaniesByName("winterberg");
			Assert.IsTrue(companies.CompanyList.Count > 0);
			var firstCompany = companies.CompanyList.First();

			var guid = Guid.NewGuid();
			// Links the new visitor to the found company; Id.Value throws
			// InvalidOperationException if that company has no id.
			var newVisitor = new Visitor
			{
				FirstName = "first" + guid,
				LastName = "last" + guid,
				Email = "first.last@testing.com",
				CompanyId = firstCompany.Id.Value
			};

			var postResult = PrileVelRestClient.Instance.PostVisitorWithoutResemblanceCheck(newVisitor, false);
			// With the flag false the post must be refused, giving id 0 and a ValidationFailures
			// object in Item2. The same visitor posted with true must then be created.
			Assert.AreEqual(0, postResult.Item1);
			Assert.IsInstanceOfType(postResult.Item2, typeof (ValidationFailures));
			postResult = PrileVelRestClient.Instance.PostVisitorWithoutResemblanceCheck(newVisitor, true);
			int responseId = postResult.Item1;
			Assert.AreNotEqual(0, responseId);

			newVisitor = PrileVelRestClient.Instance.GetVisitor(responseId.ToString());
			// A fresh visitor has no comments; setting one, updating and reading back shows the
			// change was stored.
			Assert.IsNull(newVisitor.Comments);
			const string comment = "Added some comment";
			newVisitor.Comments = comment;

			var updateResult = PrileVelRestClient.Instance.UpdateVisitor(newVisitor);
			Assert.AreEqual(responseId, updateResult.Item1);

			var updatedVisitor = PrileVelRestClient.Instance.GetVisitor(responseId.ToString());
			Assert.AreEqual(comment, updatedVisitor.Comments);
		}

		[TestMethod]
		public void TestValidateAndPostAndUpdateAndUpdateVisit()
		{
			var guid = Guid.NewGuid();
			var visitTypes = PrileVelRestClient.Instance.GetVisitTypes();
			Assert.IsTrue(visitTypes.VisitTypeList.Count > 0);

			List<FieldDefinitionType> definitionTypes = PrileVelRestClient.Instance.GetVisitFieldDefinitions(visitTypes);
			Assert.IsTrue(definitionTypes.Count > 0);

			// fetch host
			Host myHost = PrileVelRestClient.Instance.GetHost("harold.quist@company.example");

			// fetch visitor
			var matchingVisitors = PrileVelRestClient.Instance.GetVisitorsWithResemblance("Mira", "Tolven", null);
			Assert.AreEqual(1, matchingVisitors.VisitorList.Count);
			var firstVisitor = matchingVisitors.VisitorList.First();

			// Links the single matched visitor to the visit by id only.
			var visitVisitors = new VisitVisitors
				{ 
					VisitorList = new List<VisitVisitor>
			{
				new VisitVisitor
					{
						Id = firstVisitor.Id.Value
					}
			}
				};

			// add visit
			var visit = new Visit
			{
				Description = new EditableStringType { Value = "Visit " + guid },
				TypeId = new EditableIntegerType { Value = visitTypes.VisitTypeList.First().Id.Value },
				StartDateTime = new EditableDateTimeType { Value = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz") },
				EndDateTime = new EditableDateTimeType { Value = DateTime.Now.AddHours(2).ToString("yyyy-MM-ddTHH:mm:sszzz") },
				Hosts = new VisitHosts { HostList = new List<int>() { (int)myHost.Id } },
				Visitors = visitVisitors
			};

			// The visit runs from now to two hours later, written with seconds and a numeric UTC
			// offset such as +02:00. It uses the first visit type and the fetched host, whose
			// nullable Id cast throws if missing.
			ValidationFailures failures = PrileVelRestClient.Instance.ValidateVisit(visit);
			bool hasMandatoryRuleSetFailures = false;
			// A null result means no failures; only Ruleset failures fail the test, and other
			// failure types are tolerated.
			if (failures != null)
			{
				IEnumerable<ValidationFailure> ruleSetFailures = failures.ValidationFailure.Where(f => f.FailureType == ValidationFailure.FailureTypeEnum.Ruleset);
				if (ruleSetFailures.Any())
				{
					hasMandatoryRuleSetFailures = true;
				}
			}
			Assert.IsFalse(hasMandatoryRuleSetFailures);

			var postResult = PrileVelRestClient.Instance.PostVisit(visit);
			Assert.AreNotEqual(0, postResult.Item1);
			int responseId = postResult.Item1;

			var newVisit = PrileVelRestClient.Instance.GetVisit(responseId.ToString());
			Assert.AreEqual(new int?(responseId), newVisit.Id);

			// The fetched visit must carry a Comments object, otherwise this line throws.
			newVisit.Comments.Value = "test";

			var updateResult = PrileVelRestClient.Instance.UpdateVisit(newVisit);
			Assert.AreNotEqual(0, postResult.Item1);

			newVisit = PrileVelRestClient.Instance.GetVisit(responseId.ToString());
			Assert.AreEqual(new int?(responseId), newVisit.Id);
			// Re-reading confirms the update stored the comment text.
			Assert.AreEqual("test", newVisit.Comments.Value);

			// delete visit
			PrileVelRestClient.Instance.DeleteVisit(newVisit);
			// After deletion the same lookup must fail with the not-found message; an unexpected
			// success is caught and fails the check the same way as in TestGetVisit.
			try
			{
				visit = PrileVelRestClient.Instance.GetVisit(responseId.ToString());
				Assert.IsFalse(true);
			}
			catch (Exception e)
			{
				Assert.IsTrue(e.Message.StartsWith("Visit not found in database"));
			}
		}
	}
}
