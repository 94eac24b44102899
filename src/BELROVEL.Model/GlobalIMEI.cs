/*
 * Two process-wide static Hashtables that every caller shares, holding untyped keys and values.
 */
using System.Collections;

namespace BELROVEL.Model
{
    public class GlobalIMEI
    {
        public static Hashtable GLOBAL_ON_LINE_IMEI = new Hashtable();
        public static Hashtable GLOBAL_ON_LINE_DOWN = new Hashtable();
    }
}
