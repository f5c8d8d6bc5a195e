/*
 * Tests for DeviceCommon that run in the "Buspro" xUnit collection and share one BusproFixture,
 * which registers devices on a simulated bus and exposes the simulator behind each one. They cover
 * the device type catalogue and category lookups, which need no bus, then reads and writes over
 * the bus that are checked against the simulator's state or the bus telegram log. Two tests check
 * failure cases: a device that never answers, and a raw loopback UDP peer that sends malformed
 * replies. ReadMacFromPeer redirects HDLUDP.Port to its own socket, so it calls fx.UseBus again
 * when it finishes, as the constructor does before every test.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using BusproDevice;
using CommonUserControl;
using DeviceCommon;
using Xunit;

namespace Tests.Part002
{
    /// <summary>The jobs a caller does with part 002 (DeviceCommon), against the Buspro device stand-in</summary>
    [Collection("Buspro")]
    public class LibraryJobsTests
    {
        /// <summary>
        /// Shared fixture for the collection; it supplies the bus, adds devices by type and returns
        /// their simulators.
        /// </summary>
        readonly BusproFixture fx;

        public LibraryJobsTests(BusproFixture fx)
        {
            this.fx = fx;
            // xUnit builds a new instance for each test, so every test starts by calling UseBus,
            // even after ReadMacFromPeer has pointed HDLUDP.Port at its own socket.
            fx.UseBus();
        }

        [Fact]
        public void Catalogue_LoadsFromTheDatabase_AndAnswersLookupsByType()
        {
            // Fills CsConst.myDeviceTypeLists from the database; every lookup below reads that
            // list. Type 65000 is not in it, so GetDeviceModel gives an empty string instead of
            // throwing.
            DeviceTypeList.LoadDeviceTypeListFromDatabaseToPublicClass();
            Assert.Contains(CsConst.myDeviceTypeLists, t => t.DeviceType == 700);
            Assert.Equal("RENVETO-CURTAIN2", DeviceTypeList.GetDeviceModel(700));
            Assert.Equal("Curtain module", DeviceTypeList.GetDeviceDescribe(700));
            Assert.Equal(2, DeviceTypeList.GetMaxValueFromPublicModeGroup(700));
            Assert.True(DeviceTypeList.GetDeviceIsSurpportUpgrade(700));
            Assert.Equal("", DeviceTypeList.GetDeviceModel(65000));
        }

        [Fact]
        public void Classify_DeviceTypes_ByCategoryAndSortOrder()
        {
            // SetDeviceCatalog builds a device object from a type number alone: 700 gives a
            // curtain module and 308 a sensor.
            DeviceBasic curtain = DeviceBasic.SetDeviceCatalog(700), sensor = DeviceBasic.SetDeviceCatalog(308);
            Assert.Equal("Curtain module", curtain.DeviceCategory);
            Assert.Equal("Sensor", sensor.DeviceCategory);
            // CompareStrings turns a category name into a sort key; Sensor must sort after Curtain
            // module.
            Assert.True(DeviceBasic.CompareStrings(sensor.DeviceCategory) > DeviceBasic.CompareStrings(curtain.DeviceCategory));
            Assert.True(sensor.isOneChannelTemperatureSensor);
            Assert.True(DeviceBasic.CheckCompanyDeviceType(700));
        }

        [Fact]
        public void CatalogName_FollowsALanguageSwitch_AndKeepsItsImage()
        {
            DeviceCatalog catalog = new DeviceCatalog("Dimmer module");
            try
            {
                // LanguageID is static and shared by every test, so the finally block puts it back
                // to 0 even when an assert fails.
                ControlCommonCscont.LanguageID = 1;
                catalog.SwitchName();
                Assert.Equal("调光模块", catalog.CatalogName);
                // Same, not Equal: the catalog must still hold the CsConst.DimmerType instance
                // after its name is switched.
                Assert.Same(CsConst.DimmerType, catalog.Image);
            }
            finally
            {
                ControlCommonCscont.LanguageID = 0;
            }
        }

        [Fact]
        public void CreateDevice_ForATypeOutsideEveryList_IsABasicDevice()
        {
            // The exact type is checked, so any subclass fails the test; the type number is still
            // stored on the device.
            DeviceBasic device = DeviceBasic.SetDeviceCatalog(65000);
            Assert.Equal(typeof(DeviceBasic), device.GetType());
            Assert.Equal(65000, device.DeviceType);
        }

        [Fact]
        public void Identify_ReadsTypeFirmwareMacAndRemarkFromTheBus()
        {
            DeviceBasic device = fx.Add(700, new DeviceBasic());
            SimulatedDevice sim = fx.Sim(device);
            // The simulator stores these bytes under 0xEFFD and 0x000E; the firmware and remark
            // asserted below are the same strings, read back over the bus.
            sim.Preset(0xEFFD, Encoding.ASCII.GetBytes("V2.05 2026/01"));
            sim.Preset(0x000E, Encoding.ASCII.GetBytes("Hall"));
            // Clearing the type means the 700 asserted below can only come from ReCheckDeviceType
            // reading the bus.
            device.DeviceType = 0;

            Assert.True(device.ReCheckDeviceType());
            Assert.True(device.ReadDeviceFireWare());
            Assert.True(device.ReadDeviceMac());
            Assert.True(device.ReadDeviceHardWare());
            Assert.True(device.ReadDeviceRemarkAddSetReadPages(0, true));
            Assert.Equal(700, device.DeviceType);
            Assert.Equal("V2.05 2026/01", device.FirmwareVersion);
            // Fixed leading bytes, then DeviceID as two hex digits; for example, DeviceID 12 gives
            // "00.00.00.00.00.00.01.0C".
            Assert.Equal("00.00.00.00.00.00.01." + device.DeviceID.ToString("X2"), device.MAC);
            Assert.Equal("Hall", device.Remark);
        }

        [Fact]
        public void ChangeAddress_ByMac_AndByRandomCode()
        {
            DeviceBasic device = fx.Add(700, new DeviceBasic());
            SimulatedDevice sim = fx.Sim(device);
            // The MAC is read first because the next save addresses the device by that MAC.
            Assert.True(device.ReadDeviceMac());
            device.SubnetID = 2;
            Assert.True(device.SaveDeviceAddressWithMAC());
            Assert.Equal(2, sim.SubnetID);
            // A successful save also sets OldSubnetID to the new subnet.
            Assert.Equal(2, device.OldSubnetID);

            // The flag is set before the save and must be cleared by a successful save by random
            // code.
            device.isNeedSysDeviceAddress = true;
            device.SubnetID = 3;
            Assert.True(device.SaveDeviceAddressWithRondom());
            Assert.Equal(3, sim.SubnetID);
            Assert.False(device.isNeedSysDeviceAddress);
        }

        [Fact]
        public void DefaultConfiguration_IsReadWithoutTheBus()
        {
            GatewayStruct gateway = (GatewayStruct)fx.Add(228);
            List<string> log = new List<string>();
            // The callback may run on another thread, so each write to the list is locked. An
            // empty log afterwards shows that ReadDefaulConfig sent no telegram.
            fx.Bus.Log = s => { lock (log) log.Add(s); };
            try
            {
                gateway.ReadDefaulConfig();
            }
            finally
            {
                fx.Bus.Log = null;
            }
            Assert.Empty(log);
            Assert.Equal("192.168.10.250", gateway.IP);
            Assert.Equal(6000, gateway.Port);
            // The defaults asserted above are read while this flag stays false.
            Assert.False(gateway.isReadDefaultConfig);
        }

        [Fact]
        public void TestChannel_SwitchesTheChannelOnWithoutWaiting()
        {
            DeviceBasic device = fx.Add(1);
            LightDimmer light = new LightDimmer { LoopID = 2 };
            List<string> log = new List<string>();
            fx.Bus.Log = s => { lock (log) log.Add(s); };
            DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();
            // TestChannel returns without waiting for the bus, so the loop below polls for up to 2
            // s for the 0x0031 telegram before checking the state.
            light.TestChannel(device, cell);
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < 2000 && !log.Any(s => s.StartsWith("0x0031"))) System.Threading.Thread.Sleep(10);
            fx.Bus.Log = null;
            Assert.Equal(1, light.TestStatus);
            Assert.Equal(100, light.CurrentBrightness);
            Assert.NotNull(cell.Value);
            // The telegram must go to subnet 1 and the device's own ID, with 4 data bytes.
            Assert.Contains(log, s => s.StartsWith("0x0031 to 1." + device.DeviceID + ", 4 bytes"));
        }

        [Fact]
        public void DaliUpload_ReportsProgressUntilTheBallastsAreDone()
        {
            Dimmer dimmer = (Dimmer)fx.Add(1);
            List<int> progress = new List<int>();
            // Every progress value raised during the upload is recorded; 51 and 52 must both
            // appear, within 10 s in total.
            dimmer.DownloadOrUploadProcessEvent += p => progress.Add(p);
            Stopwatch sw = Stopwatch.StartNew();
            Assert.True(dimmer.UploadDALIInfoToBallast());
            Assert.True(sw.ElapsedMilliseconds < 10000);
            Assert.Contains(51, progress);
            Assert.Contains(52, progress);
        }

        [Fact]
        public void NetworkSettings_SaveAndReadBack()
        {
            GatewayStruct gateway = (GatewayStruct)fx.Add(228);
            Assert.True(gateway.ReadNetworkInfo());
            gateway.IP = "127.0.0.5";
            gateway.RouterIP = "127.0.0.1";
            gateway.SubnetMaskIP = "255.0.0.0";
            gateway.Port = 6001;
            gateway.IPMac = "48.44.4C.01.02.03";
            Assert.True(gateway.SaveNetworkInfo(0));

            // A fresh GatewayStruct opened on the same simulator, so the values asserted come from
            // the device, not from the first object's fields.
            GatewayStruct again = fx.Open(fx.Sim(gateway), new GatewayStruct());
            Assert.True(again.ReadNetworkInfo());
            Assert.Equal("127.0.0.5", again.IP);
            Assert.Equal("127.0.0.1", again.RouterIP);
            Assert.Equal("255.0.0.0", again.SubnetMaskIP);
            Assert.Equal(6001, again.Port);
            Assert.Equal("48.44.4C.01.02.03", again.IPMac);
        }

        [Fact]
        public void Clone_ThroughJson_KeepsTheClassAndSettings()
        {
            CurtainModule curtain = (CurtainModule)fx.Add(700);
            Assert.True(curtain.ReadDeviceConfig(0));
            curtain.Remark = "Bedroom";
            curtain.myCurtainChannel[0].ForwardRunTime = 42;
            // Clone goes through JSON; it must keep the subclass, give a new instance and keep
            // nested channel values such as ForwardRunTime.
            DeviceBasic clone = curtain.Clone();
            Assert.IsType<CurtainModule>(clone);
            Assert.NotSame(curtain, clone);
            Assert.Equal("Bedroom", clone.Remark);
            Assert.Equal(curtain.DeviceID, clone.DeviceID);
            Assert.Equal(42, ((CurtainModule)clone).myCurtainChannel[0].ForwardRunTime);
        }

        [Fact]
        public void BuildingTree_NamesZonesByTheirParents()
        {
            // A three-level tree in project.myBuildingList: a floor whose parent is Guid.Empty,
            // then a room under it and a room under that room.
            ProjectStruct project = new ProjectStruct { ProjectGuid = Guid.NewGuid() };
            BuildingStruct floor = Zone(project, "1F", RoomType.FLOOR, Guid.Empty);
            BuildingStruct room = Zone(project, "Kitchen", RoomType.ROOM, floor.BuildingGuid);
            BuildingStruct corner = Zone(project, "Pantry", RoomType.ROOM, room.BuildingGuid);
            // Names are joined with '-' from the top down: 1F, then Kitchen, then Pantry.
            Assert.Equal("1F-Kitchen-Pantry", BuildingStruct.GetZoneAllName(corner, project));
            // GetChildList on the floor returns the grandchild as well as the child, in list
            // order.
            Assert.Equal(new[] { room, corner }, BuildingStruct.GetChildList(floor, project));
            Assert.True(BuildingStruct.CheckChildZoneContainFunctionGuid(floor, corner.BuildingGuid, project));
            // Marks every ancestor of the corner as extended, up to the floor.
            BuildingStruct.SetAllParentZoneSelected(corner, project);
            Assert.True(floor.isExtended && room.isExtended);
        }

        static BuildingStruct Zone(ProjectStruct project, string name, RoomType kind, Guid parent)
        {
            // Each zone gets a new Guid and is added to the project's list, which is where the
            // BuildingStruct helpers look up parents and children.
            BuildingStruct zone = new BuildingStruct(project.ProjectGuid) { Room = name, roomType = kind, ParentGuid = parent, BuildingGuid = Guid.NewGuid() };
            project.myBuildingList.Add(zone);
            return zone;
        }

        [Fact]
        public void NoReply_TimesOutAfterTheResends()
        {
            // A device at ID 250 that was never added to the bus, so nothing answers it.
            DeviceBasic absent = fx.Open(new SimulatedDevice(1, 250, 700), new DeviceBasic());
            Stopwatch sw = Stopwatch.StartNew();
            Assert.False(absent.ReadDeviceMac());
            // ReadDeviceMac must wait through every resend; for example, a 500 ms timeout and 3
            // sends need at least 1450 ms, allowing 50 ms of slack.
            Assert.True(sw.ElapsedMilliseconds >= HDLUDP.TimeOut * HDLUDP.ReSendTimes - 50);
            Assert.Equal(HDLUDP.ReSendTimes, absent.SendCount);
        }

        [Fact]
        public void ReplyFromTheWrongDevice_OrCutShort_IsNotTaken()
        {
            // a peer answering every request itself: first from another device, then with a frame shorter than its length byte
            Assert.False(ReadMacFromPeer(request => HDLUDP.BuildFrame(new byte[8], 0xF004, request[17], request[18], false,
                request[23], (byte)(request[24] + 1), 700, 0)));
            Assert.False(ReadMacFromPeer(request =>
            {
                byte[] frame = HDLUDP.BuildFrame(new byte[8], 0xF004, request[17], request[18], false, request[23], request[24], 700, 0);
                return frame.Take(frame.Length - 3).ToArray();
            }));
            Assert.True(ReadMacFromPeer(request => HDLUDP.BuildFrame(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }, 0xF004, request[17], request[18], false,
                request[23], request[24], 700, 0)));
        }

        bool ReadMacFromPeer(Func<byte[], byte[]> answer)
        {
            // Port 0 lets the OS choose a free loopback port; HDLUDP.Port is then set to it, so
            // the device's requests reach this peer.
            using (UdpClient peer = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                HDLUDP.Port = ((IPEndPoint)peer.Client.LocalEndPoint).Port;
                // Answers every request until the peer is disposed; Receive then throws, and the
                // empty catch ends the task.
                Task replies = Task.Run(() =>
                {
                    try
                    {
                        while (true)
                        {
                            IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                            byte[] reply = answer(peer.Receive(ref from));
                            peer.Send(reply, reply.Length, from);
                        }
                    }
                    catch (Exception)
                    {
                    }
                });
                try
                {
                    // The result is whether ReadDeviceMac accepted the peer's reply.
                    return fx.Open(new SimulatedDevice(1, 240, 700), new DeviceBasic()).ReadDeviceMac();
                }
                finally
                {
                    // Runs on success and on failure, so HDLUDP goes back to the fixture's bus
                    // before the next test.
                    fx.UseBus();
                }
            }
        }
    }
}
