/*
 * Adds, updates, validates, deletes and loads canteen items (table Canteen_Item) and canteen
 * timings (table CanteenTimings), where each timing refers to an item through StatusId. Save
 * methods take a Hashtable of column values that includes the record's id key. They validate first
 * and return the validation message unchanged, or a success message after building the SQL through
 * generateUpdateCommand or generateInsertCommand. Deletes and loads take the numeric id directly.
 */
using System;
using System.Collections.Generic;
using ralroNor.ClassObj;
using eTimeMate;
using System.Data.OleDb;
using System.Collections;
using System.Windows.Forms;

namespace ralroNor.Data_Access_Layler
{
  public  class CanteenManagement:DatabaseGlobal
    {
      #region Save And Update
      /// <summary>
      /// The Hashtable must contain StatusId, because validation calls ToString on it and a missing
      /// key throws NullReferenceException. A value above 0 updates the rows matched by
      /// FilterExpression, and 0 or less inserts a new row.
      /// </summary>
      public string AddorEditCanteenItem(System.Collections.Hashtable objHashtable, string FilterExpression)
      {
          string ErrMsg = validateCanteenItem(objHashtable);
          string strSQL = "";
          if (ErrMsg == "")
          {
              if (Convert.ToInt32(objHashtable["StatusId"]) > 0)
              {

                  // Removed only after validation has used it, and before the command is
                  // generated, so the id is not handed over as a column value. The caller's
                  // Hashtable is changed by this.
                  objHashtable.Remove("StatusId");
                  strSQL = generateUpdateCommand("Canteen_Item", objHashtable, FilterExpression);
                  eTime_ExecuteNonQuery(strSQL);
                  return "Canteen Item Updated Successfully.";
              }
              else
              {
                  objHashtable.Remove("StatusId");

                  strSQL = generateInsertCommand("Canteen_Item", objHashtable);
                  eTime_ExecuteNonQuery(strSQL);
                  return "Canteen Item  Added Successfully.";
              }
          }
          else
          {
              return ErrMsg;
          }
      }
       /// <summary>
       /// The id key is spelled CanteemTimingId in the Hashtable and in the table column, and the
       /// same update/insert rule applies as in AddorEditCanteenItem.
       /// </summary>
       public string AddorEditCanteenTiming(System.Collections.Hashtable objHashtable, string FilterExpression)
       {
           string ErrMsg = validateCanteenTimings(objHashtable);
           string strSQL = "";
           if (ErrMsg == "")
           {
               if (Convert.ToInt32(objHashtable["CanteemTimingId"]) > 0)
               {              
                   objHashtable.Remove("CanteemTimingId");
                   strSQL = generateUpdateCommand("CanteenTimings", objHashtable, FilterExpression);
                   eTime_ExecuteNonQuery(strSQL);
                   return "Canteen Timing Updated Successfully.";
               }
               else
               {                  
                   objHashtable.Remove("CanteemTimingId");
                   strSQL = generateInsertCommand("CanteenTimings", objHashtable);
                   eTime_ExecuteNonQuery(strSQL);
                   return "Canteen Timing  Added Successfully.";
               }
           }
           else
           {
               return ErrMsg;
           }
       }
      #endregion

      /// <summary>
      /// Returns the first failing rule's message, or an empty string when every check passes,
      /// which is what the save methods test for. StatusCode, StatusName and StatusId must all be
      /// present.
      /// </summary>
      public string validateCanteenItem(Hashtable objHashtable)
      {
          //check item Code is empty or not
          if (objHashtable["StatusCode"].ToString().Trim() == "")
              return "Please enter the StatusCode.";

          //check item Name is empty or not
          if (objHashtable["StatusName"].ToString().Trim() == "")
              return "Please enter the StatusName.";

          //check item Name is already exists or not
          string StrSQL = "SELECT Count(*) from Canteen_Item where StatusName='" + objHashtable["StatusName"].ToString().Replace("'", "''")
         + "' and StatusId<>" + objHashtable["StatusId"].ToString();            
          // Counts other rows with the same name by excluding the current StatusId. For a new item
          // with StatusId 0, every row whose StatusId is not 0 is compared. Duplicate StatusCode
          // values are not checked.
          int resultRows = Convert.ToInt32(eTime_ExecuteScalar(StrSQL));
          if (resultRows > 0)
          {
              return "Category Item is already exists";
          }

          return "";
      }
       /// <summary>
       /// Works like validateCanteenItem, with uniqueness enforced on CanteenTimingShortName rather
       /// than the full name.
       /// </summary>
       public string validateCanteenTimings(Hashtable objHashtable)
       {
           //check CanteenTimingName is empty or not
           if (objHashtable["CanteenTimingName"].ToString().Trim() == "")
               return "Please enter the CanteenTimingName.";
           //check CanteenTimingShortName is empty or not
           if (objHashtable["CanteenTimingShortName"].ToString().Trim() == "")
               return "Please enter the CanteenTimingShortName.";
           //check Begin time is empty or not
           if (objHashtable["BeginTime"].ToString().Trim() == "")
               return "Please enter the BeginTime.";

           //check endtime Name is empty or not
           if (objHashtable["EndTime"].ToString().Trim() == "")
               return "Please enter the EndTime.";

           //check shortName is already exists or not
           string StrSQL = "SELECT Count(*) from CanteenTimings where CanteenTimingShortName='" + objHashtable["CanteenTimingShortName"].ToString().Replace("'", "''")
          + "' and CanteemTimingId<>" + objHashtable["CanteemTimingId"].ToString();
           int resultRows = Convert.ToInt32(eTime_ExecuteScalar(StrSQL));
           if (resultRows > 0)
           {
               return "Canteen Timing Name is already exists";
           }

           return "";
       }
       /// <summary>
       /// Refuses to delete while any timing still refers to the item. Otherwise it deletes and
       /// reports success.
       /// </summary>
       public string DeleteCanteenItem(int StatusId)
       {         

           string StrSQL1 = "SELECT Count(*) from CanteenTimings where StatusId=" + StatusId.ToString();
           string StrSQL = "Delete from Canteen_Item where StatusId=" + StatusId.ToString();          

           int resultRows = 0;
           resultRows = Convert.ToInt32(eTime_ExecuteScalar(StrSQL1));
           if (resultRows > 0)
           {
               return "Canteen Timing exists in this Canteen Item, You can not delete.";
           }          
           else
           {
               eTime_ExecuteNonQuery(StrSQL);
               return "Canteen Item Deleted Successfully.";
           }
       }
       /// <summary>
       /// Deletes with no dependency check and reports success even when no row had that id.
       /// </summary>
       public string DeleteCanteenTiming(int CanteemTimingId)
       {
           string StrSQL = "Delete from CanteenTimings where CanteemTimingId=" + CanteemTimingId.ToString();
           eTime_ExecuteNonQuery(StrSQL);
           return "Canteen Timing Deleted Successfully.";
       }
      #region Retrive Data
       public ralroNor.ClassObj.CanteenItem GetCanteenItemDetails(int StatusId)
       {
           ralroNor.ClassObj.CanteenItem objCanteenItem = new ClassObj.CanteenItem();
           string StrSQL = "select * from Canteen_Item where StatusId=" + StatusId.ToString();
           OleDbDataReader objAccessReader = eTime_ExecuteReader(StrSQL);          
           // A row with this id must exist. The result of Read is not checked, so with no row the
           // first column access throws.
           objAccessReader.Read();

           objCanteenItem.Description = objAccessReader["Description"].ToString();
           // Contributions are parsed as whole numbers, so a stored value such as 12.5 throws
           // FormatException.
           objCanteenItem.EmployeeContribution = Convert.ToInt32(objAccessReader["EmployeeContribution"].ToString());
           objCanteenItem.EmployeerContribution =Convert.ToInt32( objAccessReader["EmployeerContribution"].ToString());
           objCanteenItem.StatusCode = objAccessReader["StatusCode"].ToString();
           objCanteenItem.StatusName = objAccessReader["StatusName"].ToString();

           objAccessReader.Close();
           return objCanteenItem;
       }
       public ralroNor.ClassObj.CaanteenTiming GetCanteenTimingDetails(int CanteemTimingId)
       {
           ralroNor.ClassObj.CaanteenTiming objCaanteenTiming = new ClassObj.CaanteenTiming();
           string StrSQL = "select * from CanteenTimings where CanteemTimingId=" + CanteemTimingId.ToString();
           OleDbDataReader objAccessReader = eTime_ExecuteReader(StrSQL);
           // As in GetCanteenItemDetails, the timing row must exist or the column reads throw.
           objAccessReader.Read();

           objCaanteenTiming.StatusId = Convert.ToInt32(objAccessReader["StatusId"].ToString());
           objCaanteenTiming.BeginTime = objAccessReader["BeginTime"].ToString();
           objCaanteenTiming.EndTime = objAccessReader["EndTime"].ToString();
           objCaanteenTiming.CanteenTimingShortName = objAccessReader["CanteenTimingShortName"].ToString();
           objCaanteenTiming.CanteenTimingName = objAccessReader["CanteenTimingName"].ToString();

           objAccessReader.Close();
           return objCaanteenTiming;
       }
      #endregion
    }
}
