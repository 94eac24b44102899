using System;
using System.Linq;
using System.Text;
using Xunit;

namespace BELROVEL.Tests
{
    public class GateWayTests : IClassFixture<GateWayTests.Server>
    {
        public class Server : TrackerServer
        {
        }

        private const string Welcome = "Welcome to BELROVEL Gateway Server";

        private readonly Server server;

        public GateWayTests(Server server)
        {
            this.server = server;
        }

        /// <summary>
        /// [start 2][length 2][key 2][data][CRC 2 of key and data][end 2], the length counting all but its first 6 bytes
        /// </summary>
        private static byte[] Frame(string key, string data, bool goodCrc)
        {
            byte[] checkedPart = Encoding.ASCII.GetBytes(key + data);
            // XOR 1 flips the lowest bit to make a CRC that fails.
            int crc = Convert.ToInt32(ToolTests.Crc(checkedPart), 16) ^ (goodCrc ? 0 : 1);
            // The length byte counts key, data and CRC: "AB"+"DATA" is 6 + 2 = 8, the 14-byte
            // frame less 6. The high byte is 0, so only frames up to 255 can be built.
            return new byte[] { 0x40, 0x40, 0, (byte)(checkedPart.Length + 2) }.Concat(checkedPart)
                .Concat(new byte[] { (byte)(crc >> 8), (byte)crc, 0x0D, 0x0A }).ToArray();
        }

        [Fact]
        public void ClientIsWelcomed()
        {
            using (var client = new Tracker(server.GateWayPort))
                Assert.Equal(Welcome, Encoding.ASCII.GetString(client.Receive(Welcome.Length)));
        }

        [Fact]
        public void FrameWhoseCrcChecksIsAnsweredUnknownCommand()
        {
            using (var client = new Tracker(server.GateWayPort))
            {
                client.Receive(Welcome.Length);
                // A second client connects and is welcomed before the send, so the answer must
                // reach the sender, not the latest connection.
                using (var other = new Tracker(server.GateWayPort))
                    other.Receive(Welcome.Length);
                client.Send(Frame("AB", "DATA", true));
                Assert.Equal("Unknown command: AB", Encoding.ASCII.GetString(client.Receive("Unknown command: AB".Length)));
            }
        }

        [Fact]
        public void FrameWhoseCrcFailsIsRefused()
        {
            using (var client = new Tracker(server.GateWayPort))
            {
                client.Receive(Welcome.Length);
                client.Send(Frame("AB", "DATA", false));
                // A frame whose CRC fails is not answered; the connection is closed.
                Assert.True(client.IsClosed());
            }
        }
    }
}
