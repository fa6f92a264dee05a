using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using OutlookMailItemTaskPane.Properties;

namespace OutlookMailItemTaskPane.Tests
{
	/// <summary>
	/// Starts the prileVel server stand-in on port 8080 for the test run and points the add-in's connection
	/// settings at it (in memory only; nothing is saved).
	/// </summary>
	[TestClass]
	public static class TestServer
	{
		private static Process server;

		[AssemblyInitialize]
		public static void Start(TestContext context)
		{
			// The build records where the server stand-in was built (WelneTix.Tests.csproj).
			string exe = typeof(TestServer).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "PrileVelServer").Value;
			server = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" 8080")
			{
				UseShellExecute = false,
				RedirectStandardOutput = true,
				WorkingDirectory = Path.GetDirectoryName(exe)
			});
			string line;
			while ((line = server.StandardOutput.ReadLine()) != null && !line.StartsWith("listening"))
			{
			}
			if (line == null)
			{
				server.WaitForExit();
				throw new InvalidOperationException($"The server stand-in ended before listening (exit code {server.ExitCode})");
			}

			PointSettingsAtServer();
		}

		/// <summary>
		/// Points the add-in's connection settings at the server stand-in, in memory only.
		/// </summary>
		public static void PointSettingsAtServer()
		{
			Settings.Default.Hostname = "localhost";
			Settings.Default.TCP = "8080";
			Settings.Default.Username = "outlook";
			Settings.Default.Password = "prileVel";
			Settings.Default.passwordEncrypted = false;
		}

		[AssemblyCleanup]
		public static void Stop()
		{
			if (server != null && !server.HasExited)
			{
				server.Kill();
			}
			server?.Dispose();
		}
	}
}
