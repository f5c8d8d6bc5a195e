using System;
using System.Collections.ObjectModel;

namespace DeviceCommon
{
    /// <summary>
    /// 项目公共部分：建筑物（楼栋、楼层、房间）树
    /// </summary>
    [Serializable]
    public class ProjectCommon
    {
        /// <summary>
        /// 项目的建筑物节点列表，节点之间以ParentGuid关联
        /// </summary>
        public ObservableCollection<BuildingStruct> myBuildingList = new ObservableCollection<BuildingStruct>();
    }
}
