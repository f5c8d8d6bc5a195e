// Stand-in for the KNX bus and its devices behind the Falcon library (see FalconInterop.cs). Plain, no real KNX.
// The interfaces and devices come from FalconBus.txt next to the program (beside this assembly; format in that file);
// writes change the state held here, and every telegram is appended to FalconBus.log next to the program.
// The COM co-classes (MemoryAccessClass, PropertyAccess, DeviceClass, ConnectionlessClass and the connection object)
// are created by the runtime as runtime-callable wrappers; the factory below hands it a COM-callable wrapper of the
// object here (Mono looks such factories up in ExtensibleClassFactory's table), so Marshal.ReleaseComObject works.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace EIBA.Interop.Falcon
{
    internal static class ComFactory
    {
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Register()
        {
            FieldInfo f = typeof(ExtensibleClassFactory).GetField("hashtable", BindingFlags.NonPublic | BindingFlags.Static);
            Hashtable table = f == null ? null : f.GetValue(null) as Hashtable;
            if (table == null)
                return;     // not Mono: the co-classes can't be created here
            table[typeof(ConnectionObject)] = Creator(() => new ConnectionState());
            table[typeof(MemoryAccessClass)] = Creator(() => new MemoryAccessImpl());
            table[typeof(PropertyAccess)] = Creator(() => new PropertyAccessImpl());
            table[typeof(DeviceClass)] = Creator(() => new DeviceImpl());
            table[typeof(ConnectionlessClass)] = Creator(() => new ConnectionlessImpl());
        }

        private static ObjectCreationDelegate Creator(Func<ComObjectImpl> create)
        {
            return aggregator =>
            {
                ComObjectImpl o = create();
                o.Unknown = Marshal.GetIUnknownForObject(o);
                return o.Unknown;
            };
        }
    }

    // the object behind one runtime-callable wrapper
    internal abstract class ComObjectImpl
    {
        internal IntPtr Unknown;

        // true once the program has released its wrapper (Marshal.ReleaseComObject)
        internal bool IsReleased
        {
            get
            {
                int n = Marshal.AddRef(Unknown);
                Marshal.Release(Unknown);
                return n <= 1;
            }
        }
    }

    internal static class BusAddress
    {
        // "a.l.d" → 0xALDD
        internal static int ParseIndividual(string s)
        {
            string[] p = s.Trim().Split('.');
            if (p.Length != 3)
                throw new FormatException("individual address a.l.d expected: " + s);
            return (int.Parse(p[0]) << 12) | (int.Parse(p[1]) << 8) | int.Parse(p[2]);
        }

        internal static string Individual(int a)
        {
            return ((a >> 12) & 0xF) + "." + ((a >> 8) & 0xF) + "." + (a & 0xFF);
        }

        // "a/b/c" → a<<11 | b<<8 | c
        internal static int ParseGroup(string s)
        {
            string[] p = s.Trim().Split('/');
            if (p.Length != 3)
                throw new FormatException("group address a/b/c expected: " + s);
            return (int.Parse(p[0]) << 11) | (int.Parse(p[1]) << 8) | int.Parse(p[2]);
        }

        internal static string Group(int ga)
        {
            return (ga >> 11) + "/" + ((ga >> 8) & 7) + "/" + (ga & 0xFF);
        }

        // "d d d" → bytes
        internal static byte[] ParseDecimal(string s)
        {
            return s.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(x => byte.Parse(x)).ToArray();
        }

        internal static byte[] ParseHex(IEnumerable<string> tokens)
        {
            return tokens.Select(x => byte.Parse(x, NumberStyles.HexNumber)).ToArray();
        }

        internal static string Hex(byte[] d)
        {
            return d.Length == 0 ? "" : BitConverter.ToString(d).Replace("-", " ");
        }
    }

    internal enum BusMessageKind
    {
        GroupWrite,
        GroupRead,
        GroupResponse,
        MemoryWrite,
        MemoryRead,
        MemoryResponse,
        PropertyWrite,
        PropertyRead,
        PropertyResponse,
        Reset,
        Data
    }

    internal class BusMessage
    {
        internal BusInterface Interface;
        internal BusMessageKind Kind;
        internal int Source;
        internal int Destination;
        internal bool IsGroup;
        internal Priority Priority = Priority.PriorityLow;
        internal int RoutingCount = 6;
        internal int MemoryAddress = -1;
        internal byte[] Data = new byte[0];

        public override string ToString()
        {
            string dst = IsGroup ? BusAddress.Group(Destination) : BusAddress.Individual(Destination);
            string at = MemoryAddress >= 0 ? " @" + MemoryAddress.ToString("X4") : "";
            return BusAddress.Individual(Source) + " -> " + dst + " " + Kind + at + " (" + Data.Length + "): " + BusAddress.Hex(Data);
        }
    }

    internal class BusInterface
    {
        internal string Name;
        internal Guid Guid;
        internal string Parameters;
        internal int OwnAddress;
        internal int MaxApdu = 15;

        internal ConnectionInfo Info
        {
            get
            {
                ConnectionInfo ci = new ConnectionInfo();
                ci.Name = Name;
                ci.Parameters = Parameters;
                ci.guidEdi = Guid;
                return ci;
            }
        }
    }

    internal class DaliLamp
    {
        internal bool Exists, ColourTemperature, BallastFailure, LampFailure;
        internal byte PhysicalMin = 1, Min = 1, Max = 254, PowerOn = 254, Failure = 254, Level;
        internal int Groups;
        internal int Kelvin;
        internal byte[] SceneLevel = Enumerable.Repeat((byte)255, 16).ToArray();
        internal int[] SceneKelvin = Enumerable.Repeat(0xFFFF, 16).ToArray();
    }

    internal class SimDevice
    {
        internal int Address;
        internal string Description = "";
        internal bool BootMode, Iracc, Meter;
        internal Dictionary<int, byte> Memory = new Dictionary<int, byte>();
        internal Dictionary<int, byte[]> Properties = new Dictionary<int, byte[]>();     // key obj << 8 | pid
        internal float[,] Phases = new float[3, 3];                                      // [phase, V/I/P]
        internal string Version = "";
        internal int RequestGroup = -1, ResponseGroup = -1;
        internal DaliLamp[] Lamps;
    }

    internal class FalconBus
    {
        private static readonly object CreateLock = new object();
        private static FalconBus instance;

        internal readonly List<BusInterface> Interfaces = new List<BusInterface>();
        internal readonly List<SimDevice> Devices = new List<SimDevice>();
        private readonly List<WeakReference> groupListeners = new List<WeakReference>();
        private readonly List<ConnectionlessImpl> monitors = new List<ConnectionlessImpl>();
        private readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        private readonly object logLock = new object();
        private readonly string logPath;
        private Timer bootTimer;

        internal static FalconBus Instance
        {
            get
            {
                lock (CreateLock)
                {
                    if (instance == null)
                        instance = new FalconBus(Path.GetDirectoryName(typeof(FalconBus).Assembly.Location));
                    return instance;
                }
            }
        }

        private FalconBus(string folder)
        {
            logPath = Path.Combine(folder, "FalconBus.log");
            string file = Path.Combine(folder, "FalconBus.txt");
            if (!File.Exists(file))
                throw new COMException("No KNX interface configured: " + file + " is missing");
            Load(File.ReadAllLines(file));
            Thread t = new Thread(() =>
            {
                foreach (Action a in queue.GetConsumingEnumerable())
                {
                    try
                    {
                        a();
                    }
                    catch (Exception e)
                    {
                        Log(null, "event handler failed: " + e.Message);
                    }
                }
            });
            t.IsBackground = true;
            t.Name = "Falcon bus";
            t.Start();
            bootTimer = new Timer(s => Post(AnnounceBootMode), null, 1000, 1000);
        }

        #region FalconBus.txt
        private void Load(string[] lines)
        {
            SimDevice dev = null;
            foreach (string raw in lines)
            {
                string line = raw.Trim();
                if (line == "" || line.StartsWith("#"))
                    continue;
                string[] t = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                switch (t[0].ToLowerInvariant())
                {
                    case "interface":
                        BusInterface bi = new BusInterface();
                        bi.Name = t[1];
                        bi.Guid = new Guid(t[2]);
                        bi.Parameters = t[3];
                        bi.OwnAddress = BusAddress.ParseIndividual(t[4]);
                        if (t.Length > 5)
                            bi.MaxApdu = int.Parse(t[5]);
                        Interfaces.Add(bi);
                        break;
                    case "device":
                        dev = new SimDevice();
                        dev.Address = BusAddress.ParseIndividual(t[1]);
                        dev.BootMode = t.Contains("boot");
                        dev.Iracc = t.Contains("iracc");
                        dev.Meter = t.Contains("meter");
                        dev.Description = string.Join(" ", t.Skip(2));
                        Devices.Add(dev);
                        break;
                    case "dali":
                        dev = new SimDevice();
                        dev.Address = BusAddress.ParseIndividual(t[1]);
                        dev.RequestGroup = BusAddress.ParseGroup(t[2]);
                        dev.ResponseGroup = BusAddress.ParseGroup(t[3]);
                        dev.Description = "DALI gateway";
                        dev.Lamps = Enumerable.Range(0, 64).Select(i => new DaliLamp()).ToArray();
                        Devices.Add(dev);
                        break;
                    case "mem":
                        int at = int.Parse(t[1], NumberStyles.HexNumber);
                        byte[] b = BusAddress.ParseHex(t.Skip(2));
                        for (int i = 0; i < b.Length; i++)
                            dev.Memory[at + i] = b[i];
                        break;
                    case "serial":
                        dev.Properties[11] = BusAddress.ParseHex(t.Skip(1));
                        break;
                    case "phase":
                        int p = int.Parse(t[1]) - 1;
                        for (int i = 0; i < 3; i++)
                            dev.Phases[p, i] = float.Parse(t[2 + i], CultureInfo.InvariantCulture);
                        break;
                    case "version":
                        dev.Version = line.Substring(line.IndexOf(' ') + 1).Trim();
                        break;
                    case "lamp":
                        DaliLamp l = dev.Lamps[int.Parse(t[1])];
                        l.Exists = true;
                        l.ColourTemperature = t.Contains("ct");
                        l.BallastFailure = t.Contains("ballastfail");
                        l.LampFailure = t.Contains("lampfail");
                        foreach (string kv in t.Where(x => x.Contains("=")))
                        {
                            string[] v = kv.Substring(kv.IndexOf('=') + 1).Split(',');
                            if (kv.StartsWith("levels="))
                            {
                                l.PhysicalMin = byte.Parse(v[0]);
                                l.Min = byte.Parse(v[1]);
                                l.Max = byte.Parse(v[2]);
                                l.PowerOn = byte.Parse(v[3]);
                                l.Failure = byte.Parse(v[4]);
                            }
                            else if (kv.StartsWith("groups="))
                            {
                                foreach (string g in v)
                                    l.Groups |= 1 << int.Parse(g);
                            }
                        }
                        break;
                    default:
                        throw new FormatException("FalconBus.txt: unknown line: " + line);
                }
            }
        }
        #endregion

        #region log, dispatch
        internal void Log(BusInterface bi, string text)
        {
            lock (logLock)
            {
                File.AppendAllText(logPath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [" + (bi == null ? "-" : bi.Name) + "] " + text + Environment.NewLine);
            }
        }

        internal void Post(Action a)
        {
            queue.Add(a);
        }
        #endregion

        internal BusInterface FindInterface(Guid guid, object parameters)
        {
            foreach (BusInterface bi in Interfaces)
            {
                if (bi.Guid == guid && (parameters == null || Convert.ToString(parameters) == bi.Parameters))
                    return bi;
            }
            return null;
        }

        internal BusInterface FindInterface(string ediGuid, string parameters)
        {
            BusInterface bi = FindInterface(new Guid(ediGuid.Trim().Trim('{', '}')), parameters);
            if (bi == null)
                throw new COMException("Unknown KNX interface " + ediGuid + " " + parameters);
            return bi;
        }

        internal SimDevice Device(BusInterface bi, int address)
        {
            SimDevice d = Devices.FirstOrDefault(x => x.Address == address);
            if (d == null)
            {
                Log(bi, "no answer from " + BusAddress.Individual(address));
                throw new COMException("Device " + BusAddress.Individual(address) + " does not answer");
            }
            return d;
        }

        // a telegram on the bus: logged and seen by every bus monitor
        internal void Send(BusMessage m)
        {
            Log(m.Interface, m.ToString());
            lock (monitors)
            {
                monitors.RemoveAll(x => x.IsReleased);
                foreach (ConnectionlessImpl c in monitors)
                {
                    ConnectionlessImpl target = c;
                    Post(() => target.Raise(m));
                }
            }
        }

        #region memory, properties, reset
        internal byte[] ReadMemory(BusInterface bi, int address, int start, int count)
        {
            Send(new BusMessage { Interface = bi, Kind = BusMessageKind.MemoryRead, Source = bi.OwnAddress, Destination = address, MemoryAddress = start, Data = new[] { (byte)count } });
            SimDevice d = Device(bi, address);
            byte[] data = new byte[count];
            lock (d)
            {
                if (d.Meter && start >= 0xFFF0 && start <= 0xFFF2 && count == 12)
                {
                    // V, I, P of phase start-0xFFF0 as big-endian floats
                    for (int i = 0; i < 3; i++)
                    {
                        byte[] f = BitConverter.GetBytes(d.Phases[start - 0xFFF0, i]);
                        Array.Reverse(f);
                        Array.Copy(f, 0, data, i * 4, 4);
                    }
                }
                else
                {
                    for (int i = 0; i < count; i++)
                    {
                        byte v;
                        data[i] = d.Memory.TryGetValue(start + i, out v) ? v : (byte)0;
                    }
                }
            }
            Send(new BusMessage { Interface = bi, Kind = BusMessageKind.MemoryResponse, Source = address, Destination = bi.OwnAddress, MemoryAddress = start, Data = data });
            return data;
        }

        internal void WriteMemory(BusInterface bi, int address, int start, byte[] data)
        {
            Send(new BusMessage { Interface = bi, Kind = BusMessageKind.MemoryWrite, Source = bi.OwnAddress, Destination = address, MemoryAddress = start, Data = data });
            SimDevice d = Device(bi, address);
            lock (d)
            {
                if (d.Meter && start >= 0xFFF0 && start <= 0xFFF4 && data.Length == 9)
                {
                    Calibrate(bi, d, start - 0xFFF0, data);
                }
                else
                {
                    for (int i = 0; i < data.Length; i++)
                        d.Memory[start + i] = data[i];
                }
            }
            if (d.Iracc)
                Post(() => SendVersion(bi, d));
        }

        // [phase 1..3, adjusted value (float BE), measured value (float BE)]: the phase's value is scaled by adjusted/measured
        // register 0 voltage, 1 current, 2 power, 3 small power, 4 high power (both power)
        private void Calibrate(BusInterface bi, SimDevice d, int register, byte[] data)
        {
            int phase = data[0] - 1;
            byte[] a = data.Skip(1).Take(4).Reverse().ToArray();
            byte[] m = data.Skip(5).Take(4).Reverse().ToArray();
            float adjusted = BitConverter.ToSingle(a, 0), measured = BitConverter.ToSingle(m, 0);
            int value = Math.Min(register, 2);
            if (phase < 0 || phase > 2 || measured == 0)
            {
                Log(bi, "calibration ignored by " + BusAddress.Individual(d.Address));
                return;
            }
            d.Phases[phase, value] = d.Phases[phase, value] * adjusted / measured;
            Log(bi, BusAddress.Individual(d.Address) + " calibrated phase " + (phase + 1) + " " + "VIP"[value] + " by " + adjusted + "/" + measured
                + " -> " + d.Phases[phase, value].ToString(CultureInfo.InvariantCulture));
        }

        internal byte[] ReadProperty(BusInterface bi, int address, int obj, int pid, int count, int start)
        {
            Send(new BusMessage { Interface = bi, Kind = BusMessageKind.PropertyRead, Source = bi.OwnAddress, Destination = address, Data = new[] { (byte)obj, (byte)pid, (byte)count, (byte)start } });
            SimDevice d = Device(bi, address);
            byte[] data;
            lock (d)
            {
                if (!d.Properties.TryGetValue(obj << 8 | pid, out data))
                    throw new COMException("Property " + obj + "/" + pid + " not present in " + BusAddress.Individual(address));
                data = (byte[])data.Clone();
            }
            Send(new BusMessage { Interface = bi, Kind = BusMessageKind.PropertyResponse, Source = address, Destination = bi.OwnAddress, Data = data });
            return data;
        }

        internal void WriteProperty(BusInterface bi, int address, int obj, int pid, byte[] data)
        {
            Send(new BusMessage { Interface = bi, Kind = BusMessageKind.PropertyWrite, Source = bi.OwnAddress, Destination = address, Data = data });
            SimDevice d = Device(bi, address);
            lock (d)
            {
                d.Properties[obj << 8 | pid] = data;
            }
        }

        internal void Reset(BusInterface bi, int address)
        {
            Send(new BusMessage { Interface = bi, Kind = BusMessageKind.Reset, Source = bi.OwnAddress, Destination = address });
            SimDevice d = Device(bi, address);
            if (d.BootMode)
            {
                d.BootMode = false;
                Log(bi, BusAddress.Individual(address) + " left boot mode");
            }
        }
        #endregion

        #region telegrams the devices send by themselves
        // every second: each device in boot mode sends "Upgrade Mode!" while a bus monitor listens
        private void AnnounceBootMode()
        {
            lock (monitors)
            {
                monitors.RemoveAll(x => x.IsReleased);
                if (monitors.Count == 0)
                    return;
            }
            foreach (SimDevice d in Devices.Where(x => x.BootMode).ToList())
                Send(new BusMessage { Interface = Interfaces[0], Kind = BusMessageKind.Data, Source = d.Address, Destination = 0, Data = Encoding.ASCII.GetBytes("Upgrade Mode!") });
        }

        // an IRACC answers a write with its version (up to 14 bytes a telegram), then F8 F8
        private void SendVersion(BusInterface bi, SimDevice d)
        {
            byte[] v = Encoding.ASCII.GetBytes(d.Version);
            for (int i = 0; i < v.Length; i += 14)
                Send(new BusMessage { Interface = bi, Kind = BusMessageKind.Data, Source = d.Address, Destination = bi.OwnAddress, Data = v.Skip(i).Take(14).ToArray() });
            Send(new BusMessage { Interface = bi, Kind = BusMessageKind.Data, Source = d.Address, Destination = bi.OwnAddress, Data = new byte[] { 0xF8, 0xF8 } });
        }
        #endregion

        #region group telegrams
        internal void AddMonitor(ConnectionlessImpl c)
        {
            lock (monitors)
            {
                if (!monitors.Contains(c))
                    monitors.Add(c);
            }
        }

        internal void AddGroupListener(ConfirmedGroupDataClass g)
        {
            lock (groupListeners)
            {
                groupListeners.RemoveAll(x => !x.IsAlive);
                if (!groupListeners.Any(x => x.Target == g))
                    groupListeners.Add(new WeakReference(g));
            }
        }

        internal void SendGroup(BusInterface bi, object sender, int source, int ga, Priority prio, int routing, byte[] data)
        {
            BusMessage m = new BusMessage { Interface = bi, Kind = BusMessageKind.GroupWrite, Source = source, Destination = ga, IsGroup = true, Priority = prio, RoutingCount = routing, Data = data };
            Send(m);
            List<ConfirmedGroupDataClass> listeners;
            lock (groupListeners)
            {
                listeners = groupListeners.Select(x => x.Target as ConfirmedGroupDataClass).Where(x => x != null && x != sender).ToList();
            }
            foreach (ConfirmedGroupDataClass g in listeners)
                Post(() => g.Indicate(m));
            foreach (SimDevice d in Devices.Where(x => x.Lamps != null && x.RequestGroup == ga && x != sender))
            {
                SimDevice gw = d;
                Post(() => DaliRequest(bi, gw, data));
            }
        }

        // the DALI gateway: a 14-byte request "0 cmd 255 255 type sel p6..p13" (type 1 address, 2 group, 3 broadcast);
        // the answer on its response group address is the request with [1] = cmd + 1 (see DALI.cs)
        private void DaliRequest(BusInterface bi, SimDevice gw, byte[] r)
        {
            if (r.Length < 14)
                return;
            byte[] a = (byte[])r.Clone();
            a[1] = (byte)(r[1] + 1);
            DaliLamp[] lamps = gw.Lamps;
            IEnumerable<DaliLamp> sel = r[4] == 1 ? (r[5] < 64 ? new[] { lamps[r[5]] } : new DaliLamp[0])
                : r[4] == 2 ? lamps.Where(l => (l.Groups >> r[5] & 1) != 0) : lamps;
            sel = sel.Where(l => l.Exists).ToList();
            bool answer = true;
            lock (gw)
            {
                switch (r[1])
                {
                    case 13: foreach (DaliLamp l in sel) l.Level = r[7]; answer = false; break;
                    case 47: foreach (DaliLamp l in sel) l.Kelvin = r[7] << 8 | r[8]; answer = false; break;
                    case 35: foreach (DaliLamp l in sel) l.Min = r[6]; break;
                    case 37: foreach (DaliLamp l in sel) l.Max = r[6]; break;
                    case 31: foreach (DaliLamp l in sel) l.PowerOn = r[6]; break;
                    case 33: foreach (DaliLamp l in sel) l.Failure = r[6]; break;
                    case 50:
                    case 52:
                        if (r[5] < 64 && r[6] < 64)
                        {
                            DaliLamp l1 = lamps[r[5]];
                            lamps[r[5]] = lamps[r[6]];
                            lamps[r[6]] = l1;
                        }
                        break;
                    case 60:
                        if (r[5] >= 64)
                            return;
                        DaliLamp info = lamps[r[5]];
                        a[6] = (byte)((info.Exists ? 1 : 0) | (info.BallastFailure ? 2 : 0) | (info.LampFailure ? 4 : 0) | (info.ColourTemperature ? 8 : 0));
                        a[7] = info.PhysicalMin;
                        a[8] = info.Min;
                        a[9] = info.Max;
                        a[10] = info.PowerOn;
                        a[11] = info.Failure;
                        a[12] = (byte)(info.Groups & 0xFF);
                        a[13] = (byte)(info.Groups >> 8);
                        break;
                    case 70: foreach (DaliLamp l in sel) l.Groups = r[6] | r[7] << 8; break;
                    case 72: foreach (DaliLamp l in sel) l.SceneLevel[r[6] & 15] = r[7]; break;
                    case 74: foreach (DaliLamp l in sel) l.SceneKelvin[r[6] & 15] = r[7] == 255 && r[8] == 255 ? 0xFFFF : r[7] << 8 | r[8]; break;
                    default: answer = false; break;
                }
            }
            if (answer)
                SendGroup(bi, gw, gw.Address, gw.ResponseGroup, Priority.PriorityLow, 6, a);
        }
        #endregion
    }

    // the connection object (IConnection, IConnection3, IConnectionCustom, IConnectionCustom3)
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    internal class ConnectionState : ComObjectImpl, IConnection, IConnection3, IConnectionCustom, IConnectionCustom3
    {
        private static readonly DeviceOpenError OpenFailed = (DeviceOpenError)1;
        internal BusInterface Interface;
        internal ConnectionMode ModeValue;
        internal int Target = -1;
        private int maxApduToUse = 15;

        public ConnectionMode Mode
        {
            set { ModeValue = value; }
        }

        public string TargetAddress
        {
            set { Target = BusAddress.ParseIndividual(value); }
        }

        public int MaxAPDULengthToUse
        {
            get { return maxApduToUse; }
            set { maxApduToUse = Math.Min(value, MaxAPDULengthSupported); }
        }

        public int MaxAPDULengthSupported
        {
            get { return Interface == null ? 15 : Interface.MaxApdu; }
        }

        public DeviceOpenError Open2(Guid ediGuid, object parameters)
        {
            Interface = FalconBus.Instance.FindInterface(ediGuid, parameters);
            if (Interface == null)
                return OpenFailed;
            FalconBus.Instance.Log(Interface, "connection opened, mode " + ModeValue + (Target >= 0 ? ", target " + BusAddress.Individual(Target) : ""));
            return DeviceOpenError.NoError;
        }

        public DeviceOpenError Open2(string ediGuid, object parameters)
        {
            Guid g;
            if (!Guid.TryParse(ediGuid.Trim().Trim('{', '}'), out g))
                return OpenFailed;
            return Open2(g, parameters);
        }

        // the connection behind what the program passes as IConnection
        internal static ConnectionState Of(object connection)
        {
            if (connection == null)
                return null;
            if (Marshal.IsComObject(connection))
            {
                IntPtr p = Marshal.GetIUnknownForObject(connection);
                try
                {
                    connection = Marshal.GetObjectForIUnknown(p);
                }
                finally
                {
                    Marshal.Release(p);
                }
            }
            ConnectionState s = connection as ConnectionState;
            if (s == null)
                throw new InvalidCastException("Not a Falcon connection");
            return s;
        }

        internal static ConnectionState Opened(ConnectionState s)
        {
            if (s == null || s.Interface == null)
                throw new COMException("The connection is not open");
            return s;
        }

        internal int TargetDevice
        {
            get
            {
                if (Target < 0)
                    throw new COMException("No target address set on the connection");
                return Target;
            }
        }
    }

    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    internal class MemoryAccessImpl : ComObjectImpl, IMemoryAccess
    {
        private ConnectionState connection;

        public IConnection Connection
        {
            set { connection = ConnectionState.Of(value); }
        }

        public object Read(int count, int address)
        {
            ConnectionState c = ConnectionState.Opened(connection);
            return FalconBus.Instance.ReadMemory(c.Interface, c.TargetDevice, address, count);
        }

        public void Write(int address, string data, bool verify)
        {
            ConnectionState c = ConnectionState.Opened(connection);
            FalconBus.Instance.WriteMemory(c.Interface, c.TargetDevice, address, BusAddress.ParseDecimal(data));
        }
    }

    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    internal class PropertyAccessImpl : ComObjectImpl, IPropertyAccess
    {
        private ConnectionState connection;

        public IConnection Connection
        {
            set { connection = ConnectionState.Of(value); }
        }

        /// <summary>
        /// The count and start arguments are ignored here and the whole stored value is returned,
        /// unlike a KNX property read, which returns count elements beginning at the start index.
        /// </summary>
        public object Read(int objectIndex, int propertyId, EibPropertyDataType type, int count, int start)
        {
            ConnectionState c = ConnectionState.Opened(connection);
            return FalconBus.Instance.ReadProperty(c.Interface, c.TargetDevice, objectIndex, propertyId, count, start);
        }

        /// <summary>
        /// The count and start arguments are ignored here and the parsed data replaces the whole
        /// stored value, unlike a KNX property write, which writes count elements beginning at the
        /// start index.
        /// </summary>
        public void Write(int objectIndex, int propertyId, EibPropertyDataType type, int count, int start, string data, bool verify)
        {
            ConnectionState c = ConnectionState.Opened(connection);
            FalconBus.Instance.WriteProperty(c.Interface, c.TargetDevice, objectIndex, propertyId, BusAddress.ParseDecimal(data));
        }
    }

    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    internal class DeviceImpl : ComObjectImpl, IDevice
    {
        private ConnectionState connection;

        public IConnection Connection
        {
            set { connection = ConnectionState.Of(value); }
        }

        public void Reset()
        {
            ConnectionState c = ConnectionState.Opened(connection);
            FalconBus.Instance.Reset(c.Interface, c.TargetDevice);
        }
    }

    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    internal class ConnectionlessImpl : ComObjectImpl, IConnectionless
    {
        public event NewMessageHandler NewMessage;
        public event NewMessageHandler ICustomMessageEventVariant_Event_NewMessage;
        public event FalconMessageHandler ICustomMessageEvent_Event_NewMessage;

        public IConnection Connection
        {
            set
            {
                ConnectionState.Opened(ConnectionState.Of(value));
                FalconBus.Instance.AddMonitor(this);
            }
        }

        internal void Raise(BusMessage m)
        {
            FalconMessage fm = new FalconMessage();
            fm.Message = m;
            NewMessageHandler h = NewMessage;
            if (h != null)
                h(fm);
            h = ICustomMessageEventVariant_Event_NewMessage;
            if (h != null)
                h(fm);
            FalconMessageHandler f = ICustomMessageEvent_Event_NewMessage;
            if (f != null)
                f(fm);
        }
    }
}
