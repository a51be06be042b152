/*
 * Holds two firmware version strings, an active one and a running one.
 */
namespace com.selraren.netConfigTool.UI.Model
{
    public interface IFirmwareVersionModel
    {
        string ActiveVersion { get; set; }
        string RunningVersion { get; set; }
    }
}
