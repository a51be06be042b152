/*
 * Contract for storing and reading back a last used folder per topic string.
 */
namespace com.selraren
{
	public interface IFolderRememberingPersistence
	{
		string GetLastUsedFolder(string topic);
		void SetLastUsedFolder(string topic, string folder);
	}
}
