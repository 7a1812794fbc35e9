/*
 * Manages company master records through SQL text run by the execute helpers inherited from
 * DatabaseGlobal. AddorEditCompany validates with validateCompany, then inserts or updates
 * depending on the CompanyId entry and logs the change. DeleteCompany refuses while system users
 * or active employees reference the company, and otherwise renames the row and marks it deleted.
 * The remaining methods read one company, look up an id by short name, or count employees.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ralroNor.ClassObj;
using System.Collections;
using System.Data.OleDb;
using eTimeMate;
namespace ralroNor.Data_Access_Layler
{
    public class CompanyManagement : DatabaseGlobal
    {
        
        /// <summary>
        /// Returns a validation message or "Company Saved Successfully." for both insert and
        /// update. A CompanyId above zero (after Convert.ToInt32, where a missing entry counts as
        /// 0) selects the update, and FilterExpression picks the row. CompanyId is removed from the
        /// caller's hashtable before either command is generated.
        /// </summary>
        public string AddorEditCompany(Hashtable objHashtable, String FilterExpression)
        {
            LoggingManagement logmanagement = new LoggingManagement();
            String strError = validateCompany(objHashtable);
            String strCommandText = "";
            if (strError == "")
            {
                if (Convert.ToInt32(objHashtable["CompanyId"]) > 0)
                {
                    objHashtable.Remove("CompanyId");
                    strCommandText = generateUpdateCommand("Companies", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(strCommandText);
                    logmanagement.InserLog(" Company  updated  - " + objHashtable["CompanySName"].ToString().Trim());
                    return "Company Saved Successfully.";
                }
                else
                {
                    objHashtable.Remove("CompanyId");
                    strCommandText = generateInsertCommand("Companies", objHashtable);
                    eTime_ExecuteNonQuery(strCommandText);
                    logmanagement.InserLog(" Company  Added  - " + objHashtable["CompanySName"].ToString().Trim());
                                      

                    return "Company Saved Successfully.";
                }
            }
            else
                return strError;
        }
        /// <summary>
        /// Checks, in order, the short name for blank and over 50 trimmed characters, then the full
        /// name for the same two cases, then the eMail for blank. It finishes with a duplicate
        /// check against active companies. Missing keys throw NullReferenceException at the first
        /// ToString().
        /// </summary>
        public String validateCompany(Hashtable objHashtable)
        {
            if (objHashtable["CompanySName"].ToString().Trim() == "")
            {
                return "Please enter the Company Short name.";
            }
            else if (objHashtable["CompanySName"].ToString().Trim().Length > 50)
            {
                return "Please enter the Company Short name with less than 50 character.";
            }
            else if (objHashtable["CompanyFName"].ToString().Trim() == "")
            {
                return "Please enter the Company full name.";
            }
            else if (objHashtable["CompanyFName"].ToString().Trim().Length > 50)
            {
                return "Please enter the Company full name with less than 50 character.";
            }
            else if (objHashtable["CompanyeMail"].ToString().Trim() == "")
            {
                return "Please enter the Company eMail.";
            }
            else
            {
                // The current CompanyId is excluded and only RecordStatus=1 rows are counted, so
                // saving a company under its own name passes. Single quotes in the name are
                // doubled before they go into the SQL.
                String CommandText = @"SELECT Count(*) from " +
                                          @"Companies where CompanySName='" + objHashtable["CompanySName"].ToString().Replace("'", "''")
                                       + @"' and CompanyId<>" + Convert.ToInt32(objHashtable["CompanyId"]).ToString() + " and RecordStatus=1";

                int i = Convert.ToInt32(eTime_ExecuteScalar(CommandText));
                if (i > 0)
                        {
                            return "Company Name is already exists";
                        }
                        else
                        {

                            return "";
                        }

            }
        }

        /// <summary>
        /// Two checks must both pass before the soft delete runs: first any UserCompanies link,
        /// counted regardless of status, and then any active employee. The first failing check
        /// returns its message and nothing is changed.
        /// </summary>
        public string DeleteCompany(int CompanyId)
        {
            LoggingManagement logmanagement = new LoggingManagement();
            String strCommandText = @"SELECT Count(*) from " +
                                @"UserCompanies where CompanyId=" + CompanyId.ToString();

            String strCommandText2 = @"SELECT Count(*) from " +
                                @"Employees where CompanyId=" + CompanyId.ToString() + " and RecordStatus=1";

            // The update keeps the row but prefixes the short name with Del_ and sets RecordStatus
            // to 0, which takes it out of the active-only duplicate check.
            String strCommandText1 = @"Update " +
                                    @"Companies set CompanySName='Del_'+CompanySName,RecordStatus=0 where CompanyId=" + CompanyId.ToString();
            int j = 0;
            j = Convert.ToInt32(eTime_ExecuteScalar(strCommandText));
            if (j > 0)
            {
                return "System user exists in this Company so You can not delete";
            }
            else
            {

                j = 0;
                j = Convert.ToInt32(eTime_ExecuteScalar(strCommandText2));
                if (j > 0)
                {
                    return "Employee exists in this Company so You can not delete";
                }
                else
                {
                    eTime_ExecuteNonQuery(strCommandText1);
                    logmanagement.InserLog(" Company  Deleted  - " + CompanyId);
                    return "Company Deleted Successfully.";
                }
            };

        }

        /// <summary>
        /// Unlike the category reader, this method has no try block and no NULL test on the basic
        /// columns. A missing row makes the first column read throw to the caller. A NULL text
        /// column becomes an empty string through DBNull.ToString().
        /// </summary>
        public Company GetCompanyDetails(int CompanyId)
        {
            Company company_model = new Company();
            String CommandText = "select * from Companies where CompanyId=" + CompanyId.ToString();
            OleDbDataReader dataReader = eTime_ExecuteReader(CommandText);
            dataReader.Read();
            
            company_model.CompanyAddress = dataReader["CompanyAddress"].ToString();
            company_model.CompanyeMail = dataReader["CompanyeMail"].ToString();
            
            company_model.CompanyFName = dataReader["CompanyFName"].ToString();
            company_model.CompanyIsVisible = dataReader["CompanyIsVisible"].ToString();
            company_model.CompanySName = dataReader["CompanySName"].ToString();
            company_model.CompanyWebsite = dataReader["CompanyWebsite"].ToString();
            company_model.CompanyId= Convert.ToInt32(dataReader["CompanyId"]);

            company_model.IsMetro = (dataReader["IsMetro"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsMetro"]);
            // The value is converted with Convert.ToInt16 and falls back to 0 when NULL.
            company_model.IsAutoGenerateEmpCode = (dataReader["IsAutoGenerateEmpCode"] != DBNull.Value) ? Convert.ToInt16(dataReader["IsAutoGenerateEmpCode"]) : 0;
            company_model.EmpCodePrefix = (dataReader["EmpCodePrefix"] == DBNull.Value) ? "" : Convert.ToString(dataReader["EmpCodePrefix"]);
            company_model.Prefix = (dataReader["Prefix"] == DBNull.Value) ? "" : Convert.ToString(dataReader["Prefix"]);
            // Length is kept as a string and falls back to "0".
            company_model.Length = (dataReader["Length"] == DBNull.Value) ? "0" : Convert.ToString(dataReader["Length"]);
            dataReader.Close();
            return company_model;

        }


        /// <summary>
        /// A CompanyId of "0" counts working, active employees across all companies. Any other
        /// value is parsed with Convert.ToInt32, so "5" limits the count to company 5 and text that
        /// is not numeric throws FormatException.
        /// </summary>
        public int getEmployeeCountCompanyWise(string CompanyId)
        {
            string CommandText = "";
            if (CompanyId == "0")
                CommandText = "select count(*) from Employees where  RecordStatus=1 and Status='Working'";
            else
                CommandText = "select count(*) from Employees where CompanyId=" + Convert.ToInt32(CompanyId).ToString() + " and RecordStatus=1 and Status='Working'";
            int ret= Convert.ToInt32(eTime_ExecuteScalar(CommandText));
            return ret;

        }

        public int getcompanyIdByCompanySName(string CompanySName)
        {
            // A null name adds nothing to the concatenated string, so the query looks for an empty
            // short name.
            string CommandText = "select CompanyId from Companies where CompanySName='" + (CompanySName == null ? null : CompanySName.Replace("'", "''")) + "' and RecordStatus=1";
            
                object o= eTime_ExecuteScalar(CommandText);
                // The method returns 0 when no active company matches, because the scalar then
                // comes back as null or DBNull.
                if (o == DBNull.Value || o == null)
                    return 0;
                else
                    return Convert.ToInt32(o);
           
        }



        /// <summary>
        /// FilterExpression is inserted after WHERE exactly as given, so it must be a complete
        /// condition. The count is converted with Convert.ToInt16, which throws OverflowException
        /// for counts above 32767.
        /// </summary>
        public int getEmployeeCount(string FilterExpression)
        {
            string CommandText = "";
            CommandText = "select count(*) from Employees where " + FilterExpression;
            int ret = Convert.ToInt16(eTime_ExecuteScalar(CommandText));
            return ret;

        }

    }
}
