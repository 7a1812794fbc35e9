/*
 * Holds a job title record made of an id, a name and a description. Each property reads or writes
 * its own private field directly, with no checks.
 */
namespace ralroNor.ClassObj
{
    public class JobTitle
    {
        private int _JobTitleId;
        private string _JobTitleName;
        private string _Description;

        public int JobTitleId
        {
            get { return _JobTitleId; }
            set { _JobTitleId = value; }
        }

        public string JobTitleName
        {
            get { return _JobTitleName; }
            set { _JobTitleName = value; }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
    }
}
