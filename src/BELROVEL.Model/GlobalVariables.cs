namespace BELROVEL.Model
{
    /// <summary>
    /// Static tables shared process-wide; Hashtable permits many readers but one writer at once.
    /// </summary>
    public class GlobalVariables
    {
        /// <summary>
        /// IMEI 在线表
        /// </summary>
        public static System.Collections.Hashtable GLOBAL_ON_LINE_IMEI = new System.Collections.Hashtable();

        /// <summary>
        /// DOWN 在线表
        /// </summary>
        public static System.Collections.Hashtable GLOBAL_ON_LINE_DOWN = new System.Collections.Hashtable();

    }
}
