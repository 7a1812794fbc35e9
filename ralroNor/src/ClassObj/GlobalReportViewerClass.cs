using System.Collections.Generic;
using Microsoft.Reporting.WebForms;

namespace ralroNor.ClassObj
{
    /// <summary>
    /// The report the viewer page shows next: the page that prepares a report sets its name,
    /// data sources and parameters here, and the viewer page reads them on its next load. The
    /// members are static, so one application holds one prepared report for every user.
    /// </summary>
    public class GlobalReportViewerClass
    {
        public static string ReportName;
        public static string ReportFormat;

        public static ReportDataSource ReportDataSource1;
        public static ReportDataSource ReportDataSource2;
        public static ReportDataSource ReportDataSource3;

        public static ReportParameter objReportParameter;
        public static IEnumerable<ReportParameter> objReportParameterList;

        public static ReportParameter ReportParameter1;
        public static ReportParameter ReportParameter2;
        public static ReportParameter ReportParameter3;
        public static ReportParameter ReportParameter4;
        public static ReportParameter ReportParameter5;
        public static ReportParameter ReportParameter6;

        public static ReportParameter RpEmployeeHeaderText;
        public static ReportParameter RpEmpCodeHeaderText;
        public static ReportParameter RpEmpNameHeaderText;
        public static ReportParameter RpCompanyHeaderText;
        public static ReportParameter RpDepartmentHeaderText;
        public static ReportParameter RpCategoryHeaderText;
        public static ReportParameter RpTeamHeaderText;
        public static ReportParameter RpGradeHeaderText;
        public static ReportParameter RpEmploymentTypeHeaderText;
        public static ReportParameter RpDesignationHeaderText;
    }
}
