/*
 * Static helpers shared across the app: paths beside the executable and under the roaming
 * application-data folder, string trimming for URLs and file paths, compact number text, and CSV
 * field quoting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace List_Verify_Jeet
{
    public class Globals
    {
        public const string COMPANY_NAME = "ValteVia";
        public const string APP_NAME = "List Verify Jeet";

        public const bool LIMIT_BASIC = false;
        public const int USE_COUNT = 20000;

        public static Main Main;

        public static int Count_Used = 0;


        public static string GetAppDir(string filename)
        {
            return Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), filename);
        }

        public static string GetAppDir()
        {
            return Path.GetDirectoryName(Application.ExecutablePath);
        }

        public static string GetAppPath()
        {
            return Path.GetDirectoryName(Application.ExecutablePath);
        }

        /// <summary>
        /// Joins the two constant folder names with backslashes under the roaming ApplicationData
        /// folder. CreateAppDataPath builds the same path.
        /// </summary>
        public static string GetAppDataPath()
        {
            return System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\" + COMPANY_NAME + @"\" + APP_NAME;
        }

        /// <summary>
        /// Creates the parent folder before the child. Each step checks first, so repeated calls
        /// are harmless.
        /// </summary>
        public static void CreateAppDataPath()
        {
            String apppath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            if (!Directory.Exists(apppath + @"\" + COMPANY_NAME))
                Directory.CreateDirectory(apppath + @"\" + COMPANY_NAME);

            if (!Directory.Exists(apppath + @"\" + COMPANY_NAME + @"\" + APP_NAME))
                Directory.CreateDirectory(apppath + @"\" + COMPANY_NAME + @"\" + APP_NAME);

        }

        /// <summary>
        /// With no backslash, LastIndexOf gives -1 and the +1 makes it 0, so the whole string comes
        /// back.
        /// </summary>
        public static string GetFilename(string fullpath)
        {
            return fullpath.Substring(fullpath.LastIndexOf(@"\") + 1);
        }

        public static string RemoveHttp(string url)
        {
            url = url.Replace("http://", "").Replace("https://", "");
            return url;
        }

        public static string GetOnlyDomain(string url)
        {
            string _url = url.Replace("http://", "").Replace("https://", "");

            if (_url.Contains(@"/"))
            {
                int curPos = _url.IndexOf(@"/");
                _url = _url.Substring(0, curPos);
            }
            return _url;
        }

        /// <summary>
        /// Math.Round on a decimal rounds halves to even, so 1500 gives "2K" and 2500 also gives
        /// "2K". Values under 1000, negatives included, come back unchanged.
        /// </summary>
        public static string ShortenNums(int num)
        {
            if (num < 1000) return num.ToString();
            else if (num >= 1000000) return Math.Round((decimal)num / 1000000).ToString() + "M";
            else if (num >= 1000) return Math.Round((decimal)num / 1000).ToString() + "K";
            else return num.ToString();
        }

        public static string Order_Code = "";
        public static class Csv
        {
	        private const string QUOTE = "\"";
	        private const string ESCAPED_QUOTE = "\"\"";
	        private static char[] CHARACTERS_THAT_MUST_BE_QUOTED = { ',', '"', '\n' };

	        /// <summary>
	        /// Quotes are doubled first, then the field is wrapped if it holds a comma, quote or
	        /// newline: a"b becomes "a""b".
	        /// </summary>
	        public static string Escape(string s)
	        {
		        if (s.Contains(QUOTE))
			        s = s.Replace(QUOTE, ESCAPED_QUOTE);

		        if (s.IndexOfAny(CHARACTERS_THAT_MUST_BE_QUOTED) > -1)
                    s = QUOTE + s + QUOTE;
		
		        return s;
	        }

	        /// <summary>
	        /// Only a value of two or more characters wrapped in quotes is changed: "a,b" in quotes
	        /// becomes a,b, and "" inside it becomes ".
	        /// </summary>
	        public static string Unescape(string s)
	        {
                if (s.Length > 1 && s.StartsWith(QUOTE) && s.EndsWith(QUOTE))
		        {
			        s = s.Substring(1, s.Length - 2);
			
			        if (s.Contains(ESCAPED_QUOTE))
                        s = s.Replace(ESCAPED_QUOTE, QUOTE);
		        }

		        return s;
	        }
        }
    }
}
