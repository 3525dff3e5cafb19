/*
 * Carries a server push of military information as a protobuf-net message. It holds three repeated
 * lists (troops, builds and nuclear silos) and two optional single city entries. The lists are
 * created once and exposed only through getters, so they are never null and deserialization fills
 * them in place. An empty list puts nothing on the wire. Each city entry is left out of the output
 * while it is null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace slg.protocol
{
    /// <summary>
    ///   <para>服务器推送军事信息</para>
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "MilitaryPush")]
    public class MilitaryPush : IExtensible
    {
        private MilitaryImperialCityDTO _imperialcity;
        private MilitarySmallImperialCityDTO _smallImperialcity;
        /// <summary>
        /// Readonly so that protobuf-net adds decoded items to this same instance. With no setter
        /// the list cannot be replaced, so callers clear it or add to it instead.
        /// </summary>
        private readonly List<MilitaryDTO> _militaries = new List<MilitaryDTO>();
        private readonly List<MilitaryBuildDTO> _builds = new List<MilitaryBuildDTO>();
        private readonly List<MilitaryNuclearSiloDTO> _nuclearSilo = new List<MilitaryNuclearSiloDTO>();
        private IExtension extensionObject;

        /// <summary>
        ///   <para>军队信息</para>
        /// </summary>
        [ProtoMember(1, Name = @"militaries", DataFormat = DataFormat.Default)]
        public List<MilitaryDTO> militaries
        {
            get { return _militaries; }
        }

        /// <summary>
        ///   <para>建筑列表</para>
        /// </summary>
        [ProtoMember(2, Name = @"builds", DataFormat = DataFormat.Default)]
        public List<MilitaryBuildDTO> builds
        {
            get { return _builds; }
        }

        /// <summary>
        ///   <para>帝国要塞</para>
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"imperialcity", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public MilitaryImperialCityDTO imperialcity
        {
            // Tag 3 sits between the lists at tags 2 and 4. Readers match on the tag number, so
            // reordering the properties does not change the wire format.
            get { return _imperialcity; }
            set { _imperialcity = value; }
        }

        /// <summary>
        ///   <para>核弹列表</para>
        /// </summary>
        [ProtoMember(4, Name = @"nuclearSilo", DataFormat = DataFormat.Default)]
        public List<MilitaryNuclearSiloDTO> nuclearSilo
        {
            get { return _nuclearSilo; }
        }

        /// <summary>
        ///   <para>从临时据点</para>
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"smallImperialcity", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public MilitarySmallImperialCityDTO smallImperialcity
        {
            get { return _smallImperialcity; }
            set { _smallImperialcity = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
