// Stand-in for the .NET Framework's InstallUtil.exe, which runs an assembly's [RunInstaller(true)] installers.
// Mono's installutil hands no /Key=Value parameters to the installer's context and keeps no saved state, and
// Mono's Installer base class runs none of the OnBefore/OnAfter steps, so this tool runs the framework's steps:
// install = OnBeforeInstall, Install, OnAfterInstall, Commit, with the state kept in <assembly>.InstallState;
// uninstall (/u) = OnBeforeUninstall, Uninstall, OnAfterUninstall with that state.
// Usage: mono InstallUtil.exe [/u] [/Key=Value ...] Assembly.dll (the assembly comes last)
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;

internal static class Program
{
    private static int Main(string[] args)
    {
        bool uninstall = args.Any(a => a == "/u" || a == "/uninstall");
        string assemblyPath = Path.GetFullPath(args.Last());
        string statePath = Path.ChangeExtension(assemblyPath, ".InstallState");
        IDictionary state = uninstall && File.Exists(statePath) ? Load(statePath) : new Hashtable();
        try
        {
            foreach (Type type in Assembly.LoadFrom(assemblyPath).GetTypes()
                .Where(t => typeof(Installer).IsAssignableFrom(t) && t.GetCustomAttributes(typeof(RunInstallerAttribute), false)
                    .Cast<RunInstallerAttribute>().Any(r => r.RunInstaller)))
            {
                var installer = (Installer)Activator.CreateInstance(type);
                installer.Context = new InstallContext(null, new string[0]);
                foreach (string arg in args.Take(args.Length - 1).Where(a => a.StartsWith("/") && a.Contains("=")))
                    installer.Context.Parameters[arg.Substring(1, arg.IndexOf('=') - 1)] = arg.Substring(arg.IndexOf('=') + 1);
                if (uninstall)
                {
                    Step(installer, "OnBeforeUninstall", state);
                    installer.Uninstall(state);
                    Step(installer, "OnAfterUninstall", state);
                }
                else
                {
                    Step(installer, "OnBeforeInstall", state);
                    installer.Install(state);
                    Step(installer, "OnAfterInstall", state);
                    installer.Commit(state);
                }
            }
        }
        catch (Exception ex)
        {
            Exception inner = ex is TargetInvocationException ? ex.InnerException : ex;
            Console.Error.WriteLine(inner.Message);
            return 1;
        }
        if (uninstall)
            File.Delete(statePath);
        else
            using (var stream = File.Create(statePath))
                new BinaryFormatter().Serialize(stream, state);
        Console.WriteLine((uninstall ? "Uninstalled " : "Installed ") + assemblyPath);
        return 0;
    }

    private static void Step(Installer installer, string name, IDictionary state)
    {
        typeof(Installer).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(installer, new object[] { state });
    }

    private static IDictionary Load(string statePath)
    {
        using (var stream = File.OpenRead(statePath))
            return (IDictionary)new BinaryFormatter().Deserialize(stream);
    }
}
