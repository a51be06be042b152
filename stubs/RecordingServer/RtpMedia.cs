// Stand-in for the recording server (not part of this code base): the live media of a call. When a
// client enables RTP media for a call (enableRtpMedia), the device's audio of each direction is sent
// as RTP (PCMA, 20 ms packets) to the address and port of that direction's SDP (c= and m=audio),
// until the client disables it or the call ends. The device's audio is silence, as its recordings.
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;

namespace com.selraren.RecordingServerStandIn
{
    class RtpMedia
    {
        static readonly Dictionary<ulong, RtpMedia> running = new Dictionary<ulong, RtpMedia>();

        volatile bool stopped;

        /// <summary>Starts or stops the media of a call; a new start replaces the running one.</summary>
        public static void Enable(ulong uid, bool enable, string inboundSdp, string outboundSdp)
        {
            Stop(uid);
            if (enable)
            {
                var media = new RtpMedia();
                lock (running)
                    running[uid] = media;
                foreach (var sdp in new[] { inboundSdp, outboundSdp })
                {
                    var address = Regex.Match(sdp ?? "", @"c=IN IP4 (\S+)");
                    var port = Regex.Match(sdp ?? "", @"m=audio (\d+)");
                    if (address.Success && port.Success)
                        new Thread(() => media.Send(address.Groups[1].Value, int.Parse(port.Groups[1].Value))) { IsBackground = true, Name = "RTP " + uid }.Start();
                }
            }
        }

        public static void Stop(ulong uid)
        {
            lock (running)
                if (running.TryGetValue(uid, out var media))
                {
                    media.stopped = true;
                    running.Remove(uid);
                }
        }

        void Send(string address, int port)
        {
            using (var udp = new UdpClient())
            {
                var packet = new byte[12 + 160];
                packet[0] = 0x80;
                packet[1] = 8;
                var ssrc = BitConverter.GetBytes(port);
                Array.Copy(ssrc, 0, packet, 8, 4);
                for (int i = 12; i < packet.Length; i++)
                    packet[i] = 0xd5;
                var clock = System.Diagnostics.Stopwatch.StartNew();
                for (uint sequence = 0; !stopped; sequence++)
                {
                    // paced by the clock, as a device sends, also when a sleep takes longer
                    if (sequence * 20 > clock.ElapsedMilliseconds)
                        Thread.Sleep(20);
                    uint timestamp = sequence * 160;
                    packet[2] = (byte)(sequence >> 8);
                    packet[3] = (byte)sequence;
                    packet[4] = (byte)(timestamp >> 24);
                    packet[5] = (byte)(timestamp >> 16);
                    packet[6] = (byte)(timestamp >> 8);
                    packet[7] = (byte)timestamp;
                    try
                    {
                        udp.Send(packet, packet.Length, address, port);
                    }
                    catch (SocketException)
                    {
                    }
                }
            }
        }
    }
}
