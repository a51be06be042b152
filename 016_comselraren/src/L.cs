using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.Win32;
using selraren;

namespace com.selraren
{
    /// <summary>
    /// Localisation: the texts of the current language come from its gettext catalog
    /// (po/&lt;code&gt;.po, read by MsgCatalog); a text the catalog does not hold is returned as
    /// given, a ResId as its name.
    /// </summary>
    public static class L
    {
        /// <summary>
        /// Message key of a catalog entry: optional context plus the untranslated text.
        /// </summary>
        public class Key : IEquatable<Key>
        {
            public Key(string msgCtxt, string msgId)
            {
                MsgCtxt = msgCtxt;
                MsgId = msgId;
            }

            public string MsgCtxt { get; }
            public string MsgId { get; }

            public bool Equals(Key other)
            {
                return !(other is null) && other.MsgCtxt == MsgCtxt && other.MsgId == MsgId;
            }

            public override bool Equals(object obj)
            {
                return Equals(obj as Key);
            }

            public override int GetHashCode()
            {
                return (MsgCtxt ?? "").GetHashCode() * 31 + (MsgId ?? "").GetHashCode();
            }

            public override string ToString()
            {
                return SOf(this);
            }
        }

        /// <summary>
        /// Calls the component's LocalizeComponent now and again whenever the language or the
        /// catalogs change, until the component is disposed.
        /// </summary>
        public class AutoUpdater
        {
            private readonly ILocalizableComponent component;

            public AutoUpdater(ILocalizableComponent component)
            {
                this.component = component;
                lock (updaters)
                {
                    updaters.Add(this);
                }
                component.Disposed += (sender, e) => { lock (updaters) { updaters.Remove(this); } };
                component.LocalizeComponent();
            }

            internal void Update()
            {
                if (component is Control control && control.IsHandleCreated && control.InvokeRequired)
                {
                    control.Invoke(new Action(component.LocalizeComponent));
                }
                else
                {
                    component.LocalizeComponent();
                }
            }
        }

        private static readonly List<AutoUpdater> updaters = new List<AutoUpdater>();
        private static readonly Dictionary<Lang, MsgCatalog> catalogs = new Dictionary<Lang, MsgCatalog>();
        private static readonly string[] languageCodes = { null, "en", "de", "es", "nl", "el", "cs", "hu", "fr", "it" };
        private static string registryKeyName = @"Software\selraren\Defaults4";
        private static Lang language = FromCulture();

        /// <summary>
        /// Selects the language stored for the user under Software\selraren\&lt;defaultsName&gt;
        /// (else the machine's, else that of the UI culture) and reads its catalog.
        /// </summary>
        public static void ReInit(string defaultsName)
        {
            registryKeyName = @"Software\selraren\" + defaultsName;
            var stored = ReadStoredLanguage(Registry.CurrentUser) ?? ReadStoredLanguage(Registry.LocalMachine);
            SetLanguage(stored ?? FromCulture());
        }

        public static Lang GetLanguage()
        {
            return language;
        }

        public static void SetLanguage(Lang lang)
        {
            language = lang;
            Reload();
        }

        /// <summary>
        /// Reads the catalogs again and lets every live component re-read its texts.
        /// </summary>
        public static void Reload()
        {
            lock (catalogs)
            {
                catalogs.Clear();
            }
            AutoUpdater[] current;
            lock (updaters)
            {
                current = updaters.ToArray();
            }
            foreach (var updater in current)
            {
                updater.Update();
            }
        }

        /// <summary>
        /// Stores the current language for the user; ReInit selects it on the next start.
        /// </summary>
        public static void StoreLanguage()
        {
            using (var key = Registry.CurrentUser.CreateSubKey(registryKeyName))
            {
                key.SetValue("Language", (int)language, RegistryValueKind.DWord);
            }
        }

        public static string LangToLanguageCode(Lang lang)
        {
            return lang >= 0 && (int)lang < languageCodes.Length ? languageCodes[(int)lang] : null;
        }

        public static string LangToString(Lang lang)
        {
            return lang.ToString();
        }

        public static Lang StringToLang(string name)
        {
            return Enum.TryParse(name, out Lang lang) && Enum.IsDefined(typeof(Lang), lang) ? lang : language;
        }

        /// <summary>
        /// The language whose name (in its own language, or the enum name) is the given text;
        /// defaultLang when none is.
        /// </summary>
        public static Lang FindLanguage(string name, Lang defaultLang)
        {
            if (SOf(defaultLang, "English") == name)
            {
                return defaultLang;
            }
            for (Lang lang = Lang.English; lang < Lang.Max; ++lang)
            {
                if (SOf(lang, "English") == name || LangToString(lang) == name)
                {
                    return lang;
                }
            }
            return defaultLang;
        }

        /// <summary>
        /// Opens the translation editor.
        /// </summary>
        public static void ShowTranslationTool()
        {
            new PoEditForm().Show();
        }

        public static Key KOf(string msgId)
        {
            return new Key(null, msgId);
        }

        public static Key KOf(string msgCtxt, string msgId)
        {
            return new Key(msgCtxt, msgId);
        }

        public static string SOf(Key key)
        {
            return SOf(language, key);
        }

        public static string SOf(string msgId)
        {
            return SOf(language, new Key(null, msgId));
        }

        public static string SOf(string msgCtxt, string msgId)
        {
            return SOf(language, new Key(msgCtxt, msgId));
        }

        public static string SOf(Lang lang, string msgId)
        {
            return SOf(lang, new Key(null, msgId));
        }

        public static string SOf(Lang lang, Key key)
        {
            var catalog = CatalogOf(lang);
            return catalog != null ? catalog.GetOrDefault(key) : key.MsgId;
        }

        public static string sOf(string msgId)
        {
            return SOf(msgId);
        }

        public static string sOf(string msgCtxt, string msgId)
        {
            return SOf(msgCtxt, msgId);
        }

        public static string sOf(Key key)
        {
            return SOf(key);
        }

        public static string sOf(ResId id)
        {
            return SOf(id.ToString());
        }

        /// <summary>
        /// The untranslated name of a text id.
        /// </summary>
        public static string sId(ResId id)
        {
            return id.ToString();
        }

        private static MsgCatalog CatalogOf(Lang lang)
        {
            var code = LangToLanguageCode(lang);
            if (code == null)
            {
                return null;
            }
            lock (catalogs)
            {
                if (!catalogs.TryGetValue(lang, out MsgCatalog catalog))
                {
                    catalog = MsgCatalog.ReadPoFile(code);
                    catalogs[lang] = catalog;
                }
                return catalog;
            }
        }

        private static Lang? ReadStoredLanguage(RegistryKey root)
        {
            try
            {
                using (var key = root.OpenSubKey(registryKeyName))
                {
                    if (key?.GetValue("Language") is int id && Enum.IsDefined(typeof(Lang), id) && id > 0 && id < (int)Lang.Max)
                    {
                        return (Lang)id;
                    }
                }
            }
            catch
            {
            }
            return null;
        }

        private static Lang FromCulture()
        {
            int index = Array.IndexOf(languageCodes, CultureInfo.CurrentUICulture.TwoLetterISOLanguageName);
            return index > 0 ? (Lang)index : Lang.English;
        }
    }
}
