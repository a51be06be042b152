/*
 * Carries the active and running firmware versions that GetFirmwareVersionWorkItem returns.
 */
namespace com.selraren.NetConfigTool.UI.Model
{

	public interface IFirmwareVersionModel
	{
        string ActiveVersion { get; set; }
        string RunningVersion { get; set; }
    }
}
