/*
 * Loads table data first, then the saved record under the key "qcdh".
 */
using TabToySpace.MelroNia;

namespace MelroNia
{
    public class MelroNiaManager
    {
        public static void Init()
        {
            EZSingleton<EZTable>.Instance.Init();
            EZSingleton<EZSave>.Instance.InitRecord("qcdh");
        }
    }
}
