/*
 * A metal multi-function panel: panel settings and buttons come from PanelBasic, and this class
 * adds one air-conditioning function (PanelAC) and one floor-heating function (PanelFH), kept as
 * the first entry of the inherited lists. Reads run through PanelBasic first, then page 3 or 4
 * fills the AC or floor-heating object; saves follow the same order and write each function part
 * only on a full save or when its own dirty flag is set. Every device call returns false on
 * failure, and the first failure aborts the whole read or save.
 */
using System;
using System.Diagnostics;
using Newtonsoft.Json;

namespace DeviceCommon
{
    /// <summary>
    /// 金属多功能面板：面板设置和按键（PanelBasic），加一路空调和一路地暖
    /// </summary>
    [Serializable]
    public class MatalMultiFunction : PanelBasic
    {
        /// <summary>
        /// 类名(JSON反序列化用)
        /// </summary>
        [JsonProperty]
        private string _MatalMultiFunctionJsonMark = "MatalMultiFunction";

        public MatalMultiFunction()
            : base()
        {
        }

        /// <summary>
        /// 类名(JSON反序列化用)
        /// </summary>
        public string MatalMultiFunctionJsonMark
        {
            get { return _MatalMultiFunctionJsonMark; }
        }

        /// <summary>
        /// With isReadDefaultConfig set during this page-0 read, PanelBasic replaces the standby
        /// values with their defaults and skips reading button targets; exceptions are logged and
        /// swallowed so the flag is always reset.
        /// </summary>
        public void ReadMataPanleDefaulConfig()
        {
            isReadDefaultConfig = true;
            try
            {
                ReadDeviceConfig(0);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
            }
            isReadDefaultConfig = false;
        }

        private PanelAC GetPanelAC()
        {
            // Created lazily with this device's Guid on first use, so a panel loaded without an AC
            // entry still gets one; only index 0 is ever read.
            if (myPanelACList.Count == 0) myPanelACList.Add(new PanelAC(DeviceGuid));
            // PageID is forced to 0 on every call, so the entry being read always carries page 0.
            myPanelACList[0].PageID = 0;
            return myPanelACList[0];
        }

        private PanelFH GetPanelFH()
        {
            // Same lazy creation as the AC entry; the floor-heating entry needs no page number.
            if (myPanleFHList.Count == 0) myPanleFHList.Add(new PanelFH(DeviceGuid));
            return myPanleFHList[0];
        }

        /// <summary>
        /// PageIndex=0全部；1面板设置；2按键；3空调；4地暖
        /// </summary>
        public override bool ReadDeviceConfig(byte PageIndex)
        {
            // PanelBasic handles pages 0, 1 and 2 and ends its progress at 32, so the AC and
            // floor-heating steps below report 40 to 70.
            if (!base.ReadDeviceConfig(PageIndex)) return false;

            if (PageIndex == 0 || PageIndex == 3)
            {
                PanelAC p = GetPanelAC();
                // The AC reads run in a fixed order and stop at the first failure; Enable is
                // checked only after all of them, using the value as it stands once they have run.
                if (!p.ReadHVACInfo(SubnetID, DeviceID, DeviceType, DeviceIP, this)) return false;
                OnProcess(40);
                if (!p.ReadACSpeedAndModeChoose(SubnetID, DeviceID, DeviceType, DeviceIP, this)) return false;
                if (!p.ReadPanelTemperatureRange(SubnetID, DeviceID, DeviceType, DeviceIP, this)) return false;
                if (!p.ReadIRACEnable(SubnetID, DeviceID, DeviceType, DeviceIP, this)) return false;
                if (!p.ReadACSavePowerAndSwing(SubnetID, DeviceID, DeviceType, DeviceIP, this)) return false;
                OnProcess(45);
                if (p.Enable == 1)
                {
                    // Current status is read only for an enabled AC; a disabled one keeps whatever
                    // status it already held.
                    if (!p.ReadCurrentStatus(SubnetID, DeviceID, DeviceType, DeviceIP, this)) return false;
                }
                OnProcess(50);
            }

            if (PageIndex == 0 || PageIndex == 4)
            {
                PanelFH p = GetPanelFH();
                if (!p.ReadFHConfig(SubnetID, DeviceID, DeviceType, DeviceIP, this)) return false;
                OnProcess(60);
                // Unlike the AC, floor-heating status is always read, while its save further down
                // happens only when Enable is 1.
                if (!p.ReadCurrentStatus(SubnetID, DeviceID, DeviceType, DeviceIP, this)) return false;
                OnProcess(70);
            }

            // Runs for every PageIndex, including 3 and 4, after the function reads succeed.
            if (!ReadDeviceRemarkAddSetReadPages(PageIndex, false)) return false;
            OnProcess(100);
            return true;
        }

        public override bool SaveDeviceConfig(byte PageIndex)
        {
            // PanelBasic saves panel settings and buttons and reports progress up to 30 before the
            // AC and floor-heating writes.
            if (!base.SaveDeviceConfig(PageIndex)) return false;
            // PanelBasic.SaveDeviceConfig does not write touch sensitivity, so it is sent here; it
            // returns true without sending for non-touch types or, when PageIndex is not 0, when
            // the value is unchanged.
            if (!SaveTouchPanelSensitivity(PageIndex)) return false;

            // Saves loop over every entry in the lists, not just the first, and each part is
            // written on a full save (PageIndex 0) or when that part's own flag is set.
            for (int i = 0; i < myPanelACList.Count; i++)
            {
                PanelAC p = myPanelACList[i];
                if (PageIndex == 0 || p.isSaveHVACInfo)
                    if (!p.SaveHVACInfo(SubnetID, DeviceID, DeviceType, DeviceIP, this)) return false;
                if (PageIndex == 0 || p.isSaveSpeedAndModeChoose)
                    if (!p.SaveACSpeedAndModeChoose(SubnetID, DeviceID, DeviceType, DeviceIP, this)) return false;
                if (PageIndex == 0 || p.isSaveTemperatureRange)
                    if (!p.SavePanelTemperatureRange(SubnetID, DeviceID, DeviceType, TemperatureUnit, DeviceIP, this)) return false;
                if (PageIndex == 0 || p.isSaveIRACEnable)
                    if (!p.SaveIRACEnable(SubnetID, DeviceID, DeviceType, DeviceIP, this)) return false;
                if (PageIndex == 0 || p.isSavePowerAndSwing)
                    if (!p.SaveACSavePowerAndSwing(SubnetID, DeviceID, DeviceType, DeviceIP, this)) return false;
                // AC status is written only for an enabled AC, even on a full save.
                if ((PageIndex == 0 || p.isSaveACStatus) && p.Enable == 1)
                    if (!p.SaveCurrentStatus(SubnetID, DeviceID, DeviceType, DeviceIP, this)) return false;
                OnProcess(50);
            }

            for (int i = 0; i < myPanleFHList.Count; i++)
            {
                PanelFH p = myPanleFHList[i];
                if (PageIndex == 0 || p.isSaveFHConfig)
                    if (!p.SaveFHConfig(SubnetID, DeviceID, DeviceType, TemperatureUnit, DeviceIP, this)) return false;
                // Floor-heating status passes TemperatureUnit as well, and is likewise written
                // only when Enable is 1.
                if ((PageIndex == 0 || p.isSaveFHStatus) && p.Enable == 1)
                    if (!p.SaveCurrentStatus(SubnetID, DeviceID, DeviceType, TemperatureUnit, DeviceIP, this)) return false;
                OnProcess(70);
            }

            // Cleared only after every write has succeeded; any earlier false leaves the device
            // marked as changed.
            isDeviceInfoChanged = false;
            OnProcess(100);
            return true;
        }
    }
}
