/*
 * Extends PanelBasic with a general panel whose read and save run the base step first and then
 * their own extra step, returning false as soon as any step fails. A default-config read sets the
 * shared isReadDefaultConfig flag around a page-0 read. The flag is cleared again even when that
 * read throws.
 */
using System;
using System.Timers;
using System.Windows.Forms;

using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Diagnostics;
using Newtonsoft.Json;

namespace DeviceCommon
{
    public class NormalPanle : PanelBasic
    {
        //通用面板类型

        [JsonProperty()]
        private string _NormalPanleJsonMark = "NormalPanle";

        public NormalPanle()
            : base()
        {

        }

        public string NormalPanleJsonMark
        {
            get
            {
                return _NormalPanleJsonMark;
            }
        }

        public void ReadNormalPanleDefaulConfig()
        {
            isReadDefaultConfig = true;

            //用任何设备类型来读取默认设置
            try
            {
                // Exceptions are written to debug output and swallowed, so the caller of this void
                // method gets no failure signal.
                ReadDeviceConfig(0);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
            }

            isReadDefaultConfig = false;
        }

        public override bool ReadDeviceConfig(byte PageIndex)
        {
            if (!base.ReadDeviceConfig(PageIndex))
            {
                return false;
            }

            //按键相应结果
            if (!ReadDeviceRemarkAddSetReadPages(PageIndex, false)) return false;

            OnProcess(100);

            return true;
        }

        public override bool SaveDeviceConfig(byte PageIndex)
        {
            if (!base.SaveDeviceConfig(PageIndex)) return false;

            if (!SaveTouchPanelSensitivity(PageIndex)) return false;

            // The changed flag is cleared only after both the base save and the touch sensitivity
            // save succeed; a failed step returns early and leaves it as it was.
            isDeviceInfoChanged = false;

            OnProcess(100);

            return true;
        }
    }
}
