/*
 * Holds a customer record made of an id, a name and a description. Each property reads or writes
 * its own private field directly, with no checks.
 */
namespace ralroNor.ClassObj
{
    public class Customer
    {
        private int _CustomerId;
        private string _CustomerName;
        private string _Description;

        public int CustomerId
        {
            get { return _CustomerId; }
            set { _CustomerId = value; }
        }

        public string CustomerName
        {
            get { return _CustomerName; }
            set { _CustomerName = value; }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
    }
}
