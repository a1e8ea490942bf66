/*
 * Builds a crash report for an unhandled exception, writes it as an indented JSON file in a Logs
 * folder under the per-user application data directory from Configuration, and then tells the user
 * where the file is. LogUnhandledException has the signature of an AppDomain unhandled-exception
 * handler. It takes the report fields from the exception, the process environment and the private
 * helpers. The Windows helpers query WMI, the framework helper maps the registry release number to
 * a version name, and the memory helper formats the managed heap size with a binary unit.
 */
using AnchorDesign.Utils.Update;
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Reflection;
using System.Windows;
using static AnchorDesign.Utils.Update.Configuration;

namespace AnchorDesign.Utils
{
    public class ErrorLogger
    {

        /// <summary>
        /// The file is written before the message box appears, so the path in the message already
        /// exists when the user reads it.
        /// </summary>
        public void LogUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception ex = (Exception)e.ExceptionObject;

            // System Informations
            string windowsEdition = GetWindowsEdition();
            string windowsVersion = GetWindowsVersion();

            // Result
            string errorDetails = JsonConvert.SerializeObject(new
            {
                Source = ex.Source,
                AssemblyVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString(),
                DateTime = DateTime.Now.ToString("o"),
                ExceptionType = ex.GetType().ToString(),
                ExceptionMessage = ex.Message,
                StackTrace = ex.StackTrace,
                OSVersion = Environment.OSVersion.ToString(),
                CLRVersion = Environment.Version.ToString(),
                DotNetFrameworkVersion = GetDotNetFrameworkVersion(),
                Hostname = Environment.MachineName,
                Architecture = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE"),
                MemSize = GetReadableMemorySize(),
                WindowsEdition = windowsEdition,
                WindowsVersion = windowsVersion,
                IsTerminating = e.IsTerminating
            }, Formatting.Indented);

            // write into a file
            string logFilePath = Path.Combine(localDownloadPath_SELRANEXOrdner, "Logs", $"crash_log_{DateTime.Now:yyyyMMdd_HHmmss}.json");
            // File.WriteAllText does not create missing folders, so the Logs directory has to
            // exist first; CreateDirectory does nothing when it already exists.
            Directory.CreateDirectory(Path.Combine(localDownloadPath_SELRANEXOrdner, "Logs"));
            File.WriteAllText(logFilePath, errorDetails);

            // show a messagebox with the error
            MessageBox.Show($"A critical error occurred:\nMessage: {ex.Message}\nFor more details, see the log file: {logFilePath}",
                "Closing the application", MessageBoxButton.OK, MessageBoxImage.Error);

        }

        /// <summary>
        /// Returns the Caption of the first Win32_OperatingSystem instance. An empty result set
        /// falls through to the final return. A failed query, or a null Caption whose ToString
        /// throws, is caught, so callers always get a string.
        /// </summary>
        private string GetWindowsEdition()
        {
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem"))
                {
                    foreach (ManagementObject os in searcher.Get())
                    {
                        return os["Caption"].ToString();
                    }
                }
            }
            catch (Exception)
            {
                return "Unknown Edition";
            }

            return "Unknown Edition";
        }

        /// <summary>
        /// Runs the same WMI query as GetWindowsEdition but reads the Version property, with the
        /// same fallback for no result or any exception.
        /// </summary>
        private string GetWindowsVersion()
        {
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem"))
                {
                    foreach (ManagementObject os in searcher.Get())
                    {
                        return os["Version"].ToString();
                    }
                }
            }
            catch (Exception)
            {
                return "Unknown Version";
            }

            return "Unknown Version";
        }

        private string GetDotNetFrameworkVersion()
        {
            string version = "Unknown Version";

            // Opens the 32-bit registry view of the local machine hive. A missing subkey or a
            // missing Release value leaves the default text as the result.
            using (Microsoft.Win32.RegistryKey ndpKey = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry32).OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full\"))
            {
                if (ndpKey != null)
                {
                    if (ndpKey.GetValue("Release") != null)
                    {
                        int releaseKeyValue = (int)ndpKey.GetValue("Release");
                        version = CheckFrameworkVersionByReleaseKey(releaseKeyValue);
                    }
                }
            }

            return version;
        }

        /// <summary>
        /// Thresholds are tested from highest to lowest, so the first one reached gives the newest
        /// version that release number qualifies for. For example, 461814 fails the 528040 test,
        /// passes 461808 and returns "4.7.2". Anything below 378389 gets the fallback text.
        /// </summary>
        private string CheckFrameworkVersionByReleaseKey(int releaseKey)
        {
            if (releaseKey >= 528040)
            {
                return "4.8 or later";
            }
            else if (releaseKey >= 461808)
            {
                return "4.7.2";
            }
            else if (releaseKey >= 461308)
            {
                return "4.7.1";
            }
            else if (releaseKey >= 460798)
            {
                return "4.7";
            }
            else if (releaseKey >= 394802)
            {
                return "4.6.2";
            }
            else if (releaseKey >= 394254)
            {
                return "4.6.1";
            }
            else if (releaseKey >= 393295)
            {
                return "4.6";
            }
            else if (releaseKey >= 379893)
            {
                return "4.5.2";
            }
            else if (releaseKey >= 378675)
            {
                return "4.5.1";
            }
            else if (releaseKey >= 378389)
            {
                return "4.5";
            }

            return "Version earlier than 4.5";
        }

        /// <summary>
        /// Takes the bytes currently allocated on this process's managed heap, without forcing a
        /// collection, and divides by 1024 until the value drops below 1024 or the largest unit is
        /// reached.
        /// </summary>
        private string GetReadableMemorySize()
        {
            long memorySize = GC.GetTotalMemory(false);
            string[] sizes = { "Bytes", "KB", "MB", "GB", "TB", "PB" };
            double len = memorySize;
            int order = 0;

            while (len >= 1024 && order < sizes.Length - 1)
            {
                order++;
                len = len / 1024;
            }

            // The 0.## format keeps at most two decimals and drops trailing zeros: 1536 bytes
            // divides once to 1.5 and prints "1.5 KB", and 5242880 bytes divides twice to "5 MB".
            return $"{len:0.##} {sizes[order]}";
        }



    }
}
