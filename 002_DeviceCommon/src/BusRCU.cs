/*
 * Reads and saves the configuration of a bus RCU module by layering an RS232 sub-object and a
 * logic sub-object on top of the IOU base behaviour. Which steps run depends on whether DeviceType
 * appears in lists of BusRCUDeviceTypeList, and for reads also on PageIndex. Before a sub-object
 * is used, SetmyRS232 or SetmyLogic copies this module's address onto it, so those calls must come
 * before any sub-object read or save. The first step that returns false stops the whole operation,
 * and property changes from both sub-objects are re-raised from this module with a name prefix.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
namespace DeviceCommon
{
    /// <summary>
    /// 总线型RCU模块
    /// </summary>
    [Serializable()]
    public class BusRCU : IOU
    {
        /// <summary>
        /// Handles the RS485/bus command lists and the serial port settings; it is used only for
        /// types in HDLRCUDeviceTypeHas485ToBus.
        /// </summary>
        public RS232 myRS232 = new RS232();

        /// <summary>
        /// Handles the equipment enable, power-on trigger, UV restore and block data; it is used
        /// only for types in HDLRCUDeviceTypeWithLogic.
        /// </summary>
        public Logic myLogic = new Logic();

        /// <summary>
        /// JsonProperty makes Newtonsoft write this private field, so the constant value appears in
        /// this object's JSON output.
        /// </summary>
        [JsonProperty]
        private string _BusRCUJsonMark = "BusRCUJsonMark";

        public BusRCU()
        {
            // Subscribing here ties the forwarding to the lifetime of these two child instances;
            // if either field is replaced with a new object, its events are no longer forwarded.
            myRS232.PropertyChanged += new DeviceBasic.PropertyChangeDelegate(MyRS232_PropertyChanged);
            myLogic.PropertyChanged += new DeviceBasic.PropertyChangeDelegate(MyLogic_PropertyChanged);
        }

        private void MyLogic_PropertyChanged(object objDev, object objFunction, object objProperty, string propertyname)
        {
            // Drops objDev and adds a prefix, so a "Name" change on the logic object reaches
            // listeners as "myLogic_Name", raised from this module.
            NotifyPropertyChanged(objFunction, objProperty, "myLogic_" + propertyname);
        }

        private void MyRS232_PropertyChanged(object objDev, object objFunction, object objProperty, string propertyname)
        {
            NotifyPropertyChanged(objFunction, objProperty, "myRS232_" + propertyname);
        }

        public string BusRCUJsonMark
        {
            get { return _BusRCUJsonMark; }
        }

        #region 从数据结构中读出模块的配置
        /// <summary>
        /// 从数据结构中读出模块的配置
        /// </summary>
        /// <param name="PageIndex">0为全部读取</param>
        /// <returns></returns>
        public override bool ReadDeviceConfig(byte PageIndex)
        {
            // The base read runs first; on failure nothing type-specific is read.
            if (!base.ReadDeviceConfig(PageIndex)) return false;
            // The values passed to OnProcess only rise, from 55 up to 100, and each sub-read gets
            // the value just reported (56, 66, 77) as its starting point.
            OnProcess(55);
            //网络信息
            if (PageIndex == 0 || PageIndex == 3)
            {
                // PageIndex 0 reads every section, while 3, 6 and 7 each read only their own
                // section; with any other page only the two base reads run.
                if (BusRCUDeviceTypeList.HDLRCUDeviceTypeWithoutNetInfo.Contains(DeviceType))
                {
                    if (!ReadNetworkInfo()) return false;
                    if (!ReadRemoteProjectInfo()) return false;
                    if (!ReadRemoteServerInfo()) return false;
                }
            }
            OnProcess(56);
            //485与总线的转换
            if (PageIndex == 0 || PageIndex == 6)
            {
                if (BusRCUDeviceTypeList.HDLRCUDeviceTypeHas485ToBus.Contains(DeviceType))
                {
                    SetmyRS232();
                    // HDLRCUDeviceTypeWith232Mode is a subset of HDLRCUDeviceTypeHas485ToBus, so
                    // types 3516 and 3530 read both command lists but skip the serial port read.
                    if (BusRCUDeviceTypeList.HDLRCUDeviceTypeWith232Mode.Contains(DeviceType))
                        if (!myRS232.ReadRS485SerisPort()) return false;
                    if (!myRS232.ReadRS485ToBusCommandList(56)) return false;
                    OnProcess(66);
                    if (!myRS232.ReadBusToRS485CommandList(66)) return false;
                    OnProcess(76);
                }
            }
            //逻辑
            if (PageIndex == 0 || PageIndex == 7)
            {
                // No type is in both this list and HDLRCUDeviceTypeHas485ToBus, so a module reads
                // at most one of the two sub-object sections; type 3537, for example, reads the
                // network section and the logic section.
                if (BusRCUDeviceTypeList.HDLRCUDeviceTypeWithLogic.Contains(DeviceType))
                {
                    SetmyLogic();
                    if (!myLogic.ReadEquipmentEnable()) return false;
                    if (!myLogic.ReadPowerOnTrigger()) return false;
                    if (!myLogic.ReadUVRestore()) return false;
                    OnProcess(77);
                    if (!myLogic.ReadBlockInfo(77)) return false;
                    OnProcess(78);
                }
            }
            if (!base.ReadDeviceConfig(PageIndex)) return false;
            OnProcess(100);
            return true;
        }
        #endregion

        #region 将模块的配置写进数据结构
        /// <summary>
        /// 将模块的配置写进数据结构
        /// </summary>
        /// <param name="PageIndex"></param>
        /// <returns></returns>
        public override bool SaveDeviceConfig(byte PageIndex)
        {
            // Unlike the read, saving does not branch on PageIndex itself; it passes PageIndex on
            // to each sub-save.
            if (!base.SaveDeviceConfig(PageIndex)) return false;
            OnProcess(60);
            if (BusRCUDeviceTypeList.HDLRCUDeviceTypeHas485ToBus.Contains(DeviceType))
            {
                SetmyRS232();
                if (BusRCUDeviceTypeList.HDLRCUDeviceTypeWith232Mode.Contains(DeviceType))
                    if (!myRS232.SaveRS485SerisPort(PageIndex)) return false;
                // The 60 and 70 passed here are progress starting points, matching OnProcess(60)
                // above.
                if (!myRS232.SaveRS485ToBusCommandList(PageIndex, 60)) return false;
                if (!myRS232.SaveBusToRS485CommandList(PageIndex, 70)) return false;
            }
            OnProcess(80);
            if (BusRCUDeviceTypeList.HDLRCUDeviceTypeWithLogic.Contains(DeviceType))
            {
                SetmyLogic();
                if (!myLogic.SaveEquipmentEnable(PageIndex)) return false;
                if (!myLogic.SavePowerOnTrigger(PageIndex)) return false;
                if (!myLogic.SaveUVRestore(PageIndex)) return false;
                OnProcess(81);
                if (!myLogic.SaveBlockInfo(PageIndex, 81)) return false;
                OnProcess(82);
            }
            // Saves project, server and then network info, in a different order from the read,
            // which reads network info first.
            if (BusRCUDeviceTypeList.HDLRCUDeviceTypeWithoutNetInfo.Contains(DeviceType))
            {
                if (!SaveRemoteProjectInfo(PageIndex)) return false;
                if (!SaveRemoteServerInfo(PageIndex)) return false;
                if (!SaveNetworkInfo(PageIndex)) return false;
            }
            // The changed flag is cleared only after every step has succeeded; an early false
            // return leaves it set.
            isDeviceInfoChanged = false;
            OnProcess(100);
            return true;
        }
        #endregion

        /// <summary>
        /// 将本模块的地址信息同步给RS232对象
        /// </summary>
        protected void SetmyRS232()
        {
            myRS232.SubnetID = SubnetID;
            myRS232.DeviceID = DeviceID;
            myRS232.DeviceType = DeviceType;
            myRS232.isReadDefaultConfig = isReadDefaultConfig;
            // Address and type are copied on every call, but the GUIDs and add type are copied
            // only while the child's ProjectGuid is still Guid.Empty, so after the first call they
            // keep their first values.
            if (myRS232.ProjectGuid == Guid.Empty)
            {
                myRS232.DeviceGuid = DeviceGuid;
                myRS232.ProjectGuid = ProjectGuid;
                myRS232.DeviceAddType = DeviceAddType;
            }
        }

        /// <summary>
        /// 将本模块的地址信息同步给逻辑对象
        /// </summary>
        protected void SetmyLogic()
        {
            myLogic.SubnetID = SubnetID;
            myLogic.DeviceID = DeviceID;
            myLogic.DeviceType = DeviceType;
            myLogic.isReadDefaultConfig = isReadDefaultConfig;
            // Same seeding rule as SetmyRS232: once ProjectGuid is set, later calls no longer
            // change the GUIDs or DeviceAddType.
            if (myLogic.ProjectGuid == Guid.Empty)
            {
                myLogic.DeviceGuid = DeviceGuid;
                myLogic.ProjectGuid = ProjectGuid;
                myLogic.DeviceAddType = DeviceAddType;
            }
        }
    }
}
