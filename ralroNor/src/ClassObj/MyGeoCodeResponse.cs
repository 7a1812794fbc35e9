/*
 * Holds a geocoding reply: a status string and an array of results items, each kept in a private
 * field.
 */
namespace ralroNor.ClassObj {
    public class MyGeoCodeResponse
    {
        private string statusField;

        private results[] resultsField;

        public string status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                this.statusField = value;
            }
        }

        /// <summary>
        /// Returns the stored array, not a copy.
        /// </summary>
        public results[] results
        {
            get
            {
                return this.resultsField;
            }
            set
            {
                this.resultsField = value;
            }
        }
    }
}
