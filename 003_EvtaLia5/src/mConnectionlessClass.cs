/*
 * Connects to a KNX bus through the Falcon library and handles its traffic in connectionless mode.
 * Run picks the named interface and opens a KNX/IP-to-TP1 connection. It then attaches a
 * connectionless listener, a confirmed group data object and a memory access object to that
 * connection and wires their events to the handlers here. Incoming telegrams reach
 * ConnectionlessClasstemp_NewMessage, which queues each one on PublicVariable. Depending on
 * isCheckUpgrad or isReadIRACCVersion, it then collects devices in upgrade mode or gathers version
 * bytes from the device at PhysicalAddress. ReadMemory and WriteMemory work only after a
 * successful Run, and stopReceive releases the COM objects again.
 */
using EIBA.Interop.Falcon;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Collections.Generic;
//the namespace, which is my application name
namespace EvtaLia._5
{
    [Serializable]
    public class myConnectionlessClass
    {
        //declare objects
        public IMemoryAccess _ptrMemoryAccess;
        public IConnection ptrConnection;
        public ConfirmedGroupDataClass _ptrConfirmedGroupData;
        public IGroupDataTransfer _ptrGroupDataTransfer;
        /// <summary>
        /// Listener for raw telegrams, created in Run and released and nulled by stopReceive.
        /// </summary>
        ConnectionlessClass ConnectionlessClasstemp;
        
        FalconDemoHelper objFalconDemoHelper=new FalconDemoHelper();
        /// <summary>
        /// When true, the message handler records the source of each telegram whose payload reads
        /// "Upgrade Mode!"; it is checked before isReadIRACCVersion.
        /// </summary>
        public bool isCheckUpgrad = false;
        /// <summary>
        /// When true, payloads from PhysicalAddress are collected into PublicVariable.IRACCVersion;
        /// the handler clears it once the terminating telegram arrives.
        /// </summary>
        public bool isReadIRACCVersion = false;
        /// <summary>
        /// Target address given to Run, kept in the same dotted string form the message handler
        /// builds, so the two can be compared as plain strings.
        /// </summary>
        private string PhysicalAddress = "";

        protected virtual void OnGroupDataIndicationRead(System.Int32 GroupAddress, System.Int32 RoutingCnt, Priority Prio, Object Data)
        {
            try
            {
                String strTmp;

                strTmp = "GroupDataIndicationRead: GroupAddress = 0x";
                // Hex formatting has no padding, so group address 0x0A01 appears as "A01" after
                // the "0x" prefix.
                strTmp = strTmp + GroupAddress.ToString("X");
                strTmp = strTmp + ", RoutingCnt = ";
                strTmp = strTmp + RoutingCnt.ToString();
                strTmp = strTmp + ", Priority = ";
                strTmp = strTmp + objFalconDemoHelper.GetBusPriorityText(Prio);

            }
            catch (Exception)
            {
            }
        }

        protected virtual void OnGroupDataIndicationResponse(System.Int32 GroupAddress, System.Int32 RoutingCnt,
                    Priority Prio, Object Data)
        {
            // Any exception, including a failed cast of Data, is caught here so it does not
            // propagate back into the Falcon event source.
            try
            {
                String strTmpa, strTmp;

                strTmpa = "GroupDataIndicationResponse: GroupAddress = 0x";
                strTmpa = strTmpa + GroupAddress.ToString("X");
                strTmpa = strTmpa + ", RoutingCnt = ";
                strTmpa = strTmpa + RoutingCnt.ToString();
                strTmpa = strTmpa + ", Priority = ";
                strTmpa = strTmpa + objFalconDemoHelper.GetBusPriorityText(Prio);
                strTmpa = strTmpa + ", Data = ";

                // Data arrives as an object and must be an array; otherwise the cast throws and
                // the catch drops the indication.
                Array aryData = (Array)Data;
                for (int i = 0; i < aryData.GetLength(0); i++)
                {
                    int intData = Convert.ToInt32(aryData.GetValue(i));
                    strTmp = "0x";
                    // Each element is written as unpadded hex with a trailing space; data {0x0A,
                    // 0xFF} gives "0xA 0xFF ".
                    strTmp = strTmp + intData.ToString("X");
                    strTmpa = strTmpa + strTmp;
                    strTmpa = strTmpa + " ";
                }
            }
            catch (Exception)
            {
            }

        }

        protected virtual void OnGroupDataIndicationWrite(System.Int32 GroupAddress, System.Int32 RoutingCnt,
                    Priority Prio, Object Data)
        {
            try
            {
            }
            catch (Exception)
            {
            }
        }

        protected virtual void OnGroupDataConfirmationWrite(System.Int32 GroupAddress, System.Int32 RoutingCnt,

                   Priority Prio, System.Boolean bError, Object Data)
        {
            try
            {

            }
            catch (Exception)
            {
            }
        }

        protected virtual void OnGroupDataConfirmationRead(System.Int32 GroupAddress, System.Int32 RoutingCnt,

                   Priority Prio, System.Boolean bError, Object Data)
        {
            try
            {
                String strTmp;

                strTmp = "GroupDataConfirmationRead: GroupAddress = 0x";
                strTmp = strTmp + GroupAddress.ToString("X");
                strTmp = strTmp + ", RoutingCnt = ";
                strTmp = strTmp + RoutingCnt.ToString();
                strTmp = strTmp + ", Priority = ";
                strTmp = strTmp + objFalconDemoHelper.GetBusPriorityText(Prio);
                strTmp = strTmp + ", Error = ";
                strTmp = strTmp + bError.ToString();

            }
            catch (Exception)
            {
            }
        }

        protected virtual void OnGroupDataConfirmationResponse(System.Int32 GroupAddress, System.Int32 RoutingCnt,
                    Priority Prio, System.Boolean bError, Object Data)
        {
            try
            {
                String strTmp;

                strTmp = "GroupDataConfirmationResponse: GroupAddress = 0x";
                strTmp = strTmp + GroupAddress.ToString("X");
                strTmp = strTmp + ", RoutingCnt = ";
                strTmp = strTmp + RoutingCnt.ToString();
                strTmp = strTmp + ", Priority = ";
                strTmp = strTmp + objFalconDemoHelper.GetBusPriorityText(Prio);
                strTmp = strTmp + ", Data = ";

                Array aryData = (Array)Data;
                for (int i = 0; i < aryData.GetLength(0); i++)
                {
                    // Unlike the response indication, elements here are written in decimal through
                    // ToString, so 0xFF appears as "255".
                    strTmp = strTmp + aryData.GetValue(i).ToString();
                    strTmp = strTmp + " ";
                }

            }
            catch (Exception)
            {
            }

        }


        protected virtual void OnStatus(InternalMessageType MsgType, System.Int32 Data)
        {
            String strTemp;
            strTemp = "Status: ";

            try
            {
                // A message type outside these four cases appends nothing, giving "Status: , Data
                // = ...".
                switch (MsgType)
                {
                    case InternalMessageType.BcuResetReceived:
                        strTemp += "BcuResetReceived";
                        break;
                    case InternalMessageType.ReinitializeBcu:
                        strTemp += "ReinitializeBcu";
                        break;
                    case InternalMessageType.LifeTimeInfo:
                        strTemp += "LifeTimeInfo";
                        break;
                    case InternalMessageType.QueueOverflow:
                        strTemp += "QueueOverflow";
                        break;
                }
                strTemp += ", Data = ";
                // Data is written in hex without a prefix, so 255 becomes "FF".
                strTemp += Data.ToString("X");

            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Creates the connection COM object through the licensed class creator as a local server
        /// under the node name "Demo". Any failure is logged and yields null, which the caller has
        /// to handle.
        /// </summary>
        private IConnection CreateConnection()
        {
            IConnection ptrConnection = null;
            try
            {
                string strNodeName = "Demo";
                ClassCreatorClass ptrClassCreator = new ClassCreatorClass();
                ptrConnection = (IConnection)ptrClassCreator.CreateInstanceLic("Falcon.ConnectionObject", tagCLSCTX.CLSCTX_LOCAL_SERVER, "", strNodeName);
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.ToString());
                return null;
            }
            return ptrConnection;
        }

        //open the interface named by KnxFalconCommunicate.strInterface: bus monitor, group data and, with an address, memory access to that device
        public bool Run(string address = "")
        {
            try
            {
                // Starts from the default connection and overrides it with any entry whose name
                // equals the configured interface; if several match, the last one wins.
                IConnectionManager conMgr = new ConnectionManagerClass();
                var con = conMgr.GetDefaultConnection();
                for (int i = 0; i < conMgr.Count; i++)
                    if (KnxCommunication.KnxFalconCommunicate.strInterface == conMgr.Item(i).Name.ToString())
                        con = conMgr.Item(i);
                // If CreateConnection returned null, the cast yields null and the next line
                // throws, which the catch turns into a false result.
                IConnectionCustom3 conCus = (IConnectionCustom3)CreateConnection();
                conCus.Mode = ConnectionMode.KnxNetIp_to_TP1;
                // An empty address leaves TargetAddress unset, so only group and monitor traffic
                // is set up for no particular device.
                if (address != "")
                    conCus.TargetAddress = address;
                // The chosen connection's EDI guid and parameters open the link; on error Run
                // returns false before any listener or access object is created.
                if (conCus.Open2(con.guidEdi, con.Parameters) != DeviceOpenError.NoError)
                    return false;
                ptrConnection = (IConnection)conCus;
                PhysicalAddress = address;
                // The listener, the group data object and the memory access object all share the
                // single opened connection, so each needs Open2 to have succeeded first.
                ConnectionlessClasstemp = new ConnectionlessClass();
                ConnectionlessClasstemp.Connection = ptrConnection;
                ConnectionlessClasstemp.NewMessage += ConnectionlessClasstemp_NewMessage;
                ConnectionlessClasstemp.ICustomMessageEventVariant_Event_NewMessage += ConnectionlessClasstemp_ICustomMessageEventVariant_Event_NewMessage;
                ConnectionlessClasstemp.ICustomMessageEvent_Event_NewMessage += ConnectionlessClasstemp_ICustomMessageEvent_Event_NewMessage;
                _ptrConfirmedGroupData = new ConfirmedGroupDataClass();
                _ptrConfirmedGroupData.Connection = ptrConnection;
                _ptrConfirmedGroupData.GroupDataIndicationRead += OnGroupDataIndicationRead;
                _ptrConfirmedGroupData.GroupDataIndicationResponse += OnGroupDataIndicationResponse;
                _ptrConfirmedGroupData.GroupDataIndicationWrite += OnGroupDataIndicationWrite;
                _ptrConfirmedGroupData.GroupDataConfirmationRead += OnGroupDataConfirmationRead;
                _ptrConfirmedGroupData.GroupDataConfirmationResponse += OnGroupDataConfirmationResponse;
                _ptrConfirmedGroupData.GroupDataConfirmationWrite += OnGroupDataConfirmationWrite;
                _ptrConfirmedGroupData.Status += OnStatus;
                // _ptrGroupDataTransfer refers to the same object as _ptrConfirmedGroupData
                // through its group data interface.
                _ptrGroupDataTransfer = _ptrConfirmedGroupData;
                _ptrMemoryAccess = new MemoryAccessClass();
                _ptrMemoryAccess.Connection = ptrConnection;
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.ToString());
                return false;
            }
            return true;
        }
  
        //event
        private void ConnectionlessClasstemp_NewMessage(object var)
        {
            try
            {
                object myObj = var;

                // Every telegram is queued on PublicVariable.myBusTelegramClass before any
                // filtering, whatever the flags are set to.
                IBusTelegram ptrBusTelegram = new BusTelegramClass();
                ptrBusTelegram.InitFromMessage(myObj);
                PublicVariable.myBusTelegramClass.Enqueue(ptrBusTelegram);

                object objSA = ptrBusTelegram.SourceAddress;
                int intSA = System.Convert.ToInt32(objSA);

                // Splits the 16-bit source into 4-bit, 4-bit and 8-bit fields; 0x1203 gives (0x12
                // & 0xf0) >> 4 = 1, 0x12 & 0x0f = 2 and 0x03 = 3, so "1.2.3".
                string strsaSA = (((intSA & 0xff00) >> 8 & 0xf0) >> 4).ToString() + "." + ((intSA & 0xff00) >> 8 & 0x0f) + "." + (intSA & 0xff);
                string strData = ptrBusTelegram.Data;
                // The telegram's Data is a hex string and is turned into bytes for the checks
                // below.
                byte[] arayTmp = GlobalClass.HexToByte(strData);
                if (isCheckUpgrad)
                {
                    string strTmp = PublicFunction.Byte2String(arayTmp);
                    if (strTmp == "Upgrade Mode!")
                    {
                        // The Contains check keeps each device address in the list only once, even
                        // when it repeats the message.
                        if (!PublicVariable.OnBootModeDeviceList.Contains(strsaSA))
                            PublicVariable.OnBootModeDeviceList.Add(strsaSA);
                    }
                }
                else if (isReadIRACCVersion)
                {
                    if (strsaSA == PhysicalAddress)
                    {
                        // A payload starting with 0xf8 0xf8 ends the version transfer; a payload
                        // shorter than two bytes throws here and is only logged.
                        if (arayTmp[0] == 0xf8 && arayTmp[1] == 0xf8)
                        {
                            isReadIRACCVersion = false;
                            PublicVariable.isReadIRACCVersionSucccess = true;

                            // The end marker makes the handler stop receiving, which releases the
                            // connection from inside its own event.
                            this.stopReceive();
                        }
                        else
                        {
                            // Any other payload from the target device is appended in arrival
                            // order, building up the version bytes.
                            PublicVariable.IRACCVersion.AddRange(arayTmp);
                        }
                    }

                }

            }
            catch (Exception e)
            {
                Debug.WriteLine(e.ToString());
            }
        }

        private void ConnectionlessClasstemp_ICustomMessageEventVariant_Event_NewMessage(object var)
        {
            try
            {
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e.ToString());
            }

        }

        private void ConnectionlessClasstemp_ICustomMessageEvent_Event_NewMessage(FalconMessage newVal)
        {
            try
            {

            }
            catch (Exception e)
            {
                Debug.WriteLine(e.ToString());
            }
        }

        //read with the memory address
        public byte[] ReadMemory(int intCount, int intAddress)
        {
            byte[] arayData = null;
            try
            {
                // Reads intCount bytes starting at intAddress on the device set as TargetAddress
                // in Run; a result that is not a byte array fails the cast and yields null.
                object objData = _ptrMemoryAccess.Read(intCount, intAddress);
                arayData = (byte[])objData;
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.ToString());
                arayData = null;
            }

            // Null means the read failed, so callers must check for it before using the bytes.
            return arayData;
        }
        //write with the memory address
        public bool WriteMemory(int intAddress, byte[] arayTmp)
        {
            bool blnSuccess = true;

            try
            {
                string strTmp = "";
                // Bytes become a space-separated decimal string, so {1, 255} is sent as "1 255"; a
                // null array throws and makes the write report false.
                for (int i = 0; i < arayTmp.Length; i++)
                {
                    strTmp = strTmp + arayTmp[i].ToString() + " ";
                }
                strTmp = strTmp.Trim();
                _ptrMemoryAccess.Write(intAddress, strTmp, false);
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.ToString());
                blnSuccess = false;
            }

            return blnSuccess;
        }

        //stop the receiving
        public void stopReceive()
        {
            // Releases the connection first, then memory access, then the listener. Each field is
            // nulled afterwards, so a second call finds nothing to release.
            try
            {
                if (ptrConnection != null)
                {
                    Marshal.ReleaseComObject(ptrConnection);
                    ptrConnection = null;
                }

                if (_ptrMemoryAccess != null)
                {
                    Marshal.ReleaseComObject(_ptrMemoryAccess);
                    _ptrMemoryAccess = null;
                }

                if (ConnectionlessClasstemp != null)
                {
                    Marshal.ReleaseComObject(ConnectionlessClasstemp);
                    ConnectionlessClasstemp = null;
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.ToString());
            }

        }

    }//end of the class

} //end of the namespace
