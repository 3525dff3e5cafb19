/*
 * Parses text tables into typed row objects on demand and caches them per type. A loader function
 * given to CreateInstance returns a table's lines for a type's full name. Each data line is split
 * on '|' and fed to a fresh instance's Init. GetConfig<T> returns the rows as a list, while
 * GetConfig<TKey, TValue> keys them by the property that the type's ConfigAttribute names. Both
 * forms share one cache slot per type, so after ClearDataDic or a forced reload the next call
 * parses again.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// ParserMap looks only at attributes declared on the row type itself, not on a base class, and
/// uses just the first one; key must name a public property with a getter, not a field.
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = true)]
public class ConfigAttribute : Attribute
{
    public string key;

    public ConfigAttribute(string key)
    {
        this.key = key;
    }
}


public class ConfigManager
{

    public static readonly char[] Comma = new char[] { ',' };
    public static readonly char[] Semicolon = new char[] { ';' };
    public static readonly char[] Comma_Semicolon = new char[] { ',', ';' };

    /// <summary>
    /// Null until CreateInstance runs, and null again after DestorInstance.
    /// </summary>
    public static ConfigManager Instance;

    /// <summary>
    /// Keyed by the type's full name and holding either a List&lt;T&gt; or a Dictionary&lt;TKey,
    /// TValue&gt;; the two forms of one type replace each other in the same slot.
    /// </summary>
    private Dictionary<string, Object> dataDic;
    private Func<string, string[]> function;

    private ConfigManager(Func<string, string[]> function)
    {
        dataDic = new Dictionary<string, Object>();
        this.function = function;
    }

    /// <summary>
    /// The first call wins: a later call returns the existing instance and ignores the loader it
    /// was given, until DestorInstance clears it.
    /// </summary>
    public static ConfigManager CreateInstance(Func<string, string[]> function)
    {
        if (Instance != null)
            return Instance;
        Instance = new ConfigManager(function);
        return Instance;
    }

    public static void DestorInstance()
    {
        Instance = null;
    }

    public List<T> GetConfig<T>() where T : IConfig
    {
        Object result;
        string key = typeof(T).ToString();
        // If the slot holds the map form, the cast fails, the entry is removed and the table is
        // parsed again as a list.
        if (dataDic.TryGetValue(key, out result))
        {
            List<T> ret = result as List<T>;
            if (ret != null)
            {
                return ret;
            }
            dataDic.Remove(key);
        }
        return ParserList<T>();
    }

    public Dictionary<TKey, TValue> GetConfig<TKey, TValue>(bool forceReload = false) where TValue : IConfig
    {
        Object result;
        string key = typeof(TValue).ToString();
        if (!forceReload)
        {
            if (dataDic.TryGetValue(key, out result))
            {
                Dictionary<TKey, TValue> ret = result as Dictionary<TKey, TValue>;
                if (ret != null)
                {
                    return ret;
                }
            }
        }
        // Removing first keeps dataDic.Add in the parser from throwing when forceReload replaces a
        // cached table; callers still holding the old dictionary keep the old rows.
        dataDic.Remove(key);
        return ParserMap<TKey, TValue>();
    }

    public TValue GetConfig<TKey, TValue>(TKey key) where TValue : IConfig
    {
        Dictionary<TKey, TValue> dic = GetConfig<TKey, TValue>();
        if (dic != null)
        {
            TValue val;
            dic.TryGetValue(key, out val);
            return val;
        }
        return default(TValue);
    }

    private List<T> ParserList<T>() where T : IConfig
    {
        Type type = typeof(T);
        string name = type.ToString();
        string[] text = function(name);

        if (text != null)
        {
            T tmp;
            List<T> list = new List<T>();
            int len = text.Length;
            // The first two lines of each table are not parsed as rows.
            for (int i = 2; i < len; i++)
            {
                // The row type needs a public parameterless constructor so Assembly.CreateInstance
                // can build it from its full name.
                tmp = (T)type.Assembly.CreateInstance(name);
                tmp.Init(text[i].Split('|'));
                list.Add(tmp);
            }
            dataDic.Add(name, list);
            return list;
        }
        return null;
    }

    public void ClearDataDic()
    {
        dataDic.Clear();
    }

    private Dictionary<TKey, TValue> ParserMap<TKey, TValue>() where TValue : IConfig
    {
        Type type = typeof(TValue);
        string name = type.ToString();
        string[] text = function(name);
        if (text != null)
        {
            TValue tmp;
            PropertyInfo propertyInfo;
            TKey key;

            object[] infos = type.GetCustomAttributes(typeof(ConfigAttribute), false);
            // Without a ConfigAttribute the method returns null and caches nothing, so every later
            // call asks the loader again.
            if (infos.Length > 0)
            {
                string keyName = ((ConfigAttribute)infos[0]).key;
                Dictionary<TKey, TValue> map = new Dictionary<TKey, TValue>();
                int len = text.Length;
                for (int i = 2; i < len; i++)
                {
                    tmp = (TValue)type.Assembly.CreateInstance(name);
                    tmp.Init(text[i].Split('|'));
                    propertyInfo = type.GetProperty(keyName);
                    // The boxed property value is unboxed by a cast, so TKey must be exactly the
                    // property's type, such as int for an int id.
                    key = (TKey)propertyInfo.GetGetMethod().Invoke(tmp, null);
                    // A repeated key is logged and the later row is dropped: rows keyed 5 (A) then
                    // 5 (B) keep A.
                    if (map.ContainsKey(key))
                    {
                        ShareUtils.LogError(string.Format("{0} {1} repeated,{2}={3}", name, keyName, keyName, key));
                    }
                    else
                    {
                        map.Add(key, tmp);
                    }
                }
                dataDic.Add(name, map);
                return map;
            }
        }
        return null;
    }
}
