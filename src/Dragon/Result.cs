/*
 * Declares Result, EventInfo and Soldier as contracts with no fields. Each is an empty class whose
 * incoming data is kept only as unknown fields in its extension store. Serializing an instance
 * again writes those fields back, so these objects can be passed along without losing content.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace Dragon
{
    /// <summary>
    /// Outcome part of the replies; the client reads none of its fields, so they stay in the extension data.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Result")]
    public class Result : global::ProtoBuf.IExtensible
    {
        public Result() {}
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// No fields are declared; its content lives only in the extension store.
    /// </summary>
    [Serializable, ProtoContract(Name = @"EventInfo")]
    public class EventInfo : global::ProtoBuf.IExtensible
    {
        public EventInfo() {}
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same empty shape; nothing here exposes any soldier values.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Soldier")]
    public class Soldier : global::ProtoBuf.IExtensible
    {
        public Soldier() {}
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
