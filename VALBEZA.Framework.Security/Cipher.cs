/*
 * Stores database connection strings in configuration with their user id and password values
 * AES-encrypted, and returns them decrypted, either as plain strings or wrapped as Entity
 * Framework connection strings. Cipher's methods and GetConnectionByName accept a call only when
 * the supplied password equals _MagicKeyPass, which is also the key-derivation password paired
 * with _MagicKeyPassSalt. CipherUtility derives the key and IV with Rfc2898DeriveBytes and returns
 * Base64 ciphertext, Cipher adds a second Base64 layer and turns every failure into null.
 * ConnectionManager loads connection strings and settings from either a global config file beside
 * the assembly or the application config, decrypts every entry on the first lookup, and caches the
 * results in static fields.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace VALBEZA.Framework.Security
{
    public static class Cipher
    {
        /// <summary>
        /// Returns single-layer Base64 ciphertext. A wrong or empty password throws inside the try,
        /// so the caller gets null rather than an exception, and so does any encryption failure.
        /// </summary>
        public static string Encrypt(string plainText, string password)
        {
            try
            {
                if (string.IsNullOrEmpty(password) || ConnectionManager._MagicKeyPass != password)
                    throw new SecurityException("عدم مجوز دسترسی به متد رمزگذاری");
                return CipherUtility.Encrypt<AesManaged>(plainText,ConnectionManager._MagicKeyPass, ConnectionManager._MagicKeyPassSalt);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public static string EncryptBase64(string plainText, string password)
        {
            try
            {
                if (string.IsNullOrEmpty(password) || ConnectionManager._MagicKeyPass != password)
                    throw new SecurityException("عدم مجوز دسترسی به متد رمزگذاری");

                // Encrypt already returns Base64, and EncodeTo64 encodes that text again as UTF-16
                // bytes. For example, a 16-byte ciphertext becomes 24 Base64 characters, then 48
                // bytes, then 64 characters.
                return EncodeTo64(Encrypt(plainText, password ));
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Needs exactly the single-layer Base64 that Encrypt produces. Bad Base64, a wrong key or
        /// bad padding all end in the catch and yield null.
        /// </summary>
        public static string Decrypt(string cipherText, string password)
        {
            try
            {
                if (string.IsNullOrEmpty(password) || ConnectionManager._MagicKeyPass != password)
                    throw new SecurityException("عدم مجوز دسترسی به متد رمزگشایی");
                
                return CipherUtility.Decrypt<AesManaged>(cipherText, ConnectionManager._MagicKeyPass, ConnectionManager._MagicKeyPassSalt);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static string DecryptBase64(string cipherTextBase64, string password)
        {
            try
            {
                if (string.IsNullOrEmpty(password) || ConnectionManager._MagicKeyPass != password)
                    throw new SecurityException("عدم مجوز دسترسی به متد رمزگشایی");
                // Strips the outer layer added by EncryptBase64. If that layer is not valid
                // Base64, DecodeFrom64 returns null, Decrypt then fails on it, and the result is
                // null.
                return Decrypt(DecodeFrom64(cipherTextBase64), password );
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static string EncodeTo64(string toEncode)
        {
            try
            {
                // UTF-16 is used here and in DecodeFrom64, so the two stay symmetric. A null input
                // throws and is reported as null.
                var toEncodeAsBytes = Encoding.Unicode.GetBytes(toEncode);
                return Convert.ToBase64String(toEncodeAsBytes);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static string DecodeFrom64(string toDecode)
        {
            try
            {
                var encodedDataAsBytes = Convert.FromBase64String(toDecode);
                return Encoding.Unicode.GetString(encodedDataAsBytes);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }


    internal static class CipherUtility
    {
        /// <summary>
        /// The same password and salt always give the same key and IV, so equal plaintexts give
        /// equal ciphertexts. Decrypt depends on this to rebuild the transform.
        /// </summary>
        public static string Encrypt<T>(string value, string password, string salt)
            where T : SymmetricAlgorithm, new()
        {
            // The salt string is turned into bytes as UTF-16, so each character contributes two
            // bytes.
            DeriveBytes rgb = new Rfc2898DeriveBytes(password, Encoding.Unicode.GetBytes(salt));
            var algorithm = new T();

            // KeySize and BlockSize are in bits, and the shift by 3 converts them to bytes. With
            // AesManaged's defaults of 256 and 128 bits, the key is the first 32 derived bytes and
            // the IV is the next 16, in that order. Decrypt must request them in the same order.
            byte[] rgbKey = rgb.GetBytes(algorithm.KeySize >> 3);
            byte[] rgbIV = rgb.GetBytes(algorithm.BlockSize >> 3);
            ICryptoTransform transform = algorithm.CreateEncryptor(rgbKey, rgbIV);
            // The ciphertext is read from buffer only after the writer and CryptoStream are
            // disposed. Disposal flushes the final padded block, and MemoryStream.ToArray still
            // works after the stream is closed.
            using (MemoryStream buffer = new MemoryStream())
            {
                using (CryptoStream stream = new CryptoStream(buffer, transform, CryptoStreamMode.Write))
                {
                    using (StreamWriter writer = new StreamWriter(stream, Encoding.Unicode))
                    {
                        writer.Write(value);
                    }
                }
                return Convert.ToBase64String(buffer.ToArray());
            }
        }

        /// <summary>
        /// Must mirror Encrypt exactly: the same derivation, the same key-then-IV order and UTF-16
        /// text. Otherwise ReadToEnd throws a CryptographicException or returns garbage.
        /// </summary>
        public static string Decrypt<T>(string text, string password, string salt)
            where T : SymmetricAlgorithm, new()
        {
            DeriveBytes rgb = new Rfc2898DeriveBytes(password, Encoding.Unicode.GetBytes(salt));

            var algorithm = new T();
           
            byte[] rgbKey = rgb.GetBytes(algorithm.KeySize >> 3);
            byte[] rgbIV = rgb.GetBytes(algorithm.BlockSize >> 3);
            ICryptoTransform transform = algorithm.CreateDecryptor(rgbKey, rgbIV);
            using (MemoryStream buffer = new MemoryStream(Convert.FromBase64String(text)))
            {
                using (CryptoStream stream = new CryptoStream(buffer, transform, CryptoStreamMode.Read))
                {
                    using (StreamReader reader = new StreamReader(stream, Encoding.Unicode))
                    {
                        return reader.ReadToEnd();
                    }
                }
            }
        }
    }

    public static class ConnectionManager
    {
        /// <summary>
        /// This constant serves as both the access password compared by every guard and the input
        /// to key derivation. Changing it makes previously stored ciphertexts undecryptable.
        /// </summary>
        internal const string _MagicKeyPass = "<security-password>";
        internal const string _MagicKeyPassSalt = "<security-password-salt>";

        /// <summary>
        /// These fields are filled lazily and shared by all methods for the life of the process.
        /// Nothing here resets them, so configuration changes are not picked up after the first
        /// load.
        /// </summary>
        static string _selectedConnection = "";
        private static System.Configuration.ConnectionStringSettingsCollection _encryptConnectionStrings;
        private static System.Collections.Generic.Dictionary<string, string> _connectionStrings;
        private static int? _hashedSecurityPassword;

        /// <summary>
        /// نام کانکشن تنظیم شده و عبور حفاظتی را می گیرد
        /// </summary>
        /// <param name="connectionName">نام کانکشن</param>
        /// <param name="securityPassword">رمز محافظ</param>
        /// <returns>رشته کامل کانکشن</returns>
        public static string GetConnectionByName(string connectionName, string securityPassword = "")
        {
            // An empty password is replaced by the constant when the SecurityPassword setting in
            // config equals the constant's GetHashCode value. This lets callers omit the password
            // on a configured machine.
            if (string.IsNullOrEmpty(securityPassword) && HashedSecurityPassword != null && ConnectionManager._MagicKeyPass.GetHashCode() == HashedSecurityPassword)
                securityPassword = ConnectionManager._MagicKeyPass;

            if (string.IsNullOrEmpty(securityPassword) || ConnectionManager._MagicKeyPass != securityPassword)
                throw new SecurityException("عدم مجوز دسترسی به متد رمزگشایی");

            // The cache is built only on the first call, using that call's password, and later
            // calls reuse the decrypted values. A configured entry that cannot be parsed is still
            // cached, but under a fixed error text instead of its connection string.
            if (_connectionStrings == null)
            {
                GetConnectionStringsFromConfig();
                _connectionStrings = new System.Collections.Generic.Dictionary<string, string>();
                foreach (System.Configuration.ConnectionStringSettings cnstr in _encryptConnectionStrings)
                {
                    try
                    {
                        _connectionStrings.Add(cnstr.Name, DecryptBase64ConnectionString(_encryptConnectionStrings[cnstr.Name].ConnectionString, securityPassword));
                    }
                    catch
                    {
                        _connectionStrings.Add(cnstr.Name, "خطا در رمز گشایی کانکشن استرینگ");
                    }
                }
            }

            // The lookup ignores case via ToLower. If two cached names differ only by case, the
            // first one in key order is returned.
            var matchingNames = _connectionStrings.Keys.Where(key => key.ToLower() == connectionName.ToLower());
            if (!matchingNames.Any())
            {
                throw new SecurityException(" پیدا نشد " + connectionName + " کانکشن مورد نظر با نام");
            }

            return _connectionStrings[matchingNames.First()];
        }

        /// <summary>
        /// Runs its body only while _encryptConnectionStrings is null. _selectedConnection is
        /// therefore set once, by whichever caller triggers the first load.
        /// </summary>
        private static void GetConnectionStringsFromConfig()
        {
            if (_encryptConnectionStrings == null)
            {
                var configName = "VALBEZAGlobalConfig.exe.Config";
                // Looks for the global config file in the executing assembly's directory. When
                // that file exists, it replaces the application's own config for both the
                // connection strings and the SelectedConnection setting.
                var configPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\" + configName;
                
                if (File.Exists(configPath))
                {
                    var configFileMap = new System.Configuration.ExeConfigurationFileMap();
                    configFileMap.ExeConfigFilename = configPath;

                    var localConfig = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(configFileMap, System.Configuration.ConfigurationUserLevel.None);
                    _selectedConnection = localConfig.AppSettings.Settings["SelectedConnection"] == null
                        ? ""
                        : localConfig.AppSettings.Settings["SelectedConnection"].Value;

                    _encryptConnectionStrings = localConfig.ConnectionStrings.ConnectionStrings;
                }
                else
                {
                    _encryptConnectionStrings = System.Configuration.ConfigurationManager.ConnectionStrings;
                    _selectedConnection = System.Configuration.ConfigurationManager.AppSettings["SelectedConnection"] ?? "";
                }
            }
        }

        /// <summary>
        /// نام کانکشن  و عبور حفاظتی و مدل دیتابیس را می گیرد
        /// </summary>
        /// <param name="connectionName">نام کانکشن</param>
        /// <param name="securityPassword">رمز محافظ</param>
        /// <param name="entityframeworkModel">نام مدل دیتابیس</param>
        /// <returns>برای استفاده مدلهای دیتابیس Υ عکانکشن استرینگ وConnectionName رشته کامل کانکشن</returns>
        public static string GetConnectionByName(string connectionName, string securityPassword, string entityframeworkModel)
        {
            // The named connection string is decrypted first and then wrapped with the model's
            // metadata.
            var connstr = GetConnectionByName(connectionName, securityPassword);
            return GetConnectionEFByConnectionString(entityframeworkModel, connstr);

        }

        /// <summary>
        /// مدل ای اف و رشته اتصال به بانک را می گیرد
        /// </summary>
        /// <param name="entityframeworkModel">مدل دیتابیسی</param>
        /// <param name="connstr">کانکش استرینک به بانک</param>
        /// <returns>برای استفاده مدلهای دیتابیس Υ عکانکشن استرینگ و وConnectionName رشته کامل کانکشن</returns>
        public static string GetConnectionEFByConnectionString(string entityframeworkModel, string connstr)
        {
            System.Data.Entity.Core.EntityClient.EntityConnectionStringBuilder entityBuilder = new System.Data.Entity.Core.EntityClient.EntityConnectionStringBuilder();
            entityBuilder.Provider = "System.Data.SqlClient";
            entityBuilder.ProviderConnectionString = connstr + ";MultipleActiveResultSets=True";

            entityBuilder.Metadata =
                "res://*/" + entityframeworkModel + ".csdl|res://*/" + entityframeworkModel + ".ssdl|res://*/" + entityframeworkModel + ".msl";

            return entityBuilder.ToString();
        }

       

        /// <summary>
        /// Reached only when all three arguments are given. connstr must be in the encrypted
        /// format. A wrong password makes Cipher return null, so user id and password come out
        /// empty in the result.
        /// </summary>
        public static string GetConnectionEFByConnectionString(string entityframeworkModel, string connstr, string password = "")
        {
            var decryptConnStr = DecryptBase64ConnectionString(connstr, password);
                
            System.Data.Entity.Core.EntityClient.EntityConnectionStringBuilder entityBuilder = new System.Data.Entity.Core.EntityClient.EntityConnectionStringBuilder();
            entityBuilder.Provider = "System.Data.SqlClient";
            entityBuilder.ProviderConnectionString = decryptConnStr + ";MultipleActiveResultSets=True";

            entityBuilder.Metadata =
                "res://*/" + entityframeworkModel + ".csdl|res://*/" + entityframeworkModel + ".ssdl|res://*/" + entityframeworkModel + ".msl";

            return entityBuilder.ToString();
        }
        /// <summary>
        /// مدل ای اف و عبور امنیت و کانکشن پیشفرض را می گیرد
        /// </summary>
        /// <param name="securityPassword">عبور امنیت</param>
        /// <param name="entityframeworkModel">مدل دیتابیسی</param>
        /// <returns>برای استفاده مدلهای دیتابیس Υ عکانکشن استرینگ و وConnectionName رشته کامل کانکشن</returns>
        public static string GetDefaultConnection(string securityPassword, string entityframeworkModel)
        {
            GetConnectionStringsFromConfig();


            // Fails when SelectedConnection is missing, empty or whitespace in whichever config
            // was loaded.
            if (string.IsNullOrEmpty(_selectedConnection) || string.IsNullOrWhiteSpace(_selectedConnection))
                throw new System.Security.SecurityException("SelectedConnection Setting not found in Config file !");
            else
                return GetConnectionByName(_selectedConnection, securityPassword, entityframeworkModel);
        }
        /// <summary>
        /// کانکشن پیشفرض و عبور امنیت را می گیرد
        /// </summary>
        /// <param name="securityPassword">عبور امنیت</param>
        /// <returns>رشته اتصال پیشفرض</returns>
        public static string GetDefaultConnection(string securityPassword = "")
        {
            GetConnectionStringsFromConfig();


            if (string.IsNullOrEmpty(_selectedConnection) || string.IsNullOrWhiteSpace(_selectedConnection))
            {
                // GetCallingAssembly reports the assembly whose code called this method. Its name
                // and version go into the message so a missing setting can be traced to the
                // calling application.
                var name = System.Reflection.Assembly.GetCallingAssembly().GetName().Name + "\\ Version:" + System.Reflection.Assembly.GetCallingAssembly().GetName().Version;
                throw new System.Security.SecurityException(name + @"\ SelectedConnection Setting not found in Config file !");
            }
            else
                return GetConnectionByName(_selectedConnection, securityPassword);
        }
        
        /// <summary>
        ///  عبور امنیت را می گیرد VALBEZAAdmin کانکشن 
        /// </summary>
        /// <param name="securityPassword">عبور امنیت</param>
        /// <returns>رشته اتصال به بانک</returns>
        public static string GetVALBEZAAdminConnection(string securityPassword = "")
        {
            // Uses the same lookup as any other name, so the VALBEZAAdmin entry must exist in the
            // loaded config.
            return GetConnectionByName("VALBEZAAdmin", securityPassword);
        }

        /// <summary>
        /// رشته اتصال دیتابیس را رمزگشایی می کند
        /// </summary>
        /// <param name="connectionString">رشته اتصال</param>
        /// <param name="password">رمز رمزگشایی</param>
        /// <returns>رشته اتصال رمز گشایی شده</returns>
        public static string DecryptBase64ConnectionString(string connectionString, string password)
        {
            // Expects segments separated by ';', with the two non-credential parts first. Only
            // segments 0 and 1 are copied verbatim, and any other segment apart from user id and
            // password is dropped. For example, "data source=S;initial catalog=D;user
            // id=X;password=Y" becomes "data source=S;initial catalog=D;user id=<X
            // decrypted>;password=<Y decrypted>;".
            var sqlconnstr = connectionString.Split(';');
            var uid = GetUserId(sqlconnstr);

            var decryptedUID = Cipher.DecryptBase64(uid, password);

            var pass = GetPassword(sqlconnstr);

            var decryptedPASS = Cipher.DecryptBase64(pass, password);

            return string.Format("{0};{1};user id={2};password={3};",
                sqlconnstr[0], sqlconnstr[1], decryptedUID, decryptedPASS
                );
        }

        /// <summary>
        /// رشته اتصال دیتابیس را رمز گذاری می کند
        /// </summary>
        /// <param name="connectionString"> رشته اتصال دیتابیس</param>
        /// <param name="password">عبور رمزگذاری</param>
        /// <returns></returns>
        public static string EncryptBase64ConnectionString(string connectionString, string password)
        {
            // Produces the format that DecryptBase64ConnectionString reads back: the first two
            // segments unchanged, followed by doubly Base64-encoded credentials. A wrong password
            // makes both credentials null, which then appear as empty values.
            var sqlconnstr = connectionString.Split(';');

            var uid = GetUserId(sqlconnstr);

            var encryptedUID = Cipher.EncryptBase64(uid, password);
            var pass = GetPassword(sqlconnstr);

            var encryptedPASS = Cipher.EncryptBase64(pass, password);

            return string.Format("{0};{1};user id={2};password={3};",
                sqlconnstr[0], sqlconnstr[1], encryptedUID, encryptedPASS);
        }

        /// <summary>
        /// Returns the integer SecurityPassword setting and caches it after the first success. A
        /// missing or non-numeric setting yields null, and because null is not cached, the config
        /// is read again on the next access.
        /// </summary>
        public static int? HashedSecurityPassword
        {
            get
            {
                try
                {
                    if (_hashedSecurityPassword!=null)
                       return _hashedSecurityPassword;

                    var configName = "VALBEZAGlobalConfig.exe.Config";
                    var configPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\" + configName;
                    
                    if (File.Exists(configPath))
                    {
                        var configFileMap = new System.Configuration.ExeConfigurationFileMap();
                        configFileMap.ExeConfigFilename = configPath;

                        var localConfig = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(configFileMap, System.Configuration.ConfigurationUserLevel.None);

                        // A missing SecurityPassword key in the global file makes the Settings
                        // lookup null, which throws and ends in the catch. An empty value makes
                        // Convert.ToInt32 throw a FormatException.
                        _hashedSecurityPassword = Convert.ToInt32(localConfig.AppSettings.Settings["SecurityPassword"].Value ?? "");

                        // In this branch only, reading the password also preloads the connection
                        // strings and selected connection from the same file.
                        GetConnectionStringsFromConfig();
                    }
                    else
                    {
                        _hashedSecurityPassword = Convert.ToInt32(
                            System.Configuration.ConfigurationManager.AppSettings["SecurityPassword"] ?? "");
                    }
                    return _hashedSecurityPassword; 
                }
                catch (Exception )
                {
                    return null;
                }
            }
        } 

        private static string GetPassword(string[] cnstr)
        {
            // Takes the first segment whose lowercase text contains "password". If none exists,
            // pass is null and the Split throws, which GetConnectionByName turns into its cached
            // error text.
            var pass = cnstr.Where(s => s.ToLower().Contains("password")).FirstOrDefault();
            // Splitting into at most two parts keeps any '=' after the first one in the value.
            // This matters because Base64 values often end in '=' padding.
            var passarr = pass.Split(new char[] { '=' }, 2);
            return passarr[1];
        }

        private static string GetUserId(string[] cnstr)
        {
            // Matches "user id" with a space only, so a segment spelled "uid" or "userid" is not
            // found and the Split below throws.
            var uid = cnstr.Where(s => s.ToLower().Contains("user id")).FirstOrDefault();
            var uidarr = uid.Split(new char[] { '=' }, 2);
            return uidarr[1];
        }
    }
}
