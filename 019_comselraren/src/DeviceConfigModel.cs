/*
 * Carries one device's settings as a mutable property bag with no behavior of its own. Scalar
 * settings sit directly on the class. Five groups are split into the ChannelMap, Dss1, PhoneLine,
 * Timeslot and VoxMode models, and two prefix-modifier lists use
 * PartyNumberPrefixModifierListModel. Nullable properties let a setting stay unset, which is
 * distinct from zero or false. Nothing is validated here, so any range checks are left to the code
 * that fills or reads the model.
 */
using System.Collections.Generic;

namespace com.selraren
{
    public class DeviceConfigModel
    {
        public DeviceConfigModel()
        {
        }

        public bool DisablePort { get; set; }
        public string Name { get; set; }
        public int DirIdx { get; set; }
        public string Key { get; set; }
        public bool Encrypted { get; set; }
        public bool SwapPairs { get; set; }
        public bool NoCrc4 { get; set; }
        public int TeGain { get; set; }
        public int NtGain { get; set; }
        /// <summary>
        /// Null means no T1Mode value was given; the other nullable ints and bools below follow the
        /// same convention.
        /// </summary>
        public int? T1Mode { get; set; }
        public int NfasItrfNumber { get; set; }
        public string SipServer { get; set; }
        public string SipPorts { get; set; }
        /// <summary>
        /// Rules is get-only and created with the instance, so it is never null on a new object,
        /// and callers add or clear entries instead of replacing the list.
        /// </summary>
        public List<PrefilterRuleModel> Rules { get; } = new List<PrefilterRuleModel>();
        public string VoipServers { get; set; }
        public int? CallMatchingMinDelay { get; set; }
        public int? CallMatchingMaxDelay { get; set; }
        public bool? SipG711Dtmf { get; set; }
        public string SipUserPrefix { get; set; }
        public bool? SipExtractNumberFromAddrSpec { get; set; }
        public bool? UsePreferredIdentityInsteadOfFrom { get; set; }
        public PartyNumberPrefixModifierListModel LocalPartyNumberPrefixModifierList { get; set; }
        public PartyNumberPrefixModifierListModel RemotePartyNumberPrefixModifierList { get; set; }
        public int BVoiceFormat { get; set; }
        public int BFaxFormat { get; set; }
        public int DTraceFormat { get; set; }
        public int DecoderFormat { get; set; }
        public int? DCdrFormat { get; set; }
        public int BTraceFormat { get; set; }
        public int A2Gain { get; set; }
        public int A2Format { get; set; }
        public string AnalogExtId { get; set; }
        public int? CdrIdx { get; set; }
        public int MinDuration { get; set; }
        public int MaxDuration { get; set; }
        public bool? DumpUnconnected { get; set; }
        public int ControlMode { get; set; }
        public int DtmfSource { get; set; }
        public string DtmfStart { get; set; }
        public string DtmfStop { get; set; }
        public string DtmfKeep { get; set; }
        public string DtmfDrop { get; set; }
        public string DtmfMute { get; set; }
        public int DtmfPeriod { get; set; }
        public string DtmfId { get; set; }
        public bool? DtmfFastTrigger { get; set; }
        public int? DtmfIdExtField { get; set; }
        /// <summary>
        /// These nested models, like the two prefix-modifier lists, stay null until a caller
        /// assigns them, so readers must check for null first.
        /// </summary>
        public ChannelMapConfigModel ChannelMapConfig { get; set; }
        public Dss1ConfigModel Dss1Config { get; set; }
        public PhoneLineConfigModel PhoneLineConfig { get; set; }
        public TimeslotConfigModel TimeSlotConfig { get; set; }
        public VoxModeConfigModel VoxModeConfig { get; set; }
    }
}
