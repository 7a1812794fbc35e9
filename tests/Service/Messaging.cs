/*
 * Builds the test data for the service's SMS and mail jobs and runs the service against it. Static
 * helpers insert organisations, employees, devices and punches through the library's management
 * classes or TestDb, rewrite the collector settings row, and point the SMS and mail settings at
 * the local SmsGateway and SmtpServer. Tick starts and stops a Service1 through reflection, then
 * fires its timer handler once and returns the captured log4net messages. Settings live in shared
 * database rows, so a test sets them before Tick and calls Reset afterwards, as MailTests does in
 * Dispose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;

namespace eTimeMate.Tests.Service
{
    // Input for the SMS and mail jobs: an organisation, employees with phone and mail, punches,
    // the collector settings as page 002 saves them, and one tick of the started service.
    static class Messaging
    {
        // A company, department and category named after prefix (ids returned as "c,d,k").
        public static int[] Organisation(string prefix)
        {
            // The ids come back in the order company, department, category, which is the order
            // Employee reads from org[0], org[1] and org[2].
            return new[] { TestDb.Insert("insert into Companies(CompanySName, CompanyFName, RecordStatus) values(?, ?, 1)", prefix, prefix + " Ltd"),
                TestDb.Insert("insert into Departments(DepartmentSName, DepartmentFName, RecordStatus) values(?, ?, 1)", prefix, prefix + " dept"),
                TestDb.Insert("insert into Categories(CategorySName, CategoryName, RecordStatus) values(?, ?, 1)", prefix, prefix + " staff") };
        }

        public static string Employee(int[] org, string code, string name, string contactNo, string email = "")
        {
            // The code is stored both as the employee code and as the device code, so punches
            // whose UserId is that code belong to this employee. A DOJ of 2020 and a DOR of 3000
            // keep the employee in service on any test day.
            return TestDb.Insert("insert into Employees(EmployeeCode, EmployeeCodeInDevice, EmployeeName, ContactNo, Email, Status, RecordStatus, CompanyId, DepartmentId, CategoryId, DOJ, DOR)"
                + " values(?, ?, ?, ?, ?, 'Working', 1, ?, ?, ?, '2020-01-01', '3000-01-01')", code, code, name, contactNo, email, org[0], org[1], org[2]).ToString();
        }

        public static string Device(string name, string direction)
        {
            new DeviceManagement().AddorEditDevice(new Hashtable { { "DeviceId", "0" }, { "DeviceFName", name }, { "DeviceSName", name }, { "SerialNumber", name },
                { "DeviceDirection", direction }, { "ConnectionType", "Tcp/IP" }, { "IpAddress", "127.0.0.1" }, { "CommKey", "0" }, { "DeviceType", "Attendance" } }, "", "");
            // The result of AddorEditDevice is not used, so the new id is looked up by short name,
            // and that name should not repeat an existing device's short name.
            return new DeviceManagement().GetDeviceIdByDeviceSName(name);
        }

        // A punch stored the way the service stores a device's punch (the month's DeviceLogs table).
        public static void Punch(string deviceId, string code, DateTime at, string direction)
        {
            // Direction and AttDirection both take the same direction. DownloadDate is the current
            // time and LogDate is the punch time.
            new DeviceManagement().AddDeviceLogs(new Hashtable { { "DownloadDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") }, { "DeviceId", deviceId }, { "UserId", code },
                { "LogDate", at.ToString("yyyy-MM-dd HH:mm:ss") }, { "Direction", direction }, { "AttDirection", direction }, { "WorkCode", "0" }, { "IsApproved", 1 } }, 0);
        }

        public static DataTable DeviceLogs(string code, DateTime day)
        {
            // The table name uses an unpadded month, so a day in month 3 of year Y reads
            // DeviceLogs_3_Y. The rows come back in time order.
            return TestDb.Table("select LogDate, SMSFlag from DeviceLogs_" + day.Month + "_" + day.Year + " where UserId=? and date(LogDate)=? order by LogDate", code, day.Date);
        }

        // Attendance of the days from..to by the library's calculation: employees of a 09:00-18:00
        // shift with 10 minutes' grace, no weekly off, each with the given phone and mail.
        public static eTimeMate.Tests.Library.AttendanceSetup Shift()
        {
            return new eTimeMate.Tests.Library.AttendanceSetup(new Hashtable { { "GraceTimeForLateComing", 10 }, { "GracetimeForEarlyGoing", 10 }, { "IsWeeklyOff1", 0 } });
        }

        public static string Employee(eTimeMate.Tests.Library.AttendanceSetup setup, string code, string contactNo, string email = "")
        {
            // Joining ten days back and leaving tomorrow covers every window the mail tests use:
            // two days back, yesterday and today.
            string id = setup.Employee(code, DateTime.Today.AddDays(-10).ToString("yyyy-MM-dd"), DateTime.Today.AddDays(1).ToString("yyyy-MM-dd"));
            // setup.Employee takes no phone or mail, so they are written afterwards; an empty
            // email is what the mail tests use for "no address".
            TestDb.Run("update Employees set ContactNo=?, Email=? where EmployeeId=?", contactNo, email, id);
            return id;
        }

        public static object AttendanceColumn(string column, string employeeId, DateTime day)
        {
            DataTable rows = TestDb.Table("select " + column + " from AttendanceLogs_" + day.Month + "_" + day.Year + " where EmployeeId=? and AttendanceDate=?", employeeId, day);
            // This is the first row's value, or null when the employee has no row for that day.
            return rows.Rows.Count == 0 ? null : rows.Rows[0][0];
        }

        // Changes the collector settings the way page 002 saves them; Reset switches every job off.
        public static void Collector(Action<DataCollectorService> change)
        {
            // The settings are read, changed and saved again, so every field the change leaves
            // alone keeps its stored value.
            SettingsManagement settings = new SettingsManagement();
            DataCollectorService collector = settings.GetDataCollectorServiceDetails();
            change(collector);
            settings.SaveDataCollectorServiceDetails(collector);
        }

        public static void Reset()
        {
            // The chained assignments set each SMS flag and each mail flag to 0 in a single save.
            Collector(c => { c.SendSMSIsFirstIn = c.SendSMSIsLastOut = c.SendSMSIsNoPunches = c.SendSMSAllInOut = c.SendSMSIsLateBy = c.SendSMSIsEarlyBy = 0; c.SendMailLateEarly = c.SendMailAbsent = c.SendMailAll = 0; });
            // SendMailAll is also cleared directly in the table, which is the same way
            // MailToAllEmployeesGoesToEachEmployeeEachDay sets it.
            TestDb.Run("update DataCollectorService set SendMailAll=0");
            // This clears the SMS toggles and the excluded days kept under the ExcludeSMSDays
            // settings group.
            new SettingsManagement().UpdateSettings(new Hashtable { { "IsFirstIn", "0" }, { "IsLastOut", "0" }, { "IsNoPunch", "0" }, { "IsAllInOut", "0" }, { "ExcludeDays", "" } }, "ExcludeSMSDays");
        }

        // The gateway's settings row, pointed at gateway, with each job's template.
        public static void SmsSettings(SmsGateway gateway, string text)
        {
            // The URL carries $$...$$ placeholders, with ## between query pairs. The expected
            // success value matches the gateway's normal reply. The first-in, last-out and
            // all-in-out templates take the given text, and the other three carry the code and log
            // date.
            TestDb.Run("update SMSSettings set SMSURL=?, UserName='etm', SMSPassword=?, SenderId='ETMATE', SuccessStatusValue='Status=0,', FirstInText=?, LastOutText=?, AllInOutText=?, NoPunchesText=?, LateByText=?, EarlyByText=?",
                gateway.Url + "send?user=$$UserName$$##pass=$$Password$$##from=$$SenderId$$##to=$$MobileNumber$$##text=$$MessageText$$", ralroNor.CommonFunction.Encrypt("gw-secret"),
                "IN " + text, "OUT " + text, "ALL " + text, "NONE $$EmployeeCode$$ $$LogDate$$", "LATE $$EmployeeCode$$ $$LogDate$$", "EARLY $$EmployeeCode$$ $$LogDate$$");
        }

        // The mail settings row pointed at smtp, and the memo subjects and texts of the mail jobs.
        public static void MailSettings(SmtpServer smtp)
        {
            // The port is stored as text. SSL is off and the credentials are empty for the local
            // server.
            TestDb.Run("update MailDetails set email='attendance@example.com', SMTPHost='127.0.0.1', Port=?, EnableSSL=0, SMTPUserName='', SMTPPassword=''", smtp.Port.ToString());
            // The placeholders fill in the subjects and texts that MailTests expects, such as
            // "Late/early MA…" and "Emp MA… came late or left early".
            TestDb.Run("update MasterSettings set MemoLateEarlySubject='Late/early $$EmployeeCode$$', MemoLateEarlyText='$$EmployeeName$$ came late or left early',"
                + " MemoMissedPunchSubject='Missed punch $$EmployeeCode$$', MemoMissedPunchText='$$EmployeeName$$ missed a punch', MemoAbsentSubject='Absent $$EmployeeCode$$',"
                + " MemoAbsentText='$$EmployeeName$$ was absent', MemoAllEmpSubject='Attendance $$EmployeeCode$$', MemoAllEmpText='$$EmployeeName$$ in $$InTime$$ out $$OutTime$$'");
        }

        // One tick of the started service; the log's messages.
        public static string[] Tick()
        {
            var log = new log4net.Appender.MemoryAppender();
            // Each call attaches a fresh memory appender to the root logger, so the returned
            // events begin at this tick.
            log4net.Config.BasicConfigurator.Configure(log);
            var service = new WindowsService1.Service1();
            // OnStart runs the service's start-up and OnStop follows straight away. The timer
            // handler is then called once, directly on this thread, so every job has finished
            // before the log is read.
            Call(service, "OnStart", new object[] { new string[0] });
            Call(service, "OnStop");
            Call(service, "timer1_Elapsed", null, null);
            return log.GetEvents().Select(e => e.RenderedMessage).ToArray();
        }

        static void Call(object target, string method, params object[] args)
        {
            // Only non-public instance methods are searched. If the name is not found, GetMethod
            // returns null and the Invoke call throws.
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        public static int FreePort()
        {
            // Binding to port 0 lets the operating system pick a free port. The probe is stopped
            // before returning, so the port is only free at that moment.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }

    // The SMS gateway on 127.0.0.1: records each request's query and answers "invalid number" for
    // the numbers in Invalid, else "Status=0,".
    sealed class SmsGateway : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        public readonly List<NameValueCollection> Requests = new List<NameValueCollection>();
        public readonly HashSet<string> Invalid = new HashSet<string>();
        public readonly string Url;

        public SmsGateway(int port = 0)
        {
            // An explicit port is used when given; otherwise a free one is probed.
            Url = "http://127.0.0.1:" + (port == 0 ? Messaging.FreePort() : port) + "/";
            listener.Prefixes.Add(Url);
            listener.Start();
            // The thread is a background thread, so it does not keep the test process alive.
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    // GetContext throws once Dispose closes the listener, and that ends the loop.
                    try { context = listener.GetContext(); } catch (Exception) { return; }
                    NameValueCollection query = context.Request.QueryString;
                    // The lock is needed because Texts reads the list from the test thread while
                    // this thread adds to it.
                    lock (Requests) Requests.Add(query);
                    byte[] reply = Encoding.UTF8.GetBytes(Invalid.Contains(query["to"]) ? "invalid number" : "Status=0,");
                    context.Response.OutputStream.Write(reply, 0, reply.Length);
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        public string[] Texts(params string[] numbers)
        {
            // The result is "to: text" for each request sent to one of the numbers, in the order
            // the requests arrived.
            lock (Requests) return Requests.Where(q => numbers.Contains(q["to"])).Select(q => q["to"] + ": " + q["text"]).ToArray();
        }

        public void Dispose() { listener.Close(); }
    }

    // Debian's aiosmtpd on 127.0.0.1, keeping each mail it receives in a maildir.
    sealed class SmtpServer : IDisposable
    {
        readonly Process process;
        /// <summary>
        /// Each instance gets its own directory, so mails from separate test classes never mix.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "etm-smtp-" + Guid.NewGuid().ToString("N"));
        // Below 32768: the absent and all-employee mails read the port as an Int16.
        public readonly int Port = Enumerable.Range(0, 50).Select(i => new Random().Next(20000, 32000)).First(p => { try { var l = new TcpListener(IPAddress.Loopback, p); l.Start(); l.Stop(); return true; } catch (SocketException) { return false; } });

        public SmtpServer()
        {
            // The Mailbox handler writes each received message as a file in a maildir at dir.
            process = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m aiosmtpd -n -l 127.0.0.1:" + Port + " -c aiosmtpd.handlers.Mailbox " + dir) { UseShellExecute = false });
            // The loop waits up to 100 tries of 100 ms, about ten seconds, for the port to accept
            // a connection before giving up.
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", Port)) return; } catch (SocketException) { Thread.Sleep(100); }
            }
            throw new InvalidOperationException("aiosmtpd did not start");
        }

        // "to | subject | body" of each mail received for the addresses, in order.
        public string[] Mails(params string[] addresses)
        {
            string newDir = Path.Combine(dir, "new");
            // Delivered mails land in the maildir's new folder; when nothing has arrived, the
            // folder is missing and the result is empty.
            if (!Directory.Exists(newDir)) return new string[0];
            // The To header is reduced to the bare address, and mails are kept when they start
            // with "address |". Ordinal sorting orders them by address, then subject, then body,
            // not by arrival.
            return Directory.GetFiles(newDir).Select(f => new System.Net.Mail.MailAddress(Header(File.ReadAllText(f), "To")).Address + " | " + Header(File.ReadAllText(f), "Subject") + " | " + Body(File.ReadAllText(f)))
                .Where(m => addresses.Any(a => m.StartsWith(a + " |"))).OrderBy(m => m, StringComparer.Ordinal).ToArray();
        }

        static string Header(string mail, string name)
        {
            // Multiline mode matches the first header line with that name. A trailing \r is
            // removed, and a missing header gives an empty string.
            return Regex.Match(mail, "^" + name + @": (.*)$", RegexOptions.Multiline).Groups[1].Value.TrimEnd('\r');
        }

        static string Body(string mail)
        {
            // The body is everything after the first blank line.
            string body = mail.Substring(mail.IndexOf("\n\n", StringComparison.Ordinal) + 2);
            // Base64 bodies are decoded as UTF-8. For quoted-printable, soft line breaks are
            // removed and each =XX becomes its character, so "=3D" becomes "=".
            if (mail.Contains("Content-Transfer-Encoding: base64")) body = Encoding.UTF8.GetString(Convert.FromBase64String(body.Trim()));
            else if (mail.Contains("Content-Transfer-Encoding: quoted-printable"))
                body = Regex.Replace(body.Replace("=\n", "").Replace("=\r\n", ""), "=([0-9A-F]{2})", m => ((char)Convert.ToInt32(m.Groups[1].Value, 16)).ToString());
            // Line ends are normalised to \n, which is how the expected strings in MailTests are
            // written.
            return body.Replace("\r\n", "\n").Trim();
        }

        public void Dispose()
        {
            // The server is killed and awaited before its maildir is deleted.
            process.Kill();
            process.WaitForExit();
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }
    }
}
