using System.Net;
using System.Text;
using System.Threading;
using Xunit;

namespace BELROVEL.Tests
{
    public class DownTests : IClassFixture<DownTests.Server>
    {
        public class Server : TrackerServer
        {
        }

        private readonly Server server;

        public DownTests(Server server)
        {
            this.server = server;
        }

        /// <summary>
        /// A SOAP 1.1 call of an IDown operation; the reply's envelope
        /// </summary>
        private string Call(string operation, string parameters)
        {
            using (var client = new WebClient())
            {
                client.Headers["Content-Type"] = "text/xml; charset=utf-8";
                client.Headers["SOAPAction"] = "\"http://tempuri.org/IDown/" + operation + "\"";
                return client.UploadString(server.ServiceAddress, "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><"
                    + operation + " xmlns=\"http://tempuri.org/\">" + parameters + "</" + operation + "></s:Body></s:Envelope>");
            }
        }

        [Fact]
        public void QueuedCommandArrivesAfterTheNextPacket()
        {
            string imei = TrackerServer.Imei("VN06");
            // parm is a data-contract dictionary of IMEI to command, sent as
            // KeyValueOfstringstring items.
            string reply = Call("DownCommand", "<parm xmlns:a=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\"><a:KeyValueOfstringstring><a:Key>"
                + imei + "</a:Key><a:Value>@CMD,1#</a:Value></a:KeyValueOfstringstring></parm>");
            Assert.Contains("@CMD,1#", reply);

            // The queued command reaches the tracker only as the answer to its next packet.
            // Afterwards it is marked IsExec 5 and leaves the queue.
            using (Tracker tracker = server.Connect())
                Assert.Equal("@CMD,1#", tracker.Ask(DataTests.DollarPacket("VN06", imei), "@CMD,1#"));
            Assert.NotNull(server.WaitFor("SELECT IsExec FROM OrderExec WHERE IMEI = '" + imei + "' AND IsExec = 5"));
            Assert.DoesNotContain(imei, Call("DownCommand", "<parm/>"));
        }

        [Fact]
        public void OnlineListHoldsTheTrackerUntilItDisconnects()
        {
            string imei = TrackerServer.Imei("AVL02Custom");
            using (Tracker tracker = server.Connect())
            {
                tracker.Send(Encoding.ASCII.GetBytes(DataTests.DollarPacket("AVL02Custom", imei)));
                server.WaitFor("SELECT TID FROM TraceData WHERE IMEI = '" + imei + "'");
                // Followed by "</" so a whole element value matches, not a prefix.
                Assert.Contains(imei + "</", Call("GetOnLineIMEI", ""));
            }
            string online = Call("GetOnLineIMEI", "");
            // Removal happens when the session closes, after the client disposes, so this polls
            // for up to 5 s.
            for (int i = 0; i < 50 && online.Contains(imei); i++, Thread.Sleep(100))
                online = Call("GetOnLineIMEI", "");
            Assert.DoesNotContain(imei, online);
        }
    }
}
