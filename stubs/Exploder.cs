// Stand-in for the Exploder package's Exploder.Utils namespace, which LevelManager.cs names in a using
// and calls nothing from. A namespace with no type is not seen by other assemblies, so it holds one.
namespace Exploder.Utils
{
    internal static class Placeholder { }
}
