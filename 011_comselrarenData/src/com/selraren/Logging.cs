using System;
using System.Text;
using System.Collections.Generic;
using System.IO;

namespace com.selraren.Data
{
    public class Logging
    {
        /// <summary>
        /// Enum describing the different categories of log messages.
        /// The enum must go from the higest to the loewest category
        /// Exception has the highest category and the normal user messages has the lowest.
        /// </summary>
        /// <remarks>
        /// This enum is used to categorize the log output, and to provide a configuration option to reduce the amount of log output.
        /// This enum must be maintained from the highest category to the lowest category. The lowest category is the log messages a user should always see.
        /// Categories with lower value indicate a more severe condition, with more information. Thus, setting an output minimum category causes all lower categories to be displayed.
        /// E.g., if output is set to Warning, all warning and error exceptions will be displayed, but debug and user messages are suppressed.
        /// </remarks>
        public enum Category
        {
            Exception,
            Error,
            Warning,
            User,
            Debug
        }

        /// <summary>
        /// A delegate, representing the signature of a function which responds to log messages.
        /// </summary>
        public delegate void WriteHandler(Category category, string message);

        /// <summary>
        /// An event fired when a log message is generated.
        /// </summary>
        /// <remarks>
        /// By default, all log messages are directed to the console. However, any function with the appropriate 
        /// signature may register to receive log information.
        /// </remarks>
        public static event WriteHandler Write = null;


        /// <summary>
        /// The way category names is printed.
        /// </summary>
        private static Dictionary<Category, string> categoryStrings = null;

        /// <summary>
        /// The streamWriter used for logging to file.
        /// </summary>
        private static StreamWriter file = null;

        /// <summary>
        /// Used to sync log multitrheaded access
        /// </summary>
        private static readonly object synchronize = new object();

        /// <summary>
        /// The highest category with output. All higher categories will be suppressed.
        /// </summary>
        private static readonly Category maxCategory = Category.User;

        /// <summary>
        /// Reads the log category from the command line and builds the category strings.
        /// </summary>
        static Logging()
        {
            // Any failure reading the command line is swallowed so that logging always initialises
            // with the default level.
            try
            {
                string[] args = System.Environment.GetCommandLineArgs();
                // Stops one short of the end because the switch needs a following value; a
                // trailing -logcategory with nothing after it is ignored.
                for (int i = 0; i < args.Length - 1; i++)
                {
                    if (args[i].ToLower().Equals("-logcategory"))
                    {
                        // An unknown or wrongly cased name after -logcategory leaves maxCategory
                        // at User; the switch itself is matched case-insensitively but the value
                        // must match an enum name exactly.
                        if (Array.IndexOf(Enum.GetNames(typeof(Category)), args[i + 1]) >= 0)
                            maxCategory = (Category)Enum.Parse(typeof(Category), args[i + 1]);
                        break;
                    }
                }
            }
            catch
            {
            }
            // The console handler is always subscribed here, so every process logs to the console
            // unless a caller removes it from Write.
            Logging.Write += new WriteHandler(Logging_WriteConsole);
          
            // Create a memoryzed list of category strings in fixed length format for speed
            categoryStrings = new Dictionary<Category, string>();
            Category[] list = (Category[])Enum.GetValues(typeof(Category));
            // Every label is padded to the longest enum name, so with "Exception" at nine
            // characters "Error" becomes "[Error    ]" and the columns line up.
            int maxCategoryLength = 0;
            foreach (Category cat in list)
                maxCategoryLength = Math.Max(maxCategoryLength, cat.ToString().Length);

            StringBuilder sb = new StringBuilder();
            foreach (Category cat in list)
            {
                sb.Length = 0;
                sb.Append(cat.ToString());
                while (sb.Length < maxCategoryLength)
                    sb.Append(" ");
                categoryStrings.Add(cat, "[" + sb.ToString() + "]");
            }
        }

        static void Logging_WriteConsole(Category category, String message)
        {
            Console.WriteLine(GetCategoryString(category) + " " + message);
        }
        static void Logging_WriteFile(Category category, String message)
        {
            // Write failures are swallowed so a broken log file never throws back into the caller.
            try
            {
                if (file != null)
                {
                    file.WriteLine(GetCategoryString(category) + " " + message);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Function used to get the descriptive string based upon the input category.
        /// </summary>
        public static string GetCategoryString(Category category)
        {
            string res;
            // Falls back to an unpadded label for any value not in the table, such as a cast
            // integer outside the enum.
            if (!categoryStrings.TryGetValue(category, out res))
                res = "[" + category.ToString() + "] ";
            return res;
        }

        /// <summary>
        /// Write a user log message.
        /// </summary>
        public static void User(string message)
        {
            WriteMessage(Category.User, message);
        }

        /// <summary>
        /// Write a debug log message.
        /// </summary>
        public static void Debug(string message)
        {
            WriteMessage(Category.Debug, message);
        }

        /// <summary>
        /// Write a warning.
        /// </summary>
        public static void Warning(string message)
        {
            WriteMessage(Category.Warning, message);
        }

        /// <summary>
        /// Write an error.
        /// </summary>
        public static void Error(string message)
        {
            WriteMessage(Category.Error, message);
        }

        /// <summary>
        /// Dump an exception to the log output.
        /// </summary>
        public static void Exception(Exception e)
        {
            // The exception text is framed by dashed lines so multi-line stack traces stand out in
            // the console.
            WriteMessage(Category.Exception, System.Environment.NewLine + "------------------------------------------------------------" + System.Environment.NewLine + e.ToString() + System.Environment.NewLine + "------------------------------------------------------------");
        }

        /// <summary>
        /// Internal function which distributes log messages to all subscribers.
        /// </summary>
        private static void WriteMessage(Category category, string message)
        {
            lock (synchronize)
            {
                // Relies on the enum order: lower values are more severe, so with the default of
                // User everything except Debug is written.
                if (category <= maxCategory)
                {
                    DateTime time = DateTime.Now;
                    // Produces a prefix such as "[ 9:05:07,042]"; the "##" format leaves the hour
                    // unpadded, and zero prints as blank.
                    message = String.Format("[{0,2:##}:{1,2:00}:{2,2:00},{3,3:000}] {4}", time.Hour, time.Minute, time.Second, time.Millisecond, message);

                    // Subscribers are called while the lock is held, so a handler that blocks or
                    // logs again from another thread stalls all logging.
                    if (Write != null)
                        Write(category, message);
                }
            }
        }
    }
}
