/*
 * Validates and saves customer rows passed as a Hashtable of column values, deletes customers that
 * have no projects, and loads one customer into a Customer object. AddorEditCustomer runs
 * validateCustomer first and writes only when it gets back an empty string. The Hashtable's
 * CustomerId then picks the inherited update or insert builder, and that key is removed before
 * either builder runs. Each successful add, edit or delete writes a line through
 * LoggingManagement. Outcomes, including validation failures, are returned as message strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using ralroNor.ClassObj;
using System.Collections;

namespace ralroNor.Data_Access_Layler
{
    public class CustomerManagement : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// FilterExpression goes unchanged to generateUpdateCommand and is not used on insert, so
        /// the caller must supply the row selector for an edit. The Hashtable is changed in place:
        /// CustomerId is gone from it after a successful save.
        /// </summary>
        public string AddorEditCustomer(Hashtable objHashtable, string FilterExpression)
        {
            LoggingManagement objLoggingManagement = new LoggingManagement();
            string ErrorString = validateCustomer(objHashtable);
            string QueryString = "";
            if (ErrorString == "")
            {
                // A CustomerId above 0 marks an existing row. A new record sent with 0, or a
                // negative id, takes the insert path.
                if (Convert.ToInt32(objHashtable["CustomerId"]) > 0)
                {
                    // The id is removed so it is not among the column values handed to the command
                    // builder. The filter passed in identifies the row instead.
                    objHashtable.Remove("CustomerId");
                    QueryString = generateUpdateCommand("Customers", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(QueryString);
                    objLoggingManagement.InserLog(" Customer  Updated  - " +
                    objHashtable["CustomerName"].ToString().Trim());
                    return "Customer Updated Successfully.";
                }
                else
                {
                    objHashtable.Remove("CustomerId");
                    QueryString = generateInsertCommand("Customers", objHashtable);
                    eTime_ExecuteNonQuery(QueryString);
                    objLoggingManagement.InserLog(" Customer  Added  - " +
                   objHashtable["CustomerName"].ToString().Trim());
                    return "Customer Added Successfully.";
                }
            }
            else
            {
                return ErrorString;
            }
        }

        /// <summary>
        /// Returns the message of the first rule that fails, or "" when all pass. The name is
        /// trimmed before the checks, so "   " counts as empty, and the length limit applies to the
        /// trimmed text: 50 characters pass, 51 fail.
        /// </summary>
        public string validateCustomer(Hashtable objHashtable)
        {
            if (objHashtable["CustomerName"].ToString().Trim() == "")
            {
                return "Please enter the Customer name.";
            }
            else if (objHashtable["CustomerName"].ToString().Trim().Length > 50)
            {
                return "Please enter the Customer name with less than 50 character.";
            }
            
            else
            {  
                // Excluding the row's own CustomerId lets an edit keep its current name. For a new
                // customer with id 0, every stored row is compared. Single quotes in the name are
                // doubled to keep it inside the SQL literal.
                string  QueryString="SELECT Count(*) from Customers where CustomerName='"+
                    objHashtable["CustomerName"].ToString().Replace("'", "''")+"' and CustomerId<>"+
                    objHashtable["CustomerId"].ToString();
                int Count=Convert.ToInt32(eTime_ExecuteScalar(QueryString));
                if (Count > 0)
                {
                    return "Customer Name is already exists";
                }
                
                
                return "";
            }
        }
      
        
        /// <summary>
        /// Counts Projects rows that reference the customer and refuses the delete if there are
        /// any. Only at a count of 0 is the Customers row removed and logged, and the log records
        /// the id rather than the name.
        /// </summary>
        public string DeleteCustomer(int CustomerId)
        {
            LoggingManagement objLoggingManagement = new LoggingManagement(); 
            string QueryString = "SELECT Count(*) from Projects where CustomerId=" +
                    CustomerId.ToString();

            string QueryString1 = "Delete From Customers where CustomerId=" + CustomerId.ToString();
            int Count = 0;
            Count = Convert.ToInt32(eTime_ExecuteScalar(QueryString));
            if (Count > 0)
            {
                return "Customer Projects exixts, You can not delete";
            }
            else
            {
                eTime_ExecuteNonQuery(QueryString1);
                objLoggingManagement.InserLog(" Customer  Deleted  - " + CustomerId.ToString());
                return "Customer Deleted Successfully.";
            }
        }

    
        /// <summary>
        /// Copies only CustomerName and Description from the first matching row. Other Customer
        /// members keep their defaults.
        /// </summary>
        public Customer GetCustomerDetails(int CustomerId)
        {
            Customer Customer = new Customer();

            string QueryString = "select * from Customers where CustomerId=" + CustomerId.ToString();
            OleDbDataReader objReader = eTime_ExecuteReader(QueryString);
            objReader.Read();
            Customer.CustomerName = objReader["CustomerName"].ToString();
            Customer.Description = objReader["Description"].ToString(); 
           
            objReader.Close();


            return Customer;
        }


        

    }
}
