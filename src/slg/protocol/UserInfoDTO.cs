/*
 * Defines a protobuf-net message that carries a user's language along with device, network and
 * client details. Field 1 is marked required. Fields 2 to 10 are optional: each is stored in a
 * nullable backing field where null means "not set", while the public getter returns "" or 0
 * instead. Each optional field has a Specified flag and private ShouldSerialize/Reset methods that
 * protobuf-net finds by naming pattern, so only set fields are written. Unknown fields read from
 * the wire are kept in extensionObject through IExtensible.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace slg.protocol
{
    [global::ProtoBuf.ProtoContract(Name=@"UserInfoDTO")]
    [global::System.Serializable]
    public class UserInfoDTO : global::ProtoBuf.IExtensible
    {

    
        /// <summary>
        /// The language getter has no null fallback, unlike the optional fields, so an unassigned
        /// language reads back as null rather than "".
        /// </summary>
        private string _language;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"language", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string language
        {
            get { return _language; }
            set { _language = value; }
        }

        /// <summary>
        /// Null here means the field is absent. Because the getter turns null into "", callers
        /// cannot tell unset from empty by reading open_udid and must check open_udidSpecified.
        /// </summary>
        private string _open_udid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"open_udid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string open_udid
        {
            get { return _open_udid ?? ""; }
            set { _open_udid = value; }
        }

        /// <summary>
        /// XmlIgnore and Browsable(false) keep this flag out of XML serialization and property
        /// grids, so only the value property shows there.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool open_udidSpecified
        {
            get { return _open_udid != null; }
            set
            {
                // The setter acts only when the requested state differs from the current one. For
                // example, true on an unset field stores this.open_udid, which is "" from the
                // getter, so the field becomes present but empty. False on a set field nulls it
                // and drops the value. True on a field that is already set leaves it unchanged.
                if (value == (_open_udid == null))
                {
                    _open_udid = value ? this.open_udid : null;
                }
            }
        }

        /// <summary>
        /// Serialization follows presence, not content, so an explicitly assigned "" is still
        /// written while a never-assigned field is skipped.
        /// </summary>
        private bool ShouldSerializeopen_udid() { return open_udidSpecified; }
        /// <summary>
        /// Reset goes through the Specified setter, which stores null and marks the field absent
        /// again.
        /// </summary>
        private void Resetopen_udid() { open_udidSpecified = false; }

        /// <summary>
        /// Follows the same null-means-absent pattern as open_udid. Assigning null through
        /// create_ip also clears presence.
        /// </summary>
        private string _create_ip;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"create_ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string create_ip
        {
            get { return _create_ip ?? ""; }
            set { _create_ip = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool create_ipSpecified
        {
            get { return _create_ip != null; }
            set
            {
                if (value == (_create_ip == null))
                {
                    _create_ip = value ? this.create_ip : null;
                }
            }
        }

        private bool ShouldSerializecreate_ip() { return create_ipSpecified; }
        private void Resetcreate_ip() { create_ipSpecified = false; }

        /// <summary>
        /// Same optional pattern. The Specified flag, not an empty string, is the only reliable
        /// test for whether a value arrived.
        /// </summary>
        private string _create_area;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"create_area", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string create_area
        {
            get { return _create_area ?? ""; }
            set { _create_area = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool create_areaSpecified
        {
            get { return _create_area != null; }
            set
            {
                if (value == (_create_area == null))
                {
                    _create_area = value ? this.create_area : null;
                }
            }
        }

        private bool ShouldSerializecreate_area() { return create_areaSpecified; }
        private void Resetcreate_area() { create_areaSpecified = false; }

        /// <summary>
        /// Same optional pattern as the other string fields.
        /// </summary>
        private string _netWork;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"netWork", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string netWork
        {
            get { return _netWork ?? ""; }
            set { _netWork = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool netWorkSpecified
        {
            get { return _netWork != null; }
            set
            {
                if (value == (_netWork == null))
                {
                    _netWork = value ? this.netWork : null;
                }
            }
        }

        private bool ShouldSerializenetWork() { return netWorkSpecified; }
        private void ResetnetWork() { netWorkSpecified = false; }

        /// <summary>
        /// Same optional pattern. Setting device_modelSpecified to true on an unset field yields
        /// "".
        /// </summary>
        private string _device_model;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"device_model", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string device_model
        {
            get { return _device_model ?? ""; }
            set { _device_model = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool device_modelSpecified
        {
            get { return _device_model != null; }
            set
            {
                if (value == (_device_model == null))
                {
                    _device_model = value ? this.device_model : null;
                }
            }
        }

        private bool ShouldSerializedevice_model() { return device_modelSpecified; }
        private void Resetdevice_model() { device_modelSpecified = false; }

        /// <summary>
        /// Same optional pattern. Resetplatform clears the value entirely.
        /// </summary>
        private string _platform;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"platform", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string platform
        {
            get { return _platform ?? ""; }
            set { _platform = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool platformSpecified
        {
            get { return _platform != null; }
            set
            {
                if (value == (_platform == null))
                {
                    _platform = value ? this.platform : null;
                }
            }
        }

        private bool ShouldSerializeplatform() { return platformSpecified; }
        private void Resetplatform() { platformSpecified = false; }

        /// <summary>
        /// Same optional pattern as the other string fields.
        /// </summary>
        private string _os_version;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"os_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string os_version
        {
            get { return _os_version ?? ""; }
            set { _os_version = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool os_versionSpecified
        {
            get { return _os_version != null; }
            set
            {
                if (value == (_os_version == null))
                {
                    _os_version = value ? this.os_version : null;
                }
            }
        }

        private bool ShouldSerializeos_version() { return os_versionSpecified; }
        private void Resetos_version() { os_versionSpecified = false; }

        /// <summary>
        /// The nullable int keeps "unset" apart from a real 0. The getter still reports 0 for both
        /// cases. TwosComplement encodes the value as a plain varint, so a negative value takes ten
        /// bytes on the wire.
        /// </summary>
        private int? _loadTime;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"loadTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int loadTime
        {
            get { return _loadTime ?? default(int); }
            set { _loadTime = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool loadTimeSpecified
        {
            get { return _loadTime != null; }
            set
            {
                bool val = value;
                // The value is copied into a local first, then the same transition rule applies.
                // True on an unset field stores 0, making loadTime present with value zero. False
                // on a set field stores null.
                if (val == (_loadTime == null))
                    _loadTime = val ? this.loadTime : default(int?);
            }
        }

        /// <summary>
        /// A loadTime explicitly set to 0 is still written, because this tests presence rather than
        /// the value.
        /// </summary>
        private bool ShouldSerializeloadTime() { return loadTimeSpecified; }
        private void ResetloadTime() { loadTimeSpecified = false; }

        /// <summary>
        /// Same optional pattern. An assigned "" is serialized, while an unset clientVersion is
        /// left out.
        /// </summary>
        private string _clientVersion;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"clientVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string clientVersion
        {
            get { return _clientVersion ?? ""; }
            set { _clientVersion = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool clientVersionSpecified
        {
            get { return _clientVersion != null; }
            set
            {
                if (value == (_clientVersion == null))
                {
                    _clientVersion = value ? this.clientVersion : null;
                }
            }
        }

        private bool ShouldSerializeclientVersion() { return clientVersionSpecified; }
        private void ResetclientVersion() { clientVersionSpecified = false; }

        /// <summary>
        /// Holds fields that this contract does not declare. It stays null until
        /// Extensible.GetExtensionObject is called with createIfMissing true, which creates it and
        /// stores it through the ref parameter.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Implemented explicitly, so the method is reachable only through an IExtensible
        /// reference, not through the class's public surface.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);


    }
    
}
