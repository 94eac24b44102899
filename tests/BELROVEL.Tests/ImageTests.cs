using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;

namespace BELROVEL.Tests
{
    public class ImageTests : IClassFixture<ImageTests.Server>
    {
        public class Server : TrackerServer
        {
        }

        /// <summary>
        /// An 8x8 grey baseline JPEG whose tables hold no '#', the end mark of $U
        /// </summary>
        private static readonly byte[] Jpeg = Hex("FFD8FFDB004300" + string.Concat(Enumerable.Repeat("01", 64))
            + "FFC0000B080008000801011100"
            + "FFC400140001" + new string('0', 30) + "00"
            + "FFC400141001" + new string('0', 30) + "00"
            + "FFDA0008010100003F003FFFD9");

        private readonly Server server;

        public ImageTests(Server server)
        {
            this.server = server;
        }

        private static byte[] Hex(string hex)
        {
            return Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
        }

        /// <summary>
        /// The JPEG in 8 packets: start, IMEI, photo id, total, number, the time and position in the first
        /// where withPosition, the data (as hex text where hexText), the end
        /// </summary>
        private void SendImage(string start, string imei, string photo, bool withPosition, bool hexText, string end)
        {
            using (Tracker tracker = server.Connect())
            {
                for (int number = 1; number <= 8; number++)
                {
                    byte[] data = Jpeg.Skip((number - 1) * 18).Take(18).ToArray();
                    string head = start + imei + photo + "008" + number.ToString("000") + (withPosition && number == 1 ? "26121012351922321234N113561234E" : "");
                    byte[] body = hexText ? Encoding.ASCII.GetBytes(BitConverter.ToString(data).Replace("-", "")) : data;
                    tracker.Send(Encoding.ASCII.GetBytes(head).Concat(body).Concat(Encoding.ASCII.GetBytes(end)).ToArray());
                }
            }
        }

        private void AssertImage(string imei, string photo)
        {
            string folder = Path.Combine(server.Folder, "img", imei, DateTime.Now.ToString("yyyyMM"));
            string[] images = new string[0];
            for (int i = 0; i < 50 && images.Length == 0; i++, Thread.Sleep(100))
                images = Directory.Exists(folder) ? Directory.GetFiles(folder, "*_" + photo + "_*.jpg") : images;

            Assert.Single(images);
            using (Image image = Image.FromFile(images[0]))
                Assert.Equal(new Size(8, 8), image.Size);
        }

        [Fact]
        public void DollarVPacketsOfAnAvl09BecomeAJpeg()
        {
            string imei = TrackerServer.Imei("AVL09");
            SendImage("$V", imei, "11111", true, false, "#\r\n");
            AssertImage(imei, "11111");
        }

        [Fact]
        public void DollarUBinaryPacketsOfAnAvl09BecomeAJpeg()
        {
            string imei = TrackerServer.Imei("AVL09");
            SendImage("$U", imei, "22222", true, false, "00#");
            AssertImage(imei, "22222");
        }

        [Fact]
        public void DollarUHexPacketsOfAnAvl08BecomeAJpeg()
        {
            string imei = TrackerServer.Imei("AVL08");
            SendImage("$U", imei, "33333", false, true, "#");
            AssertImage(imei, "33333");
        }

        [Fact]
        public void UnknownImeiIsRefused()
        {
            using (Tracker tracker = server.Connect())
                Assert.Equal("$V NO IMEI", tracker.Ask("$V999999999999999" + "44444008001#\r\n", "$V NO IMEI"));
        }
    }
}
