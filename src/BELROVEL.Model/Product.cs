/*
 * A plain data holder that pairs an IMEI with a PID and a product type id and name. Each property
 * is a bare get/set over its backing field, with no validation and no defaults beyond null and
 * zero.
 */
namespace BELROVEL.Model
{
   public  class Product
    {
        private int _PID;
        public int PID
        {
            get { return _PID; }
            set { _PID = value; }
        }
        private string _IMEI;
        public string IMEI
        {
            get { return _IMEI; }
            set { _IMEI = value; }
        }
        private int _TypeID;
        public int TypeID
        {
            get { return _TypeID; }
            set { _TypeID = value; }
        }
        private string _TypeName;
        public string TypeName
        {
            get { return _TypeName; }
            set { _TypeName = value; }
        }
        
        
    }
}
