/*
 * Keeps one record file's top-level JSON object in memory. InitRecord must run first to set the
 * path and load or start the object. LoadRecord then turns one key back into a T. SaveRecord
 * replaces one key and rewrites the whole file.
 */
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace MelroNia
{
    /// <summary>
    /// 存档：一个存档文件 (InitRecord 的名字) 里按 key 存多份数据，JSON 格式，放在 persistentDataPath
    /// </summary>
    public class EZSave : EZSingleton<EZSave>
    {
        // Replace: 读档时不在构造函数填好的默认列表/字典上追加
        private static readonly JsonSerializer serializer = JsonSerializer.Create(new JsonSerializerSettings
        {
            ObjectCreationHandling = ObjectCreationHandling.Replace
        });

        private string recordPath;
        private JObject record;

        private EZSave() { }

        /// <summary>
        /// 打开存档文件，没有就新建一个空的
        /// </summary>
        public void InitRecord(string recordName)
        {
            recordPath = Path.Combine(Application.persistentDataPath, recordName + ".json");
            // An existing file must parse as a JSON object, or JObject.Parse throws.
            record = File.Exists(recordPath) ? JObject.Parse(File.ReadAllText(recordPath)) : new JObject();
        }

        /// <summary>
        /// 读取 key 对应的数据，没有存过返回 null
        /// </summary>
        public T LoadRecord<T>(string key) where T : class
        {
            JToken token;
            // A key saved with null data also reads back as null.
            if (!record.TryGetValue(key, out token) || token.Type == JTokenType.Null) return null;
            return token.ToObject<T>(serializer);
        }

        public void SaveRecord<T>(string key, T data)
        {
            record[key] = data == null ? JValue.CreateNull() : JToken.FromObject(data, serializer);
            // recordName may contain subfolders, so the folder is created before the write.
            Directory.CreateDirectory(Path.GetDirectoryName(recordPath));
            File.WriteAllText(recordPath, record.ToString(Formatting.None));
        }
    }
}
