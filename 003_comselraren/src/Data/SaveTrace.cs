/*
 * Records a D-channel trace to a file. start opens a TraceEyeSDN trace in write mode and then a
 * QueueDChannel that is given this object as its notification sink. Layer-1 state changes are
 * written as text frames, and only when the event differs from the last one recorded for that
 * side; NT/TE messages are written as raw frames, and all other callbacks are ignored. stop, under
 * the object lock, disposes the queue before it closes the trace, while the callbacks themselves
 * take no lock.
 */
using System;
using System.Text;
using wellenpc;
using com.selraren.recsClient;

namespace com.selraren.Data
{
    public class SaveTrace : IQueueDChannelNotification, IQueueNotification
    {
        private QueueDChannel queue;
        private ITrace trace;

        /// <summary>
        /// Last layer-1 event written for each side; each starts as Undefined (0), so the first
        /// real event is always written.
        /// </summary>
        private L1Event lastTeL1Event;
        private L1Event lastNtL1Event;

        private string fileName;


        /// <summary>
        /// Returns true only when both the trace and the queue were created; if opening the queue
        /// throws, both references are cleared and the result stays false.
        /// </summary>
        public bool start(string host, int port, string queueName, string fileName)
        {
            bool result = false;
            // create a new trace:                   
            try
            {
                trace = new TraceEyeSDN(fileName, TraceMode.tmWrite);
                this.fileName = fileName;
            }
            catch { trace = null; }
            if (trace != null)
            {                
                try
                {
                    queue = new QueueDChannel(host, port, queueName, this);
                    result = true;
                }
                catch
                {
                    trace = null;                    
                    queue = null;
                }
            }
            return result;
        }

        public void stop()
        {
            lock (this)
            {
                if (queue != null)
                {
                    try
                    {
                        queue.Dispose();
                        queue = null;
                    }
                    catch (Exception ex)
                    {
                        Logging.exception(ex);
                    }
                }

                if (trace != null)
                {
                    try
                    {
                        trace.Close();
                    }
                    catch (Exception ex)
                    {
                        Logging.exception(ex);
                    }
                }
            }
        }

        
        public string FileName
        {
            get
            {
                return fileName;
            }
        }

        private enum L1Event
        {
            Undefined   = 0,
            Activated   = 1,
            Deactivated = 2
        }


        private enum L1EventSource
        {
            Undefined = 0,
            TE = 1,
            NT = 2
        }

        #region "SaveTrace" only handles message categories L1 (Events), NtTe(Received Data), TeNt (Sent Data). All other message categories are ignored!!!
        private enum MessageCategory
        {
            Undefined = 0,
            L1 = 1,
            NT = 2,
            TE = 3,
            L2InstanceCnt = 4,
            LDCC = 5,
            cdr = 6,
            ErrorLog = 7
        }
        #endregion

        #region "getOrigination"
        /// <summary>
        /// Every Te state, whether activated, deactivated or in transition, maps to Nt and any
        /// other state maps to Unknown, so l1StateChange only ever updates the NT record.
        /// </summary>
        private Origination getOrigination(QueueDChannel.L1State l1State)
        {
            switch (l1State)
            {
                case QueueDChannel.L1State.TeActivated:
                case QueueDChannel.L1State.TeDeactivated:
                    return Origination.Nt;

                case QueueDChannel.L1State.TeActivating:
                case QueueDChannel.L1State.TeDeactivating:
                    return Origination.Nt;

                default:
                    return Origination.Unknown;
            }
        }
        #endregion

        #region "getL1Event"
        /// <summary>
        /// Transitional and settled states collapse to one event, so TeActivating followed by
        /// TeActivated counts as a single Activated event.
        /// </summary>
        private L1Event getL1Event(QueueDChannel.L1State l1State)
        {
            switch (l1State)
            {
                case QueueDChannel.L1State.TeActivating:
                case QueueDChannel.L1State.TeActivated:
                    return L1Event.Activated;

                case QueueDChannel.L1State.TeDeactivating:
                case QueueDChannel.L1State.TeDeactivated:
                    return L1Event.Deactivated;

                default:
                    return L1Event.Undefined;
            }
        }
        #endregion

        #region IQueueDChannelNotification Members
        #region "L1StateChange"
        public void l1StateChange(QueueDChannel.L1StateChangeParameter parameter)
        {
            System.Text.Encoding ascii = System.Text.Encoding.ASCII;
            Origination origination = getOrigination(parameter.l1State);

            L1Event l1Event = getL1Event(parameter.l1State);

            // Example: the first TeActivating writes an "Activated" frame, a following TeActivated
            // is suppressed as a repeat, and a later TeDeactivated is written. For an Unknown
            // origination neither condition holds, so nothing is written and no record changes.
            if ((origination == Origination.Te && lastTeL1Event != l1Event) ||
                (origination == Origination.Nt && lastNtL1Event != l1Event))
                trace.WriteFrame(Protocol.tlL1, origination, 0, ascii.GetBytes(l1Event.ToString()), parameter.timestamp);

            if (origination == Origination.Te)
                lastTeL1Event = l1Event;

            if (origination == Origination.Nt)
                lastNtL1Event = l1Event;
        }
        #endregion
        #region "NtTeMessage"
        public void ntTeMessage(QueueDChannel.NtTeMessageParameter parameter)
        {
            // Any network element other than Nt is recorded as Te.
            Origination origination = (parameter.org == QueueDChannel.NetworkElement.Nt) ? Origination.Nt : Origination.Te;
            trace.WriteFrame(Protocol.tlAny, origination, 0, parameter.frame, parameter.timestamp);
        }
        #endregion
        #region "L2InstanceCount"
        public void l2InstanceCnt(QueueDChannel.L2InstanceCntParameter parameter)
        {
        }
        #endregion
        #region "LDCC"
        public void ldcc(QueueDChannel.LdccParameter parameter)
        {
            // ignore ldcc callback
        }
        #endregion
        #region "CDR"
        public void cdr(QueueDChannel.CdrParameter parameter)
        {
            // ignore cdr callback
        }
        #endregion
        #region "QueueStateChange"
        public void queueStateChange(bool connected)
        {
            // ignore queueStateChange callback
        }
        #endregion
        #endregion
    }
}
