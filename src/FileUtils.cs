/*
 * Static helpers that build paths under a web base, StreamingAssets or persistent data, read and
 * write files as text, lines or bytes, copy and delete files and folders, walk a folder tree by
 * extension, and register Lua search paths. Writes and copies first create the target's parent
 * folder through CheckDirectory. Most file calls catch exceptions, log the message through
 * GameUtils.LogError, and return false, an empty string or null instead of throwing. WebPath is
 * the only shared state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;

public class FileUtils {
    /// <summary>
    /// Prepended with no separator, so "res/" plus "a.txt" gives "res/a.txt". While it is empty,
    /// GetWebPath returns fileName unchanged.
    /// </summary>
    public static string WebPath = string.Empty;

    //根据文件名获得地址
    public static string GetWebPath(string fileName) {
        return WebPath + fileName;
    }

    // 设置项目资源StreamingAssets下的数据访问路径
    public static string StreamingAssetsPath(string fileName, bool isWWW = false) {
        // isWWW is not used here; the result is always the StreamingAssets folder, a slash and
        // fileName.
        return Application.streamingAssetsPath + "/" + fileName;
    }

    public static string PersistentDataPath(string fileName, bool isWWW = false) {
        string desPath = Application.persistentDataPath + "/";
        string path = (isWWW ? "file://" : string.Empty) + desPath + fileName;
        return path;
    }

    //写文件
    public static bool WriteFile(string path, string data) {
        try {
            // Creates the parent folder first so that opening the writer does not fail on a
            // missing directory.
            CheckDirectory(path);
            // This constructor replaces any existing file rather than appending to it.
            StreamWriter writer = new System.IO.StreamWriter(path);
            writer.Write(data);
            writer.Flush();
            writer.Close();
            writer.Dispose();
            writer = null;
            return true;
        }
        catch (Exception ex) {
            GameUtils.LogError(ex.Message);
        }
        return false;
    }

    //写文件
    public static bool WriteFile(string path, ref byte[] bytes) {
        try {
            CheckDirectory(path);
            // FileMode.Create truncates an existing file or creates a new one. The array is passed
            // by ref but is only read.
            FileStream fs = new System.IO.FileStream(path, FileMode.Create, FileAccess.Write);
            fs.Write(bytes, 0, bytes.Length);
            fs.Flush();
            fs.Close();
            fs.Dispose();
            fs = null;
            return true;
        }
        catch (Exception ex) {
            GameUtils.LogError(ex.Message);
        }
        return false;
    }

    //写文件
    public static bool WriteStringFile(string path, string data) {
        try {
            CheckDirectory(path);
            // Appends to the file, creating it if missing, and encodes with Encoding.Default,
            // whereas ReadFile decodes UTF-8.
            System.IO.File.AppendAllText(path, data, System.Text.Encoding.Default);
            return true;
        }
        catch (Exception ex) {
            GameUtils.LogError(ex.Message);
        }
        return false;
    }

    //读文件
    public static string ReadFile(string path) {
        try {
            FileInfo fi = new System.IO.FileInfo(path);
            // A missing file falls through to string.Empty, the same result as an empty file or a
            // caught error.
            if (fi.Exists) {
                System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read);

                // The buffer is sized from FileInfo.Length cast to int and filled by a single Read
                // call.
                int len = (int)fi.Length;
                byte[] bytes = new byte[len];
                fs.Read(bytes, 0, len);
                string data = System.Text.Encoding.UTF8.GetString(bytes);

                fs.Close();
                fs.Dispose();
                fs = null;
                return data;
            }
        }
        catch (Exception ex) {
            GameUtils.LogError(ex.Message);
        }
        return string.Empty;
    }

    //读文件
    public static void ReadFile(string path, ref List<string> list) {
        try {
            FileInfo fi = new System.IO.FileInfo(path);
            if (fi.Exists) {
                string line;
                StreamReader sr = new StreamReader(path);
                // Lines are added to the caller's list without clearing it first, and a missing
                // file leaves the list unchanged.
                while ((line = sr.ReadLine()) != null) {
                    list.Add(line);
                }
                sr.Close();
                sr.Dispose();
                sr = null;
            }
        }
        catch (Exception ex) {
            GameUtils.LogError(ex.Message);
        }
    }

    //读文件
    public static byte[] ReadFileBytes(string path) {
        try {
            FileInfo fi = new System.IO.FileInfo(path);
            if (fi.Exists) {
                System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read);

                int len = (int)fi.Length;
                byte[] bytes = new byte[len];
                fs.Read(bytes, 0, len);
                fs.Close();
                fs.Dispose();
                fs = null;
                return bytes;
            }
        }
        catch (Exception ex) {
            GameUtils.LogError(ex.Message);
        }
        // Returns null on a missing file or an error, unlike the string overload, which returns an
        // empty string.
        return null;
    }

    //检查文件夹
    public static void CheckDirectory(string path) {
        // Reduces the path to its folder, for example "a/b/c.txt" to "a/b". CreateDirectory then
        // makes every missing level.
        path = System.IO.Path.GetDirectoryName(path);
        if (!System.IO.Directory.Exists(path)) {
            System.IO.Directory.CreateDirectory(path);
        }
    }

    //复制文件
    public static bool CopyFile(string sourcePath, string destPath) {
        try {
            // A missing source copies nothing, yet the method still returns true. An existing
            // destination is overwritten.
            if (System.IO.File.Exists(sourcePath)) {
                if (System.IO.File.Exists(destPath)) {
                    System.IO.File.Copy(sourcePath, destPath, true);
                }
                else {
                    CheckDirectory(destPath);
                    System.IO.File.Copy(sourcePath, destPath);
                }
            }
            return true;
        }
        catch (Exception ex) {
            GameUtils.LogError(ex.Message);
        }
        return false;
    }

    //判断文件是否存在
    public static bool Exists(string path) {
        return System.IO.File.Exists(path);
    }

    //获取文件大小
    public static int GetFileSize(string path) {
        // A missing file reports 0, the same as an empty file.
        if (System.IO.File.Exists(path)) {
            FileInfo fi = new System.IO.FileInfo(path);
            return (int)fi.Length;
        }
        return 0;
    }

    //删除文件
    public static void DeleteFile(string path) {
        try {
            if (System.IO.File.Exists(path)) {
                System.IO.File.Delete(path);
            }
        }
        catch (Exception ex) {
            GameUtils.LogError(ex.Message);
        }
    }

    //删除文件夹
    public static void DeleteDirectory(string path) {
        try {
            if (System.IO.Directory.Exists(path)) {
                // Passing true also deletes all files and subfolders inside.
                System.IO.Directory.Delete(path, true);
            }
        }
        catch (Exception ex) {
            GameUtils.LogError(ex.Message);
        }
    }




    //获取文件列表
    public static List<FileInfo> GetFiles(DirectoryInfo directory, string files, string filters) {
        // Walks the tree depth-first with a stack instead of recursion. It keeps files whose
        // lowercased extension occurs in files, or all files when files is empty, and does not
        // occur in filters.
        string extension;
        DirectoryInfo[] dirs;
        List<FileInfo> list = new List<FileInfo>();
        Stack<DirectoryInfo> folders = new Stack<DirectoryInfo>();

        folders.Push(directory);
        while (folders.Count > 0) {
            directory = folders.Pop();
            dirs = directory.GetDirectories();
            for (int i = 0; i < dirs.Length; i++) {
                folders.Push(dirs[i]);
            }
            FileInfo[] infos = directory.GetFiles();
            for (int i = 0; i < infos.Length; i++) {
                extension = infos[i].Extension.ToLower();

                // This is substring matching, so ".lua" matches in ".lua|.txt". A file with no
                // extension has "", which IndexOf finds at 0, so it passes files but is always
                // rejected by filters.
                if (string.IsNullOrEmpty(files) || files.IndexOf(extension) >= 0) {
                    if (filters.IndexOf(extension) == -1) {
                        list.Add(infos[i]);
                    }
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Adds every nested subfolder, depth-first, but not the starting folder itself, turning
    /// backslashes into forward slashes.
    /// </summary>
    private static void AddPath(List<string> list, string path) {
        string[] dirs = Directory.GetDirectories(path);
        if (dirs.Length > 0) {
            for (int i = 0; i < dirs.Length; i++) {
                list.Add(dirs[i].Replace(@"\", "/"));
                AddPath(list, dirs[i]);
            }
        }
    }

    public static void AddLuaSearchFile(LuaManager manager) {
        List<string> list = new List<string>();
        // Gathers all folders below Scripts/Lua at any depth.
        AddPath(list, Application.dataPath + "/Scripts/Lua/");

        // Search paths are added in a fixed order: Scripts/Lua, then LuaPB, then the nested
        // Scripts/Lua folders, then ToLua/Lua and its subfolders.
        manager.Lua.AddSearchPath(Application.dataPath + "/Scripts/Lua/");
        manager.Lua.AddSearchPath(Application.dataPath + "/Scripts/LuaPB");


        for (int i = 0; i < list.Count; i++) {
            manager.Lua.AddSearchPath(list[i]);
        }

        manager.Lua.AddSearchPath(Application.dataPath + "/ToLua/Lua/");
        // Only the direct subfolders of ToLua/Lua are added, not deeper levels.
        var dirs = Directory.GetDirectories(Application.dataPath + "/ToLua/Lua/");
        for (int i = 0; i < dirs.Length; i++) {
            manager.Lua.AddSearchPath(dirs[i]);
        }
    }

}
