/*
 * Gives curtain modules their configuration read and save. A read uses only the common basic
 * settings, while a save defers to the base save and then reports progress 1; either method
 * returns false as soon as its inner call fails.
 */
using System;
using System.Windows.Forms;
using CommonUserControl;
namespace DeviceCommon
{
    /// <summary>
    /// 模块一般类型的基本属性和方法
    /// </summary>
    [Serializable()]
    public class CurtainBasic : DeviceBasic
    {
        public CurtainBasic()
        {
        }
        #region 从数据结构中读出模块的配置
        /// <summary>
        /// 从数据结构中读出模块的配置
        /// </summary>
        /// <param name="PageIndex">可为255或0(装置在块的0页)</param>
        /// <returns></returns>
        public override bool ReadDeviceConfig(byte PageIndex)
        {
            // Calls the common config reader directly instead of base.ReadDeviceConfig.
            if (!ReadDeviceBasciCommonConfig(PageIndex)) return false;
            return true;
        }
        #endregion
        #region 将模块的配置写进数据结构
        /// <summary>
        /// 将模块的配置写进数据结构
        /// </summary>
        /// <param name="PageIndex">可为0或255</param>
        /// <returns></returns>
        public override bool SaveDeviceConfig(byte PageIndex)
        {
            if (!base.SaveDeviceConfig(PageIndex)) return false;
            OnProcess(1);
            return true;
        }
        #endregion
    }
}
