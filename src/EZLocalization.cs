/*
 * Singleton that holds the current language and returns the matching Chinese or English text from
 * the game table's localization entries, looked up by LocalEnum key.
 */
using MelroNia;
using TabToySpace;
using TabToySpace.MelroNia;
using UnityEngine;
using UnityEngine.UI;

public class EZLocalization : EZSingletonMono<EZLocalization>
{
   public LocalTypeEnum type;

    private void Start()
    {
        // Start forces Chinese, replacing any value set in the Inspector.
        type = LocalTypeEnum.CHINESE;
    }
    /// <summary>
    /// 设置语言类型
    /// </summary>
    /// <param name="localType"></param>
    public void SetLocalType(LocalTypeEnum localType)
    {
       // Only changes the stored type; labels pick up the new language when their own refresh
       // runs.
       type= localType;
    }
    /// <summary>
    /// 引导说话人的名字
    /// </summary>
    /// <returns></returns>
    public string GetRightGuidTalkerName()
    {
        if (type == LocalTypeEnum.ENGLISH)
        {
            // Reads the entry directly, with no null check or fallback.
            return EZSingleton<EZTable>.Instance.GameTable.LocalizationDataBybtnKey[LocalEnum.GuidTalkerName].EngLish;
        }
        else
        {
            return EZSingleton<EZTable>.Instance.GameTable.LocalizationDataBybtnKey[LocalEnum.GuidTalkerName].Chinese;
        }
      
    }
   
    /// <summary>
    /// 文字
    /// </summary>
    /// <returns></returns>
    public string GetRightLanguage(LocalEnum localEnum)
    {

        // Any language other than English reads the Chinese column. LocalEnum.无 or a null entry
        // falls through to the error string returned at the end.
        if (this.type == LocalTypeEnum.ENGLISH)
        {
            if (localEnum != LocalEnum.无)
            {
                var data = EZSingleton<EZTable>.Instance.GameTable.LocalizationDataBybtnKey[localEnum];
                if (data != null)
                    return data.EngLish;
            }
        }
        else
        {
            if (localEnum != LocalEnum.无)
            {
                var data = EZSingleton<EZTable>.Instance.GameTable.LocalizationDataBybtnKey[localEnum];
                if (data != null)
                    return data.Chinese;
            }
               
        }
       
        return "error没有找见正确的语言-----";
        
    }

  
   
}
