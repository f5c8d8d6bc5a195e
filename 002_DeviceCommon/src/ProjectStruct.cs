using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DeviceCommon
{
    /// <summary>
    /// 项目：项目ID、建筑物树（继承）和项目中的设备
    /// </summary>
    [Serializable]
    public class ProjectStruct : ProjectCommon
    {
        /// <summary>
        /// 项目ID，设备和建筑物通过它找到所在的项目
        /// </summary>
        public Guid ProjectGuid { get; set; }

        /// <summary>
        /// 项目中的设备
        /// </summary>
        public IList<DeviceBasic> myDeviceList = new ObservableCollection<DeviceBasic>();
    }
}
