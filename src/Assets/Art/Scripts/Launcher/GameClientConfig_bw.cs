/*
 * Loads the ClientConfig text resource as key=value settings into a dictionary and serves them as
 * strings, alongside the remembered account fields. GetValue loads the dictionary itself on first
 * use, and Init can be called again to rebuild it from scratch.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// 客户端设置（Resources/ClientConfig：每行 键=值，#开头为注释）与记住的账号
/// </summary>
public class GameClientConfig_bw : Singleton<GameClientConfig_bw>
{
    public const string ConfigName = "ClientConfig";

    /// <summary>
    /// Null until Init runs; GetValue uses null to mean the settings were never loaded.
    /// </summary>
    Dictionary<string, string> _ValueList = null;

    public string UserName = string.Empty;

    public string PassWord = string.Empty;

    public int SaveAccount = 0;

    public int SavePassword = 0;

    /// <summary>
    /// 读取客户端设置
    /// </summary>
    public void Init()
    {
        _ValueList = new Dictionary<string, string>();
        TextAsset txt = Resources.Load(ConfigName) as TextAsset;
        // The dictionary is created before this check, so a missing resource leaves it empty
        // rather than null, and later GetValue calls return empty strings without trying to load
        // again.
        if (txt == null)
        {
            Debug.LogError("ClientConfig can't load !!!");
            return;
        }
        StringReader reader = new StringReader(txt.text);
        string line;
        while ((line = reader.ReadLine()) != null)
        {
            int pos = line.IndexOf('=');
            // Lines starting with '#', lines with no '=', and lines whose '=' comes first (an
            // empty key) are skipped. Only the first '=' splits, so "a=b=c" gives key "a" and
            // value "b=c". A repeated key keeps its last value.
            if (line.StartsWith("#") || pos <= 0)
            {
                continue;
            }
            _ValueList[line.Substring(0, pos).Trim()] = line.Substring(pos + 1).Trim();
        }
    }

    /// <summary>
    /// 取设置值，没有返回空串
    /// </summary>
    public string GetValue(string key)
    {
        if (_ValueList == null)
        {
            Init();
        }
        string value = null;
        _ValueList.TryGetValue(key, out value);
        return value == null ? string.Empty : value;
    }
}
