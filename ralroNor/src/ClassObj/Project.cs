/*
 * Holds a project record: its own id, a CustomerId, a ProjectAdminId, a name and a description.
 * Each property reads or writes its private field directly, with no checks.
 */
namespace ralroNor.ClassObj
{
    public class Project
    {
        private int _ProjectId;
        private int _CustomerId;
        private string _ProjectName;
        private int _ProjectAdminId;
        private string _Description;

        public int ProjectId
        {
            get { return _ProjectId; }
            set { _ProjectId = value; }
        }

        public int CustomerId
        {
            get { return _CustomerId; }
            set { _CustomerId = value; }
        }

        public string ProjectName
        {
            get { return _ProjectName; }
            set { _ProjectName = value; }
        }

        /// <summary>
        /// ProjectAdminId is a plain int that defaults to 0, and nothing here checks it against any
        /// other record.
        /// </summary>
        public int ProjectAdminId
        {
            get { return _ProjectAdminId; }
            set { _ProjectAdminId = value; }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
    }
}
