using System;
using System.Collections.Generic;
using System.Linq;

namespace com.selraren
{
    /// <summary>
    /// The user's phone book: a name for each number.
    /// </summary>
    public class UserDictionary
    {
        private readonly Dictionary<string, string> names = new Dictionary<string, string>();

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
            if (string.IsNullOrEmpty(number))
            {
                return;
            }
            lock (names)
            {
                if (string.IsNullOrEmpty(name))
                {
                    names.Remove(number);
                }
                else if (overwrite || !names.ContainsKey(number))
                {
                    names[number] = name;
                }
            }
        }

        public void Clear()
        {
            lock (names)
            {
                names.Clear();
            }
        }

        public void ImportBindingList(DictionaryBindingList<string, string> list)
        {
            foreach (var entry in list)
            {
                SetName(entry.Key, entry.Value, true);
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
