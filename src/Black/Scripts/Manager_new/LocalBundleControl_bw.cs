/*
 * Manages the files under BundleConfig.LOCAL_RESOURCE_PATH: a version file, an MD5 list with one
 * name$md5 line per bundle, and the bundle files themselves. Every path is that directory plus a
 * relative name, so BundleConfig must be constructed first. InitLocalMd5List parses the list into
 * a dictionary. ReplaceMd5ToFile rewrites the whole list from that dictionary, while
 * AppendMD5ToFile adds one line.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// 本地AB包缓存：MD5列表（每行 名称$MD5）、版本文件（a.b.c.d）、文件读写
/// </summary>
public class LocalBundleControl_bw
{
    public const string VersionFileName = "version";

    string GetPath(string name)
    {
        return BundleConfig.LOCAL_RESOURCE_PATH + name;
    }

    /// <summary>
    /// 读取本地MD5列表
    /// </summary>
    public Dictionary<string, string> InitLocalMd5List()
    {
        Dictionary<string, string> md5List = new Dictionary<string, string>();
        string path = GetPath(BundleDownLoadControl.Md5FileName);
        if (File.Exists(path))
        {
            foreach (string line in File.ReadAllLines(path))
            {
                // Lines that do not split into exactly two parts, such as blank lines or names
                // containing '$', are skipped; a repeated name keeps its last MD5.
                string[] val = line.Split('$');
                if (val.Length == 2)
                {
                    md5List[val[0]] = val[1];
                }
            }
        }
        return md5List;
    }

    /// <summary>
    /// 本地版本文件是否存在
    /// </summary>
    public bool IsExistVersion()
    {
        return File.Exists(GetPath(VersionFileName));
    }

    /// <summary>
    /// 本地缓存的版本号
    /// </summary>
    public string GetLocalCacheVersion()
    {
        // Throws if the version file is missing, so check IsExistVersion first; Trim removes a
        // trailing newline or spaces.
        return File.ReadAllText(GetPath(VersionFileName)).Trim();
    }

    public void WriteNewVersionFile(string version)
    {
        Write(System.Text.Encoding.UTF8.GetBytes(version), VersionFileName);
    }

    /// <summary>
    /// 读取缓存中的文件
    /// </summary>
    public WWW Read(string name)
    {
        // The returned WWW loads asynchronously; wait for it to finish before reading its data.
        return new WWW("file://" + GetPath(name));
    }

    public void Write(byte[] bytes, string name)
    {
        string path = GetPath(name);
        // Creates any missing parent folders so names with subfolders can be written; an existing
        // file is overwritten.
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllBytes(path, bytes);
    }

    public void Delete(string name)
    {
        string path = GetPath(name);
        if (File.Exists(path))
        {
            File.Delete(path);
        }
    }

    /// <summary>
    /// 新文件：MD5追加到列表
    /// </summary>
    public void AppendMD5ToFile(string name, string md5)
    {
        string path = GetPath(BundleDownLoadControl.Md5FileName);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        // No check for an existing entry; if the name is already listed, InitLocalMd5List keeps
        // the last line, which is this one.
        File.AppendAllText(path, name + "$" + md5 + "\n");
    }

    /// <summary>
    /// 已有文件：替换列表中的MD5
    /// </summary>
    public void ReplaceMd5ToFile(string name, string md5)
    {
        // Rewrites the whole list from the parsed dictionary, which drops malformed lines and
        // duplicates; line order follows Dictionary enumeration.
        Dictionary<string, string> md5List = InitLocalMd5List();
        md5List[name] = md5;
        List<string> lines = new List<string>();
        foreach (KeyValuePair<string, string> kv in md5List)
        {
            lines.Add(kv.Key + "$" + kv.Value);
        }
        File.WriteAllLines(GetPath(BundleDownLoadControl.Md5FileName), lines.ToArray());
    }
}
