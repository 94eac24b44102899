/*
 * Socket server whose sessions are ReceiveSession objects and whose incoming bytes ReceiveFilter
 * frames into BinaryRequestInfo requests.
 */
using WXJ.SocketFramework.SocketBase;
using WXJ.SocketFramework.SocketBase.Protocol;

namespace BELROVEL.GateWayServer
{
    public class ReceiveServer : AppServer<ReceiveSession, BinaryRequestInfo>
    {
        public ReceiveServer()
            : base(new DefaultReceiveFilterFactory<ReceiveFilter, BinaryRequestInfo>())
        {
        }
    }
}
