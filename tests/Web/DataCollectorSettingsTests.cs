/*
 * Drives pages 002 and 004 through a WebSession: each test GETs a page, posts a form back, and
 * checks the stored row through TestDb and the HTML of the next GET. Page-002 helpers read the
 * rendered markup with regular expressions. Row finds a device grid row's index by serial number,
 * Selected reads a list's chosen value, Shown rebuilds what a browser would post for the page as
 * shown, and Form adds grid ticks to fixed fields. Stored and the setup updates carry no where
 * clause, so they act on the whole settings table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace eTimeMate.Tests.Web
{
    /// <summary>Pages 002 (the data collector service's settings) and 004 (the days without SMS) in the running site.</summary>
    public class DataCollectorSettingsTests : IClassFixture<CleanDatabase>
    {
        const string Settings = "DataCollectorServicepage.aspx", Days = "ExcludeSMSDaysPage.aspx";

        // The index on the page of the device grid's row with this serial number.
        static string Row(string html, string serial)
        {
            // The serial goes into the pattern as regex text; the captured number is the checkbox
            // value of that row, and an empty string comes back when no row matches.
            return Regex.Match(html, "name=\"Grid_Devices\\$sel\" value=\"(\\d+)\"[^>]*/></td><td>[^<]*</td><td>" + serial + "<").Groups[1].Value;
        }

        static string Selected(string html, string list)
        {
            // The outer match cuts out one select element; Singleline lets the lazy .*? cross line
            // breaks and stop at its own </select>. The inner match needs selected before value in
            // the option tag, and gives an empty string when no option is selected.
            return Regex.Match(Regex.Match(html, "<select name=\"" + list + "\".*?</select>", RegexOptions.Singleline).Value, "selected=\"selected\" value=\"([^\"]*)\"").Groups[1].Value;
        }

        /// <summary>
        /// The column is spliced into the SQL as text, so callers can pass an expression such as
        /// concat_ws; Scalar gives null for NULL or no row.
        /// </summary>
        static object Stored(string column) { return TestDb.Scalar("select " + column + " from DataCollectorService"); }

        /// <summary>
        /// Every cell whose whole text is a yyyy-MM-dd date, in page order.
        /// </summary>
        static string[] ExcludedDays(string html) { return Regex.Matches(html, "<td>(\\d{4}-\\d\\d-\\d\\d)</td>").Cast<Match>().Select(m => m.Groups[1].Value).ToArray(); }

        // The given fields and a tick for each of the given device rows.
        static List<KeyValuePair<string, string>> Form(Dictionary<string, string> fields, params string[] rows)
        {
            // Each tick repeats the key Grid_Devices$sel, which is why a list of pairs is built
            // rather than a dictionary.
            return fields.Concat(rows.Select(row => new KeyValuePair<string, string>("Grid_Devices$sel", row))).ToList();
        }

        [Fact]
        public void SavesTheTickedDevicesAndTheSettingsAndLoadsThemAgain()
        {
            // The suffix keeps these serials apart from devices other tests insert.
            string u = TestDb.Unique();
            // The ids of A and C are kept to check CheckedDeviceIds; B is inserted only to be left
            // unticked.
            int a = TestDb.Insert("insert into Devices(DeviceFName, DeviceSName, SerialNumber) values(?, ?, ?)", "Gate A", "GA", "A" + u);
            TestDb.Insert("insert into Devices(DeviceFName, DeviceSName, SerialNumber) values(?, ?, ?)", "Gate B", "GB", "B" + u);
            int c = TestDb.Insert("insert into Devices(DeviceFName, DeviceSName, SerialNumber) values(?, ?, ?)", "Gate C", "GC", "C" + u);

            var web = new WebSession();
            web.Get(Settings);
            // Row indices are read from the GET's HTML, so they match the grid the post-back
            // refers to.
            web.PostBack(Settings, Form(new Dictionary<string, string>
            {
                { "Chk_IsExportLogs", "on" }, { "txt_Interval", "15" }, { "Dtp_DeviceLogsSchedule", "14:30" }, { "lnk_LastDownloadDate", "2024-03-07" },
                { "drp_FieldSeparator", "Tab" }, { "txt_ExportDeviceLogPath", "/tmp/o'logs" + u }, { "Chk_IsCollectAttendanceLogs", "on" },
                { "dtp_AttendanceLogsTime", "06:15" }, { "drp_AttFieldSeparator", "Space" }, { "Chk_IsFirstInSMS", "on" }, { "dtp_FirstInSMS", "10:05" },
                { "lnk_FirstInSMSLastRun", "2024-03-05" }, { "Chk_IsAllInoutSMS", "on" }, { "txt_AllInOutSMS", "30" }, { "Chk_SendAbsentMail", "on" },
                { "Dtp_SendAbsentMail", "12:00" }, { "Chk_IsEarlyBySMS", "on" }, { "dtp_EarlyBySMS", "17:45" }, { "btn_Save", "Save" }
            }, Row(web.Html, "A" + u), Row(web.Html, "C" + u)));
            Assert.Contains("DataCollectorService Settings Saved Successfully", web.Html);

            // Ids are stored each followed by a comma, e.g. 12 and 14 give "12,14,".
            Assert.Equal(a + "," + c + ",", Stored("CheckedDeviceIds"));
            // SendSMSIsLastOut comes back 0 because its box was never posted, and unposted boxes
            // are stored as off.
            Assert.Equal(new object[] { 1, "15", "14:30", "2024-03-07", "Tab", "Space", "06:15", 1, "10:05", new DateTime(2024, 3, 5), 30, 1, "12:00", 0, 1, "17:45" },
                TestDb.Table("select IsExportLogs, DeviceLogsInterval, DeviceLogsScheduledTime, DeviceLogsLastRun, FieldSeparator, AttFieldSeparator, SendAttLogSchedule, SendSMSIsFirstIn, " +
                    "SendSMSFirstInScheduledTime, SendSMSForFirstInLastRun, SendSMSInterval, SendMailAbsent, SendMailAbsentSchTime, SendSMSIsLastOut, SendSMSIsEarlyBy, SendSMSEarlyByScheduledTime from DataCollectorService").Rows[0].ItemArray);

            web.Get(Settings);
            Assert.Matches("value=\"" + Row(web.Html, "A" + u) + "\" checked=\"checked\"", web.Html);
            Assert.Matches("value=\"" + Row(web.Html, "C" + u) + "\" checked=\"checked\"", web.Html);
            Assert.DoesNotMatch("value=\"" + Row(web.Html, "B" + u) + "\" checked=\"checked\"", web.Html);
            // The apostrophe in the path comes back HTML-encoded and Shown decodes it, so the
            // saved text round-trips.
            Assert.Equal("/tmp/o'logs" + u, Shown(web.Html).First(f => f.Key == "txt_ExportDeviceLogPath").Value);
            Assert.Equal("Tab", Selected(web.Html, "drp_FieldSeparator"));
            Assert.Contains("checked=\"checked\"", Regex.Match(web.Html, "<input[^>]*name=\"Chk_IsEarlyBySMS\"[^>]*>").Value);
        }

        // What a browser posts for the page as shown: each text box's value, each ticked box and each list's selected item.
        static List<KeyValuePair<string, string>> Shown(string html)
        {
            var form = new List<KeyValuePair<string, string>>();
            foreach (Match input in Regex.Matches(html, "<input[^>]*>"))
            {
                // A tag without a value attribute gives an empty value here.
                string tag = input.Value, value = Regex.Match(tag, "value=\"([^\"]*)\"").Groups[1].Value;
                // An unticked box is left out of the form entirely, as a browser does, so the page
                // reads it as off.
                bool ticked = tag.Contains("type=\"checkbox\"") && tag.Contains("checked=\"checked\"");
                // Hidden fields and buttons are not collected, so callers append the button they
                // mean to press.
                if (ticked || Regex.IsMatch(tag, "type=\"(text|password)\""))
                    form.Add(new KeyValuePair<string, string>(Regex.Match(tag, "name=\"([^\"]*)\"").Groups[1].Value, ticked && value == "" ? "on" : System.Net.WebUtility.HtmlDecode(value)));
            }
            // Each select is posted with its selected option's value, or empty when none is
            // selected.
            foreach (Match list in Regex.Matches(html, "<select name=\"([^\"]*)\""))
                form.Add(new KeyValuePair<string, string>(list.Groups[1].Value, Selected(html, list.Groups[1].Value)));
            return form;
        }

        // The file and missed-logs settings are shown again on reload, so a Save that changes nothing keeps them.
        [Fact]
        public void FileAndMissedLogsSettingsAreShownAgainAndKeptByAnUnchangedSave()
        {
            string[] fields = { "Chk_IsCreateFileLastDownload", "Chk_IsClearLogsAfterDownload", "txt_CheckMissedLogsDays" };
            var save = new KeyValuePair<string, string>("btn_Save", "Save");
            var web = new WebSession();
            foreach (string[] set in new[] { new[] { "on", "on", "5" }, new[] { "", "on", "12" } })
            {
                web.Get(Settings);
                // The three fields shown are dropped and replaced from the set; empty entries are
                // left out so the first box posts unticked in the second round.
                var form = Shown(web.Html).Where(f => !fields.Contains(f.Key)).Concat(fields.Select((f, i) => new KeyValuePair<string, string>(f, set[i])).Where(f => f.Value != "")).ToList();
                web.PostBack(Settings, form.Append(save));
                // Worked: the set "", "on", "12" expects "0|1|12".
                string expected = (set[0] == "" ? "0" : "1") + "|1|" + set[2];
                Assert.Equal(expected, Stored("concat_ws('|', CreateFileLastDownload, IsClearAfterDownload, CheckMisedLogsDays)"));

                web.Get(Settings);
                // Re-posting exactly what the page shows must leave the stored values unchanged.
                web.PostBack(Settings, Shown(web.Html).Append(save));
                Assert.Contains("DataCollectorService Settings Saved Successfully", web.Html);
                Assert.Equal(expected, Stored("concat_ws('|', CreateFileLastDownload, IsClearAfterDownload, CheckMisedLogsDays)"));
            }
        }

        [Fact]
        public void LoadSelectsTheStoredSeparatorsNoneIncluded()
        {
            // Scalar is used only to run the update; its result is ignored.
            TestDb.Scalar("update DataCollectorService set FieldSeparator=?, AttFieldSeparator=?", "None", "Comma");
            var web = new WebSession();
            web.Get(Settings);
            Assert.Equal("None", Selected(web.Html, "drp_FieldSeparator"));
            Assert.Equal("Comma", Selected(web.Html, "drp_AttFieldSeparator"));
        }

        [Fact]
        public void AnSmsIntervalThatIsNoNumberSavesNothing()
        {
            string u = TestDb.Unique();
            TestDb.Scalar("update DataCollectorService set DeviceLogsInterval=?", u);
            var web = new WebSession();
            web.Get(Settings);
            // "half hour" is no number, so the save fails with status 500; the unique interval
            // still stored proves the 20 posted beside it was not written either.
            web.PostBack(Settings, new Dictionary<string, string> { { "txt_Interval", "20" }, { "txt_AllInOutSMS", "half hour" }, { "btn_Save", "Save" } });
            Assert.Equal(500, web.Status);
            Assert.Equal(u, Stored("DeviceLogsInterval"));
        }

        [Fact]
        public void KeepsTheExcludedDaysAndTheFlags()
        {
            // Starting empty means the grid shows only the days added below.
            TestDb.Scalar("update ExcludeSMSDays set ExcludeDays=?", "");
            var web = new WebSession();
            web.Get(Days);
            // Each Add is its own post-back, so the list must persist across post-backs within the
            // session.
            web.PostBack(Days, new Dictionary<string, string> { { "dtp_ExcludeDate", "2031-12-25" }, { "RadButton2", "Add" } });
            web.PostBack(Days, new Dictionary<string, string> { { "dtp_ExcludeDate", "2032-01-01" }, { "RadButton2", "Add" } });
            Assert.Equal(new[] { "2031-12-25", "2032-01-01" }, ExcludedDays(web.Html));
            // Only the FirstIn and NoPunch boxes are posted, so LastOut and AllInOut are expected
            // stored as 0.
            web.PostBack(Days, new Dictionary<string, string> { { "chk_FirstIn", "on" }, { "chk_NoPunch", "on" }, { "btn_Close", "Save" } });
            Assert.Contains("<div class=\"rad-alert-text\">Saved Successfully</div>", web.Html);
            Assert.Equal(new object[] { "2031-12-25,2032-01-01,", 1, 0, 1, 0 },
                TestDb.Table("select ExcludeDays, IsFirstIn, IsLastOut, IsNoPunch, IsAllInOut from ExcludeSMSDays").Rows[0].ItemArray);

            web.Get(Days);
            Assert.Equal(new[] { "2031-12-25", "2032-01-01" }, ExcludedDays(web.Html));
            Assert.Contains("name=\"chk_FirstIn\" checked=\"checked\"", web.Html);
            // Row index 0 is the first date shown, 2031-12-25, which leaves only 2032-01-01.
            web.PostBack(Days, new Dictionary<string, string> { { "Grid_ExludeSMSDays$sel", "0" }, { "RadButton1", "Delete" } });
            Assert.Contains("<div class=\"rad-alert-text\">Deleted Successfully</div>", web.Html);
            Assert.Equal(new[] { "2032-01-01" }, ExcludedDays(web.Html));
            Assert.Equal("2032-01-01,", TestDb.Scalar("select ExcludeDays from ExcludeSMSDays"));
        }

        [Fact]
        public void SaveKeepsTheDaysOfEveryGridPage()
        {
            // Twelve days, "2034-01-01," through "2034-01-12,"; a Save with nothing added must
            // write all of them back, not only those shown.
            string days = string.Concat(Enumerable.Range(1, 12).Select(d => "2034-01-" + d.ToString("00") + ","));
            TestDb.Scalar("update ExcludeSMSDays set ExcludeDays=?", days);
            var web = new WebSession();
            web.Get(Days);
            web.PostBack(Days, new Dictionary<string, string> { { "btn_Close", "Save" } });
            Assert.Equal(days, TestDb.Scalar("select ExcludeDays from ExcludeSMSDays"));
        }

        [Fact]
        public void ADayAddedAgainIsKeptOnceAndNoDateAddsNothing()
        {
            TestDb.Scalar("update ExcludeSMSDays set ExcludeDays=?", "2033-05-01,2033-05-02,");
            var web = new WebSession();
            web.Get(Days);
            // Adding a day already listed must leave the stored string unchanged after Save.
            web.PostBack(Days, new Dictionary<string, string> { { "dtp_ExcludeDate", "2033-05-02" }, { "RadButton2", "Add" } });
            web.PostBack(Days, new Dictionary<string, string> { { "btn_Close", "Save" } });
            Assert.Equal("2033-05-01,2033-05-02,", TestDb.Scalar("select ExcludeDays from ExcludeSMSDays"));

            web.Get(Days);
            // An empty date still answers 200 and adds no day.
            web.PostBack(Days, new Dictionary<string, string> { { "dtp_ExcludeDate", "" }, { "RadButton2", "Add" } });
            Assert.Equal(200, web.Status);
            Assert.Equal("2033-05-01,2033-05-02,", TestDb.Scalar("select ExcludeDays from ExcludeSMSDays"));
        }
    }
}
