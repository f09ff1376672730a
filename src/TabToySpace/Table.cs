/*
 * Holds every table's rows as public lists, plus dictionaries that find one row by a key field;
 * the field is the part after By in each dictionary's name. The lists are filled from outside, and
 * BuildIndex then copies their rows into the dictionaries. A lookup therefore finds only rows that
 * were in the lists at the last BuildIndex call.
 */
using System.Collections.Generic;

namespace TabToySpace
{
    /// <summary>
    /// 所有表格的数据：每张表一个列表，加上代码用到的索引 (表名By字段)
    /// </summary>
    public class Table
    {
        public List<BuildCanavsConfigData> BuildCanavsConfigData = new List<BuildCanavsConfigData>();
        public List<ConfigData> ConfigData = new List<ConfigData>();
        public List<ConfigMaxLvData> ConfigMaxLvData = new List<ConfigMaxLvData>();
        public List<JianZhuData> JianZhuData = new List<JianZhuData>();
        public List<LocalizationData> LocalizationData = new List<LocalizationData>();
        public List<PopupData> PopupData = new List<PopupData>();
        public List<RecuitData> RecuitData = new List<RecuitData>();
        public List<SceneData> SceneData = new List<SceneData>();
        public List<ShopData> ShopData = new List<ShopData>();
        public List<TalkData> TalkData = new List<TalkData>();
        public List<TaskData> TaskData = new List<TaskData>();
        public List<UpgradeCanavsConfigData> UpgradeCanavsConfigData = new List<UpgradeCanavsConfigData>();

        /// <summary>
        /// Most indexes use an int column; ConfigMaxLvData, JianZhuData by buildName and PopupData
        /// use strings, and LocalizationData uses the LocalEnum btnKey.
        /// </summary>
        public Dictionary<int, BuildCanavsConfigData> BuildCanavsConfigDataByid = new Dictionary<int, BuildCanavsConfigData>();
        public Dictionary<int, ConfigData> ConfigDataByidK = new Dictionary<int, ConfigData>();
        public Dictionary<string, ConfigMaxLvData> ConfigMaxLvDataBynameK = new Dictionary<string, ConfigMaxLvData>();
        public Dictionary<string, JianZhuData> JianZhuDataBybuildName = new Dictionary<string, JianZhuData>();
        public Dictionary<int, JianZhuData> JianZhuDataByidK = new Dictionary<int, JianZhuData>();
        public Dictionary<LocalEnum, LocalizationData> LocalizationDataBybtnKey = new Dictionary<LocalEnum, LocalizationData>();
        public Dictionary<string, PopupData> PopupDataBytype = new Dictionary<string, PopupData>();
        public Dictionary<int, RecuitData> RecuitDataByID = new Dictionary<int, RecuitData>();
        public Dictionary<int, SceneData> SceneDataByID = new Dictionary<int, SceneData>();
        public Dictionary<int, ShopData> ShopDataByID = new Dictionary<int, ShopData>();
        public Dictionary<int, TalkData> TalkDataByid = new Dictionary<int, TalkData>();
        public Dictionary<int, TaskData> TaskDataByID = new Dictionary<int, TaskData>();

        /// <summary>
        /// 列表读完后建立索引，重复的键以后面的行为准
        /// </summary>
        public void BuildIndex()
        {
            // Indexer assignment, unlike Add, never throws on a repeated key; nothing clears the
            // dictionaries first, so a second call keeps keys whose rows have left the lists.
            foreach (var v in BuildCanavsConfigData) BuildCanavsConfigDataByid[v.id] = v;
            foreach (var v in ConfigData) ConfigDataByidK[v.idK] = v;
            // A null nameK makes this indexer throw ArgumentNullException; buildName and type
            // below follow the same rule.
            foreach (var v in ConfigMaxLvData) ConfigMaxLvDataBynameK[v.nameK] = v;
            // Each JianZhuData row goes into two indexes; rows A and B that share a buildName but
            // not an idK leave only B under that name, while both stay reachable by idK.
            foreach (var v in JianZhuData)
            {
                JianZhuDataBybuildName[v.buildName] = v;
                JianZhuDataByidK[v.idK] = v;
            }
            foreach (var v in LocalizationData) LocalizationDataBybtnKey[v.btnKey] = v;
            foreach (var v in PopupData) PopupDataBytype[v.type] = v;
            foreach (var v in RecuitData) RecuitDataByID[v.ID] = v;
            foreach (var v in SceneData) SceneDataByID[v.ID] = v;
            foreach (var v in ShopData) ShopDataByID[v.ID] = v;
            foreach (var v in TalkData) TalkDataByid[v.id] = v;
            foreach (var v in TaskData) TaskDataByID[v.ID] = v;
        }
    }
}
