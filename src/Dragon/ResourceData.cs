/*
 * Describes a bundle of resources, items and equipment as three independent lists. FinanceInfo
 * pairs a type with an amount, Item pairs an item id with a count, and PBEquipment pairs an
 * equipment id with a count. ResourceData only groups them: nothing here merges duplicate ids or
 * checks signs, so two FinanceInfo entries of the same type remain two entries. The alliance
 * warehouse messages reuse the same FinanceInfo shape.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace Dragon
{
    /// <summary>
    /// A bundle of rewards or costs: resources, items and equipment.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ResourceData")]
    public class ResourceData : global::ProtoBuf.IExtensible
    {
        public ResourceData() {}
        
        /// <summary>
        /// Get-only lists are filled in place on read. Each entry is its own length-delimited
        /// field, and field 1 here gives tag byte 10 ((1&lt;&lt;3)|2).
        /// </summary>
        private readonly List<FinanceInfo> _finance = new List<FinanceInfo>();
        [ProtoMember(1, Name=@"finance", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<FinanceInfo> finance
        {
            get { return _finance; }
        }
        /// <summary>
        /// Field 2, with tag byte 18 for each entry; list order is kept.
        /// </summary>
        private readonly List<Item> _items = new List<Item>();
        [ProtoMember(2, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Item> items
        {
            get { return _items; }
        }
        /// <summary>
        /// Field 3, with tag byte 26 for each entry; an empty list adds no bytes.
        /// </summary>
        private readonly List<PBEquipment> _equipmentlist = new List<PBEquipment>();
        [ProtoMember(3, Name=@"equipmentlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PBEquipment> equipmentlist
        {
            get { return _equipmentlist; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// An amount of one resource; type is the property id.
    /// </summary>
    [Serializable, ProtoContract(Name = @"FinanceInfo")]
    public class FinanceInfo : global::ProtoBuf.IExtensible
    {
        public FinanceInfo() {}
        
        /// <summary>
        /// Both fields default to 0 and are omitted when 0, so an entry with type 3 and value 0
        /// goes out as just tag 8 followed by 3.
        /// </summary>
        private int _type = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// An int varint: 500 takes two bytes, 244 and 3, while a negative amount takes ten.
        /// </summary>
        private int _value = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int value
        {
            get { return _value; }
            // Inside the setter, value is the incoming argument rather than this property, so the
            // assignment stores the new amount.
            set { _value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// An item id with a count; both default to 0 and are left off the wire when 0.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Item")]
    public class Item : global::ProtoBuf.IExtensible
    {
        public Item() {}
        
        private int _item_id = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
        private int _item_num = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"item_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int item_num
        {
            get { return _item_num; }
            set { _item_num = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same layout and defaults as Item. On the wire the two are told apart only by the
    /// ResourceData list field they appear in, 2 or 3.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBEquipment")]
    public class PBEquipment : global::ProtoBuf.IExtensible
    {
        public PBEquipment() {}
        
        private int _id = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _num = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
