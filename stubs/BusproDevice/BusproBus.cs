// Stand-in for HDL Buspro devices on the UDP bus, for part 002 (DeviceCommon talks to them through HDLUDP).
// Plain: it knows the frame layout and nothing about any device beyond these rules.
// - Listens on loopback; every request frame's length ([16]) and CRC16 (the nibble-table CRC of
//   CommonFunction.PackCRCNew over [16..end-2]) are checked, bad frames are dropped and counted.
// - The addressed device (target [23..24], 255.255 = every device) answers with opcode+1 from its own
//   subnet/device id and device type, to the sender.
// - A request with opcode X+2 is the write of read X: its payload is stored. When X was read before with
//   a shorter payload it is answered with its index bytes (the first up to four payload bytes, the most a
//   caller compares) and 0xF8, then zeros (so a read taken for a write still gets a full-length answer);
//   otherwise it may be a read itself, so it is answered like a read.
// - A read answers the stored write whose payload starts like the read's payload (at least the first
//   byte where the read has one) and is not shorter than it (a shorter one was a read taken for a write),
//   else its own payload; followed by zeros up to 243 bytes (1024 in a big
//   packet), long enough for every offset the callers read.
// - 0xF005 (MAC[8], new subnet, new device): the device with that MAC takes the new address and answers
//   0xF006 from it. 0xFE03 answers 0xFE04 with 6 random bytes, 0xFE05 answers 0xFE06.
//   0x1448 (DALI upload) answers 0x1449 progress frames ([25]=1, [26]=percent), then done ([25..26]=00 00).
// - A device's MAC (read 0xF003) is given or 00.00.00.00.00.00.subnet.device; its firmware text (read 0xEFFD)
//   may be given.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace BusproDevice
{
    /// <summary>
    /// One simulated device: address, type, MAC and the writes it has received
    /// </summary>
    public class SimulatedDevice
    {
        public byte SubnetID;
        public byte DeviceID;
        public int DeviceType;
        public byte[] MAC;
        private readonly Dictionary<int, List<byte[]>> writes = new Dictionary<int, List<byte[]>>();
        private readonly Dictionary<int, int> readLengths = new Dictionary<int, int>();
        private readonly Random random = new Random();

        public SimulatedDevice(byte subnetID, byte deviceID, int deviceType, byte[] mac = null)
        {
            SubnetID = subnetID;
            DeviceID = deviceID;
            DeviceType = deviceType;
            MAC = mac ?? new byte[] { 0, 0, 0, 0, 0, 0, subnetID, deviceID };
            Preset(0xF003, MAC);
        }

        /// <summary>
        /// "subnet.device.type[/MAC[/firmware]]", e.g. 1.20.600/53.03.00.00.00.00.01.14/V1.0 (type decimal or 0x hex, MAC hex)
        /// </summary>
        public static SimulatedDevice Parse(string spec)
        {
            string[] parts = spec.Split(new[] { '/' }, 3);
            string[] a = parts[0].Split('.');
            if (a.Length != 3) throw new FormatException("device: subnet.device.type[/MAC], not " + spec);
            byte[] mac = null;
            if (parts.Length > 1)
            {
                mac = parts[1].Split('.', '-', ':').Select(s => Convert.ToByte(s, 16)).ToArray();
                if (mac.Length != 8) throw new FormatException("MAC has 8 bytes: " + parts[1]);
            }
            string t = a[2].ToLower();
            int type = t.StartsWith("0x") ? Convert.ToInt32(t.Substring(2), 16) : int.Parse(t);
            SimulatedDevice device = new SimulatedDevice(byte.Parse(a[0]), byte.Parse(a[1]), type, mac);
            if (parts.Length > 2) device.Preset(0xEFFD, Encoding.ASCII.GetBytes(parts[2]));
            return device;
        }

        /// <summary>
        /// What read readOpcode answers from now on (as if its write had been received)
        /// </summary>
        public void Preset(int readOpcode, byte[] payload)
        {
            lock (writes)
            {
                List<byte[]> list;
                if (!writes.TryGetValue(readOpcode, out list)) writes[readOpcode] = list = new List<byte[]>();
                list.Add((byte[])payload.Clone());
            }
        }

        /// <summary>
        /// Reply payload to a request; big: the reply goes in a big packet
        /// </summary>
        internal byte[] Answer(int opcode, byte[] payload, ref bool big)
        {
            lock (writes)
            {
                if (opcode == 0xFE03)
                {
                    byte[] challenge = new byte[6];
                    random.NextBytes(challenge);
                    return challenge;
                }
                if (opcode == 0xFE05) return new byte[] { 0xF8 };
                if (opcode == 0x1448) return new byte[] { 1, 0 };

                int readLength;
                bool readBefore = readLengths.TryGetValue(opcode - 2, out readLength);
                if (readBefore && payload.Length > readLength)
                {
                    Preset(opcode - 2, payload);
                    int n = Math.Min(4, payload.Length);
                    byte[] ack = new byte[BusproBus.ReplyLength];
                    Array.Copy(payload, ack, n);
                    ack[n] = 0xF8;
                    big = false;
                    return ack;
                }
                if (!readBefore && payload.Length > 0) Preset(opcode - 2, payload);
                readLengths[opcode] = payload.Length;
                byte[] answer = Find(opcode, payload) ?? payload;
                if (answer.Length > BusproBus.ReplyLength) big = true;
                byte[] reply = new byte[Math.Max(answer.Length, big ? BusproBus.BigReplyLength : BusproBus.ReplyLength)];
                Array.Copy(answer, reply, answer.Length);
                return reply;
            }
        }

        /// <summary>
        /// Newest stored write sharing the longest start with the read's payload (at least its first byte), not shorter than it
        /// </summary>
        private byte[] Find(int opcode, byte[] payload)
        {
            List<byte[]> list;
            if (!writes.TryGetValue(opcode, out list)) return null;
            byte[] best = null;
            int bestLength = -1;
            foreach (byte[] w in list)
            {
                int n = 0;
                while (n < payload.Length && n < w.Length && w[n] == payload[n]) n++;
                if ((payload.Length > 0 && n == 0) || n < bestLength || w.Length < payload.Length) continue;
                best = w;
                bestLength = n;
            }
            return best;
        }

        public override string ToString()
        {
            return SubnetID + "." + DeviceID + " type " + DeviceType + " MAC " + string.Join(".", MAC.Select(b => b.ToString("X2")));
        }
    }

    /// <summary>
    /// The bus: a UDP socket on loopback answering for the simulated devices
    /// </summary>
    public class BusproBus : IDisposable
    {
        public const int ReplyLength = 243;
        public const int BigReplyLength = 1024;
        private static readonly byte[] Marker = Encoding.ASCII.GetBytes("BusproDevice");

        public readonly List<SimulatedDevice> Devices;
        public readonly string Address;
        /// <summary>UDP port (the one bound when 0 was asked)</summary>
        public int Port { get; private set; }
        /// <summary>Frames dropped for a wrong length or CRC</summary>
        public int RejectedFrames;
        /// <summary>Optional log of every request and answer</summary>
        public Action<string> Log;

        private UdpClient client;
        private Thread receiver;

        public BusproBus(int port, string address, params SimulatedDevice[] devices)
        {
            Port = port;
            Address = address ?? "127.0.0.1";
            Devices = new List<SimulatedDevice>(devices);
        }

        public void Start()
        {
            client = new UdpClient(new IPEndPoint(IPAddress.Parse(Address), Port));
            Port = ((IPEndPoint)client.Client.LocalEndPoint).Port;
            receiver = new Thread(ReceiveLoop) { IsBackground = true, Name = "BusproDevice" };
            receiver.Start();
        }

        public void Stop()
        {
            if (client == null) return;
            client.Close();
            receiver.Join(2000);
            client = null;
        }

        public void Dispose()
        {
            Stop();
        }

        public SimulatedDevice Find(byte subnetID, byte deviceID)
        {
            lock (Devices) return Devices.FirstOrDefault(d => d.SubnetID == subnetID && d.DeviceID == deviceID);
        }

        private void ReceiveLoop()
        {
            UdpClient c = client;
            while (true)
            {
                IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                byte[] data;
                try
                {
                    data = c.Receive(ref from);
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                catch (SocketException)
                {
                    if (client != c) return;
                    continue;
                }
                try
                {
                    Handle(c, data, from);
                }
                catch (Exception ex)
                {
                    if (Log != null) Log("error: " + ex.Message);
                }
            }
        }

        private void Handle(UdpClient c, byte[] d, IPEndPoint from)
        {
            if (!IsValidFrame(d))
            {
                Interlocked.Increment(ref RejectedFrames);
                if (Log != null) Log("rejected frame of " + d.Length + " bytes (length or CRC)");
                return;
            }
            bool big = d[16] == 0xFF;
            int start = big ? 27 : 25;
            byte[] payload = new byte[big ? d[25] * 256 + d[26] : d[16] - 11];
            Array.Copy(d, start, payload, 0, payload.Length);
            int opcode = d[21] * 256 + d[22];
            byte srcSubnet = d[17], srcDevice = d[18];

            List<SimulatedDevice> targets;
            lock (Devices)
            {
                if (opcode == 0xF005)
                    targets = Devices.Where(x => payload.Length >= 10 && x.MAC.SequenceEqual(payload.Take(8))).ToList();
                else
                    targets = Devices.Where(x => (d[23] == 0xFF && d[24] == 0xFF) || (x.SubnetID == d[23] && x.DeviceID == d[24])).ToList();
            }
            if (Log != null)
                Log(string.Format("0x{0:X4} to {1}.{2}, {3} bytes: {4} device(s) answer", opcode, d[23], d[24], payload.Length, targets.Count));
            foreach (SimulatedDevice dev in targets)
            {
                byte[] answer;
                bool replyBig = big;
                if (opcode == 0xF005)
                {
                    dev.SubnetID = payload[8];
                    dev.DeviceID = payload[9];
                    answer = payload;
                    replyBig = false;
                }
                else
                {
                    answer = dev.Answer(opcode, payload, ref replyBig);
                }
                Send(c, from, dev, opcode + 1, srcSubnet, srcDevice, answer, replyBig);
                if (opcode == 0x1448)
                {
                    SimulatedDevice ballast = dev;
                    new Thread(() => DaliProgress(c, from, ballast, srcSubnet, srcDevice)) { IsBackground = true }.Start();
                }
            }
        }

        /// <summary>
        /// DALI upload: progress 50 %, 100 %, then done
        /// </summary>
        private void DaliProgress(UdpClient c, IPEndPoint to, SimulatedDevice dev, byte subnet, byte device)
        {
            foreach (byte[] p in new[] { new byte[] { 1, 50 }, new byte[] { 1, 100 }, new byte[] { 0, 0 } })
            {
                Thread.Sleep(100);
                try
                {
                    Send(c, to, dev, 0x1449, subnet, device, p, false);
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
            }
        }

        private void Send(UdpClient c, IPEndPoint to, SimulatedDevice dev, int opcode, byte subnet, byte device, byte[] payload, bool big)
        {
            byte[] frame = BuildFrame(dev.SubnetID, dev.DeviceID, dev.DeviceType, opcode, subnet, device, payload, big);
            c.Send(frame, frame.Length, to);
        }

        /// <summary>
        /// [0..3] IPv4, [4..15] marker, [16] 11+n (0xFF big), [17..18] source, [19..20] type, [21..22] opcode,
        /// [23..24] target, [25..] payload (big: [25..26] n, payload from [27]), CRC16 of [16..end-2]
        /// </summary>
        public byte[] BuildFrame(byte subnet, byte device, int type, int opcode, byte toSubnet, byte toDevice, byte[] payload, bool big)
        {
            int start = big ? 27 : 25;
            byte[] f = new byte[start + payload.Length + 2];
            IPAddress.Parse(Address).GetAddressBytes().CopyTo(f, 0);
            Marker.CopyTo(f, 4);
            f[16] = big ? (byte)0xFF : (byte)(11 + payload.Length);
            f[17] = subnet;
            f[18] = device;
            f[19] = (byte)(type >> 8);
            f[20] = (byte)type;
            f[21] = (byte)(opcode >> 8);
            f[22] = (byte)opcode;
            f[23] = toSubnet;
            f[24] = toDevice;
            if (big)
            {
                f[25] = (byte)(payload.Length >> 8);
                f[26] = (byte)payload.Length;
            }
            payload.CopyTo(f, start);
            ushort crc = Crc16(f, 16, f.Length - 18);
            f[f.Length - 2] = (byte)(crc >> 8);
            f[f.Length - 1] = (byte)crc;
            return f;
        }

        /// <summary>
        /// Whole datagram is one frame: length from [16] (big: [25..26]) and CRC match
        /// </summary>
        public static bool IsValidFrame(byte[] d)
        {
            if (d.Length < 27 || (d[16] != 0xFF && d[16] < 11)) return false;
            int total = d[16] == 0xFF ? 29 + d[25] * 256 + d[26] : 16 + d[16];
            if (total != d.Length) return false;
            ushort crc = Crc16(d, 16, total - 18);
            return d[total - 2] == (byte)(crc >> 8) && d[total - 1] == (byte)crc;
        }

        private static readonly ushort[] CrcTable = { 0xE1CE, 0x1021, 0x3063, 0xC18C, 0x50A5, 0xA14A, 0x70E7, 0x8108,
            0x60C6, 0x9129, 0x4084, 0xB16B, 0x2042, 0xD1AD, 0xF1EF, 0x0000 };

        /// <summary>
        /// The bus CRC16: per byte, low nibble then high nibble through a 16-entry table
        /// </summary>
        public static ushort Crc16(byte[] data, int offset, int count)
        {
            ushort crc = 0;
            for (int i = offset; i < offset + count; i++)
            {
                crc = (ushort)((crc << 4) ^ CrcTable[(crc >> 12) ^ (data[i] & 0x0F)]);
                crc = (ushort)((crc << 4) ^ CrcTable[(crc >> 12) ^ (data[i] >> 4)]);
            }
            return crc;
        }
    }
}
