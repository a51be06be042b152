namespace com.selraren.ServiceAPI
{
    /// <summary>
    /// Contains conversion functions from line state strings to CallState and L1State.
    /// </summary>
    public static class LineStateString
    {
        /// <summary>
        /// Converts a string into a CallState value.
        /// </summary>
        /// <param name="lineStateString">the line state string</param>
        /// <returns>a CallState value, "released" value in case of unknown constant</returns>
        internal static CallState ToCallState(string lineStateString)
        {
            // Each state accepts a one-letter code or a full name. Matching is case-sensitive, and
            // d/D, s/S, p/P and r/R are different states.
            switch (lineStateString)
            {
                case "I":
                case "initiated":
                    return CallState.Initiated;

                case "A":
                case "alerting":
                    return CallState.Alerting;

                case "C":
                case "connectedAutomaticallyRecording":
                    return CallState.ConnectedRecordAutomatically;

                case "K":
                case "connectedTaggedForDeletion":
                    return CallState.ConnectedTaggedForDeletion;

                case "S":
                case "connectedManuallyRecording":
                    return CallState.ConnectedRecordManually;

                case "P":
                case "connectedPaused":
                    return CallState.ConnectedPaused;

                case "D":
                case "connectedDeleted":
                    return CallState.ConnectedDeleted;

                case "M":
                case "connectedMuted":
                    return CallState.ConnectedMuted;

                case "L":
                case "connectedLocked":
                    return CallState.ConnectedLocked;

                case "X":
                case "connectedFilteredOut":
                    return CallState.ConnectedFilteredOut;

                case "f":
                case "connectedFax":
                    return CallState.ConnectedFax;

                case "d":
                case "disconnected":
                    // "disconnected" means the call is still waiting for call matching, not yet
                    // released.
                    return CallState.DisconnectedWaitingForCallMatch;

                case "R":
                case "released":
                    return CallState.Released;

                case "r":
                case "retrievedAutomaticallyRecording":
                    return CallState.RetrievedRecordAutomatically;

                case "s":
                case "retrievedTaggedForDeletion":
                    return CallState.RetrievedTaggedForDeletion;

                case "t":
                case "retrievedLocked":
                    return CallState.RetrievedLocked;

                case "u":
                case "retrievedFilteredOut":
                    return CallState.RetrievedFilteredOut;

                case "p":
                case "parked":
                    return CallState.Parked;
            }
            // A null or unknown string falls through to Released, so callers cannot tell it apart
            // from a real release.
            return CallState.Released; //unknown constant
        }

        /// <summary>
        /// Converts a string into a L1State value.
        /// </summary>
        /// <param name="lineStateString">the line state string</param>
        /// <returns>a L1State value, "deactivated" value in case of unknown constant</returns>
        internal static L1State ToL1State(string lineStateString)
        {
            if (lineStateString == "1" || lineStateString == "l1Activated")
            {
                return L1State.Activated;
            }
            return L1State.Deactivated;
        }
    }
}
