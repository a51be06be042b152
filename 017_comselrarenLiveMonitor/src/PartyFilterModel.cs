using System.ComponentModel;
using System.Runtime.Serialization;
using System.Text;
using System.Text.RegularExpressions;

namespace com.selraren.LiveMonitor
{
	/// <summary>
	/// A party number filter as the user types it: numbers separated by commas, where "*" stands
	/// for any run of characters and "?" for one character. An empty filter matches every number.
	/// </summary>
	[DataContract]
	public class PartyFilterModel : INotifyPropertyChanged
	{
		static readonly Regex splitFilterRegex = new Regex(" *, *");

		string filterString = string.Empty;
		Regex filterRegex;

		public event PropertyChangedEventHandler PropertyChanged;

		[DataMember(Name = "string")]
		public string String
		{
			get
			{
				return filterString;
			}
			set
			{
				if (filterString != (value ?? string.Empty))
				{
					filterString = value ?? string.Empty;
					filterRegex = null;
					PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(String)));
				}
			}
		}

		public bool IsEmpty
		{
			get { return filterString.Trim().Length == 0; }
		}

		public bool IsMatch(string number)
		{
			if (filterRegex == null)
			{
				var b = new StringBuilder();
				foreach (var filter in splitFilterRegex.Split(filterString.Trim()))
				{
					if (filter.Length > 0)
					{
						b.Append(b.Length == 0 ? "^(" : "|");
						b.Append('(');
						b.Append(Regex.Escape(filter).Replace("\\*", ".*").Replace("\\?", "."));
						b.Append(')');
					}
				}
				filterRegex = new Regex(b.Length == 0 ? ".*" : b.Append(")$").ToString());
			}
			return filterRegex.IsMatch(number ?? string.Empty);
		}
	}
}
