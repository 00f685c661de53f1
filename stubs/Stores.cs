// Stand-in for the publisher SDK's Stores namespace, which GameContext imports with `using Stores;`.
namespace Stores
{
    // A namespace needs a type to be visible to another assembly.
    internal static class Namespace
    {
    }
}
