/*
 * Provides static, category-filtered logging with timestamps. The static constructor reads a
 * -logcategory argument to set the most verbose category shown, creates a selraren folder under
 * local application data, hooks console output to the Write event and builds padded category
 * labels. Each public method funnels into write, which drops messages above the limit, prefixes
 * the time and raises Write under one lock.
 */
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;

namespace com.selraren
{
    public class Logging
    {
        public static event WriteHandler Write = null;

        public enum Category { Exception, Error, Warning, User, Debug };
        public delegate void WriteHandler(Category category, string message);
		private static Dictionary<Category, string> categoryStrings = null;
        private static System.IO.StreamWriter file = null;
        private static Object synchronize = new Object();
        /// <summary>
        /// Enum order sets verbosity: a category passes when it is at or below this value, so with
        /// the default User only Debug is suppressed.
        /// </summary>
        private static Category maxCategory = Category.User;

        static Logging()
        {
            try
            {
                string[] commandArgs = Environment.GetCommandLineArgs();

                // The loop stops one short of the end because the flag needs a following value.
                // The flag is matched case-insensitively, but the value must equal a Category name
                // exactly, so "-LogCategory Debug" works while "debug" keeps the default.
                for (int i = 0; i < commandArgs.Length - 1; i++)
                {
                    if (commandArgs[i].ToLower().Equals("-logcategory"))
                    {
                        if (Array.IndexOf(Enum.GetNames(typeof(Category)), commandArgs[i + 1]) < 0)
                        {
                            break;
                        }

                        maxCategory = (Category)Enum.Parse(typeof(Category), commandArgs[i + 1]);

                        break;
                    }
                }

                string logFilePath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + Path.DirectorySeparatorChar + "selraren";
                Directory.CreateDirectory(logFilePath);
            }
            catch
            {
            }

            Logging.Write += new WriteHandler(Logging_WriteConsole);

			categoryStrings = new Dictionary<Category,string>();

			Category[] ac = (Category[])Enum.GetValues(typeof(Category));

			// Labels are padded to the longest name, Exception at 9 letters, so User becomes
			// "[User     ]" and the columns line up.
			int maxLen = 0;

			foreach (Category category in ac)
			{
				maxLen = Math.Max(maxLen,category.ToString().Length);
			}


			{
				// categoryStrings

				StringBuilder s = new StringBuilder();

				foreach (Category category in ac)
				{
					s.Length = 0;
					s.Append(category.ToString());
	
					while (s.Length<maxLen)
					{
						s.Append(" ");
					}
				
					categoryStrings.Add(category,"[" + s.ToString() + "]");
				}

			}
        }

		private static void Logging_WriteConsole(Category category, string message)
        {
			Console.WriteLine(getCategoryString(category) + " " + message);
        }

        private static void Logging_WriteFile(Category category, string message)
        {
            try
            {
                if (file != null)
                {
                    file.WriteLine(getCategoryString(category) + " " + message);
                }
            }
            catch
            {
                
            }
        }

		static public string getCategoryString(Category category)
		{
			string result;
			if (!categoryStrings.TryGetValue(category,out result))
			{
				// Fallback for a value missing from the table, such as an integer cast to
				// Category.
				result = "[" + category.ToString() + "] ";
			}
			
			return result;
		}

        public static void user(string message)
        {
            write(Category.User, message);
        }

        public static void debug(string message)
        {
            write(Category.Debug, message);
        }

        public static void warning(string message)
        {
            write(Category.Warning, message);
        }

        public static void error(string message)
        {
            write(Category.Error, message);
        }

        public static void exception(System.Exception e)
        {
            // The exception text is framed by dashed lines and starts on a new line below the
            // timestamp.
            write(Category.Exception, System.Environment.NewLine +
                "------------------------------------------------------------" + System.Environment.NewLine +
                e.ToString() + System.Environment.NewLine +
                "------------------------------------------------------------");
        }

        private static void write(Category category, string message)
        {
            lock(synchronize)
            {
                // Handlers run inside the lock, so they are called one at a time and messages from
                // different threads do not interleave.
                if(category<=maxCategory)
                {
                    DateTime now = DateTime.Now;
				
				    // Example: 9:05:03.042 becomes "[ 9:05:03,042] " followed by the message; the
				    // hour is right-aligned in two places without a leading zero.
				    message = string.Format("[{0,2:##}:{1,2:00}:{2,2:00},{3,3:000}] {4}",now.Hour,now.Minute,now.Second,now.Millisecond,message);

				    if (Write!=null)
				    {
					    Write(category,message);
				    }
                }
            }
        }
    }
}
