using System;

namespace DeviceCommon
{
    /// <summary>
    /// 一路窗帘的基类（窗帘模块通道、罗拉窗帘、开合帘电机）
    /// </summary>
    [Serializable]
    public class CurtainChannelBasic : FunctionBasic
    {
        public CurtainChannelBasic()
        {
        }

        /// <summary>
        /// Adds no members; it only forwards the guid to FunctionBasic.
        /// </summary>
        public CurtainChannelBasic(Guid guid)
            : base(guid)
        {
        }
    }
}
