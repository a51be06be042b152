namespace com.selraren
{
	public enum Lang
	{
		/// <summary>
		/// Enum values serve as language IDs, so reordering or inserting entries changes stored
		/// IDs.
		/// </summary>
		LangID, // the language IDs are important !!!
		English,
		German,
		Spanish,
		Dutch,
		Greek,
		Czech,
		Hungarian,
		French,
		Italian,
        /// <summary>
        /// Used as a count or upper bound; new languages go before it.
        /// </summary>
        Max // must be the last entry
    }
}
