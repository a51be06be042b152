using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using com.selraren.ServiceAPI;

namespace com.selraren
{
    /// <summary>
    /// The user's phone book: a name for each number, kept in phonebook.json in the user's company
    /// data folder; each change is saved there at once.
    /// </summary>
    public class UserDictionary
    {
        private static string FileName => Path.Combine(PathConstants.UserCompanyApplicationDataFolder, "phonebook.json");

        private readonly Dictionary<string, string> names = new Dictionary<string, string>();

        /// <summary>
        /// The phone book as last saved; a missing or unreadable file gives an empty one.
        /// </summary>
        public UserDictionary()
        {
            try
            {
                names = JsonSerializerHelper.JsonDeserialize<Dictionary<string, string>>(File.ReadAllText(FileName)) ?? names;
            }
            catch
            {
            }
        }

        private void Save()
        {
            Directory.CreateDirectory(PathConstants.UserCompanyApplicationDataFolder);
            File.WriteAllText(FileName, JsonSerializerHelper.JsonSerialize(names));
        }

        /// <summary>
        /// The name of number; null when the phone book has none.
        /// </summary>
        public string GetName(string number)
        {
            lock (names)
            {
                return number != null && names.TryGetValue(number, out string name) ? name : null;
            }
        }

        public string GetNameOrNumber(string number)
        {
            return GetName(number) ?? number;
        }

        /// <summary>
        /// The numbers that have the name; an empty array when none has.
        /// </summary>
        public string[] GetNumbers(string name)
        {
            lock (names)
            {
                return names.Where(e => e.Value == name).Select(e => e.Key).ToArray();
            }
        }

        /// <summary>
        /// Sets the name of number (an empty name removes it); an existing name is replaced only
        /// with overwrite.
        /// </summary>
        public void SetName(string number, string name, bool overwrite)
        {
            lock (names)
            {
                Set(number, name, overwrite);
                Save();
            }
        }

        private void Set(string number, string name, bool overwrite)
        {
            if (string.IsNullOrEmpty(number))
            {
                return;
            }
            if (string.IsNullOrEmpty(name))
            {
                names.Remove(number);
            }
            else if (overwrite || !names.ContainsKey(number))
            {
                names[number] = name;
            }
        }

        public void Clear()
        {
            lock (names)
            {
                names.Clear();
                Save();
            }
        }

        public void ImportBindingList(DictionaryBindingList<string, string> list)
        {
            lock (names)
            {
                foreach (var entry in list)
                {
                    Set(entry.Key, entry.Value, true);
                }
                Save();
            }
        }

        public DictionaryBindingList<string, string> ExportBindingList()
        {
            var list = new DictionaryBindingList<string, string>();
            lock (names)
            {
                foreach (var entry in names.OrderBy(e => e.Key))
                {
                    list.Add(entry);
                }
            }
            return list;
        }
    }
}
