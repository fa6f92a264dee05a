/*
 * Builds a labelled version string from an assembly's version with a fixed middle component, and
 * compares two version strings by stripping non-digits and comparing the remaining digits as whole
 * numbers. The two static methods do not call each other; VersionObject pairs a version string
 * with a required flag.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace WelneTix.Shared
{
    public static class VersionHelper
    {
        public static string GetVersion(string labelString, Assembly assembly)
        {
            Version assemblyVersion = assembly.GetName().Version;
            Console.WriteLine("Found assemblyVersion: " + assemblyVersion.ToString());
            string dbVersion = "14"; // Based on what Server version is compatible with this Plugin version (hardcoded)
            // The colon check runs on the untrimmed label: "Version" gains ": ", while a label
            // already containing a colon gains only a space.
            string labelPart = labelString == null ? "" : new StringBuilder(labelString.Trim())
                .Append(labelString.Contains(":") ? " " : ": ").ToString();
            string versionString = new StringBuilder(labelPart)
                .Append(assemblyVersion.Major.ToString()).Append(".")
                .Append(assemblyVersion.Minor.ToString()).Append(".")
                .Append(dbVersion).Append("-")
                .Append(assemblyVersion.Build.ToString()).Append(".")
                .Append(assemblyVersion.Revision.ToString()).ToString();
            Console.WriteLine("Returning version: " + versionString);
            return versionString;
        }

        public static int CompareVersions(string localVersion, string setupVersion)
        {
            int compare;
            if (setupVersion != null && setupVersion != "")
            {
                // Digits are concatenated, so "2.5.14-3.7" becomes 251437; an input with no digits
                // makes Convert.ToInt64 throw a FormatException.
                long localVersionNumber = Convert.ToInt64(Regex.Replace(localVersion, "[^\\d]", ""));
                long setupVersionNumber = Convert.ToInt64(Regex.Replace(setupVersion, "[^\\d]", ""));
                if (localVersionNumber < setupVersionNumber)
                {
                    compare = 1; // LOCAL LESS than AVAILABLE
                }
                else
                {
                    if (localVersionNumber == setupVersionNumber)
                    {
                        compare = 0; // LOCAL EQUALS AVAILABLE
                    }
                    else
                    {
                        compare = -1; // LOCAL GREATER than AVAILABLE
                    }
                }
            }
            else
            {
                // A null or empty setup version gives -1, the same result as a local version
                // greater than the available one.
                compare = -1;
            }
            return compare;
        }
    }

    public class VersionObject
    {
        public string Version { get; set; }
        public bool Required { get; set; }
    }
}
