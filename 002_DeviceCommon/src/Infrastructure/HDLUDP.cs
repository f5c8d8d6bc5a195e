/*
 * Every overload funnels into Send, which answers locally, sends once without waiting, or
 * registers a WaitSession and blocks on myWaiters as a monitor. It stays blocked until the receive
 * thread's Dispatch marks the waiter answered or the deadline passes, resending up to ReSendTimes.
 * GetClient creates the socket and its receive thread lazily and rebinds whenever LocalIP or
 * LocalPort has changed, since the settings are reread on every send.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DeviceCommon
{
    /// <summary>
    /// 总线 UDP 收发: 组帧(含CRC)、发送到设备IP或广播、等待回复(操作码+1)、重发与超时;
    /// 默认参数/离线设备在本地应答; 接收线程把地址修改、DALI 等回复放进 UDPReceive 队列。
    /// 帧格式: [0..3]本机IPv4 [4..15]"DeviceCommon" [16]长度=11+数据长度 [17..18]源子网/设备号
    /// [19..20]源设备类型 [21..22]操作码 [23..24]目标子网/设备号 [25..]数据 最后2字节 CRC16(PackCRCNew, [16]起)
    /// 大包: [16]=0xFF, [25..26]数据长度, 数据从[27]开始。
    /// </summary>
    public static class HDLUDP
    {
        #region 设置项(测试时可指向本机)
        /// <summary>设备/网关的 UDP 端口</summary>
        public static int Port = 6000;
        /// <summary>本机绑定端口(0 = 任意空闲端口)</summary>
        public static int LocalPort = 6000;
        /// <summary>本机绑定地址</summary>
        public static string LocalIP = "0.0.0.0";
        /// <summary>设备没有IP时发送的广播地址</summary>
        public static string BroadcastIP = "255.255.255.255";
        /// <summary>本软件在总线上的子网号、设备号、设备类型</summary>
        public static byte SourceSubnetID = 0xFE;
        public static byte SourceDeviceID = 0xFE;
        public static int SourceDeviceType = 0xFFFE;
        /// <summary>有线设备每次等待回复的时间(ms)</summary>
        public static int TimeOut = 1000;
        /// <summary>无线设备每次等待回复的时间(ms)</summary>
        public static int WirelessTimeOut = 3000;
        /// <summary>无回复时的发送次数</summary>
        public static int ReSendTimes = 3;
        /// <summary>本地应答的数据长度: 普通包最多243字节, 大包(DMX 512通道等)</summary>
        public static int LocalReplyLength = 243;
        public static int LocalBigReplyLength = 1024;
        #endregion

        private static readonly byte[] Marker = Encoding.ASCII.GetBytes("DeviceCommon");
        private static readonly object lockSocket = new object();
        /// <summary>
        /// Every pending request that expects a reply; Dispatch scans this list on each received
        /// frame.
        /// </summary>
        private static readonly List<WaitSession> myWaiters = new List<WaitSession>();
        private static UdpClient myClient;
        private static string boundAddress;

        #region 三种调用形式
        /// <summary>
        /// 没有IP: 用设备自己的IP(没有则广播)
        /// </summary>
        public static bool AddBufToSndList(ref byte[] buf, int command, byte subnetID, byte deviceID, bool isBig, bool isShowTimeOut,
            bool isReSend, bool isWireless, DeviceBasic myDevice)
        {
            // A null device gives a null IP and so a broadcast; offline-added devices are never
            // asked here and always get a local reply.
            return Send(ref buf, command, subnetID, deviceID, isBig, isShowTimeOut, isReSend, isWireless, false,
                myDevice == null ? null : myDevice.DeviceIP, myDevice, false, -1, -1, -1, -1);
        }

        /// <summary>
        /// isAskDeviceWhenOffLine: 读设备身份(类型、固件、硬件、MAC 等)时, 离线添加的设备也向总线询问
        /// </summary>
        public static bool AddBufToSndList(ref byte[] buf, int command, byte subnetID, byte deviceID, bool isBig, bool isShowTimeOut,
            bool isReSend, bool isWireless, bool isAskDeviceWhenOffLine, string DeviceIP, DeviceBasic myDevice)
        {
            // Only this overload forwards isAskDeviceWhenOffLine; isReadDefaultConfig still forces
            // a local reply.
            return Send(ref buf, command, subnetID, deviceID, isBig, isShowTimeOut, isReSend, isWireless, isAskDeviceWhenOffLine,
                DeviceIP, myDevice, false, -1, -1, -1, -1);
        }

        /// <summary>
        /// 发送并等待回复; isWriteCommand 时回复的数据[0..3]还须等于 Data..Data3(-1 不检查)
        /// </summary>
        /// <param name="buf">发送的数据, 成功后换成收到的整帧</param>
        /// <param name="isBig">大包</param>
        /// <param name="isShowTimeOut">超时时给出提示</param>
        /// <param name="isReSend">等待回复并在超时后重发; false 只发送一次</param>
        /// <param name="isWireless">无线设备, 等待更久</param>
        public static bool AddBufToSndList(ref byte[] buf, int command, byte subnetID, byte deviceID, bool isBig, bool isShowTimeOut,
            bool isReSend, bool isWireless, string DeviceIP, DeviceBasic myDevice, bool isWriteCommand = false,
            int Data = -1, int Data1 = -1, int Data2 = -1, int Data3 = -1)
        {
            // A Data value below zero disables the check of that reply byte, so the defaults
            // accept any data.
            return Send(ref buf, command, subnetID, deviceID, isBig, isShowTimeOut, isReSend, isWireless, false, DeviceIP, myDevice,
                isWriteCommand, Data, Data1, Data2, Data3);
        }
        #endregion

        private static bool Send(ref byte[] buf, int command, byte subnetID, byte deviceID, bool isBig, bool isShowTimeOut,
            bool isReSend, bool isWireless, bool isAskDeviceWhenOffLine, string DeviceIP, DeviceBasic myDevice, bool isWriteCommand, int Data, int Data1, int Data2, int Data3)
        {
            byte[] payload = buf ?? new byte[0];
            // Default-config devices, and offline-added ones unless asked explicitly, never touch
            // the socket; buf becomes a made-up reply.
            if (myDevice != null && (myDevice.isReadDefaultConfig ||
                (myDevice.DeviceAddType == CommonEnum.DeviceAddType.OffLineAdd && !isAskDeviceWhenOffLine)))
            {
                buf = LocalReply(payload, command, subnetID, deviceID, isBig, myDevice.DeviceType);
                return true;
            }

            WaitSession waiter = null;
            try
            {
                byte[] frame = BuildFrame(payload, command, subnetID, deviceID, isBig, SourceSubnetID, SourceDeviceID, SourceDeviceType, 0);
                IPEndPoint target = new IPEndPoint(GetTargetAddress(DeviceIP), Port);
                UdpClient client = GetClient();
                // Without resending, the frame is sent once, success only means nothing threw, and
                // buf keeps the request.
                if (!isReSend)
                {
                    client.Send(frame, frame.Length, target);
                    CountSend(myDevice);
                    return true;
                }

                // The reply code is the request code plus 1, masked to 16 bits, so 0xFFFF would
                // expect 0x0000.
                waiter = new WaitSession { waitCommand = (command + 1) & 0xFFFF, waitNetid = subnetID, waitDevid = deviceID };
                if (isWriteCommand)
                {
                    // Casting -1 to byte gives 255, but that value is ignored because its check
                    // flag is false.
                    waiter.IsCheckParam1 = Data >= 0; waiter.bytParam1 = (byte)Data;
                    waiter.IsCheckParam2 = Data1 >= 0; waiter.bytParam2 = (byte)Data1;
                    waiter.IsCheckParam3 = Data2 >= 0; waiter.bytParam3 = (byte)Data2;
                    waiter.IsCheckParam4 = Data3 >= 0; waiter.bytParam4 = (byte)Data3;
                }
                // The waiter is registered before the first send, so a reply that arrives at once
                // is still matched by Dispatch.
                lock (myWaiters) myWaiters.Add(waiter);
                // A ReSendTimes of zero or less still sends once; with the defaults, wired devices
                // get 3 × 1000 ms and wireless ones 3 × 3000 ms.
                int times = Math.Max(1, ReSendTimes);
                for (int i = 0; i < times; i++)
                {
                    client.Send(frame, frame.Length, target);
                    CountSend(myDevice);
                    // Each attempt gets a fresh deadline, so a late reply to an earlier copy still
                    // counts.
                    DateTime deadline = DateTime.Now.AddMilliseconds(isWireless ? WirelessTimeOut : TimeOut);
                    lock (myWaiters)
                    {
                        TimeSpan left;
                        // Monitor.Wait releases myWaiters for Dispatch; PulseAll wakes every
                        // sender, so each rechecks its own flag and waits only the time left.
                        while (waiter.watiforResponse && (left = deadline - DateTime.Now) > TimeSpan.Zero)
                            Monitor.Wait(myWaiters, left);
                    }
                    if (!waiter.watiforResponse)
                    {
                        // buf becomes the whole received frame, including header and CRC, not just
                        // its data bytes.
                        buf = waiter.myAppSession.BytesData;
                        if (myDevice != null) myDevice.ReceiveCount++;
                        return true;
                    }
                }
                // Timeouts are only traced; the caller sees false, and buf still holds the request
                // data.
                if (isShowTimeOut)
                    Trace.WriteLine(string.Format("HDLUDP: no reply to 0x{0:X4} from {1}-{2}", command, subnetID, deviceID));
            }
            catch (Exception ex)
            {
                // Socket, bind and address errors end up here and also return false.
                Trace.WriteLine("HDLUDP: " + ex.Message);
            }
            finally
            {
                if (waiter != null)
                {
                    // Removing the waiter in every outcome stops Dispatch from matching a reply to
                    // a request that has already returned.
                    lock (myWaiters) myWaiters.Remove(waiter);
                    waiter.Dispose();
                }
            }
            return false;
        }

        private static void CountSend(DeviceBasic myDevice)
        {
            if (myDevice == null) return;
            myDevice.SendCount++;
            myDevice.SendBufferTime = DateTime.Now;
        }

        /// <summary>
        /// 设备IP可用时发往设备IP, 否则广播
        /// </summary>
        private static IPAddress GetTargetAddress(string DeviceIP)
        {
            // A valid unicast IPv4 address is used as given; an empty, unparsable, IPv6,
            // any-address or broadcast value falls back to BroadcastIP.
            IPAddress ip;
            if (!string.IsNullOrEmpty(DeviceIP) && IPAddress.TryParse(DeviceIP, out ip) && ip.AddressFamily == AddressFamily.InterNetwork
                && !ip.Equals(IPAddress.Any) && !ip.Equals(IPAddress.Broadcast))
                return ip;
            return IPAddress.Parse(BroadcastIP);
        }

        #region 组帧与校验
        /// <summary>
        /// 组一帧; payloadLength>0 时数据补零到该长度(本地应答用)
        /// </summary>
        public static byte[] BuildFrame(byte[] payload, int command, byte subnetID, byte deviceID, bool isBig,
            byte srcSubnetID, byte srcDeviceID, int srcDeviceType, int payloadLength)
        {
            int n = Math.Max(payload.Length, payloadLength);
            // 243 is the largest small length: [16] then holds 11 + 243 = 254, and 255 marks a big
            // frame.
            if (n > 243) isBig = true;
            int start = isBig ? 27 : 25;
            // For example, 4 data bytes give a 31-byte frame with [16] = 15, and 300 bytes give a
            // big frame of 329 bytes.
            byte[] frame = new byte[start + n + 2];
            byte[] ip = GetLocalAddress().GetAddressBytes();
            Array.Copy(ip, 0, frame, 0, 4);
            Array.Copy(Marker, 0, frame, 4, Marker.Length);
            frame[16] = isBig ? (byte)0xFF : (byte)(11 + n);
            frame[17] = srcSubnetID;
            frame[18] = srcDeviceID;
            frame[19] = (byte)(srcDeviceType >> 8);
            frame[20] = (byte)srcDeviceType;
            frame[21] = (byte)(command >> 8);
            frame[22] = (byte)command;
            frame[23] = subnetID;
            frame[24] = deviceID;
            if (isBig)
            {
                frame[25] = (byte)(n >> 8);
                frame[26] = (byte)n;
            }
            Array.Copy(payload, 0, frame, start, payload.Length);
            // The CRC covers [16] up to the byte before the CRC: for a 31-byte frame that is 13
            // bytes, [16..28].
            ushort crc = Crc(frame, frame.Length - 18);
            frame[frame.Length - 2] = (byte)(crc >> 8);
            frame[frame.Length - 1] = (byte)crc;
            return frame;
        }

        /// <summary>
        /// CRC16 of count bytes from [16]
        /// </summary>
        private static ushort Crc(byte[] frame, int count)
        {
            byte[] part = new byte[count];
            Array.Copy(frame, 16, part, 0, count);
            return CommonFunction.PackCRCNew(part, count);
        }

        /// <summary>
        /// 长度与CRC正确的帧
        /// </summary>
        public static bool IsValidFrame(byte[] data, int length)
        {
            // At least 27 bytes are needed to read [25..26]; a 27-byte small frame with no data
            // still passes.
            if (data == null || length < 27 || length > data.Length) return false;
            // For example, [16] = 15 gives a total of 31, and a big frame with [25..26] = 1, 0
            // gives 29 + 256 = 285.
            int total = data[16] == 0xFF ? 29 + data[25] * 256 + data[26] : 16 + data[16];
            // A length byte below 11 cannot hold the header.
            if (data[16] < 11 || total > length) return false;
            // Bytes after the declared total are ignored; the CRC is checked at the end of the
            // declared frame, not at the end of the datagram.
            ushort crc = Crc(data, total - 18);
            return data[total - 2] == (byte)(crc >> 8) && data[total - 1] == (byte)crc;
        }

        private static IPAddress GetLocalAddress()
        {
            IPAddress ip;
            if (IPAddress.TryParse(LocalIP, out ip) && ip.AddressFamily == AddressFamily.InterNetwork && !ip.Equals(IPAddress.Any))
                return ip;
            if (IPAddress.TryParse(CommonHelper.myLocalIP, out ip) && ip.AddressFamily == AddressFamily.InterNetwork)
                return ip;
            return IPAddress.Any;
        }

        /// <summary>
        /// 默认参数/离线: 目标设备的回复在本地生成, 数据为请求数据加零, 不上网络
        /// </summary>
        private static byte[] LocalReply(byte[] payload, int command, byte subnetID, byte deviceID, bool isBig, int deviceType)
        {
            // The data is padded to at least 243 or 1024 bytes; 1024 exceeds 243, so a big local
            // reply is always framed as big.
            int n = isBig ? LocalBigReplyLength : LocalReplyLength;
            // Source and destination are swapped and the device's own type is the source type, so
            // the frame looks like that device's reply.
            return BuildFrame(payload, command + 1, SourceSubnetID, SourceDeviceID, isBig, subnetID, deviceID, deviceType, n);
        }
        #endregion

        #region 接收
        /// <summary>
        /// 按设置打开(或重开)本机 UDP 口并启动接收线程
        /// </summary>
        private static UdpClient GetClient()
        {
            lock (lockSocket)
            {
                string address = LocalIP + ":" + LocalPort;
                // The current socket is reused unless LocalIP or LocalPort changed since it was
                // bound.
                if (myClient != null && address == boundAddress) return myClient;
                Close();
                UdpClient client = new UdpClient(AddressFamily.InterNetwork);
                // ReuseAddress is set before Bind so it takes effect; EnableBroadcast allows sends
                // to the broadcast address.
                client.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                client.EnableBroadcast = true;
                // If Bind throws, myClient stays null, the exception reaches Send's catch, and the
                // next send tries again.
                client.Client.Bind(new IPEndPoint(IPAddress.Parse(LocalIP), LocalPort));
                myClient = client;
                boundAddress = address;
                // Each socket gets its own background thread tied to that instance, so a replaced
                // socket's thread ends alone.
                Thread t = new Thread(() => ReceiveLoop(client));
                t.IsBackground = true;
                t.Name = "HDLUDP receive";
                t.Start();
                return client;
            }
        }

        /// <summary>
        /// 关闭本机 UDP 口(设置改变后下一次发送会重新打开)
        /// </summary>
        public static void Close()
        {
            lock (lockSocket)
            {
                // Closing makes the receive thread blocked on this socket throw, which ends that
                // thread.
                if (myClient != null) myClient.Close();
                myClient = null;
                boundAddress = null;
            }
        }

        private static void ReceiveLoop(UdpClient client)
        {
            while (true)
            {
                byte[] data;
                IPEndPoint remote = new IPEndPoint(IPAddress.Any, 0);
                try
                {
                    data = client.Receive(ref remote);
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                catch (SocketException ex)
                {
                    // A socket that is no longer current ends its thread; errors on the current
                    // socket are traced and receiving goes on.
                    if (client != myClient) return;
                    Trace.WriteLine("HDLUDP receive: " + ex.Message);
                    continue;
                }
                // Datagrams with a bad length or CRC are dropped without notice.
                if (IsValidFrame(data, data.Length)) Dispatch(data, remote);
            }
        }

        private static void Dispatch(byte[] data, IPEndPoint remote)
        {
            int command = data[21] * 256 + data[22];
            AppSession session = new AppSession();
            session.BytesData = data;
            session.ReceiveLength = data.Length;
            session.ReceivedTime = DateTime.Now;
            session.UdpEndPoint = remote;
            lock (myWaiters)
            {
                foreach (WaitSession w in myWaiters)
                {
                    // Every matching waiter is released, so two senders waiting for the same reply
                    // both receive this frame.
                    if (w.watiforResponse && Matches(w, data, command))
                    {
                        w.myAppSession = session;
                        w.watiforResponse = false;
                    }
                }
                Monitor.PulseAll(myWaiters);
            }
            // These codes are queued for UDPReceive in addition to any waiter match, so a
            // requested reply can also appear in a queue.
            switch (command)
            {
                case 0xF006: UDPReceive.CMD_F006Queue.Add(session); break;
                case 0xFE04: UDPReceive.CMD_FE04Queue.Add(session); break;
                case 0xFE06: UDPReceive.CMD_FE06Queue.Add(session); break;
                case 0x1449: lock (UDPReceive.receiveQueueForDALI) UDPReceive.receiveQueueForDALI.Enqueue(session); break;
            }
        }

        /// <summary>
        /// 回复: 操作码+1, 来自目标设备(目标为255-255时任意设备), 需要时数据与 bytParam1..4 相同
        /// </summary>
        private static bool Matches(WaitSession w, byte[] data, int command)
        {
            if (command != w.waitCommand) return false;
            if (!(w.waitNetid == 0xFF && w.waitDevid == 0xFF) && (data[17] != w.waitNetid || data[18] != w.waitDevid)) return false;
            int start = data[16] == 0xFF ? 27 : 25;
            bool[] check = { w.IsCheckParam1, w.IsCheckParam2, w.IsCheckParam3, w.IsCheckParam4 };
            byte[] value = { w.bytParam1, w.bytParam2, w.bytParam3, w.bytParam4 };
            for (int i = 0; i < check.Length; i++)
            {
                // For example, with Data = 3 and the rest -1, the first data byte ([25], or [27]
                // if big) must be 3; an index reaching the CRC bytes is a mismatch.
                if (check[i] && (start + i >= data.Length - 2 || data[start + i] != value[i])) return false;
            }
            return true;
        }
        #endregion
    }
}
