using System.Collections.Generic;
using System.ComponentModel;

namespace com.selraren
{
    /// <summary>
    /// Key/value pairs for a grid (columns bound to "Key" and "Value").
    /// </summary>
    public class DictionaryBindingList<TKey, TValue> : BindingList<KeyValuePair<TKey, TValue>>
    {
        public void Add(TKey key, TValue value)
        {
            Add(new KeyValuePair<TKey, TValue>(key, value));
        }
    }
}
