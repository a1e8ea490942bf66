using System;
using System.IO;
using AnchorDesign.Utils.Update;
using Xunit;

namespace AnchorDesign.Tests
{
    public class UpdateTests
    {
        [Fact]
        public void ProxyPasswordSurvivesEncryptionAndDecryption()
        {
            string verschluesselt = Helper.EncryptPassword("Proxy-Passwort 1!");

            Assert.NotEqual("Proxy-Passwort 1!", verschluesselt);
            Assert.Equal("Proxy-Passwort 1!", Helper.DecryptPassword(verschluesselt));
        }

        // The update check: the update file (its root holds the item with the offered version, which the check reads,
        // and the Updates with version and UpdateChanges that the Updater window lists) is fetched to a local file,
        // its version read and compared with the installed one. The file here is local, fetched through a file URI:
        // no network.
        [Theory]
        [InlineData("2.0.9.9", true)]
        [InlineData("2.1.0.0", false)]
        public void NewerVersionInTheUpdateHistoryIsOffered(string installiert, bool angeboten)
        {
            string ordner = Path.Combine(Path.GetTempPath(), "AnchorDesignUpdateTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(ordner);
            try
            {
                string server = Path.Combine(ordner, "MADupdate_server.xml");
                string lokal = Path.Combine(ordner, "MADupdate.xml");
                File.WriteAllText(server,
                    "<root>" +
                    "<item><version>2.1.0.0</version></item>" +
                    "<Updates>" +
                    "<version>2.1.0.0</version><UpdateChanges>neu</UpdateChanges>" +
                    "<version>2.0.0.0</version><UpdateChanges>alt</UpdateChanges>" +
                    "</Updates>" +
                    "</root>");

                Helper.DownloadUpdateLogs(new Uri(server).AbsoluteUri, lokal);
                string upcomingVersion = Helper.ReadXmlNode(lokal, "/root/item/version");

                Assert.Equal("2.1.0.0", upcomingVersion);
                Assert.Equal(angeboten, Helper.compareIfNewVersionIsHigher(upcomingVersion, new Version(installiert)));
            }
            finally
            {
                Directory.Delete(ordner, true);
            }
        }
    }
}
