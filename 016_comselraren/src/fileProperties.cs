using System;
using System.IO;

namespace com.selraren  {
    /// <summary>
    /// A simple data structure for file names and file size. The method ToString is
    /// overridden to show the file name, or the date for trace files.
    /// </summary>
    public class fileProperties {
        private String name;
        private Int64 size;

        /// <summary>
        /// Create a new fileProperties object for a certain file name with a file size of zero.
        /// </summary>
        /// <param name="file">file name</param>
        public fileProperties(String file) {
            this.name = file;
            this.size = 0;
        }


        /// <summary>
        /// Property for file's size.
        /// </summary>
        public Int64 Size {
            get { return size; }
            set { size = value; }
        }


        /// <summary>
        /// Property for file's name.
        /// </summary>
        public String Name {
            get { return name; }
            set { name = value; }
        }


        /// <summary>
        /// Override ToString method to return the file name, or the date for trace files.
        /// </summary>
        /// <returns>file name</returns>
        public override string ToString() {
            String ext = Path.GetExtension(name);
            // The comparison is case-sensitive, so ".TRC" files show their name. Trace names must
            // start with "YYYY-MM-DD": the first three tokens split on '-' and '.' become year,
            // month and day. A non-numeric token or an invalid date throws.
            if (ext.CompareTo(".trc") == 0) {
                int year, month, day;
                char[] sep = {'-', '.'};
                String[] tokens = name.Split(sep);
                year = Int32.Parse(tokens[0]);
                month = Int32.Parse(tokens[1]);
                day = Int32.Parse(tokens[2]);
                DateTime date = new DateTime(year, month, day);
                return date.ToLongDateString();
            } else {
                return this.name;
            }
        }
    }
}
