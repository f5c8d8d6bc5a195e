/*
 * Reads and saves the configuration of one device per class that SetDeviceCatalog can return,
 * against simulated devices on the shared Buspro fixture. Each check writes through one object and
 * then reads through a new object of the same class. The values therefore come back from the
 * simulated device, not from memory. Two further tests follow a single channel name through the
 * same round trip.
 */
using System;
using System.Linq;
using DeviceCommon;
using Xunit;

namespace Tests.Part002
{
    /// <summary>
    /// Reading and saving a device's configuration, one case per device family of SetDeviceCatalog: read all pages (or one
    /// page where the whole device takes minutes or its save needs data a blank device lacks), change the remark, save,
    /// read into a new object of the same class.
    /// Every frame HDLUDP sent had the right length and CRC.
    /// </summary>
    [Collection("Buspro")]
    public class DeviceFamilyTests
    {
        readonly BusproFixture fx;

        public DeviceFamilyTests(BusproFixture fx)
        {
            this.fx = fx;
            fx.UseBus();
        }

        /// <summary>
        /// The optional third value is the page. Rows with 1 read and save only that page; all
        /// others use page 0.
        /// </summary>
        [Theory]
        [InlineData(216, typeof(NormalPanle))]
        [InlineData(84, typeof(DLPPanel))]
        [InlineData(182, typeof(EnviroPanel))]
        [InlineData(83, typeof(HotelACPanel))]
        [InlineData(2162, typeof(MatalMultiFunction))]
        [InlineData(1, typeof(Dimmer))]
        [InlineData(40, typeof(Dimmer))]
        [InlineData(65001, typeof(Relay))]
        [InlineData(10, typeof(DMX))]
        [InlineData(700, typeof(CurtainModule))]
        [InlineData(708, typeof(TrietexCurtainModule))]
        [InlineData(709, typeof(RollerCurtainModule))]
        [InlineData(1052, typeof(IOU))]
        [InlineData(3501, typeof(BusRCU))]
        [InlineData(116, typeof(DryContact))]
        [InlineData(106, typeof(HVAC))]
        [InlineData(210, typeof(FHModule))]
        [InlineData(308, typeof(Sensor_12In1), 1)]
        [InlineData(328, typeof(Sensor_7In1))]
        [InlineData(329, typeof(Sensor_8In1))]
        [InlineData(310, typeof(MiniSensor))]
        [InlineData(313, typeof(OneChannelIRSender))]
        [InlineData(1300, typeof(FourChannelIRSender), 1)]
        [InlineData(1007, typeof(RS232))]
        [InlineData(1100, typeof(Logic))]
        [InlineData(3046, typeof(SecurityModule), 1)]
        [InlineData(906, typeof(Music), 1)]
        [InlineData(228, typeof(GatewayStruct))]
        public void ReadAndSaveConfiguration(int type, Type kind, byte page = 0)
        {
            // The type is first checked to map to the expected class. The object is then created
            // from that class itself, so types 1 and 40 both exercise Dimmer.
            Assert.IsType(kind, DeviceBasic.SetDeviceCatalog(type));
            DeviceBasic device = fx.Add(type, (DeviceBasic)Activator.CreateInstance(kind));
            Assert.True(device.ReadDeviceConfig(page), "read");
            device.Remark = "Family " + type;
            device.isSaveRemark = true;
            Assert.True(device.SaveDeviceConfig(page), "save");

            // Open gives the new object the same subnet, device ID and type as the simulated
            // device. The remark is then read back into it by itself.
            DeviceBasic again = fx.Open(fx.Sim(device), (DeviceBasic)Activator.CreateInstance(kind));
            Assert.True(again.ReadDeviceConfig(page), "read again");
            Assert.True(again.ReadDeviceRemarkAddSetReadPages(0, true));
            Assert.Equal("Family " + type, again.Remark);
            Assert.Equal(0, fx.Bus.RejectedFrames);
        }

        [Fact]
        public void Dimmer_ReadsItsCatalogueChannels_AndAChangedNameComesBack()
        {
            Dimmer dimmer = (Dimmer)fx.Add(1);
            Assert.True(dimmer.ReadDeviceConfig(0));
            // Type 1 is expected to have four channels from the catalogue. The renamed entry at
            // index 1 is found again in the re-read list by LoopID 2, not by position.
            Assert.Equal(4, dimmer.myLightDimmerList.Count);
            dimmer.myLightDimmerList[1].Name = "Hall ceiling";
            Assert.True(dimmer.SaveDeviceConfig(0));

            Dimmer again = fx.Open(fx.Sim(dimmer), new Dimmer());
            Assert.True(again.ReadDeviceConfig(0));
            Assert.Equal("Hall ceiling", again.myLightDimmerList.Single(c => c.LoopID == 2).Name);
        }

        [Fact]
        public void Curtain_AChangedBackwardNameComesBack()
        {
            CurtainModule curtain = (CurtainModule)fx.Add(700);
            Assert.True(curtain.ReadDeviceConfig(0));
            curtain.myCurtainChannel[0].BackwardName = "Blind down";
            Assert.True(curtain.SaveDeviceConfig(0));

            CurtainModule again = fx.Open(fx.Sim(curtain), new CurtainModule());
            Assert.True(again.ReadDeviceConfig(0));
            // The new object's channel is looked up by LoopID 1, the loop renamed at index 0
            // above.
            Assert.Equal("Blind down", again.myCurtainChannel.Single(c => c.LoopID == 1).BackwardName);
        }
    }
}
