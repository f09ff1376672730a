/*
 * Init reads each table's rows from a Resources text asset named after its row class and parses
 * them with tabtoy's TableReader. It then builds the lookup indexes and stores the finished Table
 * in GameTable.
 */
using System.Collections.Generic;
using tabtoy;
using UnityEngine;

namespace TabToySpace.MelroNia
{
    /// <summary>
    /// 读取所有表格 (Resources/Table/表名.txt) 到 GameTable
    /// </summary>
    public class EZTable : global::MelroNia.EZSingleton<EZTable>
    {
        public const string tablePath = "Table/";

        public Table GameTable;

        private EZTable() { }

        public void Init()
        {
            Table table = new Table();
            table.BuildCanavsConfigData = Read<BuildCanavsConfigData>();
            table.ConfigData = Read<ConfigData>();
            table.ConfigMaxLvData = Read<ConfigMaxLvData>();
            table.JianZhuData = Read<JianZhuData>();
            table.LocalizationData = Read<LocalizationData>();
            table.PopupData = Read<PopupData>();
            table.RecuitData = Read<RecuitData>();
            table.SceneData = Read<SceneData>();
            table.ShopData = Read<ShopData>();
            table.TalkData = Read<TalkData>();
            table.TaskData = Read<TaskData>();
            table.UpgradeCanavsConfigData = Read<UpgradeCanavsConfigData>();
            table.BuildIndex();
            // GameTable is assigned last, so readers never see a half-filled table; if any read
            // throws, GameTable keeps its previous value.
            GameTable = table;
        }

        private List<T> Read<T>() where T : ITableSerializable, new()
        {
            // For example TaskData loads Table/TaskData; a missing asset gives null, so asset.text
            // throws.
            TextAsset asset = Resources.Load<TextAsset>(tablePath + typeof(T).Name);
            return new TableReader(asset.text).ReadRows<T>();
        }
    }
}
