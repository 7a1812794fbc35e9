/*
 * Carries one leave-balance override: an int id, with the balance, cycle, employee, leave type and
 * remarks all held as strings.
 */
namespace ralroNor.ClassObj
{
    public class OverrideEmpLeaveBalance
    {
        public int OveEmpLeavesBalanceId;
        public string LeaveBalance;
        public string CreditedCycle; 
        public string EmployeeId;
        public string LeaveTypeId; 
        public string Remarks; 

        public OverrideEmpLeaveBalance()
        {

        }
    }
}
