/*
 * Runs a small wizard for the server's SSL key and certificate. A first page offers three choices
 * by radio button, and the matching page then lets the user create a new key from entered subject
 * attributes and save the resulting CSR, upload a signed certificate, or upload a certificate
 * together with its private key. ActivatePage keeps exactly one of the five pages in the dialog
 * table, and every finishing handler sends the user back to the choice page. Key creation and
 * uploads go through GenerateKeyOperation or UploadCertificateOperation inside a ModalProgressBar,
 * and their Result is read only when that dialog returns OK. File text is read and written as
 * ASCII, and I/O or persistence failures are shown with MessageSheet instead of being thrown.
 */
using System;
using System.Linq;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;


using L = com.selraren.L;

namespace com.selraren
{
    /// <summary>
    /// Derives from ConfigControlBase, which supplies the persistence and parentForm members used
    /// throughout, and implements ILocalizableComponent through LocalizeComponent. Apart from its
    /// controls and the panels array it keeps no state of its own: the only record of wizard
    /// progress is which page ActivatePage last attached, and each handler reads the values it
    /// needs from the controls at click time.
    /// </summary>
    public class SslCertificateManagementControl : ConfigControlBase, ILocalizableComponent
    {
        /// <summary>
        /// All seven arguments go to the base constructor unchanged. The body then builds the
        /// controls, binds the country list, creates the object kept in localizationUpdater,
        /// records the pages in panels and shows the choice page, in that order, because each step
        /// uses fields set by the one before it.
        /// </summary>
        public SslCertificateManagementControl (
            Form parent, 
            HelpBrowser helpBrowser, 
            IConfigPersistence persistence, 
            IRecordingServiceControl recordingServiceControl, 
            IRemoteFileAccess remoteFileAccess, 
            ServerVersionModel serverVersion, 
            LoginModel loginModel) : base (parent, helpBrowser, persistence, recordingServiceControl, remoteFileAccess, serverVersion, loginModel)
        {
            // Must run first: every control field is null until InitializeComponent creates it, so
            // the country binding, the panels array and ActivatePage below would all fail without
            // it.
            InitializeComponent ();

            // Each pair's Key is the text shown in the drop-down and its Value is the code later
            // passed as Country into CsrAttributesModel. List order is display order, so the US
            // and CA entries at the head appear at the top, and the rest follow exactly as written
            // here. Codes are not limited to two letters; the last eight entries carry three or
            // four letters, and they are passed on just like the others.
            var countries = new List<KeyValuePair<string, string>> {
                new KeyValuePair<string,string>("US United States of America",  "US"),
                new KeyValuePair<string,string>("CA Canada",                    "CA"),
                new KeyValuePair<string,string>("AX Åland Islands",             "AX"),
                new KeyValuePair<string,string>("AD Andorra",                   "AD"),
                new KeyValuePair<string,string>("AE United Arab Emirates",      "AE"),
                new KeyValuePair<string,string>("AF Afghanistan",               "AF"),
                new KeyValuePair<string,string>("AG Antigua and Barbuda",       "AG"),
                new KeyValuePair<string,string>("AI Anguilla",                  "AI"),
                new KeyValuePair<string,string>("AL Albania",                   "AL"),
                new KeyValuePair<string,string>("AM Armenia",                   "AM"),
                new KeyValuePair<string,string>("AN Netherlands Antilles",      "AN"),
                new KeyValuePair<string,string>("AO Angola",                    "AO"),
                new KeyValuePair<string,string>("AQ Antarctica",                "AQ"),
                new KeyValuePair<string,string>("AR Argentina",                 "AR"),
                new KeyValuePair<string,string>("AS American Samoa",            "AS"),
                new KeyValuePair<string,string>("AT Austria",                   "AT"),
                new KeyValuePair<string,string>("AU Australia",                 "AU"),
                new KeyValuePair<string,string>("AW Aruba",                     "AW"),
                new KeyValuePair<string,string>("AZ Azerbaijan",                "AZ"),
                new KeyValuePair<string,string>("BA Bosnia and Herzegovina",    "BA"),
                new KeyValuePair<string,string>("BB Barbados",                  "BB"),
                new KeyValuePair<string,string>("BD Bangladesh",                "BD"),
                new KeyValuePair<string,string>("BE Belgium",                   "BE"),
                new KeyValuePair<string,string>("BF Burkina Faso",              "BF"),
                new KeyValuePair<string,string>("BG Bulgaria",                  "BG"),
                new KeyValuePair<string,string>("BH Bahrain",                   "BH"),
                new KeyValuePair<string,string>("BI Burundi",                   "BI"),
                new KeyValuePair<string,string>("BJ Benin",                     "BJ"),
                new KeyValuePair<string,string>("BM Bermuda",                   "BM"),
                new KeyValuePair<string,string>("BN Brunei Darussalam",         "BN"),
                new KeyValuePair<string,string>("BO Bolivia",                   "BO"),
                new KeyValuePair<string,string>("BR Brazil",                    "BR"),
                new KeyValuePair<string,string>("BS Bahamas",                   "BS"),
                new KeyValuePair<string,string>("BT Bhutan",                    "BT"),
                new KeyValuePair<string,string>("BV Bouvet Island",             "BV"),
                new KeyValuePair<string,string>("BW Botswana",                  "BW"),
                new KeyValuePair<string,string>("BZ Belize",                    "BZ"),
                new KeyValuePair<string,string>("CA Canada",                    "CA"),
                new KeyValuePair<string,string>("CC Cocos (Keeling) Islands",   "CC"),
                new KeyValuePair<string,string>("CF Central African Republic", "CF"),
                new KeyValuePair<string,string>("CH Switzerland",               "CH"),
                new KeyValuePair<string,string>("CI Cote D'Ivoire (Ivory Coast)", "CI"),
                new KeyValuePair<string,string>("CK Cook Islands",              "CK"),
                new KeyValuePair<string,string>("CL Chile",                     "CL"),
                new KeyValuePair<string,string>("CM Cameroon",                  "CM"),
                new KeyValuePair<string,string>("CN China",                     "CN"),
                new KeyValuePair<string,string>("CO Colombia",                  "CO"),
                new KeyValuePair<string,string>("CR Costa Rica",                "CR"),
                new KeyValuePair<string,string>("CS Czechoslovakia (former)",   "CS"),
                new KeyValuePair<string,string>("CV Cape Verde",                "CV"),
                new KeyValuePair<string,string>("CX Christmas Island",          "CX"),
                new KeyValuePair<string,string>("CY Cyprus",                    "CY"),
                new KeyValuePair<string,string>("CZ Czech Republic",            "CZ"),
                new KeyValuePair<string,string>("DE Germany",                   "DE"),
                new KeyValuePair<string,string>("DJ Djibouti",                  "DJ"),
                new KeyValuePair<string,string>("DK Denmark",                   "DK"),
                new KeyValuePair<string,string>("DM Dominica",                  "DM"),
                new KeyValuePair<string,string>("DO Dominican Republic",        "DO"),
                new KeyValuePair<string,string>("DZ Algeria",                   "DZ"),
                new KeyValuePair<string,string>("EC Ecuador",                   "EC"),
                new KeyValuePair<string,string>("EE Estonia",                   "EE"),
                new KeyValuePair<string,string>("EG Egypt",                     "EG"),
                new KeyValuePair<string,string>("EH Western Sahara",            "EH"),
                new KeyValuePair<string,string>("ER Eritrea",                   "ER"),
                new KeyValuePair<string,string>("ES Spain",                     "ES"),
                new KeyValuePair<string,string>("ET Ethiopia",                  "ET"),
                new KeyValuePair<string,string>("FI Finland",                   "FI"),
                new KeyValuePair<string,string>("FJ Fiji",                      "FJ"),
                new KeyValuePair<string,string>("FK Falkland Islands (Malvinas)", "FK"),
                new KeyValuePair<string,string>("FM Micronesia",                "FM"),
                new KeyValuePair<string,string>("FO Faroe Islands",             "FO"),
                new KeyValuePair<string,string>("FR France",                    "FR"),
                new KeyValuePair<string,string>("FX France, Metropolitan",      "FX"),
                new KeyValuePair<string,string>("GA Gabon",                     "GA"),
                new KeyValuePair<string,string>("GB Great Britain (UK)",        "GB"),
                new KeyValuePair<string,string>("GD Grenada",                   "GD"),
                new KeyValuePair<string,string>("GE Georgia",                   "GE"),
                new KeyValuePair<string,string>("GF French Guiana",             "GF"),
                new KeyValuePair<string,string>("GG Guernsey",                  "GG"),
                new KeyValuePair<string,string>("GH Ghana",                     "GH"),
                new KeyValuePair<string,string>("GI Gibraltar",                 "GI"),
                new KeyValuePair<string,string>("GL Greenland",                 "GL"),
                new KeyValuePair<string,string>("GM Gambia",                    "GM"),
                new KeyValuePair<string,string>("GN Guinea",                    "GN"),
                new KeyValuePair<string,string>("GP Guadeloupe",                "GP"),
                new KeyValuePair<string,string>("GQ Equatorial Guinea",         "GQ"),
                new KeyValuePair<string,string>("GR Greece",                    "GR"),
                new KeyValuePair<string,string>("GS S. Georgia and S. Sandwich Isls.", "GS"),
                new KeyValuePair<string,string>("GT Guatemala",                 "GT"),
                new KeyValuePair<string,string>("GU Guam",                      "GU"),
                new KeyValuePair<string,string>("GW Guinea-Bissau",             "GW"),
                new KeyValuePair<string,string>("GY Guyana",                    "GY"),
                new KeyValuePair<string,string>("HK Hong Kong",                 "HK"),
                new KeyValuePair<string,string>("HM Heard and McDonald Islands", "HM"),
                new KeyValuePair<string,string>("HN Honduras",                  "HN"),
                new KeyValuePair<string,string>("HR Croatia (Hrvatska)",        "HR"),
                new KeyValuePair<string,string>("HT Haiti",                     "HT"),
                new KeyValuePair<string,string>("HU Hungary",                   "HU"),
                new KeyValuePair<string,string>("ID Indonesia",                 "ID"),
                new KeyValuePair<string,string>("IE Ireland",                   "IE"),
                new KeyValuePair<string,string>("IL Israel",                    "IL"),
                new KeyValuePair<string,string>("IM Isle of Man",               "IM"),
                new KeyValuePair<string,string>("IN India",                     "IN"),
                new KeyValuePair<string,string>("IO British Indian Ocean Territory", "IO"),
                new KeyValuePair<string,string>("IS Iceland",                   "IS"),
                new KeyValuePair<string,string>("IT Italy",                     "IT"),
                new KeyValuePair<string,string>("JE Jersey",                    "JE"),
                new KeyValuePair<string,string>("JM Jamaica",                   "JM"),
                new KeyValuePair<string,string>("JO Jordan",                    "JO"),
                new KeyValuePair<string,string>("JP Japan",                     "JP"),
                new KeyValuePair<string,string>("KE Kenya",                     "KE"),
                new KeyValuePair<string,string>("KG Kyrgyzstan",                "KG"),
                new KeyValuePair<string,string>("KH Cambodia",                  "KH"),
                new KeyValuePair<string,string>("KI Kiribati",                  "KI"),
                new KeyValuePair<string,string>("KM Comoros",                   "KM"),
                new KeyValuePair<string,string>("KN Saint Kitts and Nevis",     "KN"),
                new KeyValuePair<string,string>("KR Korea (South)",             "KR"),
                new KeyValuePair<string,string>("KW Kuwait",                    "KW"),
                new KeyValuePair<string,string>("KY Cayman Islands",            "KY"),
                new KeyValuePair<string,string>("KZ Kazakhstan",                "KZ"),
                new KeyValuePair<string,string>("LA Laos",                      "LA"),
                new KeyValuePair<string,string>("LC Saint Lucia",               "LC"),
                new KeyValuePair<string,string>("LI Liechtenstein",             "LI"),
                new KeyValuePair<string,string>("LK Sri Lanka",                 "LK"),
                new KeyValuePair<string,string>("LS Lesotho",                   "LS"),
                new KeyValuePair<string,string>("LT Lithuania",                 "LT"),
                new KeyValuePair<string,string>("LU Luxembourg",                "LU"),
                new KeyValuePair<string,string>("LV Latvia",                    "LV"),
                new KeyValuePair<string,string>("LY Libya",                     "LY"),
                new KeyValuePair<string,string>("MA Morocco",                   "MA"),
                new KeyValuePair<string,string>("MC Monaco",                    "MC"),
                new KeyValuePair<string,string>("MD Moldova",                   "MD"),
                new KeyValuePair<string,string>("ME Montenegro",                "ME"),
                new KeyValuePair<string,string>("MG Madagascar",                "MG"),
                new KeyValuePair<string,string>("MH Marshall Islands",          "MH"),
                new KeyValuePair<string,string>("MK Macedonia",                 "MK"),
                new KeyValuePair<string,string>("ML Mali",                      "ML"),
                new KeyValuePair<string,string>("MM Myanmar",                   "MM"),
                new KeyValuePair<string,string>("MN Mongolia",                  "MN"),
                new KeyValuePair<string,string>("MO Macau",                     "MO"),
                new KeyValuePair<string,string>("MP Northern Mariana Islands",  "MP"),
                new KeyValuePair<string,string>("MQ Martinique",                "MQ"),
                new KeyValuePair<string,string>("MR Mauritania",                "MR"),
                new KeyValuePair<string,string>("MS Montserrat",                "MS"),
                new KeyValuePair<string,string>("MT Malta",                     "MT"),
                new KeyValuePair<string,string>("MU Mauritius",                 "MU"),
                new KeyValuePair<string,string>("MV Maldives",                  "MV"),
                new KeyValuePair<string,string>("MW Malawi",                    "MW"),
                new KeyValuePair<string,string>("MX Mexico",                    "MX"),
                new KeyValuePair<string,string>("MY Malaysia",                  "MY"),
                new KeyValuePair<string,string>("MZ Mozambique",                "MZ"),
                new KeyValuePair<string,string>("NA Namibia",                   "NA"),
                new KeyValuePair<string,string>("NC New Caledonia",             "NC"),
                new KeyValuePair<string,string>("NE Niger",                     "NE"),
                new KeyValuePair<string,string>("NF Norfolk Island",            "NF"),
                new KeyValuePair<string,string>("NG Nigeria",                   "NG"),
                new KeyValuePair<string,string>("NI Nicaragua",                 "NI"),
                new KeyValuePair<string,string>("NL Netherlands",               "NL"),
                new KeyValuePair<string,string>("NO Norway",                    "NO"),
                new KeyValuePair<string,string>("NP Nepal",                     "NP"),
                new KeyValuePair<string,string>("NR Nauru",                     "NR"),
                new KeyValuePair<string,string>("NT Neutral Zone",              "NT"),
                new KeyValuePair<string,string>("NU Niue",                      "NU"),
                new KeyValuePair<string,string>("NZ New Zealand (Aotearoa)",    "NZ"),
                new KeyValuePair<string,string>("OM Oman",                      "OM"),
                new KeyValuePair<string,string>("PA Panama",                    "PA"),
                new KeyValuePair<string,string>("PE Peru",                      "PE"),
                new KeyValuePair<string,string>("PF French Polynesia",          "PF"),
                new KeyValuePair<string,string>("PG Papua New Guinea",          "PG"),
                new KeyValuePair<string,string>("PH Philippines",               "PH"),
                new KeyValuePair<string,string>("PK Pakistan",                  "PK"),
                new KeyValuePair<string,string>("PL Poland",                    "PL"),
                new KeyValuePair<string,string>("PM St. Pierre and Miquelon",   "PM"),
                new KeyValuePair<string,string>("PN Pitcairn",                  "PN"),
                new KeyValuePair<string,string>("PR Puerto Rico",               "PR"),
                new KeyValuePair<string,string>("PS Palestinian Territory",     "PS"),
                new KeyValuePair<string,string>("PT Portugal",                  "PT"),
                new KeyValuePair<string,string>("PW Palau",                     "PW"),
                new KeyValuePair<string,string>("PY Paraguay",                  "PY"),
                new KeyValuePair<string,string>("QA Qatar",                     "QA"),
                new KeyValuePair<string,string>("RE Reunion",                   "RE"),
                new KeyValuePair<string,string>("RO Romania",                   "RO"),
                new KeyValuePair<string,string>("RS Serbia",                    "RS"),
                new KeyValuePair<string,string>("RU Russian Federation",        "RU"),
                new KeyValuePair<string,string>("RW Rwanda",                    "RW"),
                new KeyValuePair<string,string>("SA Saudi Arabia",              "SA"),
                new KeyValuePair<string,string>("SB Solomon Islands",           "SB"),
                new KeyValuePair<string,string>("SC Seychelles",                "SC"),
                new KeyValuePair<string,string>("SE Sweden",                    "SE"),
                new KeyValuePair<string,string>("SG Singapore",                 "SG"),
                new KeyValuePair<string,string>("SH St. Helena",                "SH"),
                new KeyValuePair<string,string>("SI Slovenia",                  "SI"),
                new KeyValuePair<string,string>("SJ Svalbard and Jan Mayen Islands", "SJ"),
                new KeyValuePair<string,string>("SK Slovak Republic",           "SK"),
                new KeyValuePair<string,string>("SL Sierra Leone",              "SL"),
                new KeyValuePair<string,string>("SM San Marino",                "SM"),
                new KeyValuePair<string,string>("SN Senegal",                   "SN"),
                new KeyValuePair<string,string>("SR Suriname",                  "SR"),
                new KeyValuePair<string,string>("ST Sao Tome and Principe",     "ST"),
                new KeyValuePair<string,string>("SU USSR (former)",             "SU"),
                new KeyValuePair<string,string>("SV El Salvador",               "SV"),
                new KeyValuePair<string,string>("SZ Swaziland",                 "SZ"),
                new KeyValuePair<string,string>("TC Turks and Caicos Islands",  "TC"),
                new KeyValuePair<string,string>("TD Chad",                      "TD"),
                new KeyValuePair<string,string>("TF French Southern Territories", "TF"),
                new KeyValuePair<string,string>("TG Togo",                      "TG"),
                new KeyValuePair<string,string>("TH Thailand",                  "TH"),
                new KeyValuePair<string,string>("TJ Tajikistan",                "TJ"),
                new KeyValuePair<string,string>("TK Tokelau",                   "TK"),
                new KeyValuePair<string,string>("TM Turkmenistan",              "TM"),
                new KeyValuePair<string,string>("TN Tunisia",                   "TN"),
                new KeyValuePair<string,string>("TO Tonga",                     "TO"),
                new KeyValuePair<string,string>("TP East Timor",                "TP"),
                new KeyValuePair<string,string>("TR Turkey",                    "TR"),
                new KeyValuePair<string,string>("TT Trinidad and Tobago",       "TT"),
                new KeyValuePair<string,string>("TV Tuvalu",                    "TV"),
                new KeyValuePair<string,string>("TW Taiwan",                    "TW"),
                new KeyValuePair<string,string>("TZ Tanzania",                  "TZ"),
                new KeyValuePair<string,string>("UA Ukraine",                   "UA"),
                new KeyValuePair<string,string>("UG Uganda",                    "UG"),
                new KeyValuePair<string,string>("UM US Minor Outlying Islands", "UM"),
                new KeyValuePair<string,string>("US United States",             "US"),
                new KeyValuePair<string,string>("UY Uruguay",                   "UY"),
                new KeyValuePair<string,string>("UZ Uzbekistan",                "UZ"),
                new KeyValuePair<string,string>("VA Vatican City State (Holy See)", "VA"),
                new KeyValuePair<string,string>("VC Saint Vincent and the Grenadines", "VC"),
                new KeyValuePair<string,string>("VE Venezuela",                 "VE"),
                new KeyValuePair<string,string>("VG Virgin Islands (British)",  "VG"),
                new KeyValuePair<string,string>("VI Virgin Islands (U.S.)",     "VI"),
                new KeyValuePair<string,string>("VN Viet Nam",                  "VN"),
                new KeyValuePair<string,string>("VU Vanuatu",                   "VU"),
                new KeyValuePair<string,string>("WF Wallis and Futuna Islands", "WF"),
                new KeyValuePair<string,string>("WS Samoa",                     "WS"),
                new KeyValuePair<string,string>("YE Yemen",                     "YE"),
                new KeyValuePair<string,string>("YT Mayotte",                   "YT"),
                new KeyValuePair<string,string>("ZA South Africa",              "ZA"),
                new KeyValuePair<string,string>("ZM Zambia",                    "ZM"),
                new KeyValuePair<string,string>("COM US Commercial",            "COM"),
                new KeyValuePair<string,string>("EDU US Educational",           "EDU"),
                new KeyValuePair<string,string>("GOV US Government",            "GOV"),
                new KeyValuePair<string,string>("INT International",            "INT"),
                new KeyValuePair<string,string>("MIL US Military",              "MIL"),
                new KeyValuePair<string,string>("NET Network",                  "NET"),
                new KeyValuePair<string,string>("ORG Non-Profit Organization",  "ORG"),
                new KeyValuePair<string,string>("ARPA Old style Arpanet",       "ARPA")
            };
            // Binding the list makes the combo show these entries; once a list is bound the combo
            // normally selects its first item, so unless the user picks another entry the value
            // handed to the key generation is "US".
            comboBoxCountry.DataSource = countries;
            // "Key" and "Value" are the property names of KeyValuePair, so picking "DE Germany"
            // shows that text while SelectedValue yields "DE", which buttonGenerateKey_Click casts
            // to string.
            comboBoxCountry.DisplayMember = "Key";
            comboBoxCountry.ValueMember = "Value";

            // The object is created with this control and kept in a field for the control's
            // lifetime; nothing else in this class reads it again.
            localizationUpdater = new L.AutoUpdater (this);
            // The array lists every page ActivatePage may show. A page left out of it would never
            // be detached when another page is activated, so any new page must be added here as
            // well as to the dialog table.
            panels = new TableLayoutPanel[] {
                tableLayoutPanelOperations,
                tableLayoutPanelGenerateKey,
                tableLayoutPanelDownloadCsr,
                tableLayoutPanelUploadCrt,
                tableLayoutPanelUploadCrtAndKey
            };
            // Starts on the choice page; this first call also detaches the four other pages that
            // InitializeComponent placed in the dialog table, so they never show at once.
            ActivatePage (tableLayoutPanelOperations);
        }

        /// <summary>
        /// Reassigns the visible text of group boxes, labels, radio buttons and buttons from L.SOf
        /// results, replacing the literal texts that InitializeComponent set. Chained assignments
        /// give two controls one shared string, so changing one of those texts changes both
        /// controls.
        /// </summary>
        public void LocalizeComponent ()
        {
            groupBoxCsrAttributes.Text = L.SOf ("Attributes");
            // Both certificate group boxes, on the certificate-only page and on the
            // certificate-and-key page, receive the same caption.
            groupBoxCrtFile1.Text = 
            groupBoxCrtFile2.Text = L.SOf ("BER encoded signed certifcate file (CRT)");
            groupBoxKeyFile2.Text = L.SOf ("BER encoded private key file (KEY)");
            // The radio button on the choice page and the description label at the top of the
            // create page share one string, so the user sees the same wording on both pages.
            radioButtonGenerateKey.Text = 
            labelCreatePrivateKey.Text = L.SOf ("Create a new private SSL key including a self-signed certificate and Certificate Signing Request (CSR)");
            radioButtonUploadCrt.Text = L.SOf ("Upload a signed SSL certificate generated from CSR");
            radioButtonUploadCrtAndKey.Text = L.SOf ("Upload a user provided signed SSL certificate including the private key");
            labelCommonName.Text = L.SOf ("Common Name");
            labelEMailAddress.Text = L.SOf ("E-Mail address");
            labelCountry.Text = L.SOf ("Country Code");
            labelProvince.Text = L.SOf ("Province");
            labelLocality.Text = L.SOf ("Locality");
            labelOrganization.Text = L.SOf ("Organization");
            labelOrganizationalUnit.Text = L.SOf ("Organizational unit");
            // Only the captions change here; the DNS and IP boxes keep accepting
            // whitespace-separated entries as ToListOfWords expects.
            labelDNSNames.Text = L.SOf ("DNS names");
            labelIPAddresses.Text = L.SOf ("IP addresses");
            buttonDownloadCsr.Text = L.SOf ("Download Certificate Signing Request (CSR)");
            buttonGenerateKey.Text = L.SOf ("Create");
            // Both upload buttons share one caption through the chained assignment.
            buttonUploadCrt.Text = 
            buttonUploadCrtAndKey.Text = L.SOf ("Upload");
            buttonOperationNext.Text = L.SOf ("Next");
        }

        /// <summary>
        /// Assigned once in the constructor and never replaced.
        /// </summary>
        private L.AutoUpdater localizationUpdater;

        /// <summary>
        /// Fixed at construction with the five page tables; ActivatePage walks it to detach every
        /// page before attaching the chosen one.
        /// </summary>
        private readonly TableLayoutPanel[] panels;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Outer two-column, three-row table docked over the whole control; it is the parent to
        /// which ActivatePage attaches the active page.
        /// </summary>
        private TableLayoutPanel tableLayoutPanelDialog;
        private TableLayoutPanel tableLayoutPanelUploadCrtAndKey;
        private ThemedGroupBox groupBoxCrtFile2;
        private TableLayoutPanel tableLayoutPanelCrtFile2;
        private ThemedButton buttonBrowseCrtFile2;
        /// <summary>
        /// Read-only path box filled only by the browse button; its TextChanged handler decides
        /// whether the certificate-and-key upload button is enabled.
        /// </summary>
        private TextBox textBoxCrtFile2;
        private ThemedGroupBox groupBoxKeyFile2;
        private TableLayoutPanel tableLayoutPanelKeyFile2;
        private ThemedButton buttonBrowseKeyFile2;
        private TextBox textBoxKeyFile2;
        private ThemedButton buttonUploadCrtAndKey;
        private TableLayoutPanel tableLayoutPanelGenerateKey;
        private TableLayoutPanel tableLayoutPanelUploadCrt;
        private ThemedButton buttonUploadCrt;
        private ThemedGroupBox groupBoxCrtFile1;
        private TableLayoutPanel tableLayoutPanelCrtFile1;
        private ThemedButton buttonBrowseCrtFile1;
        /// <summary>
        /// Read-only path box for the certificate-only page; its text is both the enable condition
        /// for buttonUploadCrt and the path read on upload.
        /// </summary>
        private TextBox textBoxCrtFile1;
        private TableLayoutPanel tableLayoutPanelDownloadCsr;
        private ThemedButton buttonDownloadCsr;
        private TableLayoutPanel tableLayoutPanelOperations;
        private TableLayoutPanel tableLayoutPanelActions;
        /// <summary>
        /// The three radio buttons share one CheckedChanged handler, and buttonOperationNext_Click
        /// picks the next page from whichever one is checked.
        /// </summary>
        private ThemedRadioButton radioButtonUploadCrtAndKey;
        private ThemedRadioButton radioButtonUploadCrt;
        private ThemedRadioButton radioButtonGenerateKey;
        private ThemedButton buttonOperationNext;
        private ThemedGroupBox groupBoxCsrAttributes;
        private TableLayoutPanel tableLayoutPanelCsrAttributes;
        private Label labelIPAddresses;
        private Label labelDNSNames;
        private Label labelOrganizationalUnit;
        private Label labelOrganization;
        private Label labelCountry;
        private Label labelEMailAddress;
        private Label labelProvince;
        private Label labelLocality;
        private Label labelCommonName;
        private TextBox textBoxCommonName;
        private TextBox textBoxEMailAddress;
        private TextBox textBoxProvince;
        private TextBox textBoxLocality;
        private TextBox textBoxOrganization;
        private TextBox textBoxOrganizationalUnit;
        private TextBox textBoxDNSNames;
        private TextBox textBoxIPAddresses;
        private ThemedButton buttonGenerateKey;
        private Label labelCreatePrivateKey;
        /// <summary>
        /// Bound to the country list in the constructor; its SelectedValue, not its displayed text,
        /// becomes the Country attribute.
        /// </summary>
        private ThemedComboBox comboBoxCountry;

        /// <summary>
        /// Always reports no pending changes: every action on this control calls persistence
        /// directly from its click handler, so nothing is left for Save to write later.
        /// </summary>
        public override bool Modified 
        {
            get
            {
                return false;
            }
        }

        public override void Save ()
        {
        }

        /// <summary>
        /// Shows one page of the wizard by detaching all five pages from whatever parent holds
        /// them, marking only the chosen one visible, and re-attaching that one to the dialog table
        /// at column 1, row 2. The positions InitializeComponent gave the pages therefore only
        /// matter until the first call, which the constructor makes.
        /// </summary>
        private void ActivatePage (TableLayoutPanel page)
        {
            // Paired with ResumeLayout (true) below, so the removals and the add cause one layout
            // pass instead of one per change.
            SuspendLayout ();
            foreach (TableLayoutPanel panel in panels)
            {
                // The chosen page is also detached in the loop and added back below, so activating
                // the page that is already shown still works.
                panel.Visible = (page == panel);
                // A page detached by an earlier call has no parent; the check skips it, since
                // calling Remove through a null Parent would throw.
                if (panel.Parent != null)
                {
                    panel.Parent.Controls.Remove (panel);
                }
            }
            // After the loop the chosen page is the only page in the dialog table, so the other
            // cells are left empty.
            tableLayoutPanelDialog.Controls.Add (page);
            // Column 1, row 2 is used for every page regardless of where InitializeComponent first
            // placed it.
            tableLayoutPanelDialog.SetColumn (page, 1);
            tableLayoutPanelDialog.SetRow (page, 2);
            // Passing true forces the pending layout to run now, so the new page is sized and
            // placed before the handler returns.
            ResumeLayout (true);
        }

        /// <summary>
        /// Wired to all three radio buttons. Switching choice raises the event for both the button
        /// losing and the button gaining the check, and each call gives the same answer, so Next
        /// stays enabled once any choice is made.
        /// </summary>
        private void radioButtonOperation_CheckedChanged (object sender, EventArgs e)
        {
            buttonOperationNext.Enabled = radioButtonGenerateKey.Checked || radioButtonUploadCrt.Checked || radioButtonUploadCrtAndKey.Checked;
        }

        /// <summary>
        /// The box is read-only and filled only by the browse button, so Upload is enabled exactly
        /// while a path has been picked and disabled again when a cancelled browse clears it.
        /// </summary>
        private void textBoxCrtFile1_TextChanged (object sender, EventArgs e)
        {
            buttonUploadCrt.Enabled = !string.IsNullOrEmpty (textBoxCrtFile1.Text);
        }

        /// <summary>
        /// Both path boxes on the certificate-and-key page are wired here, so a change in either
        /// re-evaluates both; Upload needs a certificate path and a key path together.
        /// </summary>
        private void textBoxCrtKeyFile2_TextChanged (object sender, EventArgs e)
        {
            buttonUploadCrtAndKey.Enabled = !String.IsNullOrEmpty (textBoxCrtFile2.Text) && !String.IsNullOrEmpty (textBoxKeyFile2.Text);
        }

        /// <summary>
        /// Chooses the next page from the checked radio button. Next is enabled only while one of
        /// the three is checked, so the final else stands for the certificate-and-key choice.
        /// </summary>
        private void buttonOperationNext_Click (object sender, EventArgs e)
        {
            if (radioButtonGenerateKey.Checked)
            {
                // The page is attached before the fields are filled; filling them raises the
                // TextChanged handlers, which recompute whether Create is enabled from the values
                // taken over from the current certificate.
                ActivatePage (tableLayoutPanelGenerateKey);
                GetCurrentServerCertificateAndFillInControlDefaults();
            }
            else if (radioButtonUploadCrt.Checked)
            {
                ActivatePage (tableLayoutPanelUploadCrt);
            }
            else 
            {
                ActivatePage (tableLayoutPanelUploadCrtAndKey);
            }
        }

        /// <summary>
        /// Returns the Subject Alternative Name entries of a certificate that match a
        /// caller-supplied pattern, taking capture group 1 of each match. Every extension whose OID
        /// friendly name equals "Subject Alternative Name" is decoded to multi-line text, split
        /// into lines, and each line is matched on its own. The result is a deferred LINQ query:
        /// nothing is parsed until it is enumerated, and parsing repeats on each enumeration.
        /// </summary>
        public static IEnumerable<string> ParseSubjectAlternateNames (X509Certificate2 cert, Regex rex)
        {
            // The comparison is ordinal and exact, so an extension whose Oid reports any other
            // friendly name is not matched. RawData is wrapped in AsnEncodedData only to gain its
            // Format method.
            var extensions = cert.Extensions.Cast<X509Extension>().Where (ext => "Subject Alternative Name".Equals(ext.Oid.FriendlyName, StringComparison.Ordinal)).Select (ext=> new { ext, data = new AsnEncodedData (ext.Oid, ext.RawData) });
            var formatted = extensions.Select (e => new { e, text = e.data.Format (true) });
            // Splitting on both CR and LF with RemoveEmptyEntries means a CRLF pair yields no
            // blank line between entries, and each line stays paired with the extension it came
            // from.
            var lines = formatted.SelectMany (e => e.text.Split(new char[] { '\r', '\n'}, StringSplitOptions.RemoveEmptyEntries), (e, line) => new { e, line });
            // Match, not Matches, is used, so each line contributes at most its first match; the
            // callers anchor their patterns with ^ so only a line's prefix can match.
            var matches = lines.Select (e => new { e, match = rex.Match (e.line) });
            // A line matching the prefix but with nothing after it, such as "DNS Name=", leaves
            // group 1 empty and is dropped. Groups.Count counts group 0 as well, so a pattern with
            // one capture group has a count of 2.
            var successful = matches.Where (e => e.match.Success && e.match.Groups.Count > 0 && !String.IsNullOrEmpty (e.match.Groups[1].Value));
            // For the line "DNS Name=host.local" matched by "^DNS Name=(.*)", group 1 is
            // "host.local", and that string is what this yields.
            var values = successful.Select (e => e.match.Groups[1].Value);

            // Because the query is deferred, the certificate must still be usable when the caller
            // enumerates the result, as it is in
            // GetCurrentServerCertificateAndFillInControlDefaults.
            return values;
        }
        
        /// <summary>
        /// The greedy .* takes everything after "DNS Name=" to the end of the line, spaces
        /// included, so "DNS Name=a.local" yields "a.local". The result is deferred like
        /// ParseSubjectAlternateNames.
        /// </summary>
        public static IEnumerable<string> GetDNSNamesFromCertificate (X509Certificate2 cert)
        {
            var rex = new Regex (@"^DNS Name=(.*)", RegexOptions.Compiled|RegexOptions.CultureInvariant);
            return ParseSubjectAlternateNames (cert, rex);
        }
        
        public static IEnumerable<string> GetIPAddressesFromCertificate (X509Certificate2 cert)
        {
            var rex = new Regex (@"^IP Address=(.*)", RegexOptions.Compiled|RegexOptions.CultureInvariant);
            return ParseSubjectAlternateNames (cert, rex);
        }

        /// <summary>
        /// Prefills the create page from the server certificate held in persistence.Registry: the
        /// subject's simple name goes to Common Name, and the DNS and IP entries of its Subject
        /// Alternative Name go one per line into their boxes. The other attribute fields keep
        /// whatever they held before, and if there is no usable certificate nothing on the page is
        /// changed.
        /// </summary>
        private void GetCurrentServerCertificateAndFillInControlDefaults ()
        {
            // The as-cast yields null both when no certificate is stored and when the stored
            // object is not an X509Certificate2; in either case the block is skipped.
            var cert = persistence.Registry.ServerCertificate as X509Certificate2;
            if (cert != null)
            {
                // Both queries are deferred and only run when the loops below enumerate them.
                var dnsNames = GetDNSNamesFromCertificate (cert);
                var ipAddresses = GetIPAddressesFromCertificate (cert);

                // The false argument asks for the subject's name rather than the issuer's.
                // Assigning Text raises textBoxCommonName_TextChanged, so the Create button state
                // is recomputed right here.
                textBoxCommonName.Text = cert.GetNameInfo (X509NameType.SimpleName, false);
                // Clearing first keeps names from a previous visit to this page from piling up
                // when the user returns to it.
                textBoxDNSNames.Clear ();
                foreach (string dnsName in dnsNames)
                {
                    // Every name is followed by a line break, so two names give "a.local" and
                    // "b.local" each on its own line with a trailing break; ToListOfWords later
                    // drops that trailing empty entry.
                    textBoxDNSNames.Text += dnsName + Environment.NewLine;
                }
                // Clearing and each append below raise textBoxIPAddresses_TextChanged, so the
                // Create button is re-validated after every address is added, ending with the
                // state for the full list.
                textBoxIPAddresses.Clear ();
                foreach (string ipAddress in ipAddresses)
                {
                    textBoxIPAddresses.Text += ipAddress+ Environment.NewLine;
                }
            }

        }

        private static List<string> ToListOfWords (string s)
        {
            return s?.Split (new char[] { ' ', '\n', '\r', '\t' }, StringSplitOptions.RemoveEmptyEntries).ToList () ?? new List<string> ();
        }

        /// <summary>
        /// Only the Common Name and IP boxes are wired to SetCreateButtonState, so edits to the
        /// other attribute boxes, DNS names included, never change whether Create is enabled.
        /// </summary>
        private void textBoxCommonName_TextChanged (object sender, EventArgs e)
        {
            SetCreateButtonState ();
        }

        /// <summary>
        /// Runs on every change, including each append made while prefilling from the certificate.
        /// </summary>
        private void textBoxIPAddresses_TextChanged (object sender, EventArgs e)
        {
            SetCreateButtonState ();
        }

        /// <summary>
        /// Enables Create only when Common Name is non-empty and every whitespace-separated entry
        /// in the IP box passes IPAddressHelper.IsValidIP. An empty IP box passes, since the loop
        /// then has nothing to check.
        /// </summary>
        private void SetCreateButtonState ()
        {
            // IsNullOrEmpty treats a Common Name of only spaces as present; no trimming is done
            // here.
            var valid = !string.IsNullOrEmpty (textBoxCommonName.Text);
            if (valid)
            {
                // The IP box is re-split on each call, so entries may be separated by line breaks,
                // spaces or tabs interchangeably.
                foreach (var ipAddress in ToListOfWords (textBoxIPAddresses.Text))
                {
                    // The first entry that fails the check decides the result; break skips the
                    // rest, since one bad entry already disables Create.
                    if (!IPAddressHelper.IsValidIP (ipAddress))
                    {
                        valid = false;
                        break;
                    }
                }
            }
            buttonGenerateKey.Enabled = valid;
        }

        /// <summary>
        /// Confirms with the user, then builds the subject attributes from the controls and runs
        /// GenerateKeyOperation inside a modal progress dialog. On success the CSR download page
        /// follows; on failure or refusal the user returns to the choice page.
        /// </summary>
        private void buttonGenerateKey_Click (object sender, EventArgs e)
        {
            // Answering anything but Yes skips key creation entirely and goes straight back to the
            // choice page at the final else.
            if (MessageSheet.Show (parentForm, L.SOf ("Do you really want to generate a new private SSL key including a self-signed certificate and Certificate Signing Request (CSR)? The existing key and certificate will be overwritten."), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // success starts true and is replaced by the operation's Result only when the
                // progress dialog returns OK; for any other dialog result the initial true stands
                // and the download page is shown.
                bool success = true;
                // All values are read from the controls at this moment. Country comes from the
                // combo's SelectedValue; with nothing selected it is null, and casting null to
                // string gives null rather than an exception. DNSNames and IPAddresses become word
                // lists through ToListOfWords.
                var operation = new GenerateKeyOperation (persistence, 
                    new CsrAttributesModel
                    {
                        CommonName = textBoxCommonName.Text,
                        EMailAddress = textBoxEMailAddress.Text,
                        Country = (string) comboBoxCountry.SelectedValue,
                        Province = textBoxProvince.Text,
                        Locality = textBoxLocality.Text,
                        Organization = textBoxOrganization.Text,
                        OrganizationalUnit = textBoxOrganizationalUnit.Text,
                        DNSNames = ToListOfWords (textBoxDNSNames.Text),
                        IPAddresses = ToListOfWords (textBoxIPAddresses.Text)
                    }
                );
                // The using block disposes the progress dialog as soon as it closes, before
                // success is examined.
                using (ModalProgressBar progressBar = new ModalProgressBar (operation))
                {
                    if (progressBar.ShowDialog (parentForm) == DialogResult.OK)
                    {
                        // Result is false when GeneratePrivateSslKey threw, because
                        // GenerateKeyOperation swallows the exception and leaves Result at its
                        // default.
                        success = operation.Result;
                    }
                }
                if (success)
                {
                    // After a new key exists the next step is saving its CSR, so the download page
                    // replaces the create page.
                    ActivatePage (tableLayoutPanelDownloadCsr);
                }
                else
                {
                    // Hand is the stop-sign icon; the message names no cause, since the operation
                    // keeps no exception to report.
                    MessageSheet.Show (parentForm, L.SOf ("Could not generate a new private SSL key"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    ActivatePage (tableLayoutPanelOperations);
                }
            }
            else
            {
                ActivatePage (tableLayoutPanelOperations);
            }
        }

        /// <summary>
        /// Fetches the CSR text from persistence, asks where to save it, and writes it as ASCII.
        /// Every outcome, whether saved, cancelled or failed, ends on the choice page.
        /// </summary>
        private void buttonDownloadCsr_Click (object sender, EventArgs e)
        {
            string csr = null;
            try
            {
                // Any exception from persistence is caught below, so csr stays null and no save
                // dialog is offered.
                csr = persistence.GetSslCertificateSigningRequest ();
            }
            catch
            {
                MessageSheet.Show (parentForm, L.SOf ("Could not download the Certificate Signing Request."), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // Only null is excluded here; an empty string from persistence would still be offered
            // for saving and written as an empty file.
            if (csr != null)                
            {
                // BrowseCsrFile returns null when the user cancels, and the write is then skipped
                // without a message.
                string fileName = BrowseCsrFile ();
                if (!String.IsNullOrEmpty (fileName))
                {
                    // WriteFile reports its own failure with a message naming the file.
                    WriteFile (fileName, csr);
                }
            }
            // Reached in every case, so the download page is left even after an error and the CSR
            // can be fetched again only by creating a new key.
            ActivatePage (tableLayoutPanelOperations);
        }

        /// <summary>
        /// BrowseCrtOrKeyFile returns null on cancel; assigning null to a TextBox's Text leaves it
        /// empty, so cancelling clears a previously chosen path and textBoxCrtFile1_TextChanged
        /// disables Upload.
        /// </summary>
        private void buttonBrowseCrtFile1_Click (object sender, EventArgs e)
        {
            textBoxCrtFile1.Text = BrowseCrtOrKeyFile (false);
        }
        
        /// <summary>
        /// Same as the certificate-only page: a cancelled browse empties the box and the shared
        /// TextChanged handler disables the combined Upload button.
        /// </summary>
        private void buttonBrowseCrtFile2_Click (object sender, EventArgs e)
        {
            textBoxCrtFile2.Text = BrowseCrtOrKeyFile (false);
        }
        
        /// <summary>
        /// Passing true switches the dialog to the key-file filter and ".key" default extension.
        /// </summary>
        private void buttonBrowseKeyFile2_Click (object sender, EventArgs e)
        {
            textBoxKeyFile2.Text = BrowseCrtOrKeyFile (true);
        }

        /// <summary>
        /// Reads the chosen certificate file and uploads it without a key through
        /// UploadCertificateOperation in a modal progress dialog, then returns to the choice page.
        /// </summary>
        private void buttonUploadCrt_Click (object sender, EventArgs e)
        {
            // The button is enabled only while a path is present, but the path is checked again
            // before reading the file.
            if (!string.IsNullOrEmpty (textBoxCrtFile1.Text))
            {
                // ReadFile shows its own message and returns null on failure.
                var crt = ReadFile (textBoxCrtFile1.Text);
                // An empty file is treated like a failed read, except that no message is shown;
                // nothing is uploaded in either case.
                if (!String.IsNullOrEmpty (crt))
                {
                    // Passing null as the key tells the operation to forward only the certificate
                    // to SetSslCertificate.
                    var operation = new UploadCertificateOperation (persistence, crt, null);
                    using (ModalProgressBar progressBar = new ModalProgressBar (operation))
                    {
                        if (progressBar.ShowDialog (parentForm) == DialogResult.OK)
                        {
                            // The failure message appears only when the dialog returned OK and the
                            // operation failed; any other dialog result ends silently.
                            if (!operation.Result)
                            {
                                MessageSheet.Show (parentForm, L.SOf ("Could not upload the certificate."), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }
                    }
                }
            }
            // The path box keeps its text, so if the user picks this page again the previous file
            // is still selected and Upload is enabled.
            ActivatePage (tableLayoutPanelOperations);
        }
        
        /// <summary>
        /// Like buttonUploadCrt_Click, but reads both the certificate and the key file and uploads
        /// them together.
        /// </summary>
        private void buttonUploadCrtAndKey_Click (object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(textBoxCrtFile2.Text) && !String.IsNullOrEmpty (textBoxKeyFile2.Text))
            {
                var crt = ReadFile (textBoxCrtFile2.Text);
                if (!String.IsNullOrEmpty (crt))
                {
                    // The key is read only after the certificate was read successfully, so a
                    // failing certificate file produces a single message and leaves the key file
                    // unopened.
                    var key = ReadFile (textBoxKeyFile2.Text);
                    if (!String.IsNullOrEmpty (key))
                    {
                        // Both strings are non-empty at this point; the operation hands them to
                        // SetSslCertificate unchanged.
                        var operation = new UploadCertificateOperation (persistence, crt, key);
                        using (ModalProgressBar progressBar = new ModalProgressBar (operation))
                        {
                            if (progressBar.ShowDialog (parentForm) == DialogResult.OK)
                            {
                                if (!operation.Result)
                                {
                                    MessageSheet.Show (parentForm, L.SOf ("Could not upload the certificate."), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                }
                            }
                        }
                    }
                }
            }
            ActivatePage (tableLayoutPanelOperations);
        }

        /// <summary>
        /// Shows a save dialog for the CSR and returns the chosen path, or null when the user
        /// cancels or the dialog returns an empty name.
        /// </summary>
        private string BrowseCsrFile ()
        {
            string fileName = null;
            // PersistentSaveFileDialog receives persistence and the "certificates" key along with
            // the standard save-dialog settings below. The dialog starts in the user's documents
            // folder, and RestoreDirectory puts the process's current directory back after it
            // closes.
            var dlg = new PersistentSaveFileDialog (persistence, "certificates")
            {
                InitialDirectory = Environment.GetFolderPath (Environment.SpecialFolder.Personal),
                AddExtension = true,
                AutoUpgradeEnabled = true,
                CheckFileExists = false,
                CheckPathExists = true,
                DefaultExt = "csr",
                Filter = @"Certificate Signing Request files (*.csr, *.txt)|*.csr;*.txt",
                RestoreDirectory = true,
                Title = L.SOf ("Choose File")
            };

            // Only an OK result with a non-empty name is taken; every other outcome leaves
            // fileName null.
            if (dlg.ShowDialog () == DialogResult.OK)
            {
                if (dlg.FileName.Length > 0)
                {
                    fileName = dlg.FileName;
                }
            }
            return fileName;
        }

        /// <summary>
        /// Shows an open dialog for a certificate file, or for a key file when keyFile is true, and
        /// returns the chosen path or null on cancel. The file's contents are not checked here;
        /// ReadFile and the upload do that later.
        /// </summary>
        private string BrowseCrtOrKeyFile (bool keyFile)
        {
            string fileName = null;
            var dlg = new PersistentOpenFileDialog (persistence, "certificates")
            {
                InitialDirectory = Environment.GetFolderPath (Environment.SpecialFolder.Personal),
                Filter = keyFile 
                ? "Key files (*.key)|*.key|All files (*.*)|*.*"
                : "Certificate files (*.crt, *.cer)|*.crt;*.cer|All files (*.*)|*.*",
                DefaultExt = keyFile ? "key" : "crt",
                FilterIndex = 1,
                RestoreDirectory = true
            };

            if (dlg.ShowDialog () == DialogResult.OK)
            {
                // No further check is made; an OK result always returns the dialog's FileName.
                fileName = dlg.FileName;
            }
            return fileName;
        }

        /// <summary>
        /// Writes the whole string to fileName as ASCII, creating the file or truncating an
        /// existing one because of FileMode.Create. Returns true on success; on any exception it
        /// shows a message naming the file and returns false.
        /// </summary>
        private bool WriteFile (string fileName, string content)
        {
            bool success = true;
            try
            {
                FileStream fileStream = new FileStream (fileName, FileMode.Create);
                // ASCII encoding writes any character above 127 as '?', so text with other
                // characters does not round-trip.
                StreamWriter streamWriter = new StreamWriter (fileStream, Encoding.ASCII);
                streamWriter.Write (content);
                // Closing the writer flushes its buffered text into fileStream; skipping it could
                // leave the file empty or cut short.
                streamWriter.Close ();
                fileStream.Close ();
            }
            catch
            {
                MessageSheet.Show (parentForm, String.Format (L.SOf ("Could not write the file '{0}'."), fileName), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Reads the whole file as ASCII text and returns it, or shows a message naming the file
        /// and returns null on any exception. A missing file fails here because FileMode.Open does
        /// not create one.
        /// </summary>
        private string ReadFile (string fileName)
        {
            string content = null;
            try
            {
                FileStream fileStream = new FileStream (fileName, FileMode.Open);
                // Decoding as ASCII turns every byte above 127 into '?', so only plain ASCII
                // content comes back unchanged.
                StreamReader streamReader = new StreamReader (fileStream, Encoding.ASCII);
                // ReadToEnd returns the complete file as one string; an empty file gives "", which
                // the callers treat as nothing to upload.
                content = streamReader.ReadToEnd ();
                streamReader.Close ();
                fileStream.Close ();
            }
            catch
            {
                MessageSheet.Show (parentForm, String.Format (L.SOf ("Could not read the file '{0}'."), fileName), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                content = null;
            }
            return content;
        }

        /// <summary>
        /// Disposes the component container when called with disposing true, then always lets the
        /// base class dispose the controls and itself.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose ();
            }
            base.Dispose (disposing);
        }

        /// <summary>
        /// Creates every control, suspends layout on each container, sets sizes, docking,
        /// anchoring, initial texts and event wiring, then resumes layout in one pass. Locations
        /// and sizes set here are starting values that docking and auto-size recompute at run time,
        /// and the five pages' cells are overridden by ActivatePage at the end of construction.
        /// </summary>
        private void InitializeComponent ()
        {
            tableLayoutPanelDialog = new TableLayoutPanel ();
            tableLayoutPanelUploadCrtAndKey = new TableLayoutPanel ();
            groupBoxCrtFile2 = new ThemedGroupBox ();
            tableLayoutPanelCrtFile2 = new TableLayoutPanel ();
            buttonBrowseCrtFile2 = new ThemedButton ();
            textBoxCrtFile2 = new TextBox ();
            groupBoxKeyFile2 = new ThemedGroupBox ();
            tableLayoutPanelKeyFile2 = new TableLayoutPanel ();
            buttonBrowseKeyFile2 = new ThemedButton ();
            textBoxKeyFile2 = new TextBox ();
            buttonUploadCrtAndKey = new ThemedButton ();
            tableLayoutPanelGenerateKey = new TableLayoutPanel ();
            buttonGenerateKey = new ThemedButton ();
            groupBoxCsrAttributes = new ThemedGroupBox ();
            tableLayoutPanelCsrAttributes = new TableLayoutPanel ();
            labelIPAddresses = new Label ();
            labelDNSNames = new Label ();
            labelOrganizationalUnit = new Label ();
            labelOrganization = new Label ();
            labelCountry = new Label ();
            labelEMailAddress = new Label ();
            labelProvince = new Label ();
            labelLocality = new Label ();
            labelCommonName = new Label ();
            textBoxCommonName = new TextBox ();
            textBoxEMailAddress = new TextBox ();
            textBoxProvince = new TextBox ();
            textBoxLocality = new TextBox ();
            textBoxOrganization = new TextBox ();
            textBoxOrganizationalUnit = new TextBox ();
            textBoxDNSNames = new TextBox ();
            textBoxIPAddresses = new TextBox ();
            labelCreatePrivateKey = new Label ();
            tableLayoutPanelUploadCrt = new TableLayoutPanel ();
            buttonUploadCrt = new ThemedButton ();
            groupBoxCrtFile1 = new ThemedGroupBox ();
            tableLayoutPanelCrtFile1 = new TableLayoutPanel ();
            buttonBrowseCrtFile1 = new ThemedButton ();
            textBoxCrtFile1 = new TextBox ();
            tableLayoutPanelDownloadCsr = new TableLayoutPanel ();
            buttonDownloadCsr = new ThemedButton ();
            tableLayoutPanelOperations = new TableLayoutPanel ();
            tableLayoutPanelActions = new TableLayoutPanel ();
            radioButtonUploadCrtAndKey = new ThemedRadioButton ();
            radioButtonUploadCrt = new ThemedRadioButton ();
            radioButtonGenerateKey = new ThemedRadioButton ();
            buttonOperationNext = new ThemedButton ();
            comboBoxCountry = new ThemedComboBox ();
            // Layout is suspended on every container before children are added and properties set,
            // so the many changes below cause one layout at the end instead of one per change.
            tableLayoutPanelDialog.SuspendLayout ();
            tableLayoutPanelUploadCrtAndKey.SuspendLayout ();
            groupBoxCrtFile2.SuspendLayout ();
            tableLayoutPanelCrtFile2.SuspendLayout ();
            groupBoxKeyFile2.SuspendLayout ();
            tableLayoutPanelKeyFile2.SuspendLayout ();
            tableLayoutPanelGenerateKey.SuspendLayout ();
            groupBoxCsrAttributes.SuspendLayout ();
            tableLayoutPanelCsrAttributes.SuspendLayout ();
            tableLayoutPanelUploadCrt.SuspendLayout ();
            groupBoxCrtFile1.SuspendLayout ();
            tableLayoutPanelCrtFile1.SuspendLayout ();
            tableLayoutPanelDownloadCsr.SuspendLayout ();
            tableLayoutPanelOperations.SuspendLayout ();
            tableLayoutPanelActions.SuspendLayout ();
            SuspendLayout ();
            // 
            // tableLayoutPanelDialog
            // 
            tableLayoutPanelDialog.AutoSize = true;
            // GrowAndShrink lets the dialog table size itself to the active page; its two columns
            // and three rows use default auto-size styles.
            tableLayoutPanelDialog.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelDialog.ColumnCount = 2;
            tableLayoutPanelDialog.ColumnStyles.Add (new ColumnStyle ());
            tableLayoutPanelDialog.ColumnStyles.Add (new ColumnStyle ());
            // These are only the first cells: the constructor's first ActivatePage call removes
            // all five pages and re-adds just the choice page at column 1, row 2.
            tableLayoutPanelDialog.Controls.Add (tableLayoutPanelUploadCrtAndKey, 1, 2);
            tableLayoutPanelDialog.Controls.Add (tableLayoutPanelGenerateKey, 0, 1);
            tableLayoutPanelDialog.Controls.Add (tableLayoutPanelUploadCrt, 1, 1);
            tableLayoutPanelDialog.Controls.Add (tableLayoutPanelDownloadCsr, 0, 2);
            tableLayoutPanelDialog.Controls.Add (tableLayoutPanelOperations, 0, 0);
            tableLayoutPanelDialog.Dock = DockStyle.Fill;
            tableLayoutPanelDialog.Location = new Point (0, 0);
            tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            // Padding of 15 keeps every page away from the edges of the control.
            tableLayoutPanelDialog.Padding = new Padding (15);
            tableLayoutPanelDialog.RowCount = 3;
            tableLayoutPanelDialog.RowStyles.Add (new RowStyle ());
            tableLayoutPanelDialog.RowStyles.Add (new RowStyle ());
            tableLayoutPanelDialog.RowStyles.Add (new RowStyle ());
            tableLayoutPanelDialog.Size = new Size (1027, 572);
            tableLayoutPanelDialog.TabIndex = 0;
            // 
            // tableLayoutPanelUploadCrtAndKey
            // 
            tableLayoutPanelUploadCrtAndKey.AutoSize = true;
            tableLayoutPanelUploadCrtAndKey.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // Columns at 50%, auto-size and 50% center the auto-sized middle column, which holds
            // both group boxes, horizontally.
            tableLayoutPanelUploadCrtAndKey.ColumnCount = 3;
            tableLayoutPanelUploadCrtAndKey.ColumnStyles.Add (new ColumnStyle (SizeType.Percent, 50F));
            tableLayoutPanelUploadCrtAndKey.ColumnStyles.Add (new ColumnStyle ());
            tableLayoutPanelUploadCrtAndKey.ColumnStyles.Add (new ColumnStyle (SizeType.Percent, 50F));
            tableLayoutPanelUploadCrtAndKey.Controls.Add (groupBoxCrtFile2, 1, 1);
            tableLayoutPanelUploadCrtAndKey.Controls.Add (groupBoxKeyFile2, 1, 2);
            // Placed at column 0, row 4 and spanned over all three columns below, so with its
            // bottom-right anchor the button sits at the right edge of the page.
            tableLayoutPanelUploadCrtAndKey.Controls.Add (buttonUploadCrtAndKey, 0, 4);
            tableLayoutPanelUploadCrtAndKey.Dock = DockStyle.Fill;
            tableLayoutPanelUploadCrtAndKey.Location = new Point (653, 513);
            tableLayoutPanelUploadCrtAndKey.Name = "tableLayoutPanelUploadCrtAndKey";
            tableLayoutPanelUploadCrtAndKey.RowCount = 5;
            // Rows at 50%, auto, auto, 50% and auto center the two file group boxes vertically and
            // keep the button row at the bottom.
            tableLayoutPanelUploadCrtAndKey.RowStyles.Add (new RowStyle (SizeType.Percent, 50F));
            tableLayoutPanelUploadCrtAndKey.RowStyles.Add (new RowStyle ());
            tableLayoutPanelUploadCrtAndKey.RowStyles.Add (new RowStyle ());
            tableLayoutPanelUploadCrtAndKey.RowStyles.Add (new RowStyle (SizeType.Percent, 50F));
            tableLayoutPanelUploadCrtAndKey.RowStyles.Add (new RowStyle ());
            tableLayoutPanelUploadCrtAndKey.Size = new Size (401, 161);
            tableLayoutPanelUploadCrtAndKey.TabIndex = 4;
            // 
            // groupBoxCrtFile2
            // 
            groupBoxCrtFile2.AutoSize = true;
            groupBoxCrtFile2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // The group box holds a one-row table with the path box on the left and the browse
            // button on the right.
            groupBoxCrtFile2.Controls.Add (tableLayoutPanelCrtFile2);
            groupBoxCrtFile2.Dock = DockStyle.Fill;
            groupBoxCrtFile2.Location = new Point (3, 3);
            groupBoxCrtFile2.Name = "groupBoxCrtFile2";
            groupBoxCrtFile2.Size = new Size (395, 52);
            groupBoxCrtFile2.TabIndex = 5;
            groupBoxCrtFile2.TabStop = false;
            groupBoxCrtFile2.Text = "Signed certifcate file (CRT)";
            // 
            // tableLayoutPanelCrtFile2
            // 
            tableLayoutPanelCrtFile2.AutoSize = true;
            tableLayoutPanelCrtFile2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelCrtFile2.ColumnCount = 2;
            // The 100% column gives the path box all width the browse button's auto-size column
            // leaves free.
            tableLayoutPanelCrtFile2.ColumnStyles.Add (new ColumnStyle (SizeType.Percent, 100F));
            tableLayoutPanelCrtFile2.ColumnStyles.Add (new ColumnStyle ());
            tableLayoutPanelCrtFile2.Controls.Add (buttonBrowseCrtFile2, 1, 0);
            tableLayoutPanelCrtFile2.Controls.Add (textBoxCrtFile2, 0, 0);
            tableLayoutPanelCrtFile2.Dock = DockStyle.Fill;
            tableLayoutPanelCrtFile2.Location = new Point (3, 16);
            tableLayoutPanelCrtFile2.Name = "tableLayoutPanelCrtFile2";
            tableLayoutPanelCrtFile2.RowCount = 1;
            tableLayoutPanelCrtFile2.RowStyles.Add (new RowStyle ());
            tableLayoutPanelCrtFile2.Size = new Size (389, 33);
            tableLayoutPanelCrtFile2.TabIndex = 0;
            // 
            // buttonBrowseCrtFile2
            // 
            buttonBrowseCrtFile2.AutoSize = true;
            buttonBrowseCrtFile2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonBrowseCrtFile2.Dock = DockStyle.Fill;
            buttonBrowseCrtFile2.Image = null;
            buttonBrowseCrtFile2.Location = new Point (359, 3);
            // The minimum size keeps the "..." browse button at least 27 pixels square even with a
            // narrow caption.
            buttonBrowseCrtFile2.MinimumSize = new Size (27, 27);
            buttonBrowseCrtFile2.Name = "buttonBrowseCrtFile2";
            buttonBrowseCrtFile2.Size = new Size (27, 27);
            buttonBrowseCrtFile2.TabIndex = 3;
            buttonBrowseCrtFile2.Text = "...";
            buttonBrowseCrtFile2.UseVisualStyleBackColor = true;
            buttonBrowseCrtFile2.Click += new EventHandler (buttonBrowseCrtFile2_Click);
            // 
            // textBoxCrtFile2
            // 
            textBoxCrtFile2.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            // The read-only box shows the No cursor, which signals that the path can only be set
            // through the browse button.
            textBoxCrtFile2.Cursor = Cursors.No;
            textBoxCrtFile2.Location = new Point (3, 6);
            textBoxCrtFile2.Name = "textBoxCrtFile2";
            textBoxCrtFile2.ReadOnly = true;
            textBoxCrtFile2.Size = new Size (350, 20);
            textBoxCrtFile2.TabIndex = 0;
            // The certificate box and the key box both use this handler, so either change
            // re-evaluates the combined condition.
            textBoxCrtFile2.TextChanged += new EventHandler (textBoxCrtKeyFile2_TextChanged);
            // 
            // groupBoxKeyFile2
            // 
            groupBoxKeyFile2.AutoSize = true;
            groupBoxKeyFile2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            groupBoxKeyFile2.Controls.Add (tableLayoutPanelKeyFile2);
            groupBoxKeyFile2.Dock = DockStyle.Fill;
            groupBoxKeyFile2.Location = new Point (3, 61);
            groupBoxKeyFile2.Name = "groupBoxKeyFile2";
            groupBoxKeyFile2.Size = new Size (395, 52);
            groupBoxKeyFile2.TabIndex = 4;
            groupBoxKeyFile2.TabStop = false;
            groupBoxKeyFile2.Text = "Private key file (KEY)";
            // 
            // tableLayoutPanelKeyFile2
            // 
            tableLayoutPanelKeyFile2.AutoSize = true;
            tableLayoutPanelKeyFile2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelKeyFile2.ColumnCount = 2;
            tableLayoutPanelKeyFile2.ColumnStyles.Add (new ColumnStyle (SizeType.Percent, 100F));
            tableLayoutPanelKeyFile2.ColumnStyles.Add (new ColumnStyle ());
            tableLayoutPanelKeyFile2.Controls.Add (buttonBrowseKeyFile2, 1, 0);
            tableLayoutPanelKeyFile2.Controls.Add (textBoxKeyFile2, 0, 0);
            tableLayoutPanelKeyFile2.Dock = DockStyle.Fill;
            tableLayoutPanelKeyFile2.Location = new Point (3, 16);
            tableLayoutPanelKeyFile2.Name = "tableLayoutPanelKeyFile2";
            tableLayoutPanelKeyFile2.RowCount = 1;
            tableLayoutPanelKeyFile2.RowStyles.Add (new RowStyle ());
            tableLayoutPanelKeyFile2.Size = new Size (389, 33);
            tableLayoutPanelKeyFile2.TabIndex = 0;
            // 
            // buttonBrowseKeyFile2
            // 
            buttonBrowseKeyFile2.AutoSize = true;
            buttonBrowseKeyFile2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonBrowseKeyFile2.Dock = DockStyle.Fill;
            buttonBrowseKeyFile2.Image = null;
            buttonBrowseKeyFile2.Location = new Point (359, 3);
            buttonBrowseKeyFile2.MinimumSize = new Size (27, 27);
            buttonBrowseKeyFile2.Name = "buttonBrowseKeyFile2";
            buttonBrowseKeyFile2.Size = new Size (27, 27);
            buttonBrowseKeyFile2.TabIndex = 3;
            buttonBrowseKeyFile2.Text = "...";
            buttonBrowseKeyFile2.UseVisualStyleBackColor = true;
            buttonBrowseKeyFile2.Click += new EventHandler (buttonBrowseKeyFile2_Click);
            // 
            // textBoxKeyFile2
            // 
            textBoxKeyFile2.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxKeyFile2.Cursor = Cursors.No;
            textBoxKeyFile2.Location = new Point (3, 6);
            textBoxKeyFile2.Name = "textBoxKeyFile2";
            textBoxKeyFile2.ReadOnly = true;
            textBoxKeyFile2.Size = new Size (350, 20);
            textBoxKeyFile2.TabIndex = 0;
            // Wired to the same handler as the certificate box on this page.
            textBoxKeyFile2.TextChanged += new EventHandler (textBoxCrtKeyFile2_TextChanged);
            // 
            // buttonUploadCrtAndKey
            // 
            buttonUploadCrtAndKey.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonUploadCrtAndKey.AutoSize = true;
            buttonUploadCrtAndKey.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // Spanning all three columns lets the right anchor place the button at the page's
            // right edge instead of inside the first column.
            tableLayoutPanelUploadCrtAndKey.SetColumnSpan (buttonUploadCrtAndKey, 3);
            // Starts disabled; textBoxCrtKeyFile2_TextChanged enables it once both paths are set.
            buttonUploadCrtAndKey.Enabled = false;
            buttonUploadCrtAndKey.Image = null;
            buttonUploadCrtAndKey.Location = new Point (308, 131);
            // The 15-pixel top margin separates the action button from the content above it; the
            // Next and Create buttons use the same margin.
            buttonUploadCrtAndKey.Margin = new Padding (3, 15, 3, 3);
            buttonUploadCrtAndKey.MinimumSize = new Size (90, 27);
            buttonUploadCrtAndKey.Name = "buttonUploadCrtAndKey";
            buttonUploadCrtAndKey.Size = new Size (90, 27);
            buttonUploadCrtAndKey.TabIndex = 2;
            buttonUploadCrtAndKey.Text = "Upload";
            buttonUploadCrtAndKey.UseVisualStyleBackColor = true;
            buttonUploadCrtAndKey.Click += new EventHandler (buttonUploadCrtAndKey_Click);
            // 
            // tableLayoutPanelGenerateKey
            // 
            tableLayoutPanelGenerateKey.AutoSize = true;
            tableLayoutPanelGenerateKey.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // A single column; rows at 27%, auto, 23%, auto, 50% and auto place the description in
            // row 1, the attributes in row 3 and Create in row 5, while the percentage rows, which
            // add up to 100, absorb spare height.
            tableLayoutPanelGenerateKey.ColumnCount = 1;
            tableLayoutPanelGenerateKey.ColumnStyles.Add (new ColumnStyle ());
            tableLayoutPanelGenerateKey.Controls.Add (buttonGenerateKey, 0, 5);
            tableLayoutPanelGenerateKey.Controls.Add (groupBoxCsrAttributes, 0, 3);
            tableLayoutPanelGenerateKey.Controls.Add (labelCreatePrivateKey, 0, 1);
            tableLayoutPanelGenerateKey.Dock = DockStyle.Fill;
            tableLayoutPanelGenerateKey.Location = new Point (18, 144);
            tableLayoutPanelGenerateKey.Name = "tableLayoutPanelGenerateKey";
            tableLayoutPanelGenerateKey.RowCount = 6;
            tableLayoutPanelGenerateKey.RowStyles.Add (new RowStyle (SizeType.Percent, 27F));
            tableLayoutPanelGenerateKey.RowStyles.Add (new RowStyle ());
            tableLayoutPanelGenerateKey.RowStyles.Add (new RowStyle (SizeType.Percent, 23F));
            tableLayoutPanelGenerateKey.RowStyles.Add (new RowStyle ());
            tableLayoutPanelGenerateKey.RowStyles.Add (new RowStyle (SizeType.Percent, 50F));
            tableLayoutPanelGenerateKey.RowStyles.Add (new RowStyle ());
            tableLayoutPanelGenerateKey.Size = new Size (629, 363);
            tableLayoutPanelGenerateKey.TabIndex = 3;
            // 
            // buttonGenerateKey
            // 
            buttonGenerateKey.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonGenerateKey.AutoSize = true;
            buttonGenerateKey.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // Starts disabled; SetCreateButtonState enables it once Common Name is filled and
            // every IP entry is valid.
            buttonGenerateKey.Enabled = false;
            buttonGenerateKey.Image = null;
            buttonGenerateKey.Location = new Point (536, 333);
            buttonGenerateKey.Margin = new Padding (3, 15, 3, 3);
            buttonGenerateKey.MinimumSize = new Size (90, 27);
            buttonGenerateKey.Name = "buttonGenerateKey";
            buttonGenerateKey.Size = new Size (90, 27);
            buttonGenerateKey.TabIndex = 2;
            buttonGenerateKey.Text = "Create";
            buttonGenerateKey.UseVisualStyleBackColor = true;
            buttonGenerateKey.Click += new EventHandler (buttonGenerateKey_Click);
            // 
            // groupBoxCsrAttributes
            // 
            groupBoxCsrAttributes.AutoSize = true;
            groupBoxCsrAttributes.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            groupBoxCsrAttributes.Controls.Add (tableLayoutPanelCsrAttributes);
            groupBoxCsrAttributes.Dock = DockStyle.Fill;
            groupBoxCsrAttributes.Location = new Point (3, 39);
            groupBoxCsrAttributes.Name = "groupBoxCsrAttributes";
            groupBoxCsrAttributes.Size = new Size (623, 276);
            groupBoxCsrAttributes.TabIndex = 3;
            groupBoxCsrAttributes.TabStop = false;
            groupBoxCsrAttributes.Text = "Attributes";
            // 
            // tableLayoutPanelCsrAttributes
            // 
            tableLayoutPanelCsrAttributes.AutoSize = true;
            tableLayoutPanelCsrAttributes.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // Five columns form two label-and-field pairs per row: label, field at 50%, a fixed
            // 20-pixel gap, label, field at 50%.
            tableLayoutPanelCsrAttributes.ColumnCount = 5;
            tableLayoutPanelCsrAttributes.ColumnStyles.Add (new ColumnStyle ());
            tableLayoutPanelCsrAttributes.ColumnStyles.Add (new ColumnStyle (SizeType.Percent, 50F));
            tableLayoutPanelCsrAttributes.ColumnStyles.Add (new ColumnStyle (SizeType.Absolute, 20F));
            tableLayoutPanelCsrAttributes.ColumnStyles.Add (new ColumnStyle ());
            tableLayoutPanelCsrAttributes.ColumnStyles.Add (new ColumnStyle (SizeType.Percent, 50F));
            // Left pairs hold Common Name, Country, Locality and Organization; right pairs hold
            // E-Mail, Province and Organizational unit; rows 4 and 5 hold DNS names and IP
            // addresses.
            tableLayoutPanelCsrAttributes.Controls.Add (labelIPAddresses, 0, 5);
            tableLayoutPanelCsrAttributes.Controls.Add (labelDNSNames, 0, 4);
            tableLayoutPanelCsrAttributes.Controls.Add (labelOrganizationalUnit, 3, 3);
            tableLayoutPanelCsrAttributes.Controls.Add (labelOrganization, 0, 3);
            tableLayoutPanelCsrAttributes.Controls.Add (labelCountry, 0, 1);
            tableLayoutPanelCsrAttributes.Controls.Add (labelEMailAddress, 3, 0);
            tableLayoutPanelCsrAttributes.Controls.Add (labelProvince, 3, 1);
            tableLayoutPanelCsrAttributes.Controls.Add (labelLocality, 0, 2);
            tableLayoutPanelCsrAttributes.Controls.Add (labelCommonName, 0, 0);
            tableLayoutPanelCsrAttributes.Controls.Add (textBoxCommonName, 1, 0);
            tableLayoutPanelCsrAttributes.Controls.Add (textBoxEMailAddress, 4, 0);
            tableLayoutPanelCsrAttributes.Controls.Add (textBoxProvince, 4, 1);
            tableLayoutPanelCsrAttributes.Controls.Add (textBoxLocality, 1, 2);
            tableLayoutPanelCsrAttributes.Controls.Add (textBoxOrganization, 1, 3);
            tableLayoutPanelCsrAttributes.Controls.Add (textBoxOrganizationalUnit, 4, 3);
            tableLayoutPanelCsrAttributes.Controls.Add (textBoxDNSNames, 1, 4);
            tableLayoutPanelCsrAttributes.Controls.Add (textBoxIPAddresses, 1, 5);
            tableLayoutPanelCsrAttributes.Controls.Add (comboBoxCountry, 1, 1);
            tableLayoutPanelCsrAttributes.Dock = DockStyle.Fill;
            tableLayoutPanelCsrAttributes.Location = new Point (3, 16);
            tableLayoutPanelCsrAttributes.Name = "tableLayoutPanelCsrAttributes";
            tableLayoutPanelCsrAttributes.RowCount = 6;
            tableLayoutPanelCsrAttributes.RowStyles.Add (new RowStyle ());
            tableLayoutPanelCsrAttributes.RowStyles.Add (new RowStyle ());
            tableLayoutPanelCsrAttributes.RowStyles.Add (new RowStyle ());
            tableLayoutPanelCsrAttributes.RowStyles.Add (new RowStyle ());
            tableLayoutPanelCsrAttributes.RowStyles.Add (new RowStyle ());
            tableLayoutPanelCsrAttributes.RowStyles.Add (new RowStyle ());
            tableLayoutPanelCsrAttributes.RowStyles.Add (new RowStyle (SizeType.Absolute, 20F));
            tableLayoutPanelCsrAttributes.RowStyles.Add (new RowStyle (SizeType.Absolute, 20F));
            tableLayoutPanelCsrAttributes.RowStyles.Add (new RowStyle (SizeType.Absolute, 20F));
            tableLayoutPanelCsrAttributes.RowStyles.Add (new RowStyle (SizeType.Absolute, 20F));
            tableLayoutPanelCsrAttributes.Size = new Size (617, 257);
            tableLayoutPanelCsrAttributes.TabIndex = 0;
            // 
            // labelIPAddresses
            // 
            labelIPAddresses.AutoSize = true;
            labelIPAddresses.Dock = DockStyle.Fill;
            labelIPAddresses.Location = new Point (3, 181);
            labelIPAddresses.Name = "labelIPAddresses";
            labelIPAddresses.Size = new Size (79, 76);
            labelIPAddresses.TabIndex = 8;
            labelIPAddresses.Text = "IP Addresses";
            // Each label fills its cell and right-aligns its text, so the text sits against the
            // field beside it.
            labelIPAddresses.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelDNSNames
            // 
            labelDNSNames.AutoSize = true;
            labelDNSNames.Dock = DockStyle.Fill;
            labelDNSNames.Location = new Point (3, 105);
            labelDNSNames.Name = "labelDNSNames";
            labelDNSNames.Size = new Size (79, 76);
            labelDNSNames.TabIndex = 7;
            labelDNSNames.Text = "DNS Names";
            labelDNSNames.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelOrganizationalUnit
            // 
            labelOrganizationalUnit.AutoSize = true;
            labelOrganizationalUnit.Dock = DockStyle.Fill;
            labelOrganizationalUnit.Location = new Point (313, 79);
            labelOrganizationalUnit.Name = "labelOrganizationalUnit";
            labelOrganizationalUnit.Size = new Size (96, 26);
            labelOrganizationalUnit.TabIndex = 6;
            labelOrganizationalUnit.Text = "Organizational Unit";
            labelOrganizationalUnit.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelOrganization
            // 
            labelOrganization.AutoSize = true;
            labelOrganization.Dock = DockStyle.Fill;
            labelOrganization.Location = new Point (3, 79);
            labelOrganization.Name = "labelOrganization";
            labelOrganization.Size = new Size (79, 26);
            labelOrganization.TabIndex = 5;
            labelOrganization.Text = "Organization";
            labelOrganization.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelCountry
            // 
            labelCountry.AutoSize = true;
            labelCountry.Dock = DockStyle.Fill;
            labelCountry.Location = new Point (3, 26);
            labelCountry.Name = "labelCountry";
            labelCountry.Size = new Size (79, 27);
            labelCountry.TabIndex = 4;
            labelCountry.Text = "Country";
            labelCountry.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelEMailAddress
            // 
            labelEMailAddress.AutoSize = true;
            labelEMailAddress.Dock = DockStyle.Fill;
            labelEMailAddress.Location = new Point (313, 0);
            labelEMailAddress.Name = "labelEMailAddress";
            labelEMailAddress.Size = new Size (96, 26);
            labelEMailAddress.TabIndex = 3;
            labelEMailAddress.Text = "E-Mail Address";
            labelEMailAddress.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelProvince
            // 
            labelProvince.AutoSize = true;
            labelProvince.Dock = DockStyle.Fill;
            labelProvince.Location = new Point (313, 26);
            labelProvince.Name = "labelProvince";
            labelProvince.Size = new Size (96, 27);
            labelProvince.TabIndex = 2;
            labelProvince.Text = "Province";
            labelProvince.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelLocality
            // 
            labelLocality.AutoSize = true;
            labelLocality.Dock = DockStyle.Fill;
            labelLocality.Location = new Point (3, 53);
            labelLocality.Name = "labelLocality";
            labelLocality.Size = new Size (79, 26);
            labelLocality.TabIndex = 1;
            labelLocality.Text = "Locality";
            labelLocality.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelCommonName
            // 
            labelCommonName.AutoSize = true;
            labelCommonName.Dock = DockStyle.Fill;
            labelCommonName.Location = new Point (3, 0);
            labelCommonName.Name = "labelCommonName";
            labelCommonName.Size = new Size (79, 26);
            labelCommonName.TabIndex = 0;
            labelCommonName.Text = "Common Name";
            labelCommonName.TextAlign = ContentAlignment.MiddleRight;
            // 
            // textBoxCommonName
            // 
            textBoxCommonName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxCommonName.Location = new Point (88, 3);
            // A minimum width of 50 keeps the Common Name box usable when the table shrinks.
            textBoxCommonName.MinimumSize = new Size (50, 4);
            textBoxCommonName.Name = "textBoxCommonName";
            textBoxCommonName.Size = new Size (199, 20);
            textBoxCommonName.TabIndex = 9;
            // Of the single-line attribute boxes only this one is wired to SetCreateButtonState,
            // so E-Mail, Province, Locality and both organization fields never affect the Create
            // button.
            textBoxCommonName.TextChanged += new EventHandler (textBoxCommonName_TextChanged);
            // 
            // textBoxEMailAddress
            // 
            textBoxEMailAddress.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxEMailAddress.Location = new Point (415, 3);
            textBoxEMailAddress.Name = "textBoxEMailAddress";
            textBoxEMailAddress.Size = new Size (199, 20);
            textBoxEMailAddress.TabIndex = 10;
            // 
            // textBoxProvince
            // 
            textBoxProvince.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxProvince.Location = new Point (415, 29);
            textBoxProvince.Name = "textBoxProvince";
            textBoxProvince.Size = new Size (199, 20);
            textBoxProvince.TabIndex = 12;
            // 
            // textBoxLocality
            // 
            textBoxLocality.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxLocality.Location = new Point (88, 56);
            textBoxLocality.Name = "textBoxLocality";
            textBoxLocality.Size = new Size (199, 20);
            textBoxLocality.TabIndex = 13;
            // 
            // textBoxOrganization
            // 
            textBoxOrganization.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxOrganization.Location = new Point (88, 82);
            textBoxOrganization.Name = "textBoxOrganization";
            textBoxOrganization.Size = new Size (199, 20);
            textBoxOrganization.TabIndex = 14;
            // 
            // textBoxOrganizationalUnit
            // 
            textBoxOrganizationalUnit.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxOrganizationalUnit.Location = new Point (415, 82);
            textBoxOrganizationalUnit.Name = "textBoxOrganizationalUnit";
            textBoxOrganizationalUnit.Size = new Size (199, 20);
            textBoxOrganizationalUnit.TabIndex = 15;
            // 
            // textBoxDNSNames
            // 
            textBoxDNSNames.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            // Spanning four columns stretches the box from the left field column to the right edge
            // of the table.
            tableLayoutPanelCsrAttributes.SetColumnSpan (textBoxDNSNames, 4);
            textBoxDNSNames.Location = new Point (88, 108);
            textBoxDNSNames.MinimumSize = new Size (4, 70);
            // Multi-line with a vertical scroll bar, so several names can be entered one per line;
            // ToListOfWords also accepts spaces or tabs between them.
            textBoxDNSNames.Multiline = true;
            textBoxDNSNames.Name = "textBoxDNSNames";
            textBoxDNSNames.ScrollBars = ScrollBars.Vertical;
            textBoxDNSNames.Size = new Size (526, 70);
            textBoxDNSNames.TabIndex = 16;
            // 
            // textBoxIPAddresses
            // 
            textBoxIPAddresses.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanelCsrAttributes.SetColumnSpan (textBoxIPAddresses, 4);
            textBoxIPAddresses.Location = new Point (88, 184);
            textBoxIPAddresses.MinimumSize = new Size (4, 70);
            textBoxIPAddresses.Multiline = true;
            textBoxIPAddresses.Name = "textBoxIPAddresses";
            textBoxIPAddresses.ScrollBars = ScrollBars.Vertical;
            textBoxIPAddresses.Size = new Size (526, 70);
            textBoxIPAddresses.TabIndex = 17;
            // Every edit re-validates the IP entries through SetCreateButtonState.
            textBoxIPAddresses.TextChanged += new EventHandler (textBoxIPAddresses_TextChanged);
            // 
            // labelCreatePrivateKey
            // 
            labelCreatePrivateKey.AutoSize = true;
            labelCreatePrivateKey.Font = new Font ("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelCreatePrivateKey.Location = new Point (3, 0);
            labelCreatePrivateKey.Name = "labelCreatePrivateKey";
            // The 20-pixel bottom padding puts space between the description and the attributes
            // group box.
            labelCreatePrivateKey.Padding = new Padding (0, 0, 0, 20);
            labelCreatePrivateKey.Size = new Size (622, 36);
            labelCreatePrivateKey.TabIndex = 4;
            labelCreatePrivateKey.Text = "Create a new private SSL key including  a self-signed certificate and a Certificate Signing Request (CSR)";
            // 
            // tableLayoutPanelUploadCrt
            // 
            tableLayoutPanelUploadCrt.AutoSize = true;
            tableLayoutPanelUploadCrt.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // Same centering scheme as the certificate-and-key page: 50%, auto, 50% columns and
            // rows center the single group box, and the last row holds the button.
            tableLayoutPanelUploadCrt.ColumnCount = 3;
            tableLayoutPanelUploadCrt.ColumnStyles.Add (new ColumnStyle (SizeType.Percent, 50F));
            tableLayoutPanelUploadCrt.ColumnStyles.Add (new ColumnStyle ());
            tableLayoutPanelUploadCrt.ColumnStyles.Add (new ColumnStyle (SizeType.Percent, 50F));
            tableLayoutPanelUploadCrt.Controls.Add (buttonUploadCrt, 0, 3);
            tableLayoutPanelUploadCrt.Controls.Add (groupBoxCrtFile1, 1, 1);
            tableLayoutPanelUploadCrt.Dock = DockStyle.Fill;
            tableLayoutPanelUploadCrt.Location = new Point (653, 144);
            tableLayoutPanelUploadCrt.Name = "tableLayoutPanelUploadCrt";
            tableLayoutPanelUploadCrt.RowCount = 4;
            tableLayoutPanelUploadCrt.RowStyles.Add (new RowStyle (SizeType.Percent, 50F));
            tableLayoutPanelUploadCrt.RowStyles.Add (new RowStyle ());
            tableLayoutPanelUploadCrt.RowStyles.Add (new RowStyle (SizeType.Percent, 50F));
            tableLayoutPanelUploadCrt.RowStyles.Add (new RowStyle ());
            tableLayoutPanelUploadCrt.Size = new Size (401, 363);
            tableLayoutPanelUploadCrt.TabIndex = 2;
            // 
            // buttonUploadCrt
            // 
            buttonUploadCrt.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonUploadCrt.AutoSize = true;
            buttonUploadCrt.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelUploadCrt.SetColumnSpan (buttonUploadCrt, 3);
            // Starts disabled; textBoxCrtFile1_TextChanged enables it once a path is set.
            buttonUploadCrt.Enabled = false;
            buttonUploadCrt.Image = null;
            buttonUploadCrt.Location = new Point (308, 333);
            buttonUploadCrt.Margin = new Padding (3, 15, 3, 3);
            buttonUploadCrt.MinimumSize = new Size (90, 27);
            buttonUploadCrt.Name = "buttonUploadCrt";
            buttonUploadCrt.Size = new Size (90, 27);
            buttonUploadCrt.TabIndex = 2;
            buttonUploadCrt.Text = "Upload";
            buttonUploadCrt.UseVisualStyleBackColor = true;
            buttonUploadCrt.Click += new EventHandler (buttonUploadCrt_Click);
            // 
            // groupBoxCrtFile1
            // 
            groupBoxCrtFile1.AutoSize = true;
            groupBoxCrtFile1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            groupBoxCrtFile1.Controls.Add (tableLayoutPanelCrtFile1);
            groupBoxCrtFile1.Dock = DockStyle.Fill;
            groupBoxCrtFile1.Location = new Point (3, 133);
            groupBoxCrtFile1.Name = "groupBoxCrtFile1";
            groupBoxCrtFile1.Size = new Size (395, 52);
            groupBoxCrtFile1.TabIndex = 3;
            groupBoxCrtFile1.TabStop = false;
            groupBoxCrtFile1.Text = "Signed certifcate file (CRT)";
            // 
            // tableLayoutPanelCrtFile1
            // 
            tableLayoutPanelCrtFile1.AutoSize = true;
            tableLayoutPanelCrtFile1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelCrtFile1.ColumnCount = 2;
            tableLayoutPanelCrtFile1.ColumnStyles.Add (new ColumnStyle (SizeType.Percent, 100F));
            tableLayoutPanelCrtFile1.ColumnStyles.Add (new ColumnStyle ());
            tableLayoutPanelCrtFile1.Controls.Add (buttonBrowseCrtFile1, 1, 0);
            tableLayoutPanelCrtFile1.Controls.Add (textBoxCrtFile1, 0, 0);
            tableLayoutPanelCrtFile1.Dock = DockStyle.Fill;
            tableLayoutPanelCrtFile1.Location = new Point (3, 16);
            tableLayoutPanelCrtFile1.Name = "tableLayoutPanelCrtFile1";
            tableLayoutPanelCrtFile1.RowCount = 1;
            tableLayoutPanelCrtFile1.RowStyles.Add (new RowStyle ());
            tableLayoutPanelCrtFile1.Size = new Size (389, 33);
            tableLayoutPanelCrtFile1.TabIndex = 0;
            // 
            // buttonBrowseCrtFile1
            // 
            buttonBrowseCrtFile1.AutoSize = true;
            buttonBrowseCrtFile1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonBrowseCrtFile1.Dock = DockStyle.Fill;
            buttonBrowseCrtFile1.Image = null;
            buttonBrowseCrtFile1.Location = new Point (359, 3);
            buttonBrowseCrtFile1.MinimumSize = new Size (27, 27);
            buttonBrowseCrtFile1.Name = "buttonBrowseCrtFile1";
            buttonBrowseCrtFile1.Size = new Size (27, 27);
            buttonBrowseCrtFile1.TabIndex = 3;
            buttonBrowseCrtFile1.Text = "...";
            buttonBrowseCrtFile1.UseVisualStyleBackColor = true;
            buttonBrowseCrtFile1.Click += new EventHandler (buttonBrowseCrtFile1_Click);
            // 
            // textBoxCrtFile1
            // 
            textBoxCrtFile1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxCrtFile1.Cursor = Cursors.No;
            textBoxCrtFile1.Location = new Point (3, 6);
            textBoxCrtFile1.Name = "textBoxCrtFile1";
            textBoxCrtFile1.ReadOnly = true;
            textBoxCrtFile1.Size = new Size (350, 20);
            textBoxCrtFile1.TabIndex = 0;
            textBoxCrtFile1.TextChanged += new EventHandler (textBoxCrtFile1_TextChanged);
            // 
            // tableLayoutPanelDownloadCsr
            // 
            tableLayoutPanelDownloadCsr.AutoSize = true;
            tableLayoutPanelDownloadCsr.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelDownloadCsr.ColumnCount = 1;
            tableLayoutPanelDownloadCsr.ColumnStyles.Add (new ColumnStyle ());
            // The page has one cell; with its anchor set to None below the button stays centered
            // in that cell.
            tableLayoutPanelDownloadCsr.Controls.Add (buttonDownloadCsr, 0, 0);
            tableLayoutPanelDownloadCsr.Dock = DockStyle.Fill;
            tableLayoutPanelDownloadCsr.Location = new Point (18, 513);
            tableLayoutPanelDownloadCsr.Name = "tableLayoutPanelDownloadCsr";
            tableLayoutPanelDownloadCsr.RowCount = 1;
            tableLayoutPanelDownloadCsr.RowStyles.Add (new RowStyle ());
            tableLayoutPanelDownloadCsr.Size = new Size (629, 161);
            tableLayoutPanelDownloadCsr.TabIndex = 1;
            // 
            // buttonDownloadCsr
            // 
            buttonDownloadCsr.Anchor = AnchorStyles.None;
            buttonDownloadCsr.AutoSize = true;
            buttonDownloadCsr.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonDownloadCsr.Image = null;
            buttonDownloadCsr.Location = new Point (201, 67);
            buttonDownloadCsr.MinimumSize = new Size (90, 27);
            buttonDownloadCsr.Name = "buttonDownloadCsr";
            buttonDownloadCsr.Size = new Size (227, 27);
            buttonDownloadCsr.TabIndex = 2;
            buttonDownloadCsr.Text = "Download Certificate Signing Request (CSR)";
            buttonDownloadCsr.UseVisualStyleBackColor = true;
            buttonDownloadCsr.Click += new EventHandler (buttonDownloadCsr_Click);
            // 
            // tableLayoutPanelOperations
            // 
            tableLayoutPanelOperations.AutoSize = true;
            tableLayoutPanelOperations.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // One column with the radio-button table in a 100% row above an auto-size row for
            // Next.
            tableLayoutPanelOperations.ColumnCount = 1;
            tableLayoutPanelOperations.ColumnStyles.Add (new ColumnStyle ());
            tableLayoutPanelOperations.Controls.Add (tableLayoutPanelActions, 0, 0);
            tableLayoutPanelOperations.Controls.Add (buttonOperationNext, 0, 1);
            tableLayoutPanelOperations.Dock = DockStyle.Fill;
            tableLayoutPanelOperations.Location = new Point (18, 18);
            tableLayoutPanelOperations.Name = "tableLayoutPanelOperations";
            tableLayoutPanelOperations.RowCount = 2;
            tableLayoutPanelOperations.RowStyles.Add (new RowStyle (SizeType.Percent, 100F));
            tableLayoutPanelOperations.RowStyles.Add (new RowStyle ());
            tableLayoutPanelOperations.Size = new Size (629, 120);
            tableLayoutPanelOperations.TabIndex = 0;
            // 
            // tableLayoutPanelActions
            // 
            tableLayoutPanelActions.AutoSize = true;
            tableLayoutPanelActions.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // Columns at 50%, auto, 50% and rows at 50%, auto, auto, auto, 50% center the three
            // radio buttons, which sit in column 1, rows 1 to 3.
            tableLayoutPanelActions.ColumnCount = 3;
            tableLayoutPanelActions.ColumnStyles.Add (new ColumnStyle (SizeType.Percent, 50F));
            tableLayoutPanelActions.ColumnStyles.Add (new ColumnStyle ());
            tableLayoutPanelActions.ColumnStyles.Add (new ColumnStyle (SizeType.Percent, 50F));
            tableLayoutPanelActions.Controls.Add (radioButtonUploadCrtAndKey, 1, 3);
            tableLayoutPanelActions.Controls.Add (radioButtonUploadCrt, 1, 2);
            tableLayoutPanelActions.Controls.Add (radioButtonGenerateKey, 1, 1);
            tableLayoutPanelActions.Dock = DockStyle.Fill;
            tableLayoutPanelActions.Location = new Point (3, 3);
            tableLayoutPanelActions.Name = "tableLayoutPanelActions";
            tableLayoutPanelActions.RowCount = 5;
            tableLayoutPanelActions.RowStyles.Add (new RowStyle (SizeType.Percent, 50F));
            tableLayoutPanelActions.RowStyles.Add (new RowStyle ());
            tableLayoutPanelActions.RowStyles.Add (new RowStyle ());
            tableLayoutPanelActions.RowStyles.Add (new RowStyle ());
            tableLayoutPanelActions.RowStyles.Add (new RowStyle (SizeType.Percent, 50F));
            tableLayoutPanelActions.Size = new Size (623, 69);
            tableLayoutPanelActions.TabIndex = 0;
            // 
            // radioButtonUploadCrtAndKey
            // 
            radioButtonUploadCrtAndKey.AutoSize = true;
            radioButtonUploadCrtAndKey.Location = new Point (52, 49);
            radioButtonUploadCrtAndKey.Name = "radioButtonUploadCrtAndKey";
            radioButtonUploadCrtAndKey.Size = new Size (359, 17);
            radioButtonUploadCrtAndKey.TabIndex = 2;
            // Each radio button is a tab stop of its own.
            radioButtonUploadCrtAndKey.TabStop = true;
            radioButtonUploadCrtAndKey.Text = "Upload a user provided signed SSL certificate including the private key";
            radioButtonUploadCrtAndKey.UseVisualStyleBackColor = true;
            // All three radio buttons are wired to radioButtonOperation_CheckedChanged.
            radioButtonUploadCrtAndKey.CheckedChanged += new EventHandler (radioButtonOperation_CheckedChanged);
            // 
            // radioButtonUploadCrt
            // 
            radioButtonUploadCrt.AutoSize = true;
            radioButtonUploadCrt.Location = new Point (52, 26);
            radioButtonUploadCrt.Name = "radioButtonUploadCrt";
            radioButtonUploadCrt.Size = new Size (273, 17);
            radioButtonUploadCrt.TabIndex = 1;
            radioButtonUploadCrt.TabStop = true;
            radioButtonUploadCrt.Text = "Upload a signed SSL certificate generated from CSR";
            radioButtonUploadCrt.UseVisualStyleBackColor = true;
            radioButtonUploadCrt.CheckedChanged += new EventHandler (radioButtonOperation_CheckedChanged);
            // 
            // radioButtonGenerateKey
            // 
            radioButtonGenerateKey.AutoSize = true;
            radioButtonGenerateKey.Location = new Point (52, 3);
            radioButtonGenerateKey.Name = "radioButtonGenerateKey";
            radioButtonGenerateKey.Size = new Size (518, 17);
            radioButtonGenerateKey.TabIndex = 0;
            // No radio button is checked here, so the choice page opens with nothing selected and
            // Next disabled.
            radioButtonGenerateKey.TabStop = true;
            radioButtonGenerateKey.Text = "Generate a new private SSL key including a self-signed certificate and Certificate Signing Request (CSR)";
            radioButtonGenerateKey.UseVisualStyleBackColor = true;
            radioButtonGenerateKey.CheckedChanged += new EventHandler (radioButtonOperation_CheckedChanged);
            // 
            // buttonOperationNext
            // 
            buttonOperationNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonOperationNext.AutoSize = true;
            buttonOperationNext.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // Starts disabled; radioButtonOperation_CheckedChanged enables it once a choice is
            // made.
            buttonOperationNext.Enabled = false;
            buttonOperationNext.Image = null;
            buttonOperationNext.Location = new Point (536, 90);
            buttonOperationNext.Margin = new Padding (3, 15, 3, 3);
            buttonOperationNext.MinimumSize = new Size (90, 27);
            buttonOperationNext.Name = "buttonOperationNext";
            buttonOperationNext.Size = new Size (90, 27);
            buttonOperationNext.TabIndex = 1;
            buttonOperationNext.Text = "Next";
            buttonOperationNext.UseVisualStyleBackColor = true;
            buttonOperationNext.Click += new EventHandler (buttonOperationNext_Click);
            // 
            // comboBoxCountry
            // 
            comboBoxCountry.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            // DropDownList lets the user pick only listed entries, so the Country value is always
            // one of the codes in the constructor's list or null.
            comboBoxCountry.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxCountry.FormattingEnabled = true;
            comboBoxCountry.Location = new Point (88, 29);
            comboBoxCountry.Name = "comboBoxCountry";
            comboBoxCountry.Size = new Size (199, 21);
            comboBoxCountry.TabIndex = 18;
            // 
            // SslCertificateManagementControl
            // 
            AutoScaleDimensions = new SizeF (6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add (tableLayoutPanelDialog);
            Name = "SslCertificateManagementControl";
            Size = new Size (1027, 572);
            // Each container resumes without an immediate layout and then lays out once through
            // PerformLayout, matching the SuspendLayout calls made at the start.
            tableLayoutPanelDialog.ResumeLayout (false);
            tableLayoutPanelDialog.PerformLayout ();
            tableLayoutPanelUploadCrtAndKey.ResumeLayout (false);
            tableLayoutPanelUploadCrtAndKey.PerformLayout ();
            groupBoxCrtFile2.ResumeLayout (false);
            groupBoxCrtFile2.PerformLayout ();
            tableLayoutPanelCrtFile2.ResumeLayout (false);
            tableLayoutPanelCrtFile2.PerformLayout ();
            groupBoxKeyFile2.ResumeLayout (false);
            groupBoxKeyFile2.PerformLayout ();
            tableLayoutPanelKeyFile2.ResumeLayout (false);
            tableLayoutPanelKeyFile2.PerformLayout ();
            tableLayoutPanelGenerateKey.ResumeLayout (false);
            tableLayoutPanelGenerateKey.PerformLayout ();
            groupBoxCsrAttributes.ResumeLayout (false);
            groupBoxCsrAttributes.PerformLayout ();
            tableLayoutPanelCsrAttributes.ResumeLayout (false);
            tableLayoutPanelCsrAttributes.PerformLayout ();
            tableLayoutPanelUploadCrt.ResumeLayout (false);
            tableLayoutPanelUploadCrt.PerformLayout ();
            groupBoxCrtFile1.ResumeLayout (false);
            groupBoxCrtFile1.PerformLayout ();
            tableLayoutPanelCrtFile1.ResumeLayout (false);
            tableLayoutPanelCrtFile1.PerformLayout ();
            tableLayoutPanelDownloadCsr.ResumeLayout (false);
            tableLayoutPanelDownloadCsr.PerformLayout ();
            tableLayoutPanelOperations.ResumeLayout (false);
            tableLayoutPanelOperations.PerformLayout ();
            tableLayoutPanelActions.ResumeLayout (false);
            tableLayoutPanelActions.PerformLayout ();
            // The control itself resumes last, after every child container has been laid out.
            ResumeLayout (false);
            PerformLayout ();
        }

        /// <summary>
        /// Wraps a single call to persistence.GeneratePrivateSslKey as the operation delegate that
        /// ModalProgressBar is given. Result becomes true only when that call returns normally; any
        /// exception is swallowed and Result keeps its default false, so a caller learns only
        /// success or failure.
        /// </summary>
        private class GenerateKeyOperation : BackgroundOperation
        {
            public GenerateKeyOperation (IConfigPersistence persistence, CsrAttributesModel csrAttributes) : base (null, null)
            {
                operationDelegate = () =>
                {
                    try
                    {
                        // The attributes object is captured by the delegate, so the values are
                        // those read from the controls when the click handler built it.
                        persistence.GeneratePrivateSslKey (csrAttributes);
                        // Set only after the call returns, so an exception thrown partway leaves
                        // Result false.
                        this.Result = true;
                    }
                    catch
                    {
                    }
                };
                // No abort delegate is supplied.
                abortDelegate = null;
                // The main title passes through L.SOf; the subtitle is left empty.
                MainTitle = L.SOf ("Generating key ...");
                SubTitle = "";
            }

            /// <summary>
            /// Only the operation delegate can set it, through the private setter; the click
            /// handler reads it once the progress dialog has closed with OK.
            /// </summary>
            public bool Result 
            {
                get;
                private set;
            }
        }

        /// <summary>
        /// Wraps a single call to persistence.SetSslCertificate with the certificate text and an
        /// optional key text; key is null for the certificate-only upload. Result follows the same
        /// rule as in GenerateKeyOperation: true only when the call returns without throwing.
        /// </summary>
        private class UploadCertificateOperation : BackgroundOperation
        {
            public UploadCertificateOperation (IConfigPersistence persistence, string crt, string key) : base (null, null)
            {
                operationDelegate = () =>
                {
                    try
                    {
                        // Both strings are captured by the delegate exactly as ReadFile returned
                        // them.
                        persistence.SetSslCertificate (crt, key);
                        // An exception from persistence skips this line, so a failed upload leaves
                        // Result false.
                        this.Result = true;
                    }
                    catch
                    {
                    }
                };
                abortDelegate = null;
                MainTitle = L.SOf ("Uploading ...");
                SubTitle = "";
            }

            /// <summary>
            /// Read by both upload handlers only after the progress dialog returns OK; its private
            /// setter keeps the delegate as the only writer.
            /// </summary>
            public bool Result 
            {
                get;
                private set;
            }
        }
    }
}
