/*
 * Contract for listing volumes, directories and files on a host and creating directories.
 */
using System.Collections.Generic;

namespace com.selraren
{
	public interface IRemoteFileAccess
	{
		string Host { get; }
		IEnumerable<string> VolumeNames();
		IEnumerable<string> DirectoryNames(string path);
		void MakeDirectory(string path);
		IEnumerable<string> FileNames(string path);
	}
}
