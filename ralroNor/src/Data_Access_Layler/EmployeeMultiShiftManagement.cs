/*
 * Assigns multi-shift schedules to employees: nine MultiShiftId slots that apply over a
 * Shiftdate-to-ToDate range. It also reads and deletes single assignment rows. For each employee,
 * AssignEmployeeMultiShift first calls CheckMultiShiftEmployeeShift, which deletes, trims or
 * splits that employee's existing rows that overlap the new range, and then inserts the new row.
 * The check runs four queries in a fixed order, and each one sees the changes the earlier ones
 * made. All methods share the one LoggingManagement field for their log entries.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public class EmployeeMultiShiftManagement : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// The loop overwrites objEmployeeShift.EmployeeId on every pass, so the caller's object
        /// ends up holding the last id in EmployeeIds. FilterExpression is not used.
        /// </summary>
        public void AssignEmployeeMultiShift(MultiShiftEmployeeShift objEmployeeShift, string FilterExpression)
        {
            string QueryString, ShiftDay;
           

            foreach (string empid in objEmployeeShift.EmployeeIds)
            {
                // The id must be set before the overlap check, because every query in that check
                // filters on EmployeeId.
                objEmployeeShift.EmployeeId=Convert.ToInt32(empid );

                CheckMultiShiftEmployeeShift(objEmployeeShift);
                // Joins the nine slot ids with commas in the same order as the insert's column
                // list. For example, slots 4,5,0,0,0,0,0,0,0 go in as unquoted numbers.
                ShiftDay = objEmployeeShift.MultiShiftId1 + "," + objEmployeeShift.MultiShiftId2 + "," + objEmployeeShift.MultiShiftId3  + "," + 
                    objEmployeeShift.MultiShiftId4  + "," + 
                    objEmployeeShift.MultiShiftId5 + "," + objEmployeeShift.MultiShiftId6 + "," +
                    objEmployeeShift.MultiShiftId7 + "," + 
                    objEmployeeShift.MultiShiftId8 + "," + objEmployeeShift.MultiShiftId9 ;




                // LastModifiedBy becomes empty text when null, and its single quotes are doubled.
                // Both dates pass through FormatShiftDate.
                QueryString = "Insert into MultiShiftEmployeeShift(MultiShiftId1,MultiShiftId2,MultiShiftId3,MultiShiftId4,MultiShiftId5,MultiShiftId6,MultiShiftId7,MultiShiftId8,MultiShiftId9,EmployeeId,Shiftdate,ToDate,LastModifiedBy) values(" +
                ShiftDay + ",'" + objEmployeeShift.EmployeeId .ToString()+ "','" + FormatShiftDate(objEmployeeShift.Shiftdate) + "','" + FormatShiftDate(objEmployeeShift.ToDate) + "','" + (objEmployeeShift.LastModifiedBy ?? "").Replace("'", "''")  + "')";
                eTime_ExecuteNonQuery(QueryString);

                this.objLoggingManagement.InserLog("Assigned New MultiShiftEmployee for  -" + objEmployeeShift.EmployeeCode);
            }
        }

        /// <summary>
        /// Parses the text with Convert.ToDateTime under the current culture and returns it as
        /// yyyy-MM-dd. Text that cannot be parsed throws FormatException. A null string becomes
        /// DateTime.MinValue, which gives 0001-01-01.
        /// </summary>
        private static string FormatShiftDate(string value)
        {
            return Convert.ToDateTime(value).ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Clears overlaps between the new range [F,T] and the employee's other rows [S,E]. Rows
        /// with the same MultiShiftEmployeeShiftId as the argument are skipped. Deleting fully
        /// contained rows first matters. For example, an existing row F..T-1 also matches the trim
        /// in the second step, which would set its end to F-1, before its own start.
        /// </summary>
        public void CheckMultiShiftEmployeeShift(MultiShiftEmployeeShift objEmployeeShift)
        {
            string QueryString;
            OleDbDataReader objReader;
            string ToDateNew,ShiftDay;
            string ShiftFrom = FormatShiftDate(objEmployeeShift.Shiftdate);
            string ShiftTo = FormatShiftDate(objEmployeeShift.ToDate);

            // Step 1 deletes rows that lie entirely inside the new range (S >= F and E <= T).
            QueryString = "select MultiShiftEmployeeShiftId from MultiShiftEmployeeShift where Shiftdate>=#" + ShiftFrom + "# and ToDate<=#" + ShiftTo + "# and EmployeeId=" + objEmployeeShift.EmployeeId + " and MultiShiftEmployeeShiftId<>" + objEmployeeShift.MultiShiftEmployeeShiftId;
            objReader = eTime_ExecuteReader(QueryString);
            while (objReader.Read())
            {
                QueryString = "Delete From MultiShiftEmployeeShift Where MultiShiftEmployeeShiftId="+ objReader["MultiShiftEmployeeShiftId"];
                eTime_ExecuteNonQuery(QueryString);

                this.objLoggingManagement.InserLog("Deleted  MultiShiftEmployee ");
            }
            objReader.Close();

            // Step 2 handles rows that start on or before F and end inside the range. It cuts them
            // to end the day before F.
            QueryString = "select MultiShiftEmployeeShiftId from MultiShiftEmployeeShift where ToDate>=#" + ShiftFrom + "# and Shiftdate<=#" + ShiftFrom + "# and ToDate<=#" + ShiftTo + "# and EmployeeId=" + objEmployeeShift.EmployeeId + " and MultiShiftEmployeeShiftId<>" + objEmployeeShift.MultiShiftEmployeeShiftId;
            objReader = eTime_ExecuteReader(QueryString);

            while (objReader.Read())
            {
                // The new end date is Shiftdate minus one day. For a new range starting on day 10,
                // an existing row from day 3 to day 15 becomes day 3 to day 9.
                QueryString = "Update MultiShiftEmployeeShift set ToDate='" + Convert.ToDateTime(objEmployeeShift.Shiftdate).AddDays(-1).ToString("yyyy-MM-dd") + "' Where MultiShiftEmployeeShiftId=" + objReader["MultiShiftEmployeeShiftId"];
                eTime_ExecuteNonQuery(QueryString);

                this.objLoggingManagement.InserLog("Modified from MultiShiftEmployee ," + "Todate=" + Convert.ToDateTime(objEmployeeShift.Shiftdate).AddDays(-1).ToString("yyyy-MM-dd"));
            }
            objReader.Close();

            // Step 3 handles rows that start inside the range. Those ending by T are already
            // deleted, so every remaining match ends after T, and moving its start to T+1 keeps a
            // valid range.
            QueryString = "select MultiShiftEmployeeShiftId from MultiShiftEmployeeShift where Shiftdate>=#" + ShiftFrom + "# and Shiftdate<=#" + ShiftTo + "# and EmployeeId=" + objEmployeeShift.EmployeeId + " and MultiShiftEmployeeShiftId<>" + objEmployeeShift.MultiShiftEmployeeShiftId;
            objReader = eTime_ExecuteReader(QueryString);

            while (objReader.Read())
            {
                QueryString = "Update MultiShiftEmployeeShift set Shiftdate='" + Convert.ToDateTime(objEmployeeShift.ToDate).AddDays(1).ToString("yyyy-MM-dd") + "' Where MultiShiftEmployeeShiftId=" + objReader["MultiShiftEmployeeShiftId"];
                eTime_ExecuteNonQuery(QueryString);

                this.objLoggingManagement.InserLog("Modified from  MultiShiftEmployee, " + "Shiftdate=" + Convert.ToDateTime(objEmployeeShift.ToDate).AddDays(1).ToString("yyyy-MM-dd"));
            }
            objReader.Close();

            // Step 4 handles rows that cover the whole new range (S <= F and E >= T). Each is
            // split into a part before the range and a part after it. Rows moved in step 3 now
            // start at T+1, so they no longer match here.
            QueryString = "select MultiShiftEmployeeShiftId,ToDate,MultiShiftId1,MultiShiftId2,MultiShiftId3,MultiShiftId4,MultiShiftId5,MultiShiftId6,MultiShiftId7,MultiShiftId8,MultiShiftId9 from MultiShiftEmployeeShift where Shiftdate<=#" + ShiftFrom + "# and ToDate>=#" + ShiftTo + "# and EmployeeId=" + objEmployeeShift.EmployeeId + " and MultiShiftEmployeeShiftId<>" + objEmployeeShift.MultiShiftEmployeeShiftId;
            objReader = eTime_ExecuteReader(QueryString);
            while (objReader.Read())
            {
                // The original end date is captured here, because the update further down
                // overwrites it.
                ToDateNew = Convert.ToDateTime(objReader["ToDate"]).ToString("yyyy-MM-dd");


                ShiftDay = objReader["MultiShiftId1"] + "," + objReader["MultiShiftId2"] + "," + objReader["MultiShiftId3"] + "," +
                    objReader["MultiShiftId4"] + "," +
                    objReader["MultiShiftId5"] + "," + objReader["MultiShiftId6"] + "," +
                    objReader["MultiShiftId7"] + "," +
                    objReader["MultiShiftId8"] + "," + objReader["MultiShiftId9"];

                // The copy keeps the old row's nine slot ids and runs from T+1 to the old end. For
                // an existing row from day 1 to day 30 and a new range from day 10 to day 20, this
                // inserts day 21 to day 30.
                QueryString = "Insert into MultiShiftEmployeeShift(MultiShiftId1,MultiShiftId2,MultiShiftId3,MultiShiftId4,MultiShiftId5,MultiShiftId6,MultiShiftId7,MultiShiftId8,MultiShiftId9,EmployeeId,Shiftdate,ToDate,LastModifiedBy) values(" +
              ShiftDay + ",'" + objEmployeeShift.EmployeeId.ToString() + "','" + Convert.ToDateTime(objEmployeeShift.ToDate).AddDays(1).ToString("yyyy-MM-dd") + "','" + ToDateNew + "','" + (objEmployeeShift.LastModifiedBy ?? "").Replace("'", "''") + "')";
                eTime_ExecuteNonQuery(QueryString);


                this.objLoggingManagement.InserLog("Added New  MultiShiftEmployee for " + objEmployeeShift.EmployeeId.ToString ());


                // The original row is then cut to end at F-1, day 9 in the example. The new
                // assignment fills day 10 to day 20 between the two pieces.
                QueryString = "Update MultiShiftEmployeeShift set ToDate='" + Convert.ToDateTime(objEmployeeShift.Shiftdate).AddDays(-1).ToString("yyyy-MM-dd") + "' where MultiShiftEmployeeShiftId=" + objReader["MultiShiftEmployeeShiftId"];
                eTime_ExecuteNonQuery(QueryString);

                this.objLoggingManagement.InserLog("Modified from  MultiShiftEmployee ," + "Todate=" + Convert.ToDateTime(objEmployeeShift.Shiftdate).AddDays(-1).ToString("yyyy-MM-dd"));
            }
            objReader.Close();

        }

        /// <summary>
        /// Removes one assignment by id without touching neighbouring rows, so the dates it covered
        /// are left with no assignment.
        /// </summary>
        public void DeleteEmployeeMultiShift(long MultiShiftEmployeeShiftId)
        {
            string QueryString = "";
            QueryString = "Delete from MultiShiftEmployeeShift where MultiShiftEmployeeShiftId=" + MultiShiftEmployeeShiftId.ToString();
            eTime_ExecuteNonQuery(QueryString);
            this.objLoggingManagement.InserLog("Deleted Multi Employee Shift  ");
        }
        /// <summary>
        /// The one logger that every method of this class writes through.
        /// </summary>
        LoggingManagement objLoggingManagement = new LoggingManagement();

        /// <summary>
        /// The inner join with Employees fills EmployeeName and EmployeeCode, so an assignment
        /// whose employee has no Employees row yields no record. Each of the nine slots must hold a
        /// number: a null reads as empty text, which Convert.ToInt32 cannot parse. The dates are
        /// returned as the reader's culture-formatted text.
        /// </summary>
        public MultiShiftEmployeeShift GetEmployeeMultiShiftDetails(long MultiShiftEmployeeShiftId)
        {
            MultiShiftEmployeeShift Shift = new MultiShiftEmployeeShift();
            string QueryString = "SELECT MultiShiftEmployeeShiftId, MultiShiftId1, MultiShiftId2, MultiShiftId3, MultiShiftId4, MultiShiftId5, MultiShiftId6, MultiShiftId7, MultiShiftId8, MultiShiftId9, Shiftdate,ToDate, MultiShiftEmployeeShift.EmployeeId,EmployeeName, EmployeeCode FROM MultiShiftEmployeeShift INNER JOIN Employees ON MultiShiftEmployeeShift.EmployeeId = Employees.EmployeeId where MultiShiftEmployeeShiftId=" + MultiShiftEmployeeShiftId.ToString ();
            OleDbDataReader objReader = eTime_ExecuteReader(QueryString);
            objReader.Read();
            Shift.MultiShiftId1 = Convert.ToInt32(objReader["MultiShiftId1"].ToString());
            Shift.MultiShiftId2 = Convert.ToInt32(objReader["MultiShiftId2"].ToString());
            Shift.MultiShiftId3 = Convert.ToInt32(objReader["MultiShiftId3"].ToString());
            Shift.MultiShiftId4 = Convert.ToInt32(objReader["MultiShiftId4"].ToString());
            Shift.MultiShiftId5 = Convert.ToInt32(objReader["MultiShiftId5"].ToString());
            Shift.MultiShiftId6 = Convert.ToInt32(objReader["MultiShiftId6"].ToString());
            Shift.MultiShiftId7 = Convert.ToInt32(objReader["MultiShiftId7"].ToString());
            Shift.MultiShiftId8 = Convert.ToInt32(objReader["MultiShiftId8"].ToString());
            Shift.MultiShiftId9 = Convert.ToInt32(objReader["MultiShiftId9"].ToString());
            Shift.EmployeeId = Convert.ToInt32(objReader["EmployeeId"].ToString());
            Shift.Shiftdate = objReader["Shiftdate"].ToString();
            Shift.ToDate = objReader["ToDate"].ToString();
            Shift.EmployeeCode = objReader["EmployeeCode"].ToString();
            Shift.EmployeeName = objReader["EmployeeName"].ToString();
            objReader.Close();
            return Shift;
        }

    }
}
