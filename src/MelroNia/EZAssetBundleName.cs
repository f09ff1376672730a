/*
 * Asset bundle identifiers XlsxBytes, ItemIcon and UIPrefab, valued 0 to 2 in order.
 */
namespace MelroNia
{
    public enum EZAssetBundleName
    {
        XlsxBytes,
        ItemIcon,
        UIPrefab
    }
}
