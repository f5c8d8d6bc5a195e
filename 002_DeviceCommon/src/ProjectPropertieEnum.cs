using System;

namespace DeviceCommon
{
    //云端工程属性
    [Serializable]
    public enum ProjectPropertieEnum
    {
        /// <summary>
        /// Values are numbered 0 to 4 by order, so reordering changes serialized values.
        /// </summary>
        project,//工程
        device,//设备
        room,//房间标识
        scene,//场景
        devicenode,//节点
    }
}
