/*
 * Sniffs IPv4 traffic on a raw socket and hands each packet on as an AppSession, alongside
 * WaitSession, which holds the ids, command and parameter bytes of an expected reply.
 * CreateAndBindSocket must run before Run: it opens the raw socket, binds it to a local address,
 * joins a fixed multicast group and switches on receive-all mode. Run posts one asynchronous
 * receive into a new AppSession. CallReceive ends that receive and reposts Run while KeepRunning
 * is true. It then calls Receive, which parses the IP header, moves the payload and source
 * endpoint into the session and raises OnPacketArrival. Close shuts the socket down.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.ComponentModel;
using CommonUserControl;
namespace DeviceCommon
{
    /// <summary>
    /// 特征值
    /// </summary>
    public class WaitSession : IDisposable
    {
        /// <summary>
        /// Unmanaged handle, set only by the IntPtr constructor and closed with CloseHandle during
        /// disposal if it is not zero.
        /// </summary>
        private IntPtr handle;
 
        [DllImport("Kernel32", CharSet = CharSet.Auto)]
 
        private extern static Boolean CloseHandle(IntPtr handle);
 
        /// <summary>
        /// Disposed only on the explicit Dispose path, never from the finalizer.
        /// </summary>
        private Component component = new Component();
 
        private bool disposed = false;
 
        public WaitSession()
        {
 
        }
 
        public WaitSession(IntPtr handle)
        {
            this.handle = handle;
        }
 
        ~WaitSession()
        {
            // Passes false so the finalizer releases only the native handle and leaves managed
            // objects to the garbage collector.
            Dispose(false);
        }
 
        public void Dispose()
        {
            Dispose(true);
            // After a full dispose the finalizer has nothing left to release, so it is suppressed.
            GC.SuppressFinalize(this);
        }
 
        protected virtual void Dispose(bool disposing)
        {
            // The disposed flag turns repeated calls into no-ops, and zeroing the handle keeps
            // CloseHandle from running twice on it.
            if (!this.disposed)
            {
                if (disposing)
                {
                    component.Dispose();
                }
 
                if (handle != IntPtr.Zero) CloseHandle(handle);
                handle = IntPtr.Zero;
                disposed = true;
            }
        }
        private byte _waitNetid = 0x00;
        public byte waitNetid
        {
            get
            {
                return _waitNetid;
            }
            set
            {
                _waitNetid = value;
            }
        }
        private byte _waitDevid = 0x00;
        public byte waitDevid
        {
            get
            {
                return _waitDevid;
            }
            set
            {
                _waitDevid = value;
            }
        }
        private int _waitCommand = 0x0000;
        public int waitCommand
        {
            get
            {
                return _waitCommand;
            }
            set
            {
                _waitCommand = value;
            }
        }
 
        /// <summary>
        /// Defaults to true, so a new session expects a response unless a caller clears it.
        /// </summary>
        private bool _watiforResponse = true;
        public bool watiforResponse
        {
            get
            {
                return _watiforResponse;
            }
            set
            {
                _watiforResponse = value;
            }
        }
        public String MessageID { get; set; }
        public String gw_id { get; set; }
        public String gw_idTmp { get; set; }
        public String gw_mac { get; set; }
        public String gw_macTmp { get; set; }
        public String strContext { get; set; }
        public AppSession myAppSession { get; set; }
 
        public byte bytParam1 { get; set; }
        public byte bytParam2 { get; set; }
        public byte bytParam3 { get; set; }
        public byte bytParam4 { get; set; }
        public byte bytParam5 { get; set; }
 
        public bool isCheckF5orF8 { get; set; }
 
        public bool IsCheckParam1 { get; set; }
 
        public bool IsCheckParam2 { get; set; }
 
        public bool IsCheckParam3 { get; set; }
 
        public bool IsCheckParam4 { get; set; }
 
        public bool IsCheckParam5 { get; set; }
    }
 
    /// <summary>
    /// UDP 什么地方都要用，但是又协议无关，给放置这儿
    /// </summary>
    public class AppSession : IDisposable
    {
        private IntPtr handle;
        [DllImport("Kernel32", CharSet = CharSet.Auto)]
        private extern static Boolean CloseHandle(IntPtr handle);
        private Component component = new Component();
        private bool disposed = false;
 
        /// <summary>
        /// Public field that IPAddress and Port read; both cast it to IPEndPoint.
        /// </summary>
        public EndPoint UdpEndPoint = null;
 
        public AppSession() { }
 
        public AppSession(IntPtr handle)
        {
            this.handle = handle;
        }
 
        #region 实现IDisposable 接口
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
 
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    component.Dispose();
                }
 
                if (handle != IntPtr.Zero) CloseHandle(handle);
                handle = IntPtr.Zero;
                disposed = true;
            }
        }
        #endregion
 
        //析构函数
        ~AppSession()
        {
            Dispose(false);
        }
 
        /// <summary>
        /// Shallow copy: the clone shares WorkSocket, UdpEndPoint, the BytesData array and the
        /// handle value with the original.
        /// </summary>
        public AppSession Clone()
        {
            return (AppSession)this.MemberwiseClone();
        }
 
        /// <summary>
        /// 异步接收
        /// </summary>
        public Socket WorkSocket { get; set; }
 
        public DateTime ReceivedTime { get; set; }
 
        public byte[] BytesData { get; set; }
 
 
        public string strContext { get; set; }
 
        public int ReceiveLength { get; set; }
 
        public string IPAddress
        {
            get
            {
                string r = "0.0.0.0";
                if (UdpEndPoint != null)
                {
                    r = ((IPEndPoint)UdpEndPoint).Address.ToString();
                }
                return r;
            }
        }
 
        /// <summary>
        /// Gives 0 while no endpoint has been set.
        /// </summary>
        public int Port
        {
            get
            {
                int r = 0;
                if (UdpEndPoint != null)
                {
                    r = ((IPEndPoint)UdpEndPoint).Port;
                }
                return r;
            }
        }
    }
 
    /// <summary>
    /// 支持抓包的Udp操作
    /// </summary>
    public class RowSocket
    {
        /// <summary>
        /// Control code handed to Socket.IOControl in SetSocketOption to put the raw socket into
        /// receive-all mode.
        /// </summary>
        const Int32 SIO_RCVALL = -1744830463;
 
        public event PacketArrivedEventHandler OnPacketArrival;
 
        /// <summary>
        /// Checked in CallReceive after every completed or failed receive; clearing it stops the
        /// chain of reposted receives.
        /// </summary>
        public bool KeepRunning = true;
 
        Socket socket = null;
 
        /// <summary>
        /// Set when SetSocketOption fails; exposed read-only through ErrorOccurred.
        /// </summary>
        private bool error_occurred;
 
        public RowSocket()
        {
            error_occurred = false;
            KeepRunning = true;
        }
 
        /// <summary>
        /// 创建一个socket套接字，并绑定到本机某个IP地址和端口
        /// </summary>
        /// <param name="ip">要绑定的IP地址</param>
        public bool CreateAndBindSocket(String ip)
        {
            // Any exception while creating, binding or joining the group returns false, but a
            // failed SetSocketOption only sets error_occurred and still returns true.
            try
            {
                //创建一个IP协议，原始的套接字
                socket = new Socket(AddressFamily.InterNetwork, SocketType.Raw, ProtocolType.IP);
                //将此套接字绑定到本机的某一地址上
                socket.Bind(new IPEndPoint(IPAddress.Parse(ip), 0));
                //将套接字设置为IP
                socket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership,
                    new MulticastOption(IPAddress.Parse("239.0.168.188")));
 
                if (!SetSocketOption())
                    error_occurred = true;
            }
            catch (Exception exc)
            {
                Debug.WriteLine(exc.ToString());
                return false;
            }
            return true;
        }
 
        bool SetSocketOption()
        {
            bool ret = true;
            try
            {
                //在RAW Sockets上接受所有IP包 (Socket library 才有支持)
                socket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AcceptConnection, 1);
                // A 32-bit little-endian value of 1 as the IOControl input; the four output bytes
                // are checked afterwards.
                byte[] byTrue = new byte[4] { 1, 0, 0, 0 };
                byte[] byOut = new byte[4];
 
                //设置SIO_RCVALL控制代码，以便套接字接收所有的数据包
                int ret_code = socket.IOControl(SIO_RCVALL, byTrue, byOut);
 
                // Replaces the IOControl return value with the sum of the output bytes, so all
                // four zero gives 0 and success, while any non-zero byte gives false.
                ret_code = byOut[0] + byOut[1] + byOut[2] + byOut[3];
                if (ret_code != 0)
                    ret = false;
            }
            catch (System.Net.Sockets.SocketException)
            {
                ret = false;
            }
            return ret;
        }
 
        public bool ErrorOccurred
        {
            get { return error_occurred; }
        }
        /// <summary>
        /// Overlays the first 20 bytes of an IPv4 header on the pinned receive buffer. Multi-byte
        /// fields are read in host order without conversion.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public struct IPHeader
        {
            [FieldOffset(0)]
            public byte ip_verlen;      // 4位首部长度+4位IP版本号
            [FieldOffset(1)]
            public byte ip_tos;         // 8位服务类型TOS
            [FieldOffset(2)]
            public UInt16 ip_totallength;   // 16位总长度（字节）
            [FieldOffset(4)]
            public UInt16 ip_id;        // 16位标识
            [FieldOffset(6)]
            public UInt16 ip_offset;    // 3位标志位
            [FieldOffset(8)]
            public byte ip_ttl;         // 8位生存时间 TTL
            [FieldOffset(9)]
            public byte ip_protocol;    // 8位协议(TCP, UDP 或其他)
            [FieldOffset(10)]
            public UInt16 ip_checksum;  // 16位IP首部校验和
            [FieldOffset(12)]
            public UInt32 ip_srcaddr;   // 32位源IP地址
            [FieldOffset(16)]
            public UInt32 ip_destaddr;  // 32位目的IP地址
        };
        public class PacketArrivedEventArgs
        {
            public UInt32 HeaderLength;
            public String Protocol;
            public String IPVersion;
            public String DestinationAddress;
            public String OriginationPort;
            public String DestinationPort;
            public UInt32 PacketLength;
            public UInt32 MessageLength;
            public byte[] ReceiveBuffer;
            public byte[] IPHeaderBuffer;
            public String OriginationAddress;
            public byte[] MessageBuffer;
        }
        public delegate void PacketArrivedEventHandler(object sender, PacketArrivedEventArgs e);
 
        /// <summary>
        /// Takes the received length rather than the buffer length, because the buffer is the full
        /// fixed-size receive array.
        /// </summary>
        unsafe void Receive(object sender, byte[] buf, int len)
        {
            byte ip_header_len;
            uint temp1;
            uint temp2;
 
            Int16 sourceport;
            Int16 destinationport;
            IPAddress ipaddress;
 
            PacketArrivedEventArgs e = new PacketArrivedEventArgs();
 
            // Drops input that cannot hold a 20-byte IPHeader, and lengths larger than the buffer.
            if (buf == null || len < Marshal.SizeOf(typeof(IPHeader)) || len > buf.Length)
                return;
 
            fixed (byte* fixed_buf = buf)
            {
                IPHeader* header = (IPHeader*)fixed_buf;
 
                // The low nibble counts 32-bit words, so ip_verlen 0x45 gives 5 << 2 = 20 header
                // bytes.
                e.HeaderLength = (uint)(header->ip_verlen & 0x0F) << 2;
 
                // Rejects a header shorter than the struct, or one that leaves no room for the 4
                // port bytes read after it. With len 22 and a 20-byte header, 24 > 22 returns.
                if (e.HeaderLength < (uint)Marshal.SizeOf(typeof(IPHeader)) || e.HeaderLength + 4 > (uint)len)
                    return;
 
                // Despite its name, this variable holds the protocol number used by the switch.
                ip_header_len = header->ip_protocol;
 
                switch (ip_header_len)
                {
                    case 1:
                        e.Protocol = "ICMP";
                        break;
                    case 2:
                        e.Protocol = "IGMP";
                        break;
                    case 6:
                        e.Protocol = "TCP";
                        break;
                    case 17:
                        e.Protocol = "UDP";
                        break;
                    default:
                        e.Protocol = "UNKNOWN";
                        break;
                }
 
                // The high nibble is the version, so 0x45 gives "4".
                temp1 = (uint)(header->ip_verlen & 0xF0) >> 4;
                e.IPVersion = temp1.ToString();
                // Raw address words go to IPAddress unchanged, so they keep the byte order they
                // have in the packet.
                temp1 = (uint)header->ip_srcaddr;
                temp2 = (uint)header->ip_destaddr;
                ipaddress = new IPAddress(temp1);
                e.OriginationAddress = ipaddress.ToString();
                ipaddress = new IPAddress(temp2);
                e.DestinationAddress = ipaddress.ToString();
 
                // The first four bytes after the IP header are taken as source and destination
                // ports whatever the protocol is.
                sourceport = *(Int16*)(fixed_buf + e.HeaderLength);
                destinationport = *(Int16*)(fixed_buf + e.HeaderLength + 2);
 
                e.OriginationPort = ((UInt16)IPAddress.NetworkToHostOrder(sourceport)).ToString();
                e.DestinationPort = ((UInt16)IPAddress.NetworkToHostOrder(destinationport)).ToString();
                e.PacketLength = (uint)(len);
                // Payload after the IP header, for example len 60 with a 20-byte header gives 40.
                e.MessageLength = (uint)len - e.HeaderLength;
 
                // The session's own receive array, not a copy, including any unused tail past len.
                e.ReceiveBuffer = buf;
 
                e.IPHeaderBuffer = new byte[e.HeaderLength];
                Array.Copy(buf, 0, e.IPHeaderBuffer, 0, (int)e.HeaderLength);
 
                e.MessageBuffer = new byte[e.MessageLength];
                Array.Copy(buf, (int)e.HeaderLength, e.MessageBuffer, 0, (int)e.MessageLength);
 
                // The sender must be the AppSession that CallReceive passes in.
                AppSession appsession = (AppSession)sender;
                if (e.Protocol == "UDP")
                {
                    // Drops the 8-byte UDP header, so a 40-byte message leaves 32 bytes in a fresh
                    // BytesData. Otherwise BytesData stays the whole receive buffer.
                    if (e.MessageBuffer.Length > 8)
                    {
                        appsession.BytesData = new byte[e.MessageBuffer.Length - 8];
                        Array.Copy(e.MessageBuffer, 8, appsession.BytesData, 0, e.MessageBuffer.Length - 8);
                    }
                }
                else if (e.Protocol == "TCP")
                {
                    // Drops a fixed 20 bytes for TCP. Other protocols, or payloads too short, keep
                    // the original buffer.
                    if (e.MessageBuffer.Length > 20)
                    {
                        appsession.BytesData = new byte[e.MessageBuffer.Length - 20];
                        Array.Copy(e.MessageBuffer, 20, appsession.BytesData, 0, e.MessageBuffer.Length - 20);
                    }
                }
 
                // The endpoint set in Run (Any:0) is only replaced when the source port is above
                // 0.
                if (Convert.ToInt32(e.OriginationPort) > 0)
                {
                    appsession.UdpEndPoint = new IPEndPoint(IPAddress.Parse(e.OriginationAddress), Convert.ToInt32(e.OriginationPort));
                }
            }
 
            // Packets rejected by the earlier returns never reach the event.
            if (OnPacketArrival != null)
                OnPacketArrival(sender, e);
        }
 
        /// <summary>
        /// Every call builds a new session and buffer, so a pending parse never shares its array
        /// with the next receive. A failed post is only logged, and that ends the loop.
        /// </summary>
        public void Run()
        {
            try
            {
                AppSession ses = new AppSession();
                ses.WorkSocket = socket;
                ses.UdpEndPoint = new IPEndPoint(IPAddress.Any, 0);
                ses.BytesData = new byte[CommonHelper.Len_Receive_Buf];
                socket.BeginReceive(ses.BytesData, 0, ses.BytesData.Length, SocketFlags.None, new AsyncCallback(CallReceive), ses);
            }
            catch (Exception exc)
            {
                Debug.WriteLine(exc.ToString());
            }
        }
 
        void CallReceive(IAsyncResult ar)
        {
            try
            {
 
                if (ar.AsyncState is AppSession)
                {
 
                    AppSession ses = (AppSession)ar.AsyncState;
                    ses.ReceivedTime = DateTime.Now;
                    // EndReceive gives the byte count that Receive uses as len.
                    ses.ReceiveLength = socket.EndReceive(ar);
 
                    // The next receive is posted before parsing, so capture continues while this
                    // packet is processed.
                    if (KeepRunning)
                        Run();
 
                    Receive(ses, ses.BytesData, ses.ReceiveLength);
                }
            }
            catch (Exception exc)
            {
                Debug.WriteLine(exc.ToString());
                // A failed receive is logged and reposted, so one bad completion does not stop
                // capture while KeepRunning is true.
                if (KeepRunning)
                    Run();
            }
        }
 
        public void Close()
        {
            try
            {
                // Any exception from Shutdown or Close is swallowed, and KeepRunning is left
                // unchanged.
                if (socket != null)
                {
                    socket.Shutdown(SocketShutdown.Both);
                    socket.Close();
                }
            }
            catch { }
        }
    }
}
