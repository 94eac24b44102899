/*
 * Runs the socket service under mono from a temporary copy of the build folder and lets tests talk
 * to it as trackers would. The TrackerServer constructor copies the build files, gives each
 * configured server and the web service a free loopback port, writes two OTA packages and builds
 * the SQLite database with one device per model, then starts the process unless asked not to.
 * Tests open Tracker connections on the first server's port and poll the database with WaitFor to
 * see what the server stored. Dispose stops the process and deletes the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Mono.Data.Sqlite;

namespace BELROVEL.Tests
{
    /// <summary>
    /// BELROVEL.SocketService.exe started with MONO_IOMAP=all, as README says, from a copy of the build folder
    /// </summary>
    public class TrackerServer : IDisposable
    {
        /// <summary>
        /// Imei derives each device's number from its index here, so reordering this array changes
        /// the seeded IMEIs.
        /// </summary>
        public static readonly string[] Models = { "AVL02", "AVL02Custom", "VN06", "AVL09", "AVL08" };

        public static readonly string BuildFolder = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));

        private Process process;

        public TrackerServer(Action<XDocument> configure = null, bool start = true)
        {
            // A fresh folder per instance keeps the config, packages and database of concurrent
            // servers apart.
            Folder = Path.Combine(Path.GetTempPath(), "belrovel-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Folder, "ota"));
            // Only files at the top of the build folder are copied, not subfolders.
            foreach (string file in Directory.GetFiles(BuildFolder))
                File.Copy(file, Path.Combine(Folder, Path.GetFileName(file)));

            XDocument config = XDocument.Load(ConfigFile);
            foreach (XElement server in config.Descendants("server"))
                server.SetAttributeValue("port", FreePort());
            // The web service gets its own port, which Start probes to decide the server is up.
            ServiceAddress = "http://127.0.0.1:" + FreePort() + "/BELROVEL/Down";
            config.Descendants("baseAddresses").Elements("add").First().SetAttributeValue("baseAddress", ServiceAddress);
            // The callback runs after the ports are written and before the save, so it can
            // override them.
            if (configure != null)
                configure(config);
            config.Save(ConfigFile);

            // For data "41424344" (8 hex digits, 4 bytes) the first item's length field becomes
            // "04".
            WritePackage("AVL02.xml", "2.0", "41424344");
            WritePackage("AVL02.bin.xml", "3.1", "61626364");

            // The schema must exist before the seed inserts below.
            Execute(File.ReadAllText(Path.Combine(Folder, "schema.sql")));
            // Each model gets a Type row named after it, a Products row linked to that type
            // through last_insert_rowid(), and an OrderExec row for the same IMEI.
            foreach (string model in Models)
                Execute(string.Format("INSERT INTO Type (TypeName, Model) VALUES ('{0}', '{0}'); INSERT INTO Products (IMEI, TypeID) VALUES ('{1}', last_insert_rowid()); INSERT INTO OrderExec (IMEI) VALUES ('{1}');", model, Imei(model)));

            if (start)
                Start();
        }

        /// <summary>
        /// Starts the server on the ports of its config, and waits until it listens on them and on the web
        /// service's, which it opens last
        /// </summary>
        public void Start()
        {
            // The config is read here rather than in the constructor, so edits made while start is
            // false take effect; Port is the first server, GateWayPort the last.
            Port = (int)XDocument.Load(ConfigFile).Descendants("server").First().Attribute("port");
            GateWayPort = (int)XDocument.Load(ConfigFile).Descendants("server").Last().Attribute("port");
            var start = new ProcessStartInfo("mono", "BELROVEL.SocketService.exe") { WorkingDirectory = Folder, UseShellExecute = false };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            process = Process.Start(start);
            // Up to 300 tries 100 ms apart, about 30 seconds, for the web service port to accept.
            for (int i = 0; i < 300; i++)
            {
                try
                {
                    new TcpClient("127.0.0.1", new Uri(ServiceAddress).Port).Close();
                    return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            // The timeout message carries whether the process exited and the service log, if
            // written.
            string log = Path.Combine(Folder, "logs", "BELROVEL.SocketService.log");
            throw new TimeoutException("the server did not start" + (process.HasExited ? " (exited)" : "") + ": " + (File.Exists(log) ? File.ReadAllText(log) : ""));
        }

        public string Folder { get; private set; }

        public int Port { get; private set; }

        /// <summary>
        /// The port of the second server of the config, the GateWay server
        /// </summary>
        public int GateWayPort { get; private set; }

        /// <summary>
        /// The base address of the IDown web service
        /// </summary>
        public string ServiceAddress { get; private set; }

        public string ConfigFile
        {
            get { return Path.Combine(Folder, "BELROVEL.SocketService.exe.config"); }
        }

        /// <summary>
        /// The IMEI of the device of that model in the database
        /// </summary>
        public static string Imei(string model)
        {
            // AVL02 (index 0) gives "862170010000010" and AVL08 gives "...14"; a model not in
            // Models has index -1 and yields a shorter "86217001000009".
            return "8621700100000" + (Array.IndexOf(Models, model) + 10);
        }

        private void Execute(string sql)
        {
            // Each call opens its own connection to the database in the copied folder.
            using (var connection = new SqliteConnection("Data Source=" + Path.Combine(Folder, "BELROVEL.db")))
            {
                connection.Open();
                new SqliteCommand(sql, connection).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The first value of the query's first row, once there is one (the server stores after it reads)
        /// </summary>
        public object WaitFor(string sql)
        {
            using (var connection = new SqliteConnection("Data Source=" + Path.Combine(Folder, "BELROVEL.db")))
            {
                connection.Open();
                // Up to 50 queries 100 ms apart, about 5 seconds; the sleep runs only after a
                // query that returned no row.
                for (int i = 0; i < 50; i++, Thread.Sleep(100))
                {
                    object value = new SqliteCommand(sql, connection).ExecuteScalar();
                    if (value != null)
                        return value;
                }
                return null;
            }
        }

        public static int FreePort()
        {
            // Port 0 makes the system choose an unused port, which is read back and released.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// A package of two items, as BELROVEL.OTA.exe writes it
        /// </summary>
        private void WritePackage(string name, string version, string data)
        {
            // packagenumber matches the two items; item 001's data is prefixed with its byte count
            // as two hex digits.
            new XElement("Bin", new XAttribute("type", "AVL02"), new XAttribute("version", version), new XAttribute("packagenumber", "2"),
                new XElement("packageitem",
                    new XElement("item", new XAttribute("itemid", "001"), new XAttribute("itemdata", "4030303100" + (data.Length / 2).ToString("X2") + data)),
                    new XElement("item", new XAttribute("itemid", "002"), new XAttribute("itemdata", "40303032000145"))))
                .Save(Path.Combine(Folder, "ota", name));
        }

        public Tracker Connect()
        {
            // Each call opens a new connection on the first server's port.
            return new Tracker(Port);
        }

        public void Dispose()
        {
            if (process != null)
            {
                // Waiting for exit after Kill lets the process release its files before the folder
                // is deleted.
                process.Kill();
                process.WaitForExit();
            }
            Directory.Delete(Folder, true);
        }
    }

    /// <summary>
    /// A tracker's connection
    /// </summary>
    public class Tracker : IDisposable
    {
        private readonly TcpClient client;
        private readonly NetworkStream stream;

        public Tracker(int port)
        {
            client = new TcpClient("127.0.0.1", port);
            stream = client.GetStream();
            // A read that waits longer than 5 seconds fails with an IOException.
            stream.ReadTimeout = 5000;
        }

        public void Send(byte[] data)
        {
            stream.Write(data, 0, data.Length);
        }

        public byte[] Receive(int count)
        {
            byte[] data = new byte[count];
            // Read may return fewer bytes than asked, so it loops until count bytes have arrived.
            for (int read = 0; read < count; )
            {
                int n = stream.Read(data, read, count - read);
                // A zero-byte read means the server closed the connection.
                if (n == 0)
                    throw new IOException("closed after " + read + " bytes");
                read += n;
            }
            return data;
        }

        /// <summary>
        /// Sends the request and reads a reply as long as the expected one
        /// </summary>
        public string Ask(string request, string expected)
        {
            Send(Encoding.ASCII.GetBytes(request));
            // Reads exactly as many bytes as expected has characters; the comparison is left to
            // the caller.
            return Encoding.ASCII.GetString(Receive(expected.Length));
        }

        /// <summary>
        /// True when the server closes the connection before it sends anything more
        /// </summary>
        public bool IsClosed()
        {
            try
            {
                // A byte that does arrive is consumed and discarded, and the method returns false.
                return stream.Read(new byte[1], 0, 1) == 0;
            }
            catch (IOException)
            {
                // A read timeout with nothing received also counts as not closed.
                return false;
            }
        }

        public void Dispose()
        {
            client.Close();
        }
    }
}
