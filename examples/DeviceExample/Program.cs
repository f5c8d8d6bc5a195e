// Example caller of part 002 (DeviceCommon): starts the Buspro device stand-in (stubs/BusproDevice) as a
// program on loopback, points HDLUDP at it and does a setup tool's jobs on one device:
// catalogue, device object, identity (firmware, MAC, remark), read configuration, change and save,
// read again; JSON clone; a floor/room tree.
// DeviceExample.exe [device type, default 700 = 2-channel curtain module; 1 = 4-channel dimmer, 40 = DALI dimmer, 65001 = relay]
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using CommonUserControl;
using DeviceCommon;

namespace DeviceExample
{
    /// <summary>
    /// Runs one scripted session against a BusproDevice process on loopback. Any step that gets no
    /// answer throws through Check, the catch turns every failure inside the try into exit code 1,
    /// and the finally always shuts the process down.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// This one address is used twice: in the argument that starts BusproDevice and in the IDs
        /// Open gives the device object, so both sides name the same device.
        /// </summary>
        const byte Subnet = 1, Device = 20;

        public static int Main(string[] args)
        {
            // A non-numeric argument makes int.Parse throw here, before the try. The program then
            // ends with an unhandled exception, not with exit code 1.
            int type = args.Length > 0 ? int.Parse(args[0]) : 700;
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            int port = FreeUdpPort();
            // For the default type this passes "1.20.700/…". The process is started before the
            // try, so the finally can always reach it.
            Process bus = StartBus(folder, port, Subnet + "." + Device + "." + type + "/53.03.00.00.00.00.01.14/V1.03 2026/01");
            try
            {
                // Every HDLUDP setting is made before the first device call below.
                HDLUDP.LocalIP = "127.0.0.1";
                HDLUDP.LocalPort = 0;
                HDLUDP.BroadcastIP = "127.0.0.1";
                HDLUDP.Port = port;
                HDLUDP.TimeOut = 500;

                // The language list and the device type catalogue are loaded before the catalogue
                // lookups on the next line and before Open picks a class for the type.
                ControlCommonCscont.LoadLanguageList(Path.Combine(folder, "Language.txt"));
                DeviceTypeList.LoadDeviceTypeListFromDatabaseToPublicClass();
                Console.WriteLine("Catalogue: {0} device types; type {1} = {2} ({3}), {4} channel(s)", CsConst.myDeviceTypeLists.Count, type,
                    DeviceTypeList.GetDeviceModel(type), DeviceTypeList.GetDeviceDescribe(type), DeviceTypeList.GetMaxValueFromPublicModeGroup(type));

                DeviceBasic device = Open(type);
                Console.WriteLine("Device object: {0}", device.GetType().Name);
                // Each Check throws on false, so one unanswered read skips all later steps and
                // goes to the catch.
                Check(device.ReCheckDeviceType(), "device type");
                Check(device.ReadDeviceFireWare(), "firmware");
                Check(device.ReadDeviceMac(), "MAC");
                Check(device.ReadDeviceRemarkAddSetReadPages(0, true), "remark");
                Console.WriteLine("On the bus: type {0}, firmware '{1}', MAC {2}, remark '{3}'", device.DeviceType, device.FirmwareVersion, device.MAC, device.Remark);

                Check(device.ReadDeviceConfig(0), "configuration");
                Print("Read", device);

                // The remark flag is set together with the new remark, ahead of SaveDeviceConfig.
                device.Remark = "Living room";
                device.isSaveRemark = true;
                // Which cast succeeds depends on the class SetDeviceCatalog chose for the type.
                // For a device object that is neither, only the remark is changed and saved.
                CurtainModule curtain = device as CurtainModule;
                if (curtain != null && curtain.myCurtainChannel.Count > 0)
                {
                    curtain.myCurtainChannel[0].Name = "Window left";
                    curtain.myCurtainChannel[0].ForwardRunTime = 35;
                }
                LightDeviceBasic light = device as LightDeviceBasic;
                if (light != null && light.myLightDimmerList.Count > 0) light.myLightDimmerList[0].Name = "Ceiling light";
                Check(device.SaveDeviceConfig(0), "save");
                Console.WriteLine("Saved remark '{0}'{1}", device.Remark, curtain != null ? ", channel 1 name and run time" : light != null ? ", channel 1 name" : "");

                // again is the same object as device, not a fresh one. Read back therefore prints
                // whatever the second pair of reads leaves in the fields that were changed above.
                DeviceBasic again = device;
                Check(again.ReadDeviceConfig(0), "configuration");
                Check(again.ReadDeviceRemarkAddSetReadPages(0, true), "remark");
                Print("Read back", again);

                DeviceBasic clone = again.Clone();
                Console.WriteLine("JSON clone: {0} {1}.{2}, remark '{3}'", clone.GetType().Name, clone.SubnetID, clone.DeviceID, clone.Remark);

                // The tree built here has Ground floor at the top (parent Guid.Empty), Living room
                // and Kitchen under it, and Pantry under Kitchen.
                ProjectStruct project = new ProjectStruct { ProjectGuid = Guid.NewGuid() };
                BuildingStruct floor = Zone(project, "Ground floor", RoomType.FLOOR, Guid.Empty);
                Zone(project, "Living room", RoomType.ROOM, floor.BuildingGuid);
                BuildingStruct kitchen = Zone(project, "Kitchen", RoomType.ROOM, floor.BuildingGuid);
                Zone(project, "Pantry", RoomType.ROOM, kitchen.BuildingGuid);
                // The device is placed in Kitchen. Kitchen is in myBuildingList, so the First
                // lookup below finds it.
                again.RoomGuid = kitchen.BuildingGuid;
                Console.WriteLine("Building tree, {0} zone(s) under '{1}':", BuildingStruct.GetChildList(floor, project).Count, floor.Room);
                foreach (BuildingStruct zone in project.myBuildingList)
                    Console.WriteLine("  {0}", BuildingStruct.GetZoneAllName(zone, project));
                Console.WriteLine("Device {0}.{1} is in '{2}'", again.SubnetID, again.DeviceID,
                    BuildingStruct.GetZoneAllName(project.myBuildingList.First(z => z.BuildingGuid == again.RoomGuid), project));
                return 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Failed: " + ex.Message);
                return 1;
            }
            finally
            {
                // This runs after success and failure alike. Kill covers a process still running
                // 3000 ms after its standard input was closed.
                bus.StandardInput.Close();
                if (!bus.WaitForExit(3000)) bus.Kill();
            }
        }

        /// <summary>
        /// Gives the object from SetDeviceCatalog the fixed bus address, with the Old IDs set to
        /// the same values, and marks it as found by online search.
        /// </summary>
        static DeviceBasic Open(int type)
        {
            DeviceBasic device = DeviceBasic.SetDeviceCatalog(type);
            device.SubnetID = device.OldSubnetID = Subnet;
            device.DeviceID = device.OldDeviceID = Device;
            device.DeviceAddType = CommonEnum.DeviceAddType.OnlineSearch;
            return device;
        }

        /// <summary>
        /// Every zone gets a new Guid. Passing Guid.Empty as parent makes a top-level zone. The
        /// zone is added to the project because the tree lookups search myBuildingList.
        /// </summary>
        static BuildingStruct Zone(ProjectStruct project, string name, RoomType kind, Guid parent)
        {
            BuildingStruct zone = new BuildingStruct(project.ProjectGuid)
            {
                Room = name,
                roomType = kind,
                ParentGuid = parent,
                BuildingGuid = Guid.NewGuid()
            };
            project.myBuildingList.Add(zone);
            return zone;
        }

        /// <summary>
        /// Prints the remark, then the channels of whichever of the two device classes the object
        /// is. Other classes print the remark only.
        /// </summary>
        static void Print(string title, DeviceBasic device)
        {
            Console.WriteLine("{0}: remark '{1}'", title, device.Remark);
            CurtainModule curtain = device as CurtainModule;
            if (curtain != null)
                foreach (CurtainChannel ch in curtain.myCurtainChannel)
                    Console.WriteLine("  channel {0}: name '{1}', forward run time {2}", ch.LoopID, ch.Name, ch.ForwardRunTime);
            LightDeviceBasic light = device as LightDeviceBasic;
            if (light != null)
                foreach (LightBasic ch in light.myLightDimmerList)
                    Console.WriteLine("  channel {0}: name '{1}', zone {2}", ch.LoopID, ch.Name, ch.ZoneID);
        }

        /// <summary>
        /// Turns a false result from a device call into an exception, so Main needs no per-step if.
        /// </summary>
        static void Check(bool ok, string what)
        {
            if (!ok) throw new Exception("no answer reading/saving the " + what);
        }

        /// <summary>
        /// Binding to loopback port 0 makes the system assign an unused port. The socket is closed
        /// on leaving the using block, which leaves that port number for BusproDevice to listen on.
        /// </summary>
        static int FreeUdpPort()
        {
            using (UdpClient probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                return ((IPEndPoint)probe.Client.LocalEndPoint).Port;
        }

        /// <summary>
        /// Runs the stand-in program and waits for its "listening on" line
        /// </summary>
        static Process StartBus(string folder, int port, string device)
        {
            string exe = Path.Combine(folder, "BusproDevice.exe");
            // With port 50000 this gives: --quiet --port 50000 "1.20.700/…". The device string is
            // quoted so that it stays one argument, since it contains a space.
            string arguments = "--quiet --port " + port + " \"" + device + "\"";
            // The type Mono.Runtime exists only under Mono. There the exe is run by the mono
            // command, with its quoted path placed ahead of the arguments.
            bool mono = Type.GetType("Mono.Runtime") != null;
            ProcessStartInfo info = new ProcessStartInfo(mono ? "mono" : exe, mono ? "\"" + exe + "\" " + arguments : arguments)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            Process p = Process.Start(info);
            string line;
            // Each output line is echoed until one starts with "listening on". If ReadLine returns
            // null first, the output has ended without that line and the method throws.
            while ((line = p.StandardOutput.ReadLine()) != null)
            {
                Console.WriteLine("BusproDevice: " + line);
                if (line.StartsWith("listening on")) return p;
            }
            throw new Exception("BusproDevice did not start");
        }
    }
}
