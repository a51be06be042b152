/*
 * Exposes one CollectorConfigModel through a get-only property for implementers to supply.
 */
namespace com.selraren
{
    public interface ICollectorConfigModelProvider
    {
        CollectorConfigModel CollectorConfigModel { get; }
    }
}
