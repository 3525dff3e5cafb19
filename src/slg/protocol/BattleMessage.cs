/*
 * Defines two protobuf-net message contracts for battle data. AttributeDTO carries three required
 * integers and four optional ones. AdditionDTO carries a type plus the required integers abs and
 * per. Each optional field is stored as a nullable int, so "absent" stays distinct from zero, and
 * a Specified/ShouldSerialize/Reset trio lets the serializer skip it when it is unset. Both types
 * implement IExtensible and keep an extension object, where protobuf-net can hold fields that are
 * not declared here.
 */
using System;
using ProtoBuf;

namespace slg.protocol
{
    [ProtoContract(Name = @"AttributeDTO")]
    [Serializable]
    public class AttributeDTO: IExtensible
    {
        private int _hp;
        private int _attack;
        private int _armyCount;
        /// <summary>
        /// A null field means the optional member is absent and is not written; a stored 0 counts
        /// as present and is written.
        /// </summary>
        private int? _defense;
        private int? _fight;
        private int? _develop;
        private int? _assist;

        /// <summary>
        /// Lazily created by Extensible.GetExtensionObject; it stays null until something asks for
        /// it with createIfMissing set to true.
        /// </summary>
        private IExtension extensionObject;
        
        public AttributeDTO() {}
        
        /// <summary>
        /// Because it is required, hp is always written, even when it is 0. TwosComplement is plain
        /// varint encoding, so a negative value takes ten bytes on the wire.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"hp", DataFormat = DataFormat.TwosComplement)]
        public int hp
        {
            get { return _hp;}
            set { _hp = value;}
        }

        [ProtoMember(2, IsRequired = true, Name=@"attack", DataFormat = DataFormat.TwosComplement)]
        public int attack
        {
            get { return _attack;}
            set { _attack = value;}
        }

        [ProtoMember(3, IsRequired = true, Name=@"armyCount", DataFormat = DataFormat.TwosComplement)]
        public int armyCount
        {
            get { return _armyCount;}
            set { _armyCount = value;}
        }

        [ProtoMember(4, IsRequired = false, Name=@"defense", DataFormat = DataFormat.TwosComplement)]
        public int defense
        {
            // Reading an unset defense returns 0, so callers must check defenseSpecified to tell
            // "absent" from "zero".
            get { return _defense ?? default(int);}
            set { _defense = value;}
        }

        [global::System.Xml.Serialization.XmlIgnore] 
        [global::System.ComponentModel.Browsable(false)]
        public bool defenseSpecified
        {
            get { return _defense != null; } 
            set
            {
                // The setter acts only when the request changes state. With _defense null, setting
                // true stores 0, because this.defense reads 0. With a value present, setting false
                // clears it. Setting true on a field that already has a value keeps that value.
                if(value == (_defense == null))
                {
                    _defense = value ? this.defense : null;
                }
            }
        }
        /// <summary>
        /// protobuf-net finds ShouldSerialize&lt;member&gt; and Reset&lt;member&gt; by name even
        /// though they are private. When this returns false, defense is left out of the output.
        /// </summary>
        private 
        bool ShouldSerializedefense() {return defenseSpecified;}
        private 
        void Resetdefense(){defenseSpecified = false;}

        /// <summary>
        /// fight, develop and assist (fields 5–7) repeat the defense pattern exactly: they default
        /// to 0 when read while unset and are omitted when unset.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name=@"fight", DataFormat = DataFormat.TwosComplement)]
        public int fight
        {
            get { return _fight ?? default(int);}
            set { _fight = value;}
        }

        [global::System.Xml.Serialization.XmlIgnore] 
        [global::System.ComponentModel.Browsable(false)]
        public bool fightSpecified
        {
            get { return _fight != null; } 
            set
            {
                if(value == (_fight == null))
                {
                    _fight = value ? this.fight : null;
                }
            }
        }
        private 
        bool ShouldSerializefight() {return fightSpecified;}
        private 
        void Resetfight(){fightSpecified = false;}

        [ProtoMember(6, IsRequired = false, Name=@"develop", DataFormat = DataFormat.TwosComplement)]
        public int develop
        {
            get { return _develop ?? default(int);}
            set { _develop = value;}
        }

        [global::System.Xml.Serialization.XmlIgnore] 
        [global::System.ComponentModel.Browsable(false)]
        public bool developSpecified
        {
            get { return _develop != null; } 
            set
            {
                if(value == (_develop == null))
                {
                    _develop = value ? this.develop : null;
                }
            }
        }
        private 
        bool ShouldSerializedevelop() {return developSpecified;}
        private 
        void Resetdevelop(){developSpecified = false;}

        [ProtoMember(7, IsRequired = false, Name=@"assist", DataFormat = DataFormat.TwosComplement)]
        public int assist
        {
            get { return _assist ?? default(int);}
            set { _assist = value;}
        }

        [global::System.Xml.Serialization.XmlIgnore] 
        [global::System.ComponentModel.Browsable(false)]
        public bool assistSpecified
        {
            get { return _assist != null; } 
            set
            {
                if(value == (_assist == null))
                {
                    _assist = value ? this.assist : null;
                }
            }
        }
        private 
        bool ShouldSerializeassist() {return assistSpecified;}
        private 
        void Resetassist(){assistSpecified = false;}

        /// <summary>
        /// Explicit interface implementation, so it is reached only through IExtensible. With
        /// createIfMissing false, it returns the current extension, which may be null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    /// <summary>
    /// Unlike AttributeDTO, all three members here are required, so none has a Specified flag and
    /// each is always written.
    /// </summary>
    [ProtoContract(Name = @"AdditionDTO")]
    [Serializable]
    public class AdditionDTO: IExtensible
    {
        private AdditionType _type;
        private int _abs;
        private int _per;

        private IExtension extensionObject;
        
        public AdditionDTO() {}
        
        /// <summary>
        /// The enum is serialized as its underlying integer value.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public AdditionType type
        {
            get { return _type;}
            set { _type = value;}
        }

        [ProtoMember(2, IsRequired = true, Name=@"abs", DataFormat = DataFormat.TwosComplement)]
        public int abs
        {
            get { return _abs;}
            set { _abs = value;}
        }

        [ProtoMember(3, IsRequired = true, Name=@"per", DataFormat = DataFormat.TwosComplement)]
        public int per
        {
            get { return _per;}
            set { _per = value;}
        }

        /// <summary>
        /// Same extension handling as in AttributeDTO, kept per instance.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
