/*
 * Checks that settings survive a SaveConfig and LoadConfig round trip, that an empty store yields
 * the defaults, and that saving a fresh LoginInfo resets stored strings. xUnit creates a new
 * instance for each test, so the constructor's delete runs before every one.
 */
using System;
using System.IO;
using Atp.Net;
using FtpSamples;
using Xunit;

namespace FtpSynchronization.Tests
{
    public class LoginInfoTests
    {
        //
        // Each test starts with no settings file.
        //
        public LoginInfoTests()
        {
            // This is the path Util keeps the settings in; File.Delete does nothing when the file
            // is absent.
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Settings.xml"));
        }

        [Fact]
        public void SaveConfigStoresEverySettingForLoadConfig()
        {
            // The values are chosen unlike the defaults in the next test, e.g. FtpPort 2121
            // against 21, so a pass shows each was read back rather than defaulted.
            LoginInfo li = new LoginInfo();
            // Markup characters and both quote kinds must come back unchanged, which needs
            // escaping on save and unescaping on load.
            li.FtpServer = "ftp host <a & b=\"c\" 'd'>";
            li.FtpPort = 2121;
            li.UserName = "user";
            // Leading and trailing spaces must survive too.
            li.Password = " p&ss<w>rd= ";
            li.RemoteDir = "/pub";
            li.LocalDir = "/tmp/sync";
            li.PasvMode = false;
            li.Utf8Encoding = true;
            li.ProxyServer = "proxy";
            li.ProxyPort = 3128;
            li.ProxyUser = "puser";
            li.ProxyPassword = "ppass";
            li.ProxyDomain = "domain";
            // Enums are set by casting numbers, and the asserts compare the same casts.
            li.ProxyType = (FtpProxyType)2;
            li.ProxyMethod = (FtpProxyHttpConnectAuthMethod)1;
            li.Certificate = "cert.pfx";
            li.SecurityMode = (SecurityMode)2;
            li.Tls = false;
            li.Ssl = false;
            li.Suites = 7;
            li.ClearCommandChannel = true;
            li.SearchPattern = "*.txt";
            li.SyncLocal = false;
            li.FileComparisonMethod = 3;
            li.CheckForResumability = true;
            li.SaveConfig();

            LoginInfo loaded = LoginInfo.LoadConfig();

            Assert.Equal("ftp host <a & b=\"c\" 'd'>", loaded.FtpServer);
            Assert.Equal(2121, loaded.FtpPort);
            Assert.Equal("user", loaded.UserName);
            Assert.Equal(" p&ss<w>rd= ", loaded.Password);
            Assert.Equal("/pub", loaded.RemoteDir);
            Assert.Equal("/tmp/sync", loaded.LocalDir);
            Assert.False(loaded.PasvMode);
            Assert.True(loaded.Utf8Encoding);
            Assert.Equal("proxy", loaded.ProxyServer);
            Assert.Equal(3128, loaded.ProxyPort);
            Assert.Equal("puser", loaded.ProxyUser);
            Assert.Equal("ppass", loaded.ProxyPassword);
            Assert.Equal("domain", loaded.ProxyDomain);
            Assert.Equal((FtpProxyType)2, loaded.ProxyType);
            Assert.Equal((FtpProxyHttpConnectAuthMethod)1, loaded.ProxyMethod);
            Assert.Equal("cert.pfx", loaded.Certificate);
            Assert.Equal((SecurityMode)2, loaded.SecurityMode);
            Assert.False(loaded.Tls);
            Assert.False(loaded.Ssl);
            Assert.Equal(7, loaded.Suites);
            Assert.True(loaded.ClearCommandChannel);
            Assert.Equal("*.txt", loaded.SearchPattern);
            Assert.False(loaded.SyncLocal);
            Assert.Equal(3, loaded.FileComparisonMethod);
            Assert.True(loaded.CheckForResumability);
        }

        [Fact]
        public void LoadConfigWithNothingSavedGivesTheDefaults()
        {
            // With the file deleted, each property comes back as its default; LocalDir's is the
            // program's base folder.
            LoginInfo loaded = LoginInfo.LoadConfig();

            Assert.Equal("", loaded.FtpServer);
            Assert.Equal(21, loaded.FtpPort);
            Assert.Equal("", loaded.UserName);
            Assert.Equal("", loaded.Password);
            Assert.Equal("/", loaded.RemoteDir);
            Assert.Equal(AppDomain.CurrentDomain.BaseDirectory, loaded.LocalDir);
            Assert.True(loaded.PasvMode);
            Assert.False(loaded.Utf8Encoding);
            Assert.Equal("", loaded.ProxyServer);
            Assert.Equal(1080, loaded.ProxyPort);
            Assert.Equal("", loaded.ProxyUser);
            Assert.Equal("", loaded.ProxyPassword);
            Assert.Equal("", loaded.ProxyDomain);
            // Enum defaults are the value 0, which names no member of these enums.
            Assert.Equal((FtpProxyType)0, loaded.ProxyType);
            Assert.Equal((FtpProxyHttpConnectAuthMethod)0, loaded.ProxyMethod);
            Assert.Equal("", loaded.Certificate);
            Assert.Equal((SecurityMode)0, loaded.SecurityMode);
            Assert.True(loaded.Tls);
            Assert.True(loaded.Ssl);
            Assert.Equal(0, loaded.Suites);
            Assert.False(loaded.ClearCommandChannel);
            Assert.Equal("*.*", loaded.SearchPattern);
            Assert.True(loaded.SyncLocal);
            Assert.Equal(1, loaded.FileComparisonMethod);
            Assert.False(loaded.CheckForResumability);
        }

        [Fact]
        public void NullStringsSaveAndReadBackAsTheirDefaults()
        {
            // Storing a non-default RemoteDir first lets the check fail if the second save left it
            // in place.
            LoginInfo li = new LoginInfo();
            li.RemoteDir = "/pub";
            li.SaveConfig();

            // Saving a fresh LoginInfo clears its string settings, as Util removes a setting saved
            // as null, so they read back as defaults.
            new LoginInfo().SaveConfig();
            LoginInfo loaded = LoginInfo.LoadConfig();

            Assert.Equal("/", loaded.RemoteDir);
            Assert.Equal("*.*", loaded.SearchPattern);
            // An int is never null, so the fresh object's 0 is expected back instead of the
            // default 21.
            Assert.Equal(0, loaded.FtpPort);
        }
    }
}
