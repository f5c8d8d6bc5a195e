using System;
using System.IO;
using System.Runtime.CompilerServices;
using BusproDevice;
using CommonUserControl;
using DeviceCommon;
using Xunit;

namespace Tests.Part002
{
    /// <summary>
    /// The Buspro device stand-in on loopback with HDLUDP's settings pointed at it, and the device-type catalogue loaded.
    /// Tests that use it (and HDLUDP's static settings) share the "Buspro" collection, so they run one at a time.
    /// </summary>
    public class BusproFixture : IDisposable
    {
        public readonly BusproBus Bus = new BusproBus(0, "127.0.0.1");
        private byte nextDeviceID = 1;

        public BusproFixture()
        {
            Bus.Start();
            UseBus();
            LoadTexts();
            // This must be set before the catalogue is loaded, because the load reads this
            // database.
            DataModule.DefaultDbPath = Path.Combine(Path.GetDirectoryName(typeof(BusproFixture).Assembly.Location), "Database", "Database.mdb");
            DeviceTypeList.LoadDeviceTypeListFromDatabaseToPublicClass();
        }

        /// <summary>The texts DeviceCommon shows (a caller's table; the example's, found from this source file)</summary>
        public static void LoadTexts([CallerFilePath] string source = "")
        {
            // CallerFilePath is the compile-time path of this source file. The source tree must
            // therefore exist where the tests run.
            ControlCommonCscont.LoadLanguageList(Path.Combine(Path.GetDirectoryName(source), "..", "..", "examples", "DeviceExample", "Language.txt"));
        }

        /// <summary>HDLUDP talks to the stand-in only (loopback)</summary>
        public void UseBus()
        {
            HDLUDP.Close();
            HDLUDP.LocalIP = "127.0.0.1";
            HDLUDP.LocalPort = 0;
            HDLUDP.BroadcastIP = "127.0.0.1";
            // The bus's port is read only after Start.
            HDLUDP.Port = Bus.Port;
            // A device that never answers fails after about 400 ms × 2 sends = 800 ms.
            HDLUDP.TimeOut = 400;
            HDLUDP.WirelessTimeOut = 400;
            HDLUDP.ReSendTimes = 2;
        }

        /// <summary>A simulated device on subnet 1 and the library's object for it (created as the caller would)</summary>
        public DeviceBasic Add(int deviceType, DeviceBasic device = null)
        {
            // Each Add takes the next device ID on subnet 1. The byte wraps silently to 0 after
            // 255.
            SimulatedDevice sim = new SimulatedDevice(1, nextDeviceID++, deviceType);
            // Devices is shared with the running bus, so it is changed under its lock.
            lock (Bus.Devices) Bus.Devices.Add(sim);
            return Open(sim, device ?? DeviceBasic.SetDeviceCatalog(deviceType));
        }

        /// <summary>A fresh object of the same class for a simulated device</summary>
        public T Open<T>(SimulatedDevice sim, T device) where T : DeviceBasic
        {
            device.DeviceType = sim.DeviceType;
            device.DeviceAddType = CommonEnum.DeviceAddType.OnlineSearch;
            // Old and current addresses match, so no address change is pending.
            device.SubnetID = device.OldSubnetID = sim.SubnetID;
            device.DeviceID = device.OldDeviceID = sim.DeviceID;
            return device;
        }

        public SimulatedDevice Sim(DeviceBasic device)
        {
            return Bus.Find(device.SubnetID, device.DeviceID);
        }

        public void Dispose()
        {
            Bus.Stop();
            HDLUDP.Close();
        }
    }

    [CollectionDefinition("Buspro")]
    public class BusproCollection : ICollectionFixture<BusproFixture>
    {
    }
}
