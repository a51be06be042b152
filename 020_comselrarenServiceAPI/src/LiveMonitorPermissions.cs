using System;

namespace com.selraren.ServiceAPI
{
    /// <summary>
    /// Live monitor permissions of a group. CallDirectionFilter defaults to All when unset, because
    /// All is 0.
    /// </summary>
    public class LiveMonitorPermissions
    {
        /// <summary>
        /// Sources combine as flags. For example, CallingCalledParty | CurrentLine is 0x11; None
        /// selects no source.
        /// </summary>
        [Flags]
        public enum LocalPartyFilterSourceEnum
        {
            None = 0,
            CallingCalledParty = 0x01,
            FirstExtension = 0x02,
            CurrentExtension = 0x04,
            FirstLine = 0x08,
            CurrentLine = 0x10,
        };

        /// <summary>
        /// Gets whether group members are allowed to connect line state.
        /// </summary>
        public virtual bool CanConnectLineState { get; set; }

        /// <summary>
        /// Gets whether group members are allowed to connect to the audio.
        /// </summary>
        public virtual bool CanConnectAudio { get; set; }

        /// <summary>
        /// Gets or whether group members are allowed to save audio.
        /// </summary>
        public virtual bool CanSaveAudio { get; set; }

        /// <summary>
        /// Gets whether group members are allowed to control recording (to edit queue settings).
        /// </summary>
        public virtual bool CanControlRecording { get; set; }

        /// <summary>
        /// Gets whether group members are allowed to mute recording.
        /// </summary>
        public virtual bool CanMuteRecording { get; set; }

        /// <summary>
        /// Gets whether group members are allowed to provide call matching information.
        /// </summary>
        public virtual bool CanProvideCallMatchingInfo { get; set; }

        /// <summary>
        /// Gets whether group members are allowed to edit the saving filter.
        /// </summary>
        public virtual bool CanEditFilter { get; set; }

        /// <summary>
        /// Gets the local party filter which determines which part of the command string is used as the Local Party Reference.
        /// </summary>
        public virtual LocalPartyFilterSourceEnum LocalPartyFilterSource { get; set; }

        /// <summary>
        /// Gets the local party filter regular expression.
        /// </summary>
        public virtual string LocalPartyFilter { get; set; }

        /// <summary>
        /// Gets the remote party regular expression.
        /// </summary>
        public virtual string RemotePartyFilter { get; set; }

        /// <summary>
        /// Gets the call direction filter.
        /// </summary>
        public virtual CallOrigination.Direction CallDirectionFilter { get; set; }

        /// <summary>
        /// Gets the additional info field name.
        /// </summary>
        public virtual string AdditionalInfoFieldName { get; set; }
    }
}
