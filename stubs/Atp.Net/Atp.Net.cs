//
// Stand-in for the Atp.Net FTP component, which can't be had here.
// It declares only the types that LoginInfo uses; LoginInfo casts them to and from int.
//
namespace Atp.Net
{
    public enum FtpProxyType
    {
    }

    public enum FtpProxyHttpConnectAuthMethod
    {
    }

    public enum SecurityMode
    {
    }
}
