/*
 * Starts every socket server listed in the application's own config file, then opens a WCF host
 * for IMEIFilter and parks the main thread forever so the process stays up.
 */
using System;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using System.Xml.Linq;
using log4net;
using BELROVEL.GPSSocketServer.Common;
using WXJ.SocketFramework.SocketBase;

namespace BELROVEL.SocketService
{
    class Program
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 启动socketFramework配置中的所有服务与下发命令web服务
        /// </summary>
        static void Main(string[] args)
        {
            // Logging is configured first so that failures during server startup get logged.
            log4net.Config.XmlConfigurator.Configure();

            XDocument XDoc = XDocument.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
            foreach (XElement ele in XDoc.Elements("configuration").Elements("socketFramework").Elements("servers").Elements("server"))
            {
                // Type.GetType with throwOnError set, and a cast of a missing attribute to int or
                // bool, both throw, which stops every later server and the WCF host from starting;
                // a Start that returns false is only logged, and the loop moves on.
                IAppServer server = (IAppServer)Activator.CreateInstance(Type.GetType((string)ele.Attribute("serverType"), true));
                server.Setup(new ServerConfig
                {
                    Name = (string)ele.Attribute("name"),
                    Port = (int)ele.Attribute("port"),
                    MaxConnectionNumber = (int)ele.Attribute("maxConnectionNumber"),
                    ReceiveBufferSize = (int)ele.Attribute("receiveBufferSize"),
                    SendBufferSize = (int)ele.Attribute("sendBufferSize"),
                    ClearIdleSession = (bool)ele.Attribute("clearIdleSession"),
                    ClearIdleSessionInterval = (int)ele.Attribute("clearIdleSessionInterval")
                });
                server.LoadCommands(Assembly.Load((string)ele.Attribute("commandAssembly")));
                if (!server.Start())
                    log.Error("Failed to start " + (string)ele.Attribute("name"));
            }

            //下发命令web服务
            ServiceHost host = new ServiceHost(typeof(IMEIFilter));
            // No base address is passed, so the endpoints come from the service's entry in the
            // same config file.
            host.Open();

            Thread.Sleep(Timeout.Infinite);
        }
    }
}
