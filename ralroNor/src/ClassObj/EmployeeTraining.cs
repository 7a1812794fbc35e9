/*
 * Links an employee to a training through EmployeeId and TrainingId, with its own
 * EmployeeTrainingId and a free-text Status. Each property simply reads or writes its private
 * field.
 */
namespace ralroNor.ClassObj
{
    public class EmployeeTraining
    {
        private int _EmployeeTrainingId;
        private int _TrainingId;
        private int _EmployeeId;
        /// <summary>
        /// Status is plain text, so no fixed set of values is enforced here.
        /// </summary>
        private string _Status;

        public int EmployeeTrainingId
        {
            get { return _EmployeeTrainingId; }
            set { _EmployeeTrainingId = value; }
        }

        public int TrainingId
        {
            get { return _TrainingId; }
            set { _TrainingId = value; }
        }

        public int EmployeeId
        {
            get { return _EmployeeId; }
            set { _EmployeeId = value; }
        }

        public string Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

    }
}
