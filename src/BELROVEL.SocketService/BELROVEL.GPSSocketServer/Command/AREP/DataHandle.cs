/*
 * Decodes a request body as comma-separated text and takes its third field without its last
 * character. It has OTA package that field for the session's product model, using "AVL" when none
 * is set, and turns the result into bytes with CRC. Those bytes are sent back, or an "@ERR" reply
 * carrying the field when none result.
 */
using System;
using System.Text;
using System.Reflection;
using log4net;
using WXJ.SocketFramework.SocketBase.Protocol;
using WXJ.SocketFramework.SocketBase.Command;
using BELROVEL.GPSSocketServer.Common;
using BELROVEL.Common;
using BELROVEL.Model;
using System.Data;

namespace BELROVEL.GPSSocketServer.Command.AREP
{
    public class DataHandle : CommandBase<GPSSession, BinaryRequestInfo>
    {
        private ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public override string Name
        {
            get
            {
                return "40-52-45-50";
            }
        }
        public override void ExecuteCommand(GPSSession session, BinaryRequestInfo requestInfo)
        {
            try
            {
                String command = Encoding.Default.GetString(requestInfo.Body, 0, requestInfo.Body.Length);

                // Trailing and leading null characters are removed before splitting, so
                // "a,b,1234X\0\0" yields the data "1234".
                string temp = command.Trim(new char[] { '\0' });
                string[] _split = temp.Split(new char[] { ',' });

                // Fewer than three fields, or an empty third field, throws here and ends in the
                // catch.
                string _data = _split[2].Substring(0, _split[2].Length - 1);

                string _strItemData = OTA.PackageItemDataBin(string.IsNullOrEmpty(session.product_model) ? "AVL" : session.product_model, _data);
                byte[] hexbyte = CRC.GetStringToHexByte(_strItemData);
                if (hexbyte.Length > 0)
                    session.Send(hexbyte, 0, hexbyte.Length);
                else
                    session.Send(string.Format("@ERR,{0}#", _data));
            }
            catch (Exception ex)
            {
                // Only the message is logged and the client gets no reply.
                log.Error(ex.Message);
            }
        }
    }
}
