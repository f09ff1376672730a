/*
 * Where assets load from; Resource is value 0 and so the default.
 */
namespace MelroNia
{
    public enum AssetType
    {
        Resource,
        AssetBundle,
    }
}
