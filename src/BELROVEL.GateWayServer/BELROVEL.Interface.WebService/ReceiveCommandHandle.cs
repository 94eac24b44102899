/*
 * Merges caller-supplied key/value pairs into the shared GlobalIMEI down table under its SyncRoot
 * lock, and returns the shared GlobalIMEI tables to callers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using BELROVEL.Model;

namespace BELROVEL.Interface.WebService
{
    public class ReceiveCommandHandle
    {
        public Hashtable GetOnLineIMEI()
        {
            return GlobalIMEI.GLOBAL_ON_LINE_IMEI;
        }
        /// <summary>
        /// Logs every pair first, then upserts each one, so an existing key takes the new value.
        /// </summary>
        public Hashtable DownCommand(Dictionary<string, string> parm)
        {
            foreach (KeyValuePair<string, string> kp in parm)
            {
                Console.WriteLine("DOWN:-->" + kp.Key + " -- " + kp.Value);
            }
            try
            {
                // Holding SyncRoot keeps the Contains-then-Add step atomic against writers taking
                // the same lock; otherwise two callers could both add one key, and Add would
                // throw.
                lock (GlobalIMEI.GLOBAL_ON_LINE_DOWN.SyncRoot)
                {
                    foreach (KeyValuePair<string, string> kp in parm)
                    {
                        if (GlobalIMEI.GLOBAL_ON_LINE_DOWN.Contains(kp.Key))
                        {
                            GlobalIMEI.GLOBAL_ON_LINE_DOWN[kp.Key] = kp.Value;
                        }
                        else
                        {
                            GlobalIMEI.GLOBAL_ON_LINE_DOWN.Add(kp.Key, kp.Value);
                        }
                    }
                }
                // Returned after the lock is released, so the table may still change while the
                // caller reads it.
                return GlobalIMEI.GLOBAL_ON_LINE_DOWN;
            }
            catch
            {
                throw;
            }
        }
    }
}
