/*
 * Reads config tables from JSON files under Config beside the program. The file is parsed again on
 * every call, with no cache. Only GlobalConfig is kept, keyed by Key; it is built in the
 * constructor on the first read of Instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EasyExcelGenerated;
using Newtonsoft.Json.Linq;

/// <summary>
/// 配置表,每张表一个JSON文件,放在Config目录下,文件名是表的类名
/// </summary>
public class StaticData : CSingleton<StaticData>
{
    public Dictionary<string, GlobalConfig> globalDic;

    public StaticData()
    {
        globalDic = GetInfoList<GlobalConfig>().ToDictionary(g => g.Key);
    }

    JArray Table<T>()
    {
        return JArray.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Config", typeof(T).Name + ".json")));
    }

    public List<T> GetInfoList<T>()
    {
        return Table<T>().ToObject<List<T>>();
    }

    /// <summary>
    /// 按Id取一行,没有就是null
    /// </summary>
    public T GetInfo<T>(int id)
    {
        // The first row whose Id equals id is used.
        JToken row = Table<T>().FirstOrDefault(r => (int)r["Id"] == id);
        return row == null ? default(T) : row.ToObject<T>();
    }
}
