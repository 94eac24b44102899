using System.Text;
using System.Threading;
using Xunit;

namespace BELROVEL.Tests
{
    public class OtaTests : IClassFixture<OtaTests.Server>
    {
        public class Server : TrackerServer
        {
        }

        private static readonly string Device = TrackerServer.Imei("AVL02");

        private readonly Server server;

        public OtaTests(Server server)
        {
            this.server = server;
        }

        [Fact]
        public void VtdAnswersTheFirmwareVersionOrKeepsIt()
        {
            using (Tracker tracker = server.Connect())
            {
                Assert.Equal("@VER,2.0,2#", tracker.Ask("@VTD,1.0," + Device + "#", "@VER,2.0,2#"));
                Assert.Equal("@KPT#", tracker.Ask("@VTD,2.0," + Device + "#", "@KPT#"));
            }
        }

        [Fact]
        public void ReqSendsTheFirmwareItem()
        {
            using (Tracker tracker = server.Connect())
            {
                tracker.Ask("@VTD,1.0," + Device + "#", "@VER,2.0,2#");
                Assert.Equal("@001\0\u0004ABCD", tracker.Ask("@REQ,1,001#", "@001\0\u0004ABCD"));
                Assert.Equal("@002\0\u0001E", tracker.Ask("@REQ,1,002#", "@002\0\u0001E"));
            }
        }

        [Fact]
        public void VeeAnswersTheConfigurationVersionOrKeepsIt()
        {
            using (Tracker tracker = server.Connect())
            {
                tracker.Ask("@VTD,1.0," + Device + "#", "@VER,2.0,2#");
                Assert.Equal("@VEP,3.1,2#", tracker.Ask("@VEE,1.0," + Device + "#", "@VEP,3.1,2#"));
                Assert.Equal("@KPT#", tracker.Ask("@VEE,3.1," + Device + "#", "@KPT#"));
            }
        }

        [Fact]
        public void RepSendsTheConfigurationItem()
        {
            using (Tracker tracker = server.Connect())
            {
                tracker.Ask("@VTD,1.0," + Device + "#", "@VER,2.0,2#");
                Assert.Equal("@001\0\u0004abcd", tracker.Ask("@REP,1,001#", "@001\0\u0004abcd"));
            }
        }

        [Fact]
        public void SavAnswersUpgradeWhenIsUpgIsOne()
        {
            using (Tracker tracker = server.Connect())
                Assert.Equal("@UPG,2,1#", tracker.Ask("@SAV,1," + Device + "#", "@UPG,2,1#"));
        }

        [Fact]
        public void EveryRequestOfTheStreamIsAnsweredOnce()
        {
            string report = DataTests.DollarPacket("AVL02", Device);
            using (Tracker tracker = server.Connect())
            {
                // a report in two reads, the request after it in the second
                tracker.Send(Encoding.ASCII.GetBytes(report.Substring(0, 40)));
                Thread.Sleep(500);
                Assert.Equal("@UPP,1,2#", tracker.Ask(report.Substring(40) + "@SAP,1," + Device + "#", "@UPP,1,2#"));

                // the tail of a report whose start was lost, then two requests, in one read
                Assert.Equal("@UPP,1,2#@VER,2.0,2#", tracker.Ask(report.Substring(report.Length - 44) + "@SAP,1," + Device + "#@VTD,1.0," + Device + "#", "@UPP,1,2#@VER,2.0,2#"));
                Assert.Equal("@KPT#", tracker.Ask("@VTD,2.0," + Device + "#", "@KPT#"));
            }
        }

        [Fact]
        public void SapConfirmsTheUpgrade()
        {
            using (Tracker tracker = server.Connect())
                Assert.Equal("@UPP,1,2#", tracker.Ask("@SAP,1," + Device + "#", "@UPP,1,2#"));
        }
    }
}
