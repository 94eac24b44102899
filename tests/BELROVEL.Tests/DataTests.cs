using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;

namespace BELROVEL.Tests
{
    /// <summary>
    /// One server is shared by all tests in the class. Tests that need other config start their own
    /// TrackerServer.
    /// </summary>
    public class DataTests : IClassFixture<DataTests.Server>
    {
        public class Server : TrackerServer
        {
        }

        private readonly Server server;

        public DataTests(Server server)
        {
            this.server = server;
        }

        /// <summary>
        /// A $$ packet, its fields where the plug-in of that model reads them
        /// </summary>
        internal static string DollarPacket(string model, string imei)
        {
            // Coordinates are ddmm.mmmm: 2232.1234 is 22 + 32.1234/60 = 22.53539, and 11356.1234
            // is 113 + 56.1234/60 = 113.93539.
            string head = "$$A0" + imei + "|AA,123519.000,A,2232.1234,N,11356.1234,E,10.5,90,101226,,|1.2|0.9|0.8|000000001|20261210123519|";
            string tail = "1380360388|00001234|1A2B3C4D|250|1000|05";
            // AVL02Custom carries two extra fields before the tail, and VN06 a fourteenth field
            // after it.
            if (model == "AVL02Custom")
                return head + "x|y|" + tail + "\r\n";
            if (model == "VN06")
                return head + tail + "|C\r\n";
            return head + tail + "\r\n";
        }

        /// <summary>
        /// The same "250" field is expected as 25 for the AVL02 models and as 250 for VN06.
        /// </summary>
        [Theory]
        [InlineData("AVL02", 25)]
        [InlineData("AVL02Custom", 25)]
        [InlineData("VN06", 250)]
        public void DollarDataOfEachModelIsStored(string model, int temperature)
        {
            string imei = TrackerServer.Imei(model);
            using (Tracker tracker = server.Connect())
                tracker.Send(Encoding.ASCII.GetBytes(DollarPacket(model, imei)));

            // Columns are joined with || so one WaitFor compares the whole row; coordinates are
            // rounded to 5 places.
            string row = (string)server.WaitFor("SELECT IMEI || ' ' || GStatus || ' ' || round(Lat, 5) || ' ' || round(Lng, 5) || ' ' || Speed || ' ' || VBV || ' ' || ADB || ' ' || LACCI || ' ' || Temperature || ' ' || TrackerTime FROM TraceData WHERE IMEI = '" + imei + "'");
            Assert.Equal(imei + " A 22.53539 113.93539 10.5 380 1234 1A2B3C4D " + temperature + " 2026-12-10 12:35:19", row);
            // 19 characters are "$$A0" plus the 15-digit IMEI.
            Assert.Equal("$$A0" + imei, server.WaitFor("SELECT substr(Message, 1, 19) FROM Original WHERE IMEI = '" + imei + "'"));
        }

        [Fact]
        public void OriginalIsNotStoredWhenIsOriginalIsZero()
        {
            // A separate server with isoriginal set to "0", so the shared fixture keeps its
            // config.
            using (var other = new TrackerServer(config => config.Descendants("add").Single(a => (string)a.Attribute("key") == "isoriginal").SetAttributeValue("value", "0")))
            {
                string imei = TrackerServer.Imei("AVL02");
                using (Tracker tracker = other.Connect())
                    tracker.Send(Encoding.ASCII.GetBytes(DollarPacket("AVL02", imei)));

                // Original is counted only once the TraceData row exists, so zero is not read
                // before the packet is handled.
                Assert.Equal(0L, other.WaitFor("SELECT (SELECT count(*) FROM Original) FROM TraceData WHERE IMEI = '" + imei + "'"));
            }
        }

        [Fact]
        public void MissingConnectionStringIsLoggedAsSuch()
        {
            using (var other = new TrackerServer(config => config.Descendants("connectionStrings").Single().RemoveNodes()))
            {
                using (Tracker tracker = other.Connect())
                    tracker.Send(Encoding.ASCII.GetBytes(DollarPacket("AVL02", TrackerServer.Imei("AVL02"))));

                string log = Path.Combine(other.Folder, "logs", "BELROVEL.SocketService.log");
                // Polls the log for up to 50 × 100 ms = 5 s.
                for (int i = 0; i < 50 && !(File.Exists(log) && File.ReadAllText(log).Contains("The default connection string does not exist or is empty")); i++)
                    Thread.Sleep(100);
                Assert.Contains("The default connection string does not exist or is empty", File.ReadAllText(log));
            }
        }

        [Fact]
        public void UnknownImeiIsRefusedAndClosed()
        {
            using (Tracker tracker = server.Connect())
            {
                // An IMEI not issued by TrackerServer.Imei is unknown to the server.
                Assert.Equal("$$ NO IMEI", tracker.Ask(DollarPacket("AVL02", "999999999999999"), "$$ NO IMEI"));
                Assert.True(tracker.IsClosed());
            }
        }

        [Fact]
        public void DollarTSchoolbusAndTagDataAreStored()
        {
            string imei = TrackerServer.Imei("AVL09");
            // The expected tag "A1B2C3D4,01020304" is the eight bytes after the last comma,
            // written in hex.
            byte[] packet = Encoding.ASCII.GetBytes("$T\0<" + imei + ",20261210123519,22321234N113561234E,\u0002,")
                .Concat(new byte[] { 0xA1, 0xB2, 0xC3, 0xD4, 0x01, 0x02, 0x03, 0x04, 0x0D, 0x0A }).ToArray();
            using (Tracker tracker = server.Connect())
                tracker.Send(packet);

            Assert.Equal(imei + " 22.53539 113.93539 2026-12-10 12:35:19 A1B2C3D4,01020304",
                server.WaitFor("SELECT IMEI || ' ' || round(Lat, 5) || ' ' || round(Lng, 5) || ' ' || RTC || ' ' || Tag FROM schoolbus_normal"));
            Assert.Equal(imei + " 22.53539 113.93539 2026-12-10 12:35:19 A1B2C3D4,01020304",
                server.WaitFor("SELECT imei || ' ' || round(lat, 5) || ' ' || round(lng, 5) || ' ' || RTC || ' ' || tagid FROM tagdata"));
        }

        [Fact]
        public void UpgradeStatusIsRecordedOnTheDevice()
        {
            string imei = TrackerServer.Imei("AVL02");
            using (Tracker tracker = server.Connect())
            {
                // IsExec becomes 1 after the version reply and 5 after the upgrade reply.
                tracker.Ask("@VTD,1.0," + imei + "#", "@VER,2.0,2#");
                Assert.NotNull(server.WaitFor("SELECT IsExec FROM OrderExec WHERE IMEI = '" + imei + "' AND IsExec = 1"));
                tracker.Ask("@SAP,1," + imei + "#", "@UPP,1,2#");
                Assert.NotNull(server.WaitFor("SELECT IsExec FROM OrderExec WHERE IMEI = '" + imei + "' AND IsExec = 5"));
            }
        }
    }
}
