using System;
using System.Collections.Specialized;
using System.Diagnostics;
using Microsoft.Win32;
using System.IO;
using System.Reflection;

namespace ParseConsole
{
    class Program
    {
        static void Main(string[] args)
        {
            string assemblyLocation = Assembly.GetExecutingAssembly().Location;
            string assemblyDir = Path.GetDirectoryName(assemblyLocation);

            string registryKeyLocation = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\";

            // Register the parse.exe and parseconsole.exe path.
            RegistryKey HKLU_parse = Registry.CurrentUser.CreateSubKey(registryKeyLocation + "parse.exe");
            HKLU_parse.SetValue(null, assemblyLocation);
            HKLU_parse = Registry.CurrentUser.CreateSubKey(registryKeyLocation + "parseconsole.exe");
            HKLU_parse.SetValue(null, assemblyLocation);

            // Start PowerShell
            Process powershell = new Process();
            powershell.StartInfo.FileName = "powershell.exe";
            string message = @"Welcome to the Parse console. Create a new project with 'parse new' or type 'parse help' for more information.";
            powershell.StartInfo.Arguments = "-NoExit -NoLogo -Command \\\"" + message + "\n\n\\\"";
            StringDictionary environmentVariables = powershell.StartInfo.EnvironmentVariables;
            environmentVariables["PATH"] = assemblyDir + ";" + Environment.GetEnvironmentVariable("PATH");
            powershell.StartInfo.UseShellExecute = false;
            powershell.StartInfo.WorkingDirectory = Environment.GetEnvironmentVariable("HOMEPATH");
            powershell.Start();
        }
    }
}
