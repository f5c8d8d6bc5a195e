// Stand-in for the KNX Falcon library's COM interop assembly (EIBA.Interop.Falcon), which can't be had here.
// Only the types and members that 003_EvtaLia5 uses, with every spelling the code uses.
// Behind them is a simulated KNX bus in this process (FalconBus.cs), read from FalconBus.txt next to the program.
// The objects the program hands to Marshal.ReleaseComObject (connection, MemoryAccessClass, PropertyAccess,
// DeviceClass, ConnectionlessClass) are real runtime-callable wrappers around in-process objects (see FalconBus.cs),
// so that call works under Mono as it does with the real library.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EIBA.Interop.Falcon
{
    /// <summary>
    /// Declares the Falcon enums, structs, interfaces and classes that the program calls, and sends
    /// every member that has a body to the shared FalconBus.Instance. The connection manager lists
    /// that bus's interfaces. ConfirmedGroupDataClass registers itself as a group listener once its
    /// Connection is set, sends group writes through the bus and posts their confirmations.
    /// FalconClass reads and writes an interface's individual address, found by EDI GUID and
    /// parameters.
    /// </summary>
    public enum Priority
    {
        Normal = 1,
        PriorityLow = 3,
        prty_low = 3,
        Priority_Low = 3,
        priorityLow = 3
    }

    public enum DeviceOpenError
    {
        NoError = 0,
        eDevNoError = 0
    }

    // (ConnectionMode)4 = local management of the interface itself (FrmSetLocalAddress)
    public enum ConnectionMode
    {
        KnxNetIp_to_TP1 = 1,
        eModeDeviceConfig = 2
    }

    public enum tagCLSCTX
    {
        CLSCTX_LOCAL_SERVER = 4
    }

    public enum EibPropertyDataType
    {
        PDT_GENERIC_06 = 0x16
    }

    public enum InternalMessageType
    {
        BcuResetReceived = 0,
        ReinitializeBcu = 1,
        LifeTimeInfo = 2,
        QueueOverflow = 3
    }

    // one interface known to the connection manager
    public struct ConnectionInfo
    {
        public string Name;
        public object Parameters;
        public Guid guidEdi;
    }

    public struct LocalConfiguration
    {
        public int nIndividualAddress;
    }

    public interface IConnectionManager
    {
        int Count { get; }
        ConnectionInfo Item(int index);
        ConnectionInfo GetDefaultConnection();
    }

    public class ConnectionManagerClass : IConnectionManager
    {
        public int Count
        {
            get { return FalconBus.Instance.Interfaces.Count; }
        }

        public ConnectionInfo Item(int index)
        {
            return FalconBus.Instance.Interfaces[index].Info;
        }

        public ConnectionInfo GetDefaultConnection()
        {
            return FalconBus.Instance.Interfaces[0].Info;
        }
    }

    // the spelling FrmSequence uses
    public class ConnectionManager : ConnectionManagerClass
    {
    }

    public class ClassCreatorClass
    {
        // "Falcon.ConnectionObject" → a new connection (IConnection, IConnection3, IConnectionCustom, IConnectionCustom3)
        public object CreateInstanceLic(string progId, tagCLSCTX context, string server, string license)
        {
            if (progId != "Falcon.ConnectionObject")
                throw new COMException("Class not registered: " + progId, unchecked((int)0x80040154));
            return new ConnectionObject();
        }
    }

    // the spelling FrmSequence uses
    public class ClassCreator : ClassCreatorClass
    {
    }

    [ComImport, Guid("aa5ae28d-f890-4e8a-a64d-ab2cd770777a"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IConnection
    {
    }

    [ComImport, Guid("2d17f979-450c-451d-ac38-9eaa6a0203a9"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IConnection3
    {
        ConnectionMode Mode { set; }
        DeviceOpenError Open2(string ediGuid, [MarshalAs(UnmanagedType.IUnknown)] object parameters);
    }

    [ComImport, Guid("9379ac1e-5245-4287-964e-f49e2fa3e9aa"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IConnectionCustom
    {
        ConnectionMode Mode { set; }
        string TargetAddress { set; }
        DeviceOpenError Open2(Guid ediGuid, [MarshalAs(UnmanagedType.IUnknown)] object parameters);
    }

    [ComImport, Guid("b0d912e9-940f-4c30-a875-4f1ebec9ca44"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IConnectionCustom3
    {
        ConnectionMode Mode { set; }
        string TargetAddress { set; }
        DeviceOpenError Open2(Guid ediGuid, [MarshalAs(UnmanagedType.IUnknown)] object parameters);
        int MaxAPDULengthToUse { get; set; }
        int MaxAPDULengthSupported { get; }
    }

    [ComImport, Guid("36a29f03-8697-4fb9-9264-92941f454f66"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMemoryAccess
    {
        IConnection Connection { set; }
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Read(int count, int address);
        void Write(int address, string data, bool verify);
    }

    [ComImport, Guid("20edacc9-b577-44ab-a2aa-227b086322f1"), ClassInterface(ClassInterfaceType.None)]
    public class MemoryAccessClass : IMemoryAccess
    {
        public virtual extern IConnection Connection { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object Read(int count, int address);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Write(int address, string data, bool verify);
    }

    [ComImport, Guid("bd0198df-67c8-4fbe-a142-97d71963841f"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPropertyAccess
    {
        IConnection Connection { set; }
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Read(int objectIndex, int propertyId, EibPropertyDataType type, int count, int start);
        void Write(int objectIndex, int propertyId, EibPropertyDataType type, int count, int start, string data, bool verify);
    }

    [ComImport, Guid("664413f6-d4d8-4b07-b0a5-0483780fe1e5"), ClassInterface(ClassInterfaceType.None)]
    public class PropertyAccess : IPropertyAccess
    {
        public virtual extern IConnection Connection { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object Read(int objectIndex, int propertyId, EibPropertyDataType type, int count, int start);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Write(int objectIndex, int propertyId, EibPropertyDataType type, int count, int start, string data, bool verify);
    }

    [ComImport, Guid("017302bd-ce49-423a-a3be-6c90c1e14147"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IDevice
    {
        IConnection Connection { set; }
        void Reset();
    }

    [ComImport, Guid("0272f488-21da-49d7-809e-8d821c9018f6"), ClassInterface(ClassInterfaceType.None)]
    public class DeviceClass : IDevice
    {
        public virtual extern IConnection Connection { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Reset();
    }

    // a telegram seen on the bus, as ConnectionlessClass hands it to ICustomMessageEvent_Event_NewMessage
    public class FalconMessage
    {
        internal BusMessage Message;
    }

    public delegate void NewMessageHandler(object var);
    public delegate void FalconMessageHandler(FalconMessage newVal);

    [ComImport, Guid("5dbdbd31-13b5-47ca-9762-b90539874465"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IConnectionless
    {
        IConnection Connection { set; }
        event NewMessageHandler NewMessage;
        event NewMessageHandler ICustomMessageEventVariant_Event_NewMessage;
        event FalconMessageHandler ICustomMessageEvent_Event_NewMessage;
    }

    // bus monitor: every telegram on the bus of the connection's interface
    [ComImport, Guid("2f6ebd18-e2b3-4e7d-ac55-df5bf2316574"), ClassInterface(ClassInterfaceType.None)]
    public class ConnectionlessClass : IConnectionless
    {
        public virtual extern IConnection Connection { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event NewMessageHandler NewMessage;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event NewMessageHandler ICustomMessageEventVariant_Event_NewMessage;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event FalconMessageHandler ICustomMessageEvent_Event_NewMessage;
    }

    // the connection object made by ClassCreatorClass.CreateInstanceLic("Falcon.ConnectionObject", ...)
    [ComImport, Guid("90c5dcea-0151-4082-9551-79e4de610786")]
    internal class ConnectionObject
    {
    }

    public interface IBusTelegram
    {
        void InitFromMessage(object msg);
        object SourceAddress { get; }
        string Data { get; }
    }

    public class BusTelegramClass : IBusTelegram
    {
        private BusMessage message;

        public void InitFromMessage(object msg)
        {
            FalconMessage fm = msg as FalconMessage;
            message = fm != null ? fm.Message : (BusMessage)msg;
        }

        // 0xALDD
        public object SourceAddress
        {
            get { return message.Source; }
        }

        // the telegram's data bytes as hex text
        public string Data
        {
            get { return BitConverter.ToString(message.Data).Replace("-", ""); }
        }
    }

    public interface IGroupDataTransfer
    {
        void Write(string groupAddress, Priority prio, int routingCount, bool lessThan7Bits, string data);
    }

    public delegate void GroupDataIndicationHandler(int GroupAddress, int RoutingCnt, Priority Prio, object Data);
    public delegate void GroupDataConfirmationHandler(int GroupAddress, int RoutingCnt, Priority Prio, bool bError, object Data);
    public delegate void StatusHandler(InternalMessageType MsgType, int Data);

    // group telegrams: writes, and the indications of every group telegram on the bus of the connection's interface
    public class ConfirmedGroupDataClass : IGroupDataTransfer
    {
        internal ConnectionState State;

        public event GroupDataIndicationHandler GroupDataIndicationRead;
        public event GroupDataIndicationHandler GroupDataIndicationWrite;
        public event GroupDataIndicationHandler GroupDataIndicationResponse;
        public event GroupDataConfirmationHandler GroupDataConfirmationRead;
        public event GroupDataConfirmationHandler GroupDataConfirmationWrite;
        public event GroupDataConfirmationHandler GroupDataConfirmationResponse;
        public event StatusHandler Status;

        public IConnection Connection
        {
            set
            {
                State = ConnectionState.Of(value);
                FalconBus.Instance.AddGroupListener(this);
            }
        }

        // data: the bytes as decimal text "d d d"
        public void Write(string groupAddress, Priority prio, int routingCount, bool lessThan7Bits, string data)
        {
            ConnectionState state = ConnectionState.Opened(State);
            int ga = BusAddress.ParseGroup(groupAddress);
            byte[] bytes = BusAddress.ParseDecimal(data);
            FalconBus.Instance.SendGroup(state.Interface, this, state.Interface.OwnAddress, ga, prio, routingCount, bytes);
            GroupDataConfirmationHandler confirm = GroupDataConfirmationWrite;
            if (confirm != null)
                FalconBus.Instance.Post(() => confirm(ga, routingCount, prio, false, bytes));
        }

        internal void Indicate(BusMessage m)
        {
            if (State == null)
                return;
            GroupDataIndicationHandler h = m.Kind == BusMessageKind.GroupRead ? GroupDataIndicationRead
                : m.Kind == BusMessageKind.GroupResponse ? GroupDataIndicationResponse : GroupDataIndicationWrite;
            if (h != null)
                h(m.Destination, m.RoutingCount, m.Priority, m.Data);
        }
    }

    public interface ILocalGatewayManagement
    {
        LocalConfiguration GetLocalConfiguration(string ediGuid, string parameters);
        void SetLocalConfiguration(string ediGuid, string parameters, LocalConfiguration configuration);
    }

    // the interface's own configuration (its individual address)
    public class FalconClass : ILocalGatewayManagement
    {
        public LocalConfiguration GetLocalConfiguration(string ediGuid, string parameters)
        {
            BusInterface bi = FalconBus.Instance.FindInterface(ediGuid, parameters);
            LocalConfiguration cfg = new LocalConfiguration();
            cfg.nIndividualAddress = bi.OwnAddress;
            FalconBus.Instance.Log(bi, "local configuration read: individual address " + BusAddress.Individual(bi.OwnAddress));
            return cfg;
        }

        public void SetLocalConfiguration(string ediGuid, string parameters, LocalConfiguration configuration)
        {
            BusInterface bi = FalconBus.Instance.FindInterface(ediGuid, parameters);
            bi.OwnAddress = configuration.nIndividualAddress & 0xFFFF;
            FalconBus.Instance.Log(bi, "local configuration written: individual address " + BusAddress.Individual(bi.OwnAddress));
        }
    }
}
