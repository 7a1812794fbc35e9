/*
 * Holds one item's text description, two int contribution amounts, and a status code with its
 * name. No total is kept, so a caller that wants one adds EmployeeContribution and
 * EmployeerContribution itself; being int, both hold whole numbers only.
 */
namespace ralroNor.ClassObj
{
    public class CanteenItem
    {
        private string _Description;

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        private int _EmployeeContribution;

        public int EmployeeContribution
        {
            get { return _EmployeeContribution; }
            set { _EmployeeContribution = value; }
        }
        private int _EmployeerContribution;

        public int EmployeerContribution
        {
            get { return _EmployeerContribution; }
            set { _EmployeerContribution = value; }
        }
        private string _StatusCode;

        public string StatusCode
        {
            get { return _StatusCode; }
            set { _StatusCode = value; }
        }
        private string _StatusName;

        public string StatusName
        {
            get { return _StatusName; }
            set { _StatusName = value; }
        }
    }
}
