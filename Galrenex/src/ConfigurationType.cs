/*
 * Enumerates three configuration kinds: production, development and testing.
 */
namespace Galrenex
{
    public enum ConfigurationType
    {
        Production,
        Dev,
        Testing
    }
}
