/*
 * Holds one job vacancy: its id and name, a description, the job title and hiring manager ids, the
 * number of positions and an active flag, all plain properties without checks.
 */
namespace ralroNor.ClassObj
{
    public class Vacancy
    {
        private string _Description;

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        private int _HiringManagerId;

        public int HiringManagerId
        {
            get { return _HiringManagerId; }
            set { _HiringManagerId = value; }
        }
        /// <summary>
        /// IsActive is an int rather than a bool, so how it is tested is up to callers;
        /// NumberOfPosition likewise accepts zero or negative values.
        /// </summary>
        private int _IsActive;

        public int IsActive
        {
            get { return _IsActive; }
            set { _IsActive = value; }
        }
        private int _JobTitleId;

        public int JobTitleId
        {
            get { return _JobTitleId; }
            set { _JobTitleId = value; }
        }
        private int _NumberOfPosition;

        public int NumberOfPosition
        {
            get { return _NumberOfPosition; }
            set { _NumberOfPosition = value; }
        }
        private int _VacancyId;

        public int VacancyId
        {
            get { return _VacancyId; }
            set { _VacancyId = value; }
        }
        private string _VacancyName;

        public string VacancyName
        {
            get { return _VacancyName; }
            set { _VacancyName = value; }
        }
    }
}
