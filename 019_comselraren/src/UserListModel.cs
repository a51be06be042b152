/*
 * Holds user names in a list that starts empty and cannot be replaced.
 */
using System.Collections.Generic;

namespace com.selraren
{
	public class UserListModel
	{
		public UserListModel()
		{
			Users = new List<string>();
		}

		public ICollection<string> Users { get; }
	}
}
