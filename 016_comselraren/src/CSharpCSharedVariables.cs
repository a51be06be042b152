/*
 * Holds one public integer constant shared as a compile-time value.
 */
namespace com.selraren
{
    public class CSharpCSharedVariables
    {
        public const int RegistrySchemaVersion = 32;
    }
}
