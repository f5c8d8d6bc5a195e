/*
 * An I/O module device that reuses the DryContact configuration read and write and adds a
 * default-configuration read. ReadIOUDefaulConfig raises the inherited isReadDefaultConfig flag
 * around a full page-0 read, and ReadDeviceConfig adds the remark and read-page step after the
 * dry-contact part.
 */
using System;
using System.Diagnostics;
using Newtonsoft.Json;

namespace DeviceCommon
{
    /// <summary>
    /// I/O模块（酒店混合模块）：干接点输入及其目标沿用DryContact的读写，BusRCU由它派生
    /// </summary>
    [Serializable]
    public class IOU : DryContact
    {
        /// <summary>
        /// 类名(JSON反序列化用)
        /// </summary>
        [JsonProperty]
        private string _IOUJsonMark = "IOU";

        public IOU()
        {
        }

        /// <summary>
        /// 类名(JSON反序列化用)
        /// </summary>
        public string IOUJsonMark
        {
            get { return _IOUJsonMark; }
        }

        /// <summary>
        /// 读取设备缺省配置
        /// </summary>
        public void ReadIOUDefaulConfig()
        {
            isReadDefaultConfig = true;
            try
            {
                ReadDeviceConfig(0);
            }
            catch (Exception ex)
            {
                // Any exception from the read is written to debug output and swallowed, so the
                // flag below is always cleared again.
                Debug.WriteLine(ex.ToString());
            }
            isReadDefaultConfig = false;
        }

        /// <summary>
        /// 读取设备配置：干接点部分由DryContact读取（它对I/O模块类型不再读取下层），这里记录已读页
        /// </summary>
        public override bool ReadDeviceConfig(byte PageIndex)
        {
            // Both steps must succeed; the first false is returned at once, so progress 100 is
            // reported only after both have passed.
            if (!base.ReadDeviceConfig(PageIndex)) return false;
            if (!ReadDeviceRemarkAddSetReadPages(PageIndex, false)) return false;
            OnProcess(100);
            return true;
        }
    }
}
