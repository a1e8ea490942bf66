/*
 * Provides the shared routines of the update workflow: AES encryption of password strings, reading
 * and stamping nodes in local XML files, connectivity probes, downloading the remote update
 * description and comparing its version with the running assembly. CheckForUpdatesAsync ties them
 * together. It stamps the last connection date into the settings file, downloads the update XML,
 * reads its version node and passes it to validateNewUpdateVersion. That method writes both
 * versions to the MainViewModel and raises one of its two update notifications.
 */
using AnchorDesign.View.ViewModels;
using System;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Xml;
using static AnchorDesign.Utils.Update.Configuration;

namespace AnchorDesign.Utils.Update
{
    public static class Helper
    {
        /// <summary>
        /// A fresh random IV is generated on each call and written ahead of the ciphertext. The
        /// same password therefore encrypts to a different string every time, and DecryptPassword
        /// recovers the IV from the data itself.
        /// </summary>
        public static string EncryptPassword(string plainText)
        {
            if (string.IsNullOrEmpty(plainText))
            {
                return "";
            }

            try
            {
                string key = "YOUR-16BYTE-KEY!"; // Encryption key

                // The key text encodes to 16 UTF-8 bytes, so Aes uses a 128-bit key.
                byte[] keyBytes = Encoding.UTF8.GetBytes(key);

                using (Aes aes = Aes.Create())
                {
                    aes.Key = keyBytes;
                    aes.GenerateIV();

                    using (var encryptor = aes.CreateEncryptor(aes.Key, aes.IV))
                    using (var ms = new MemoryStream())
                    {
                        ms.Write(aes.IV, 0, aes.IV.Length); // Store the IV at the start of the stream

                        using (var cryptoStream = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
                        using (var writer = new StreamWriter(cryptoStream))
                        {
                            writer.Write(plainText);
                        }

                        // The inner usings must close first, because disposing the writer and the
                        // CryptoStream flushes the final padded block into ms. The result is the
                        // Base64 form of the IV followed by the ciphertext.
                        return Convert.ToBase64String(ms.ToArray());
                    }
                }
            }
            catch (Exception)
            {
                // Any failure yields an empty string, the same value that empty input returns.
                return "";
            }
        }

        /// <summary>
        /// Reverses EncryptPassword: decodes the Base64 text, takes the first IV-sized block as the
        /// IV and decrypts the rest with the same key. Invalid Base64, data shorter than an IV, or
        /// a wrong key or padding all land in the catch and return an empty string.
        /// </summary>
        public static string DecryptPassword(string encryptedText)
        {

            if (string.IsNullOrEmpty(encryptedText))
            {
                return "";
            }

            try
            {
                string key = "YOUR-16BYTE-KEY!"; // Encryption key

                byte[] encryptedBytes = Convert.FromBase64String(encryptedText);
                byte[] keyBytes = Encoding.UTF8.GetBytes(key);

                using (Aes aes = Aes.Create())
                {
                    aes.Key = keyBytes;

                    // Retrieve the IV from the front of the encrypted data
                    byte[] iv = new byte[aes.IV.Length];
                    // A freshly created Aes holds a block-sized IV, so its length tells how many
                    // leading bytes to copy.
                    Array.Copy(encryptedBytes, iv, iv.Length);

                    using (var decryptor = aes.CreateDecryptor(aes.Key, iv))
                    using (var ms = new MemoryStream(encryptedBytes, iv.Length, encryptedBytes.Length - iv.Length))
                    using (var cryptoStream = new CryptoStream(ms, decryptor, CryptoStreamMode.Read))
                    using (var reader = new StreamReader(cryptoStream))
                    {
                        return reader.ReadToEnd();
                    }
                }
            }
            catch
            {
                return "";
            }
        }

        // write the currend date into a xml node
        public static void UpdateXmlNodeWithCurrentDate(string filePath, string nodePath)
        {
            try
            {
                // Load the XML document
                XmlDocument doc = new XmlDocument();
                doc.Load(filePath);

                // Select the node at the given XPath
                XmlNode node = doc.SelectSingleNode(nodePath);

                // When the XPath matches nothing, the file is left unchanged and no message is
                // shown; only load, XPath or save errors reach the message box. The invariant
                // dd.MM.yyyy format written here is the one LastConnectionExpired tries first.
                if (node != null)
                {
                    // Get the current date and format it as dd.mm.yyyy
                    string currentDate = DateTime.Now.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);

                    // Update the node's inner text
                    node.InnerText = currentDate;

                    // Save the modified XML document back to the file
                    doc.Save(filePath);
                }
            }
            catch (Exception ex)
            {
                // Handle any exceptions, e.g., file not found or invalid XPath
                MessageBox.Show($"Error: {ex.Message}");
            }
        }

        /// <summary>
        /// Returns true once 14 days have passed since the stored lastConnectionDate: a date
        /// exactly 14 days before today gives true, and one 13 days before gives false. A missing
        /// node or unparsable text gives false. A missing or malformed file shows a message box and
        /// also gives false.
        /// </summary>
        public static bool LastConnectionExpired(string xmlFileName)
        {

            try
            {
                // XML-Datei laden
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(xmlFileName);

                // XPath-Ausdruck zur Auswahl des gewünschten Knotens
                XmlNode node = xmlDoc.SelectSingleNode("/AnchorDesign/data/lastConnectionDate");
                string dateString = node?.InnerText;

                DateTime date;
                // The exact dd.MM.yyyy parse matches what this class writes, and the fallback
                // TryParse reads other formats using the current culture. A null string fails both
                // parses.
                bool isValidDate = DateTime.TryParseExact(dateString, "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
                    || DateTime.TryParse(dateString, out date);

                if (isValidDate)
                {
                    // add 14 days to date
                    var xd = date.AddDays(14);
                    if (xd <= DateTime.Today)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                // Fehlerbehandlung
                MessageBox.Show($"Error: {ex.Message}");
                return false;
            }


        }

        /// <summary>
        /// Sends one ICMP echo with a 3000 ms timeout; any status other than Success, or any
        /// exception, counts as no connection.
        /// </summary>
        public static bool IsInternetAvailable()
        {
            try
            {
                using (var ping = new Ping())
                {
                    var reply = ping.Send("8.8.8.8", 3000); // Ping an Google DNS
                    return reply.Status == IPStatus.Success;
                }
            }
            catch (PingException)
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Performs a blocking GET with a 3 second timeout and returns true only for a success
        /// status code; a timeout, a network error or any other exception gives false.
        /// </summary>
        public static bool IsHttpRequestSuccessful()
        {
            try
            {
                using (var client = new HttpClient())
                {
                    client.Timeout = TimeSpan.FromSeconds(3); // Set timeout to 3 seconds
                    var response = client.GetAsync("http://www.google.com").Result;
                    return response.IsSuccessStatusCode;
                }
            }
            catch (System.Net.Http.HttpRequestException)
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // download the update log file
        public static void DownloadUpdateLogs(string onlinefile_xml, string localfile_xml)
        {
            // Overwrites the local file with the remote one. Exceptions are not caught here, so
            // callers must handle download failures, as CheckForUpdatesAsync does.
            using (System.Net.WebClient wc = new System.Net.WebClient())
            {
                wc.DownloadFile(onlinefile_xml, localfile_xml);
            }
        }

        // read xml path
        public static string ReadXmlNode(string filePath, string nodePath)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(filePath);
                // A file that fails to load or query, or a missing node, gives an empty string
                // instead of an exception.
                return doc.SelectSingleNode(nodePath)?.InnerText ?? string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        public static bool validateNewUpdateVersion(MainViewModel _mainViewModel, string upcomingVersion)
        {
            if (string.IsNullOrEmpty(upcomingVersion))
            {
                _mainViewModel.TxtUpdateVersionsNummer = "1.0.0.0";
                upcomingVersion = "1.0.0.0";
            }

            // Get the currently executing assembly version
            Version installedVersion = Assembly.GetExecutingAssembly().GetName().Version;
            _mainViewModel.TxtInstallVersion = installedVersion.ToString();
            _mainViewModel.TxtUpdateVersionsNummer = upcomingVersion;

            // Check if the update version is higher than the executing version
            if (compareIfNewVersionIsHigher(upcomingVersion, installedVersion))
            {

                _mainViewModel.SoftwareHasNewUpdate(null, EventArgs.Empty);
                _mainViewModel.dynamicChange_TxtUpdateVorhanden("SoftwareHasNewUpdate");
                
                return true;
            }
            else
            {

                _mainViewModel.SoftwareOnNewestState(null, EventArgs.Empty);
                _mainViewModel.dynamicChange_TxtUpdateVorhanden("SoftwareOnNewestState");
                
                return false;
            
            }
        }

        public static bool compareIfNewVersionIsHigher(string upcomingVersion, Version installedVersion)
        {

            // Validate input parameters
            if (string.IsNullOrEmpty(upcomingVersion))
                throw new ArgumentException("Version string cannot be null or empty.", nameof(upcomingVersion));

            if (installedVersion == null)
                throw new ArgumentNullException(nameof(installedVersion), "Version object cannot be null.");

            Version upcomingVersionObj;

            try
            {
                // Version needs at least a major and a minor part, so "2" or "abc" throws here and
                // is rethrown as an ArgumentException.
                upcomingVersionObj = new Version(upcomingVersion);
            }
            catch (Exception ex)
            {
                throw new ArgumentException("Invalid version string format.", nameof(upcomingVersion), ex);
            }

            // Compare versions
            if (installedVersion.CompareTo(upcomingVersionObj) < 0)
            {
                // update version is higher than installed version
                // let user download the newest version
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// This synchronous wrapper is safe to call because the async variant finishes its work
        /// before it returns an already completed Task, so GetResult never waits on pending I/O.
        /// </summary>
        public static bool CheckForUpdates(MainViewModel mainViewModel, string onlinefile_VHupdate_xml, string localsaved_VSupdate_xml)
        {
            return CheckForUpdatesAsync(mainViewModel, onlinefile_VHupdate_xml, localsaved_VSupdate_xml).GetAwaiter().GetResult();
        }

        public static Task<bool> CheckForUpdatesAsync(MainViewModel mainViewModel, string onlinefile_VHupdate_xml, string localsaved_VSupdate_xml)
        {
            //aktuelles Datum in settings.xml hineinschreiben
            mainViewModel.TxtletzteConnection = DateTime.Now.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);
            // The date is recorded before the download is attempted, so the 14-day window in
            // LastConnectionExpired restarts even when the download then fails.
            UpdateXmlNodeWithCurrentDate(localPath_SELRANEXOrdner_settingsXML, "/AnchorDesign/data/lastConnectionDate");

            string upcomingVersion = mainViewModel.TxtUpdateVersionsNummer;

            try
            {
                DownloadUpdateLogs(onlinefile_VHupdate_xml, localsaved_VSupdate_xml);
                upcomingVersion = ReadXmlNode(localsaved_VSupdate_xml, "/root/item/version");
            }
            catch (Exception ex)
            {
                Console.WriteLine("An error occurred while downloading update logs: {0}", ex);
            }

            return Task.FromResult(validateNewUpdateVersion(mainViewModel, upcomingVersion));
        }

    }
}
