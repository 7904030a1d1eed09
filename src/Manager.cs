/*
 * Cleans a list of email addresses, either plain strings or CSV rows with a chosen email column,
 * on a background thread. Clean starts the thread, which runs the enabled stages in a fixed order:
 * trimming (CSV only), duplicates, invalid format, role addresses, then network verification. Each
 * stage gets only what the previous one kept. Dropped addresses are stored with a reason in a
 * shared dictionary, and addresses whose verification failed go to an error list. Progress is
 * reported through Updated once per address per stage. Finished fires after Result or ResultCSV is
 * set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace List_Verify_Jeet
{
    public class Manager
    {
        public class EmailCleaner
        {
            public const string LOGIN = "YOUR_COMPONENTPRO_LOGIN";
            public const string PASS = "YOUR_COMPONENTPRO_LICENSE_KEY";
            /// <summary>
            /// Input list. Each stage's output replaces it, so after a run it holds the survivors.
            /// </summary>
            private List<string> _emails;
            private List<List<string>> _emailsCSV;
            /// <summary>
            /// In the verify stages this is raised from Parallel.For workers, so handlers can run
            /// at the same time on several threads and never on the UI thread.
            /// </summary>
            public event EmailEventDelegate Updated;
            public event Action Finished;
            private CleanOptions _cleanOpts;
            public int EmailCol;
            /// <summary>
            /// Created only by the two list-taking constructors. With the parameterless constructor
            /// it stays null and GetErrors/GetErrorsCount fail.
            /// </summary>
            private List<string> _errors;
            /// <summary>
            /// Address to rejection reason. An address rejected again by a later stage keeps its
            /// first reason. Keys use the default case-sensitive comparer, so differently cased
            /// copies get separate entries.
            /// </summary>
            private Dictionary<string, string> _rejectedMaal;
            /// <summary>
            /// Serialises writes to the result list, _errors and _rejectedMaal from the parallel
            /// verify loops.
            /// </summary>
            private object locky = new object();
            public enum Mode { Text = 1, CSV = 2 };
            public Mode MailMode;
            /// <summary>
            /// Set only after Result/ResultCSV is assigned, so a caller polling Done can read the
            /// result once it is true.
            /// </summary>
            public bool Done = false;
            public List<string> Result;
            public List<List<string>> ResultCSV;
            private ComponentPro.Net.EmailValidator _emlvalidator = new ComponentPro.Net.EmailValidator();
            private int smtpPort = 25;

            public EmailCleaner()
            {
                _rejectedMaal = new Dictionary<string, string>();
            }

            public static List<string> GetEmailsFromText(string text)
            {
                string[] mails = text.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
                List<string> newmails = new List<string>();

                foreach (string mail in mails)
                {
                    if (!string.IsNullOrWhiteSpace(mail))
                        newmails.Add(mail.Trim());
                }

                return newmails;
            }

            public bool IsValidEmail(string strIn)
            {
                bool valid = true;

                if ((valid) && (strIn.Length < 5)) valid = false;
                if ((valid) && (!strIn.Contains(@"."))) valid = false;
                if ((valid) && (!strIn.Contains(@"@"))) valid = false;
                if (valid)
                {
                    string[] parts = strIn.Split(new char[] { '@' });
                    if (parts.Length > 1) { if (parts[1].Length < 2)  valid = false; }
                    else valid = false;
                }

                return valid;
            }

            public EmailCleaner(List<List<string>> emails, CleanOptions cleanOpts, int emailCol, int smtpPort) : this()
            {
                _errors = new List<string>();
                _cleanOpts = cleanOpts;
                _emailsCSV = emails;
                MailMode = Mode.CSV;
                EmailCol = emailCol;
                this.smtpPort = smtpPort;
                _emlvalidator.SmtpPort = smtpPort;
            }

            /// <summary>
            /// Runs on the thread started by Clean. Duplicates and format are filtered before
            /// verification, so the network stage handles the smallest list.
            /// </summary>
            void CleanEmailsThreaded()
            {
                if (MailMode == Mode.Text)
                {
                    if (_cleanOpts.RemoveDuplicates) _emails = CleanDuplicatesText(_emails);
                    if (_cleanOpts.RemoveInvalid) _emails = CleanInvalidEmailsText(_emails);
                    if (_cleanOpts.RemoveRole) _emails = CleanRolesText(_emails);
                    if (_cleanOpts.VerifyEmail) _emails = VerifyEmailsText(_emails);

                    Result = _emails;
                }
                else
                {
                    _emailsCSV = TrimCSVMails(_emailsCSV);
                    if (_cleanOpts.RemoveDuplicates) _emailsCSV = CleanDuplicatesCSV(_emailsCSV);
                    if (_cleanOpts.RemoveInvalid) _emailsCSV = CleanInvalidEmailsCSV(_emailsCSV);
                    if (_cleanOpts.RemoveRole) _emailsCSV = CleanRolesCSV(_emailsCSV);
                    if (_cleanOpts.VerifyEmail) _emailsCSV = VerifyEmailsCSV(_emailsCSV);

                    ResultCSV = _emailsCSV;
                }

                Done = true;
                // Invoked on the worker thread, so UI handlers must marshal back themselves.
                if (Finished != null) Finished();
            }

            public int GetRejectedMaalCount()
            {
                return _rejectedMaal.Count();
            }

            public Dictionary<string, string> GetRejectedMaal()
            {
                // Returns the live dictionary, not a copy, so callers see later additions.
                return _rejectedMaal;
            }

            public int GetErrorsCount()
            {
                return _errors.Count();
            }

            public List<string> GetErrors()
            {
                return _errors;
            }

            /// <summary>
            /// Swaps in a new dictionary. A reference obtained earlier from GetRejectedMaal keeps
            /// the old entries.
            /// </summary>
            public void ClearRejectedMaal()
            {
                _rejectedMaal = new Dictionary<string, string>();
            }

            public EmailCleaner(List<string> emails, CleanOptions cleanOpts, int smtpPort) : this()
            {
                _errors = new List<string>();
                _cleanOpts = cleanOpts;
                _emails = emails;
                MailMode = Mode.Text;
                this.smtpPort = smtpPort;
                _emlvalidator.SmtpPort = smtpPort;
            }

            /// <summary>
            /// Returns at once. Results come later through Finished or Done. A second call would
            /// run another thread over the same fields.
            /// </summary>
            public void Clean()
            {
                new Thread(CleanEmailsThreaded).Start();
            }

            public List<string> CleanDuplicatesText(List<string> emails)
            {
                List<string> newemails = new List<string>();
                int total = emails.Count;
                int curSerial = 1;
                foreach (var mail in emails)
                {
                    if (!newemails.Any(m => m.ToLower() == mail.ToLower()))
                        newemails.Add(mail);
                    else
                    {
                        if(!_rejectedMaal.Keys.Contains(mail))
                            _rejectedMaal.Add(mail, "Duplicate address");
                    }

                    // curSerial is 1-based and total is the input count, so the last call reports
                    // total of total.
                    if (Updated != null) Updated("duplicates", mail, curSerial, total);
                    curSerial++;
                }
                return newemails;
            }

            public List<string> CleanInvalidEmailsText(List<string> emails)
            {
                List<string> newemails = new List<string>();
                int total = emails.Count;
                int curSerial = 1;
                foreach (var mail in emails)
                {

                    if (IsValidEmail(mail))
                        newemails.Add(mail);
                    else
                    {
                        if (!_rejectedMaal.Keys.Contains(mail))
                            _rejectedMaal.Add(mail, "Invalid Email address");
                    }
                    if (Updated != null) Updated("invalidmails", mail, curSerial, total);
                    curSerial++;
                }

                return newemails;
            }

            public List<string> CleanRolesText(List<string> emails)
            {
                List<string> newemails = new List<string>();
                int total = emails.Count;
                int curSerial = 1;

                List<string> rolemails = new List<string>() { "abuse", "accounting", "admin", "admissions", "all", "billing", "booking", "careers", "contact", "compliance", "contact-us", "customerservice", "custserv", "devnull", "dns", 
"editor", "everyone", "feedback", "finance", "ftp", "helpdesk", "hostmaster", "info", "information", "inoc", "investorrelations", "ispfeedback", "ispsupport", 
"list-request", "list", "jobs", "maildaemon", "mail", "marketing", "media", "news", "noc", "no-reply", "noreply", "null", "office", "ops", "postmaster", "phish", 
"phishing", "postmaster", "privacy", "remove", "request", "resumes", "registrar", "root", "sales", "security", "spam", "subscribe", "sysadmin", "support", "test", 
"tech", "undisclosed-recipients", "unsubscribe", "usenet", "users", "uucp", "webmaster", "www" };

                foreach (var mail in emails)
                {
                    bool notrolemail = true;
                    foreach (var rolemail in rolemails)
                    {
                        if (mail.StartsWith(rolemail + "@"))
                        {
                            notrolemail = false;
                            break;
                        }
                    }

                    if (notrolemail)
                        newemails.Add(mail);
                    else
                    {
                        if (!_rejectedMaal.Keys.Contains(mail))
                            _rejectedMaal.Add(mail, "Role Email ID");
                    }

                    if (Updated != null) Updated("roles", mail, curSerial, total);
                    curSerial++;
                }

                return newemails;
            }

            public List<string> VerifyEmailsText(List<string> emails)
            {
                List<string> newemails = new List<string>();
                int total = emails.Count;
                int curSerial = 1;

                // Items finish in any order, so newemails does not keep the input order.
                Parallel.For(0, emails.Count, x =>
                    {
                        ComponentPro.Net.ValidationLevel ret;

                        try
                        {
                            var mail = emails[x];
                            ret = _emlvalidator.Validate(mail);
                        }
                        catch (Exception)
                        {
                            // Any exception from the validator is treated as a format failure, so
                            // the address ends up in _errors, not in the rejected list.
                            ret = ComponentPro.Net.ValidationLevel.InvalidFormat;
                        }

                        // Format, Strong, Domain and Mailbox count as passing. Any other level is
                        // a hard bounce, except InvalidFormat, which goes to _errors.
                        switch (ret)
                        {
                            case ComponentPro.Net.ValidationLevel.Format:
                            case ComponentPro.Net.ValidationLevel.Strong:
                            case ComponentPro.Net.ValidationLevel.Domain:
                            case ComponentPro.Net.ValidationLevel.Mailbox:
                                lock (locky)
                                {
                                    newemails.Add(emails[x]);
                                }
                                break;
                            default:
                                lock (locky)
                                {
                                    if (ret == ComponentPro.Net.ValidationLevel.InvalidFormat)
                                    {
                                        _errors.Add(emails[x]);
                                    }
                                    else
                                    {
                                        if (!_rejectedMaal.Keys.Contains(emails[x]))
                                            _rejectedMaal.Add(emails[x], "Hard bounce");
                                    }
                                }
                                break;
                        }

                        // Interlocked.Increment minus one gives each callback a distinct serial
                        // from 1 to total, but callbacks can arrive out of order.
                        if (Updated != null) Updated("verify", emails[x], Interlocked.Increment(ref curSerial) - 1, total);
                    }
                    );

                return newemails;
            }

            /// <summary>
            /// Trims the cell in place on the same row lists it returns, so the caller's rows
            /// change too. A row shorter than EmailCol + 1 or a null cell throws.
            /// </summary>
            public List<List<string>> TrimCSVMails(List<List<string>> emails)
            {
                List<List<string>> _newresult = new List<List<string>>();

                foreach (var rec in emails)
                {
                    rec[EmailCol] = rec[EmailCol].Trim();

                    _newresult.Add(rec);
                }
                return _newresult;
            }

            /// <summary>
            /// Rejections are keyed by address, not row, so several duplicate rows make one entry
            /// in the rejected list.
            /// </summary>
            public List<List<string>> CleanDuplicatesCSV(List<List<string>> emails)
            {
                List<List<string>> newemails = new List<List<string>>();
                int total = emails.Count;
                int curSerial = 1;
                foreach (var rec in emails)
                {
                    // Compares against rows already kept, so the first row for an address
                    // survives.
                    if (!HasDupEmail(newemails, rec[EmailCol], EmailCol))
                        newemails.Add(rec);
                    else
                    {
                        if (!_rejectedMaal.Keys.Contains(rec[EmailCol]))
                            _rejectedMaal.Add(rec[EmailCol], "Duplicate address");
                    }

                    if (Updated != null) Updated("duplicates", rec[EmailCol], curSerial, total);
                    curSerial++;
                }
                return newemails;
            }

            /// <summary>
            /// Linear, case-insensitive search over the given column of the kept rows.
            /// </summary>
            bool HasDupEmail(List<List<string>> allmails, string email, int emailcol)
            {
                for (int i = 0; i <= allmails.Count() - 1; i++)
                {
                    if (allmails[i][emailcol].ToLower() == email.ToLower())
                        return true;
                }
                return false;
            }

            public List<List<string>> CleanInvalidEmailsCSV(List<List<string>> emails)
            {
                List<List<string>> newemails = new List<List<string>>();
                int total = emails.Count;
                int curSerial = 1;
                foreach (var rec in emails)
                {

                    if (IsValidEmail(rec[EmailCol]))
                        newemails.Add(rec);
                    else
                    {
                        if (!_rejectedMaal.Keys.Contains(rec[EmailCol]))
                            _rejectedMaal.Add(rec[EmailCol], "Invalid Email address");
                    }
                    if (Updated != null) Updated("invalidmails", rec[EmailCol], curSerial, total);
                    curSerial++;
                }

                return newemails;
            }

            public List<List<string>> CleanRolesCSV(List<List<string>> emails)
            {
                List<List<string>> newemails = new List<List<string>>();
                int total = emails.Count;
                int curSerial = 1;

                List<string> rolemails = new List<string>() { "abuse", "accounting", "admin", "admissions", "all", "billing", "booking", "careers", "contact", "compliance", "contact-us", "customerservice", "custserv", "devnull", "dns", 
"editor", "everyone", "feedback", "finance", "ftp", "helpdesk", "hostmaster", "info", "information", "inoc", "investorrelations", "ispfeedback", "ispsupport", 
"list-request", "list", "jobs", "maildaemon", "mail", "marketing", "media", "news", "noc", "no-reply", "noreply", "null", "office", "ops", "postmaster", "phish", 
"phishing", "postmaster", "privacy", "remove", "request", "resumes", "registrar", "root", "sales", "security", "spam", "subscribe", "sysadmin", "support", "test", 
"tech", "undisclosed-recipients", "unsubscribe", "usenet", "users", "uucp", "webmaster", "www" };

                foreach (var rec in emails)
                {
                    bool notrolemail = true;
                    foreach (var rolemail in rolemails)
                    {
                        // Same case-sensitive prefix rule as CleanRolesText, applied to the email
                        // cell.
                        if (rec[EmailCol].StartsWith(rolemail + "@"))
                        {
                            notrolemail = false;
                            break;
                        }
                    }

                    if (notrolemail)
                        newemails.Add(rec);
                    else
                    {
                        if (!_rejectedMaal.Keys.Contains(rec[EmailCol]))
                            _rejectedMaal.Add(rec[EmailCol], "Role Email ID");
                    }

                    if (Updated != null) Updated("roles", rec[EmailCol], curSerial, total);
                    curSerial++;
                }

                return newemails;
            }

            /// <summary>
            /// Unlike VerifyEmailsText, an InvalidFormat result here is recorded as a hard bounce.
            /// Only thrown exceptions reach _errors, and those rows get no Updated call.
            /// </summary>
            public List<List<string>> VerifyEmailsCSV(List<List<string>> emails)
            {
                List<List<string>> newemails = new List<List<string>>();
                int total = emails.Count;
                int curSerial = 1;

                Parallel.For(0, emails.Count, x =>
                {
                    try
                    {
                        ComponentPro.Net.ValidationLevel ret = _emlvalidator.Validate(emails[x][EmailCol]);

                        switch (ret)
                        {
                            case ComponentPro.Net.ValidationLevel.Format:
                            case ComponentPro.Net.ValidationLevel.Strong:
                            case ComponentPro.Net.ValidationLevel.Domain:
                            case ComponentPro.Net.ValidationLevel.Mailbox:
                                lock (locky)
                                {
                                    newemails.Add(emails[x]);
                                }
                                break;
                            default:
                                lock (locky)
                                {
                                    if (!_rejectedMaal.Keys.Contains(emails[x][EmailCol]))
                                        _rejectedMaal.Add(emails[x][EmailCol], "Hard bounce");
                                }
                                break;
                        }

                        if (Updated != null) Updated("verify", emails[x][EmailCol], Interlocked.Increment(ref curSerial) - 1, total);
                    }
                    catch (Exception)
                    {
                        // The null-conditional reads keep the catch block from throwing again when
                        // the row or cell is null.
                        if (emails?[x]?[EmailCol] != null)
                        {
                            lock (locky)
                            {
                                _errors.Add(emails[x][EmailCol]);
                            }
                        }
                    }
                }
                    );

                return newemails;
            }

            /// <summary>
            /// stage is one of "duplicates", "invalidmails", "roles" or "verify". curSerial runs
            /// from 1 to total within a stage.
            /// </summary>
            public delegate void EmailEventDelegate(string stage, string EmailAddress, int curSerial, int total);


            /// <summary>
            /// Each flag turns one stage on. CSV trimming is not controlled by these flags.
            /// </summary>
            public class CleanOptions
            {
                public bool RemoveDuplicates;
                public bool RemoveInvalid;
                public bool RemoveRole;
                public bool VerifyEmail;
            }
        }
    }

}
