/*
 * Holds a training session record: an id, a course name, company and coordinator ids, a schedule
 * date, a status, a time, a location and a description. The date and time are kept as text rather
 * than DateTime, so nothing here parses them or checks their format. Each property reads or writes
 * its private field directly.
 */
namespace ralroNor.ClassObj
{
    public class Training
    {
        private int _TrainingId;
        private string _CourseName;
        private int _CompanyId;
        private int _CoordinatorId;
        /// <summary>
        /// DateSchedule and TrainingTime are separate strings, so a caller that needs one moment in
        /// time must parse each of them itself.
        /// </summary>
        private string _DateSchedule;
        private string _Status;
        private string _TrainingTime;
        private string _Location;
        private string _Description;

        public int TrainingId
        {
            get { return _TrainingId; }
            set { _TrainingId = value; }
        }

        public string CourseName
        {
            get { return _CourseName; }
            set { _CourseName = value; }
        }

        public int CompanyId
        {
            get { return _CompanyId; }
            set { _CompanyId = value; }
        }

        /// <summary>
        /// CoordinatorId is a plain int that defaults to 0, and nothing here checks it against any
        /// other record.
        /// </summary>
        public int CoordinatorId
        {
            get { return _CoordinatorId; }
            set { _CoordinatorId = value; }
        }

        public string DateSchedule
        {
            get { return _DateSchedule; }
            set { _DateSchedule = value; }
        }

        public string Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        public string TrainingTime
        {
            get { return _TrainingTime; }
            set { _TrainingTime = value; }
        }

        public string Location
        {
            get { return _Location; }
            set { _Location = value; }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
    }
}
