/*
 * Holds a license holder's contact details as plain string properties with no checks, so every
 * value starts as null and any of them may stay unset; the class holds data only and has no
 * behaviour.
 */
namespace com.selraren {
    /// <summary>
    /// Summary description for LicenseContactInformation.
    /// </summary>
    public class LicenseContactInformation {
        public string Lastname {
            get;
            set;
        }

        public string Firstname {
            get;
            set;
        }

        public string Email {
            get;
            set;
        }

        public string Salutation {
            get;
            set;
        }

        public string Title {
            get;
            set;
        }

        public string Company {
            get;
            set;
        }

        public string Section {
            get;
            set;
        }

        public string Street {
            get;
            set;
        }

        /// <summary>
        /// Kept as a string rather than a number, so leading zeros, spaces and letters in a postal
        /// code are kept as entered.
        /// </summary>
        public string Postalcode {
            get;
            set;
        }

        public string City {
            get;
            set;
        }

        public string Country {
            get;
            set;
        }

        public string Phone {
            get;
            set;
        }

        public string Mobilephone {
            get;
            set;
        }

        public string CustomerName {
            get;
            set;
        }
    }
}
