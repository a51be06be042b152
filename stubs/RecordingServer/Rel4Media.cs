// Stand-in for the recording server (not part of this code base): the B-channel queues of the older
// protocol (Rel4), as audioTool -h/-p/-q and 009's QueueBChannel read them. A client that selects the
// queue "ID.p/Bn" (device ID, port letter p, channel n) while a call runs on that channel gets the
// channel's audio as the device has it, with no framing: A-law bytes at 8000 Hz (the teleservice the
// line-state events give every call, 0: speech A-law, from which the client picks audioTool's -a),
// 160 bytes every 20 ms. The device's audio is silence, as in RtpMedia. The connection ends with the
// call, or at once when no call runs on the channel.
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace com.selraren.RecordingServerStandIn
{
    partial class Rel4Server
    {
        partial void ServeAudioQueue(string queue, Stream stream)
        {
            var name = queue.Split('.', '/');
            var devices = server.Devices().ToList();
            if (name.Length != 3 || !int.TryParse(name[0], out var id) || id < 0 || id >= devices.Count || name[1].Length != 1
                || !name[2].StartsWith("B") || !int.TryParse(name[2].Substring(1), out var channel))
                return;
            int port = char.ToLowerInvariant(name[1][0]) - 'a';
            var uid = server.CallOn(devices[id], port, channel);
            var silence = Enumerable.Repeat((byte)0xd5, 160).ToArray();
            var clock = Stopwatch.StartNew();
            for (long packet = 0; uid != 0 && server.CallOn(devices[id], port, channel) == uid; packet++)
            {
                // paced by the clock, as the device sends, also when a sleep takes longer
                if (packet * 20 > clock.ElapsedMilliseconds)
                    Thread.Sleep(20);
                stream.Write(silence, 0, silence.Length);
            }
        }
    }
}
