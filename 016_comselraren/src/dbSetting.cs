using System;

namespace com.selraren {
    /// <summary>
    /// Database setting.
    /// </summary>
    public class dbSetting {
        /// <summary>
        /// Set only in the constructor, so a setting never changes after parseDbSettings creates
        /// it.
        /// </summary>
        private String name;
        private String val;

        /// <summary>
        /// Create new database setting.
        /// </summary>
        /// <param name="name">name of parameter</param>
        /// <param name="val">value of parameter</param>
        public dbSetting(String name, String val) {
            this.name = name;
            this.val = val;
        }


        /// <summary>
        /// Return name of parameter.
        /// </summary>
        public String Name {
            get { return name; }
        }


        /// <summary>
        /// Return value of parameter.
        /// </summary>
        public String Value {
            get { return this.val; }
        }
    }
}
