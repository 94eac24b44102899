/*
 * Hosts GPSSession connections, and the default receive filter factory frames their incoming bytes
 * with GPSRequestFilter.
 */
using WXJ.SocketFramework.SocketBase;
using WXJ.SocketFramework.SocketBase.Protocol;
using log4net;

namespace BELROVEL.GPSSocketServer
{
    public class GPSServer : AppServer<GPSSession, BinaryRequestInfo>
    {

        public GPSServer()
            : base(new DefaultReceiveFilterFactory<GPSRequestFilter, BinaryRequestInfo>())
        {


        }
    }
}
