/*
 * Describes one family member of an employee, linked through EmployeeId, using public fields.
 * IsNominated, IsDependent and IsCoveredUnderMediclaim are int flags, and DateOfBirth is text that
 * is never parsed.
 */
namespace ralroNor.ClassObj
{
    public class EmployeeFamilyMember
    {
        public int EmployeeFamilyMemberId;
        public int EmployeeId;
        public int IsNominated;
        public int IsDependent;
        public int IsCoveredUnderMediclaim;
        public string Name;
        public string DateOfBirth;
        public string Nationality;
        public string Gender;
        public string BloodGroup;
        public string Profession;
        public string Relationship;
        public string MedicalHistory;
    }
}
