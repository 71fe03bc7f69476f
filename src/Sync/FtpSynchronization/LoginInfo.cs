/*
 * Holds the FTP connection, proxy, security and sync-tool settings as plain read/write properties
 * and persists them through Util. SaveConfig writes each setting under a fixed string key, and the
 * static LoadConfig builds a new instance by reading the same keys back, substituting a default
 * for any key that has no stored value. The key strings must match between the two methods or a
 * saved setting is silently replaced by its default. Booleans are read back by comparing their
 * text with "True", and enums are stored as their integer values.
 */
using System;
using System.Text;
using Atp.Net;

namespace FtpSamples
{
    /// <summary>
    /// Every property only passes through to its backing field, with no validation, so callers can
    /// assign any value, including null strings and out-of-range numbers.
    /// </summary>
    public class LoginInfo
    {
        string _server;
        int _port;
        string _username;
        string _password;
        string _remoteDir;
        string _localDir;
        bool _pasvMode;
        bool _utf8Encoding;
        string _searchPattern;
        bool _syncLocal;
        /// <summary>
        /// Kept as a raw int rather than an enum, so this class does not know which values are
        /// meaningful.
        /// </summary>
        int _fileComparisonMethod;
        /// <summary>
        /// Backs CheckForResumability, whose persisted key is "SyncResumability" rather than the
        /// property name.
        /// </summary>
        bool _syncResumability;
        string _proxyServer;
        int _proxyPort;
        string _proxyUser;
        string _proxyPassword;
        string _proxyDomain;
        FtpProxyType _proxyType;
        FtpProxyHttpConnectAuthMethod _proxyMethod;
        SecurityMode _securityMode;
        bool _tls;
        bool _ssl;
        int _suites;
        string _certificate;
        /// <summary>
        /// Backs ClearCommandChannel and is persisted under the key "CCC".
        /// </summary>
        bool _ccc;

        //
        // FTP properties
        //
        public string FtpServer
        {
            get
            {
                return _server;
            }
            set
            {
                _server = value;
            }
        }

        public int FtpPort
        {
            get
            {
                return _port;
            }
            set
            {
                _port = value;
            }
        }

        public string UserName
        {
            get
            {
                return _username;
            }
            set
            {
                _username = value;
            }
        }

        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
            }
        }

        public string RemoteDir
        {
            get
            {
                return _remoteDir;
            }
            set
            {
                _remoteDir = value;
            }
        }

        public string LocalDir
        {
            get
            {
                return _localDir;
            }
            set
            {
                _localDir = value;
            }
        }

        public bool PasvMode
        {
            get
            {
                return _pasvMode;
            }
            set
            {
                _pasvMode = value;
            }
        }

        /// <summary>
        /// Saved under the key "Encoding", not "Utf8Encoding".
        /// </summary>
        public bool Utf8Encoding
        {
            get
            {
                return _utf8Encoding;
            }
            set
            {
                _utf8Encoding = value;
            }
        }

        //
        // Sync Tool settings
        //
        public string SearchPattern
        {
            get
            {
                return _searchPattern;
            }
            set
            {
                _searchPattern = value;
            }
        }
        
        //
        // IF we shall synchronize the local folder(s) and the file(s) in them.
        //
        public bool SyncLocal
        {
            get
            {
                return _syncLocal;
            }
            set
            {
                _syncLocal = value;
            }
        }

        /// <summary>
        /// LoadConfig supplies 1 when nothing is stored.
        /// </summary>
        public int FileComparisonMethod
        {
            get
            {
                return _fileComparisonMethod;
            }
            set
            {
                _fileComparisonMethod = value;
            }
        }

        /// <summary>
        /// Flag persisted as "SyncResumability"; renaming that key would reset saved values to
        /// false.
        /// </summary>
        public bool CheckForResumability
        {
            get
            {
                return _syncResumability;
            }
            set
            {
                _syncResumability = value;
            }
        }

        //
        // Proxy
        //

        public string ProxyServer
        {
            get
            {
                return _proxyServer;
            }
            set
            {
                _proxyServer = value;
            }
        }

        public int ProxyPort
        {
            get
            {
                return _proxyPort;
            }
            set
            {
                _proxyPort = value;
            }
        }

        public string ProxyUser
        {
            get
            {
                return _proxyUser;
            }
            set
            {
                _proxyUser = value;
            }
        }

        public string ProxyPassword
        {
            get
            {
                return _proxyPassword;
            }
            set
            {
                _proxyPassword = value;
            }
        }

        public string ProxyDomain
        {
            get
            {
                return _proxyDomain;
            }
            set
            {
                _proxyDomain = value;
            }
        }

        public FtpProxyType ProxyType
        {
            get
            {
                return _proxyType;
            }
            set
            {
                _proxyType = value;
            }
        }

        public FtpProxyHttpConnectAuthMethod ProxyMethod
        {
            get
            {
                return _proxyMethod;
            }
            set
            {
                _proxyMethod = value;
            }
        }

        //
        // Security
        //
        public SecurityMode SecurityMode
        {
            get
            {
                return _securityMode;
            }
            set
            {
                _securityMode = value;
            }
        }

        /// <summary>
        /// Tls and Ssl are independent flags that both default to true when loaded, alongside the
        /// SecurityMode enum.
        /// </summary>
        public bool Tls
        {
            get
            {
                return _tls;
            }
            set
            {
                _tls = value;
            }
        }

        public bool Ssl
        {
            get
            {
                return _ssl;
            }
            set
            {
                _ssl = value;
            }
        }

        /// <summary>
        /// Stored and loaded as a plain int with a default of 0.
        /// </summary>
        public int Suites
        {
            get
            {
                return _suites;
            }
            set
            {
                _suites = value;
            }
        }

        public string Certificate
        {
            get
            {
                return _certificate;
            }
            set
            {
                _certificate = value;
            }
        }

        /// <summary>
        /// Persisted under "CCC" and defaults to false.
        /// </summary>
        public bool ClearCommandChannel
        {
            get
            {
                return _ccc;
            }
            set
            {
                _ccc = value;
            }
        }

        /// <summary>
        /// Writes every property to the store, one key per setting. Several keys differ from the
        /// property names ("PASVMode", "Encoding", "Security", "TLS", "SSL", "CCC"), and LoadConfig
        /// must use the identical strings.
        /// </summary>
        public void SaveConfig()
        {
            Util.SaveProperty("FtpServer", FtpServer);
            Util.SaveProperty("FtpPort", FtpPort);
            Util.SaveProperty("UserName", UserName);
            Util.SaveProperty("Password", Password);
            Util.SaveProperty("RemoteDir", RemoteDir);
            Util.SaveProperty("LocalDir", LocalDir);
            // The bool is stored as-is, and LoadConfig recovers it by comparing its string form
            // with "True".
            Util.SaveProperty("PASVMode", PasvMode);
            Util.SaveProperty("Encoding", Utf8Encoding);

            //
            // Proxy
            //
            Util.SaveProperty("ProxyServer", ProxyServer);
            Util.SaveProperty("ProxyPort", ProxyPort);
            Util.SaveProperty("ProxyUser", ProxyUser);
            Util.SaveProperty("ProxyPassword", ProxyPassword);
            Util.SaveProperty("ProxyDomain", ProxyDomain);
            // Enums are saved as ints so that LoadConfig can read them with GetIntProperty and
            // cast them back, which ties saved settings to the enum's numeric values.
            Util.SaveProperty("ProxyType", (int)ProxyType);
            Util.SaveProperty("ProxyMethod", (int)ProxyMethod);

            Util.SaveProperty("Certificate", Certificate);

            //
            // Security
            //
            Util.SaveProperty("Security", (int)SecurityMode);
            Util.SaveProperty("TLS", Tls);
            Util.SaveProperty("SSL", Ssl);
            Util.SaveProperty("Suites", Suites);
            Util.SaveProperty("CCC", ClearCommandChannel);
            
            //
            // Sync Tool
            //
            Util.SaveProperty("SearchPattern", _searchPattern);
            // These lines read the backing fields directly; they hold the same values as the
            // properties because the accessors do nothing else.
            Util.SaveProperty("SyncLocal", _syncLocal);
            Util.SaveProperty("FileComparisonMethod", _fileComparisonMethod);
            Util.SaveProperty("SyncResumability", _syncResumability);
        }

        /// <summary>
        /// Returns a fresh instance on every call, so later edits affect only that instance until
        /// SaveConfig is called on it.
        /// </summary>
        public static LoginInfo LoadConfig()
        {
            LoginInfo li = new LoginInfo();
            // The explicit cast requires the stored value to be a string or null, because casting
            // any other object type to string throws InvalidCastException.
            li.FtpServer = (string)Util.GetProperty("FtpServer", "");
            // Falls back to 21, the standard FTP control port.
            li.FtpPort = Util.GetIntProperty("FtpPort", 21);
            li.UserName = (string)Util.GetProperty("UserName", "");
            li.Password = (string)Util.GetProperty("Password", "");
            li.RemoteDir = (string)Util.GetProperty("RemoteDir", "/");
            // When no local directory is stored, the directory the application runs from is used.
            li.LocalDir = (string)Util.GetProperty("LocalDir", AppDomain.CurrentDomain.BaseDirectory);
            // bool.ToString() yields "True" or "False", so a saved true round-trips. Any other
            // text, for example "true" in lower case, reads as false.
            li.PasvMode = (Util.GetProperty("PASVMode", "True").ToString() == "True") ? true : false;
            // Unlike the neighbouring flags, this casts to string instead of calling ToString(),
            // so it depends on the stored value being a string.
            li.Utf8Encoding = ((string)Util.GetProperty("Encoding", "False") == "True") ? true : false;

            //
            // Proxy
            //
            li.ProxyServer = (string)Util.GetProperty("ProxyServer", "");
            // Defaults to 1080 when no proxy port is stored.
            li.ProxyPort = Util.GetIntProperty("ProxyPort", 1080);
            li.ProxyUser = (string)Util.GetProperty("ProxyUser", "");
            li.ProxyPassword = (string)Util.GetProperty("ProxyPassword", "");
            li.ProxyDomain = (string)Util.GetProperty("ProxyDomain", "");
            // When nothing is stored, the enum value with number 0 is chosen. No range check is
            // made, so an unknown stored int becomes an undefined enum value.
            li.ProxyType = (FtpProxyType)Util.GetIntProperty("ProxyType", 0);
            li.ProxyMethod = (FtpProxyHttpConnectAuthMethod)Util.GetIntProperty("ProxyMethod", 0);
            li.Certificate = (string)Util.GetProperty("Certificate", "");
            li.SecurityMode = (SecurityMode)Util.GetIntProperty("Security", 0);
            // Both Tls and Ssl default to true when no value is stored, for example on first run.
            li.Tls = (Util.GetProperty("TLS", "True").ToString() == "True") ? true : false;
            li.Ssl = (Util.GetProperty("SSL", "True").ToString() == "True") ? true : false;
            li.Suites = Util.GetIntProperty("Suites", 0);
            // Defaults to false, so the command channel is not cleared unless it was saved as
            // true.
            li.ClearCommandChannel = (Util.GetProperty("CCC", "False").ToString() == "True") ? true : false;

            //
            // Sync Tool
            //
            li.SearchPattern = (string)Util.GetProperty("SearchPattern", "*.*");
            li.SyncLocal = (Util.GetProperty("SyncLocal", "True").ToString() == "True") ? true : false;
            li.FileComparisonMethod = Util.GetIntProperty("FileComparisonMethod", 1);
            // Convert.ToString turns a null value into an empty string rather than throwing, which
            // then compares unequal to "True" and gives false.
            li.CheckForResumability = (Convert.ToString(Util.GetProperty("SyncResumability", "False")) == "True") ? true : false;

            // Properties without a stored key keep the defaults assigned above.
            return li;
        }
    }
}
