/*
 * Declares three message classes with no declared fields: PBSixDayTask, PBSixDayPlayerRank and
 * RankAlliance. Whatever the peer sends for them lands in each instance's extension store, so the
 * data survives being read and written again without this code knowing its layout.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace Dragon
{
    /// <summary>
    /// Six-day event data; the client only passes these on.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBSixDayTask")]
    public class PBSixDayTask : global::ProtoBuf.IExtensible
    {
        public PBSixDayTask() {}
        
        /// <summary>
        /// Without this store, protobuf-net would drop the unknown fields on read, and a relayed
        /// message would go out empty.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same empty shape; its content exists only as unknown fields.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBSixDayPlayerRank")]
    public class PBSixDayPlayerRank : global::ProtoBuf.IExtensible
    {
        public PBSixDayPlayerRank() {}
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Also field-less; anything it carries lives only in the extension store below.
    /// </summary>
    [Serializable, ProtoContract(Name = @"RankAlliance")]
    public class RankAlliance : global::ProtoBuf.IExtensible
    {
        public RankAlliance() {}
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
