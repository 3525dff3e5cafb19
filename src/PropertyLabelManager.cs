/*
 * Keeps UI labels bound to player property values. Add registers a label per property and sets its
 * text at once, and Update rewrites every label of one property from PlayerDatabase. Remove and
 * Clear drop bindings. Members marked NoToLua are kept out of the Lua bindings; Lua uses the
 * int-typed AddLua and RemoveLua instead.
 */
using UnityEngine;
using System.Collections.Generic;
using LuaInterface;

public class PropertyLabelManager{
    public static readonly PropertyLabelManager Instance = new PropertyLabelManager();
    private Dictionary<eProperty, List<UILabel>> labelDic;
    [NoToLua]
    public PropertyLabelManager()
    {
        this.labelDic = new Dictionary<eProperty, List<UILabel>>();
    }

    [NoToLua]
    public void Update(eProperty type)
    {
        List<UILabel> labels;
        if (this.labelDic.TryGetValue(type, out labels))
        {
            long value = DatabaseManager.PlayerDatabase.GetPropertyValue(type);
            int len = labels.Count;
            for (int i = 0; i < len; i++)
            {
                //移除ＭＩＳＳＩＮＧ对象
                if (labels[i] == null)
                {
                    // Destroyed labels compare equal to null in Unity; removing in place and
                    // stepping both i and len back keeps the loop on the element that shifted into
                    // slot i.
                    labels.RemoveAt(i);
                    len--;
                    i--;
                    continue;
                }
                // Diamonds use GetMoneyNum and other properties GetKMNum, both with the [b]
                // prefix; SetLabelValue applies the same rule.
                if(type == eProperty.Diamond)
                {
                    labels[i].text = "[b]" + GameUtils.GetMoneyNum(value);
                }
                else
                {
                    labels[i].text = "[b]" + GameUtils.GetKMNum(value);
                }
                
            }
        }
    }

    public void AddLua(int type,UILabel label)
    {
        Add((eProperty)type,label);
    }

    [NoToLua]
    public void Add(eProperty type, UILabel label)
    {
        List<UILabel> labels;
        if (!this.labelDic.TryGetValue(type, out labels))
        {
            labels = new List<UILabel>();
            this.labelDic.Add(type, labels);
        }
        // A label is stored once per property but still gets its text set on every Add.
        if (!labels.Contains(label))
        {
            labels.Add(label);
        }

        //第一次设置label
        this.SetLabelValue(type, label);
    }

    private void SetLabelValue(eProperty type, UILabel label)
    {
        long value = DatabaseManager.PlayerDatabase.GetPropertyValue(type);
        label.text = type == eProperty.Diamond ? "[b]" + GameUtils.GetMoneyNum(value) : "[b]" + GameUtils.GetKMNum(value);
    }

    [NoToLua]
    public void Remove( eProperty type, UILabel label)
    {
        List<UILabel> labels;
        if (this.labelDic.TryGetValue(type, out labels))
        {
            labels.Remove(label);
        }
    }

    public void RemoveLua(int type, UILabel label)
    {
        Remove((eProperty)type,label);
    }

    [NoToLua]
    public void Clear()
    {
        this.labelDic.Clear();
    }
}
