/*
 * Checks how KCSSettings gets its values: from the settings file that appSettings names, from the
 * registry when no file is named, and with a failure when the registry value cannot be read. It
 * also checks that PathTmp creates its folder and clears out old files. KCSSettings loads once per
 * AppDomain, so the registry tests read it in a fresh domain built from a temporary configuration
 * file. The registry values are written under Mono's emulated registry.
 */
using System;
using System.IO;
using Microsoft.Win32;
using TelreVex.Interface;
using Xunit;

namespace TelreVex.Tests
{
    public class KCSSettingsTests
    {
        [Fact]
        public void FileNamedInAppSettingsGivesTheSettings()
        {
            // These values hold only if the settings file named for the test domain contains
            // exactly them.
            Assert.Equal("smtp.example.com", KCSSettings.SmtpServer);
            Assert.Equal(25, KCSSettings.SmtpPort);
            Assert.False(KCSSettings.SmtpUseSSL);
            Assert.Equal(new[] { "a@example.com", "b@example.com" }, KCSSettings.MailsAdmin);
            Assert.Equal("prova@example.com", KCSSettings.MailFrom.UserName);
            Assert.Equal("Prova", KCSSettings.MailFrom.Caption);
            Assert.Equal("prova@example.com", KCSSettings.MailFrom.Address);
            Assert.Equal("segreta", KCSSettings.MailFrom.Password);
            Assert.Equal("log", KCSSettings.PathLog);
            Assert.Equal("Data Source=test", KCSSettings.ConnDB);
            Assert.Equal("http://localhost/kcsio", KCSSettings.UrlKCSIOService);
            Assert.Equal("vettore", KCSSettings.IV);
        }

        [Fact]
        public void PathTmpIsCreatedThenKeepsNewFilesAndDeletesOldOnes()
        {
            // Deleting the folder first means the assertion below passes only if reading PathTmp
            // recreates it.
            if (Directory.Exists("/tmp/TelreVexTests/Tmp"))
                Directory.Delete("/tmp/TelreVexTests/Tmp", true);
            string dir = KCSSettings.PathTmp;
            Assert.True(Directory.Exists(dir));

            string nuovo = Path.Combine(dir, "nuovo.txt");
            string vecchio = Path.Combine(dir, "vecchio.txt");
            File.WriteAllText(nuovo, "");
            File.WriteAllText(vecchio, "");
            // Both the creation time and the last-write time go back 21 minutes, so the file
            // counts as old whichever timestamp the cleanup checks. The new file keeps the current
            // time.
            File.SetCreationTime(vecchio, DateTime.Now.AddMinutes(-21));
            File.SetLastWriteTime(vecchio, DateTime.Now.AddMinutes(-21));

            // A second read must return the same path and, as the next two assertions check,
            // remove only the file dated back.
            Assert.Equal(dir, KCSSettings.PathTmp);
            Assert.True(File.Exists(nuovo));
            Assert.False(File.Exists(vecchio));
        }

        [Fact]
        public void RegistryGivesTheSettingsWhenNoFileIsNamed()
        {
            SetRegistryValue("TelreVex\\SMTP", "CaptionFrom", "Registro");
            SetRegistryValue("TelreVex\\SMTP", "AddressFrom", "reg@example.com");
            SetRegistryValue("TelreVex\\SMTP", "MailsAdmin", "x@example.com;y@example.com");
            SetRegistryValue("TelreVex\\SMTP", "SmtpUseSSL", "True");
            SetRegistryValue("TelreVex\\SMTP", "SmtpPort", 587);
            SetRegistryValue("TelreVex\\IO", "PathLog", "reglog");
            SetRegistryValue("TelreVex\\DATA", "ConnDB", "Data Source=reg");
            SetRegistryValue("TelreVex\\SECURITY", "KEY", "regkey");

            // An empty appSettings names no settings file, so the new domain must take the
            // registry values just written.
            string[] values = ReadSettingsInNewDomain("");

            // SmtpPort, written as the integer 587, and SmtpUseSSL, written as the string "True",
            // both come back typed. The semicolon list of MailsAdmin comes back as two entries,
            // joined here with a bar.
            Assert.Equal(new[] { "Registro", "reg@example.com", "x@example.com|y@example.com", "True", "587", "reglog", "Data Source=reg", "regkey", "" }, values);
        }

        [Fact]
        public void UnreadableRegistryAndNoFallbackFileMakeSettingsFail()
        {
            // The port is not a number. It sits under its own root, selected through KCSModeKey,
            // so the values from the previous test cannot mask the failure.
            SetRegistryValue("TelreVexGuasto\\SMTP", "SmtpPort", "venticinque");

            // A failure in the static initialization of KCSSettings arrives wrapped in
            // TypeInitializationException, so the message check uses the inner exception.
            TypeInitializationException ex = Assert.Throws<TypeInitializationException>(
                () => ReadSettingsInNewDomain("<add key=\"KCSModeKey\" value=\"TelreVexGuasto\" />"));

            Assert.Contains("non configurato!", ex.InnerException.Message);
            Assert.Contains("Regedit: ", ex.InnerException.Message);
        }

        private static void SetRegistryValue(string key, string name, object value)
        {
            // Under Mono, this sends registry writes to a temporary folder instead of the machine
            // registry. It is set on every call, before the key is opened.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "TelreVexTestsRegistry"));
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey("SOFTWARE\\" + key))
                k.SetValue(name, value);
        }

        /// <summary>
        /// KCSSettings si legge una volta per AppDomain: qui in uno nuovo, senza KCSfileconfig.
        /// </summary>
        private static string[] ReadSettingsInNewDomain(string appSettings)
        {
            // Each call writes a fresh temporary configuration holding only the given appSettings,
            // and it becomes the configuration of the new domain.
            string config = Path.GetTempFileName();
            File.WriteAllText(config, "<configuration><appSettings>" + appSettings + "</appSettings></configuration>");
            AppDomainSetup setup = new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = config
            };
            AppDomain domain = AppDomain.CreateDomain("KCSSettings", null, setup);
            try
            {
                // The callback runs inside the new domain, so KCSSettings initializes there from
                // that configuration. The results come back through domain data as a string array.
                domain.DoCallBack(ReadSettings);
                return (string[])domain.GetData("settings");
            }
            finally
            {
                // Unloading in finally discards that domain's KCSSettings state even when reading
                // throws, so the next call starts fresh.
                AppDomain.Unload(domain);
            }
        }

        private static void ReadSettings()
        {
            AppDomain.CurrentDomain.SetData("settings", new[]
            {
                KCSSettings.MailFrom.Caption,
                KCSSettings.MailFrom.Address,
                string.Join("|", KCSSettings.MailsAdmin),
                KCSSettings.SmtpUseSSL.ToString(),
                KCSSettings.SmtpPort.ToString(),
                KCSSettings.PathLog,
                KCSSettings.ConnDB,
                KCSSettings.KEY,
                KCSSettings.IV
            });
        }
    }
}
