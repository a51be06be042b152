// Stand-in for audioTool, the product's media helper, which is not part of this code base: its mode
// for the live calls of hosts with log-in, `audioTool -j`, as LiveMonitor uses it. One JSON command
// a line on standard input, each answered with one line on standard output that carries the
// command's cmdId and "status": "ok", or "error" with errorText:
//
//   channelOpen {channelName, localIp, localPortLow?, localPortHigh?}   opens a UDP port for RTP on
//       localIp (within the range when one is given); answers localPort and an SDP (PCMA, PCMU)
//   channelClose {channelName}
//   selectChannels {jobId, inboundChannelName, outboundChannelName}   joins two channels into a job
//       that mixes their audio (PCMA or PCMU RTP, decoded to 16-bit samples at 8000 Hz)
//   play {jobId} / stopPlaying {jobId}   plays the job's audio through sox's `play` (on its standard
//       input; where `play` finds no sound device it ends, and the audio goes nowhere)
//   record {jobId, recordingFile} / stopRecording {jobId}   writes it to a 16-bit PCM WAV file
//   truncate {jobId}   drops what was recorded so far and goes on recording
//   exit {exitCode}    ends the helper (so does the end of standard input)
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace com.selraren.Stubs.AudioTool
{
  static class JsonMode
  {
    static readonly Dictionary<string, Channel> channels = new Dictionary<string, Channel>();
    static readonly Dictionary<string, Job> jobs = new Dictionary<string, Job>();

    public static int Run()
    {
      int exitCode = 0;
      string line;
      while ((line = Console.In.ReadLine()) != null)
      {
        JObject command;
        try
        {
          command = JObject.Parse(line);
        }
        catch (JsonException x)
        {
          Console.Error.WriteLine("audioTool: " + x.Message);
          continue;
        }
        var reply = new JObject { ["cmdId"] = command["cmdId"] };
        try
        {
          Execute(command, reply);
          reply["status"] = "ok";
        }
        catch (Exception x)
        {
          reply["status"] = "error";
          reply["errorText"] = x.Message;
        }
        Console.Out.WriteLine(reply.ToString(Formatting.None));
        Console.Out.Flush();
        if ((string)command["command"] == "exit")
        {
          exitCode = (int?)command["exitCode"] ?? 0;
          break;
        }
      }
      foreach (var job in jobs.Values) job.Stop();
      foreach (var channel in channels.Values) channel.Close();
      return exitCode;
    }

    static void Execute(JObject command, JObject reply)
    {
      string name = (string)command["command"];
      switch (name)
      {
        case "channelOpen":
          {
            string channelName = Required(command, "channelName");
            if (channels.ContainsKey(channelName))
            {
              throw new InvalidOperationException("channel " + channelName + " is open already");
            }
            var channel = new Channel(channelName, IPAddress.Parse(Required(command, "localIp")), (int?)command["localPortLow"] ?? 0, (int?)command["localPortHigh"] ?? 0);
            channels.Add(channelName, channel);
            reply["channelName"] = channelName;
            reply["localIp"] = channel.Address.Address.ToString();
            reply["localPort"] = channel.Address.Port;
            reply["localSdp"] = channel.Sdp();
            break;
          }
        case "channelClose":
          {
            var channel = ChannelOf(command, "channelName");
            channels.Remove(channel.Name);
            channel.Close();
            reply["channelName"] = channel.Name;
            break;
          }
        case "selectChannels":
          {
            string jobId = Required(command, "jobId");
            var inbound = ChannelOf(command, "inboundChannelName");
            var outbound = ChannelOf(command, "outboundChannelName");
            if (!jobs.TryGetValue(jobId, out var job))
            {
              jobs.Add(jobId, job = new Job());
            }
            inbound.Select(job, 0);
            outbound.Select(job, 1);
            reply["jobId"] = jobId;
            reply["inboundChannelName"] = inbound.Name;
            reply["outboundChannelName"] = outbound.Name;
            break;
          }
        case "play":
          JobOf(command, reply).Play();
          break;
        case "stopPlaying":
          JobOf(command, reply).StopPlaying();
          break;
        case "record":
          {
            var job = JobOf(command, reply);
            string file = Required(command, "recordingFile");
            job.Record(file);
            reply["recordingFile"] = file;
            break;
          }
        case "stopRecording":
          JobOf(command, reply).StopRecording();
          break;
        case "truncate":
          JobOf(command, reply).Truncate();
          break;
        case "exit":
          break;
        default:
          throw new InvalidOperationException("unknown command " + name);
      }
    }

    static string Required(JObject command, string member)
    {
      return (string)command[member] ?? throw new ArgumentException(member + " is missing");
    }

    static Channel ChannelOf(JObject command, string member)
    {
      string name = Required(command, member);
      return channels.TryGetValue(name, out var channel) ? channel : throw new ArgumentException("no channel " + name);
    }

    static Job JobOf(JObject command, JObject reply)
    {
      string jobId = Required(command, "jobId");
      reply["jobId"] = jobId;
      return jobs.TryGetValue(jobId, out var job) ? job : throw new ArgumentException("no job " + jobId);
    }

    /// <summary>
    /// sox's play, playing the 16-bit samples at 8000 Hz written to its standard input.
    /// </summary>
    internal static Process StartPlayer()
    {
      return Process.Start(new ProcessStartInfo("play", "-q -t raw -r 8000 -e signed-integer -b 16 -c 1 -") { UseShellExecute = false, RedirectStandardInput = true });
    }

    /// <summary>
    /// A UDP port that receives one direction of a call as RTP and hands its samples to a job.
    /// </summary>
    class Channel
    {
      public readonly string Name;
      readonly UdpClient socket;
      Job job;
      int side;

      /// <summary>
      /// Takes the first free port from low to high, or any free port when no range is given.
      /// </summary>
      public Channel(string name, IPAddress address, int low, int high)
      {
        Name = name;
        for (int port = low; socket == null; port++)
        {
          try
          {
            socket = new UdpClient(new IPEndPoint(address, port));
          }
          catch (SocketException) when (port != 0 && port < high)
          {
          }
        }
        new Thread(Receive) { IsBackground = true, Name = "RTP " + name }.Start();
      }

      public IPEndPoint Address => (IPEndPoint)socket.Client.LocalEndPoint;

      public string Sdp()
      {
        string ip = Address.Address.ToString();
        return "v=0\r\no=audioTool 0 0 IN IP4 " + ip + "\r\ns=-\r\nc=IN IP4 " + ip + "\r\nt=0 0\r\n"
          + "m=audio " + Address.Port + " RTP/AVP 8 0\r\na=rtpmap:8 PCMA/8000\r\na=rtpmap:0 PCMU/8000\r\na=recvonly\r\n";
      }

      public void Select(Job job, int side)
      {
        lock (this)
        {
          this.job = job;
          this.side = side;
        }
      }

      void Receive()
      {
        var from = new IPEndPoint(IPAddress.Any, 0);
        try
        {
          while (true)
          {
            var packet = socket.Receive(ref from);
            var samples = new List<short>();
            if (packet.Length >= 12 && (packet[0] >> 6) == 2)
            {
              Program.DecodeRtpPacket(packet, 0, packet.Length, samples);
              lock (this)
              {
                job?.Add(side, samples);
              }
            }
          }
        }
        catch (SocketException)
        {
        }
        catch (ObjectDisposedException)
        {
        }
      }

      public void Close()
      {
        socket.Close();
      }
    }

    /// <summary>
    /// Mixes the two directions of a call and plays and records the result.
    /// </summary>
    class Job
    {
      /// <summary>
      /// How far one direction may lag behind the other (200 ms) before it counts as silence.
      /// </summary>
      const int MaxLag = 1600;

      readonly List<short>[] received = { new List<short>(), new List<short>() };
      Process player;
      Stream playerInput;
      BinaryWriter recording;

      /// <summary>
      /// Mixes what both directions have brought, or more when one of them lags too far.
      /// </summary>
      public void Add(int side, List<short> samples)
      {
        lock (this)
        {
          received[side].AddRange(samples);
          int count = Math.Max(Math.Min(received[0].Count, received[1].Count), Math.Max(received[0].Count, received[1].Count) - MaxLag);
          if (count == 0)
          {
            return;
          }
          var mixed = new byte[count * 2];
          for (int i = 0; i < count; i++)
          {
            int sum = (i < received[0].Count ? received[0][i] : 0) + (i < received[1].Count ? received[1][i] : 0);
            short sample = (short)Math.Max(short.MinValue, Math.Min(short.MaxValue, sum));
            mixed[2 * i] = (byte)sample;
            mixed[2 * i + 1] = (byte)(sample >> 8);
          }
          foreach (var direction in received)
          {
            direction.RemoveRange(0, Math.Min(count, direction.Count));
          }
          try
          {
            playerInput?.Write(mixed, 0, mixed.Length);
          }
          catch (IOException)
          {
            // the player has ended (no sound device): the audio goes nowhere
            playerInput = null;
          }
          recording?.Write(mixed);
        }
      }

      public void Play()
      {
        lock (this)
        {
          if (player != null)
          {
            throw new InvalidOperationException("the job plays already");
          }
          player = StartPlayer();
          playerInput = player.StandardInput.BaseStream;
        }
      }

      public void StopPlaying()
      {
        lock (this)
        {
          if (player == null)
          {
            throw new InvalidOperationException("the job does not play");
          }
          try
          {
            player.StandardInput.Close();
          }
          catch (IOException)
          {
          }
          if (!player.WaitForExit(1000))
          {
            player.Kill();
          }
          player.Dispose();
          player = null;
          playerInput = null;
        }
      }

      public void Record(string file)
      {
        lock (this)
        {
          if (recording != null)
          {
            throw new InvalidOperationException("the job records already");
          }
          recording = new BinaryWriter(File.Create(file));
          Program.WriteWavHeader(recording, 0, 8000, 1);
        }
      }

      /// <summary>
      /// Puts the size of the audio data into the WAV header and closes the file.
      /// </summary>
      public void StopRecording()
      {
        lock (this)
        {
          RequireRecording();
          recording.Seek(0, SeekOrigin.Begin);
          Program.WriteWavHeader(recording, (int)recording.BaseStream.Length - 44, 8000, 1);
          recording.Close();
          recording = null;
        }
      }

      public void Truncate()
      {
        lock (this)
        {
          RequireRecording();
          recording.BaseStream.SetLength(44);
          recording.Seek(44, SeekOrigin.Begin);
        }
      }

      void RequireRecording()
      {
        if (recording == null)
        {
          throw new InvalidOperationException("the job does not record");
        }
      }

      public void Stop()
      {
        lock (this)
        {
          if (player != null) StopPlaying();
          if (recording != null) StopRecording();
        }
      }
    }
  }
}
