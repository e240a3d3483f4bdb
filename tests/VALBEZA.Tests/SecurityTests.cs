/*
 * Checks Cipher and ConnectionManager: text and connection strings encrypted with a key round-trip
 * only with that key, and the encrypted entries in the test config decrypt to one known plain
 * string. The decrypted forms end in an extra semicolon, so the expected values are Plain + ";".
 * One test runs ConnectionManager in a separate application domain, so that it reads a config
 * under the global file name and starts with fresh static fields.
 */
using System;
using System.IO;
using VALBEZA.Framework.Security;
using Xunit;

namespace VALBEZA.Tests
{
    public class SecurityTests
    {
        /// <summary>
        /// The key the test config's entries decrypt with; its hash must equal
        /// HashedSecurityPassword.
        /// </summary>
        const string Key = "<security-password>";
        /// <summary>
        /// Every decryption here must reproduce this string. Its server address is the one
        /// DatabaseFixture rewrites.
        /// </summary>
        const string Plain = "Data Source=127.0.0.1,14330;Initial Catalog=SmsSender;user id=sa;password=Str0ng!Pass";

        [Fact]
        public void CipherRoundTripsWithItsKeyAndRefusesAnother()
        {
            Assert.Equal("متن سری", Cipher.Decrypt(Cipher.Encrypt("متن سری", Key), Key));
            Assert.Equal("secret", Cipher.DecryptBase64(Cipher.EncryptBase64("secret", Key), Key));
            // Encrypt refuses a key other than Key by returning null, and DecryptBase64 with
            // another key also returns null rather than throwing.
            Assert.Null(Cipher.Encrypt("secret", "another key"));
            Assert.Null(Cipher.DecryptBase64(Cipher.EncryptBase64("secret", Key), "another key"));
        }

        [Fact]
        public void ConnectionStringRoundTripHidesUserAndPassword()
        {
            string encrypted = ConnectionManager.EncryptBase64ConnectionString(Plain, Key);
            Assert.DoesNotContain("Str0ng!Pass", encrypted);
            // Decryption puts a semicolon after the last pair, hence Plain + ";".
            Assert.Equal(Plain + ";", ConnectionManager.DecryptBase64ConnectionString(encrypted, Key));
        }

        [Fact]
        public void EncryptedConnectionsAreReadFromTheConfig()
        {
            Assert.Equal(Plain + ";", ConnectionManager.GetConnectionByName("smssender", Key));
            Assert.Equal(Plain + ";", ConnectionManager.GetDefaultConnection(Key));
            // The admin connection keeps the credentials but uses master as the catalog.
            Assert.Contains("Initial Catalog=master;user id=sa;password=Str0ng!Pass;", ConnectionManager.GetVALBEZAAdminConnection(Key));
            Assert.Equal(Key.GetHashCode(), ConnectionManager.HashedSecurityPassword);
            // the hashed key in the config lets a caller pass no key
            Assert.Equal(Plain + ";", ConnectionManager.GetDefaultConnection());

            // Given a model name, the result is an Entity Framework connection string with the
            // three metadata resources and the SqlClient provider.
            string ef = ConnectionManager.GetDefaultConnection(Key, "Model.SmsSenderModel");
            Assert.Contains("res://*/Model.SmsSenderModel.csdl|res://*/Model.SmsSenderModel.ssdl|res://*/Model.SmsSenderModel.msl", ef);
            Assert.Contains("provider=System.Data.SqlClient", ef);
            // The doubled semicolon appears because ;MultipleActiveResultSets=True is appended to
            // a decrypted string that already ends in one.
            Assert.Contains("password=Str0ng!Pass;;MultipleActiveResultSets=True", ef);
        }

        [Fact]
        public void GlobalConfigServesAKeylessLookupAndThenTheDefaultConnection()
        {
            // a fresh domain whose assemblies sit beside VALBEZAGlobalConfig.exe.Config
            string folder = Path.Combine(Path.GetTempPath(), "global-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string file in Directory.GetFiles(bin, "*.dll"))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            // The new domain's application base is this folder, so the copied test config, under
            // the global name, is the one it sees.
            File.Copy(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile, Path.Combine(folder, "VALBEZAGlobalConfig.exe.Config"));
            // A new domain gets its own copies of ConnectionManager's static fields, so nothing
            // cached by other tests is reused.
            AppDomain domain = AppDomain.CreateDomain("global", null, new AppDomainSetup { ApplicationBase = folder });
            try
            {
                // The callback is static, so it runs inside the other domain. Its string result
                // comes back through SetData and GetData.
                domain.DoCallBack(KeylessLookupThenDefault);
                Assert.Equal(Plain + ";", domain.GetData("default"));
            }
            finally { AppDomain.Unload(domain); }
        }

        static void KeylessLookupThenDefault()
        {
            // The keyless lookup runs first; the default connection read afterwards must still
            // decrypt to Plain.
            ConnectionManager.GetConnectionByName("SmsSender");
            AppDomain.CurrentDomain.SetData("default", ConnectionManager.GetDefaultConnection());
        }

        [Fact]
        public void EntityConnectionStringFromPlainOrEncryptedConnection()
        {
            // A plain string is used as given, so only one semicolon comes before
            // MultipleActiveResultSets.
            string fromPlain = ConnectionManager.GetConnectionEFByConnectionString("Model.SmsSenderModel", Plain);
            string fromEncrypted = ConnectionManager.GetConnectionEFByConnectionString("Model.SmsSenderModel",
                ConnectionManager.EncryptBase64ConnectionString(Plain, Key), Key);
            Assert.Contains("user id=sa;password=Str0ng!Pass;MultipleActiveResultSets=True", fromPlain);
            // An encrypted string is decrypted first and so carries the extra semicolon.
            Assert.Contains("user id=sa;password=Str0ng!Pass;;MultipleActiveResultSets=True", fromEncrypted);
        }

        [Fact]
        public void WrongKeyOrUnknownConnectionIsRefused()
        {
            // Both a wrong key and an unknown connection name throw SecurityException instead of
            // returning null.
            Assert.Throws<SecurityException>(() => ConnectionManager.GetConnectionByName("SmsSender", "wrong key"));
            Assert.Throws<SecurityException>(() => ConnectionManager.GetConnectionByName("NoSuchConnection", Key));
        }
    }
}
