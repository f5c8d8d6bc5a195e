/*
 * Reads and writes the configuration of a hotel air-conditioning panel on top of the common
 * routines of PanelBasic. ReadDeviceConfig and SaveDeviceConfig each start with the basic common
 * step and return false at the first step that fails. Page 0 covers everything, page 1 covers the
 * panel-level settings, and page 2 covers the AC settings held in myPanelACList. Whether an
 * optional step runs depends on whether DeviceType appears in one of the lists of
 * HotelACPanelDeviceTypeList. Progress goes through OnProcess with rising values and ends at 100.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Newtonsoft.Json;

namespace DeviceCommon
{
    [Serializable]
    public class HotelACPanel : PanelBasic
    {
        /// <summary>
        /// Marked with JsonProperty so Json.NET includes this private field when serializing; the
        /// getter below exposes it read-only.
        /// </summary>
        [JsonProperty]
        string _HotelACPanelJsonMark = "HotelACPanel";
        public HotelACPanel()
        { }
        public string HotelACPanelJsonMark
        {
            get { return this._HotelACPanelJsonMark; }

        }
        /// <summary>
        /// Does a full read (page 0) while isReadDefaultConfig is set, so the read code can put
        /// defaults in place of device values, as the standby branch below does. An exception is
        /// only written to debug output and then swallowed. The boolean result of ReadDeviceConfig
        /// is discarded.
        /// </summary>
        public void ReadHotelACPanelDefaulConfig()
        {                    
            isReadDefaultConfig = true;
            try
            {
                this.ReadDeviceConfig(0x00);
               
            }
            catch (Exception exc)
            {
                Debug.WriteLine(exc.ToString());
            }

            // Placed after the catch so the flag is cleared whether the read succeeded or threw.
            isReadDefaultConfig = false;
          
        }
        /// <summary>
        /// Values read before a failing step stay stored on the object. A PageIndex other than 0, 1
        /// or 2 skips both blocks and runs only the common step and the remark step.
        /// </summary>
        public override bool ReadDeviceConfig(byte PageIndex)
        {
            if (!this.ReadDeviceBasciCommonConfig(PageIndex))
            {
                return false;
            }

            byte[] Data = null;


            if ((PageIndex == 0x00) || (PageIndex == 0x01))//Page 1
	        {
                if (!this.ReadPanelBrightness()) return false;
                OnProcess(2);

                // Newer hotel AC types read standby settings through the shared helper. All others
                // use the raw command 0x1919 below.
                if (HotelACPanelDeviceTypeList.mintHotelNewACDeviceType.Contains(this.DeviceType))
                {
                    if (!this.ReadStandbySetting()) return false;
                }
                else
                {
                    // Data starts as null and is passed by ref; after a successful reply, bytes
                    // 25, 26 and 27 hold the standby delay, the standby backlight brightness and
                    // the click sound. The wireless flag is true when DeviceType is in
                    // minAllWirelessDeviceType.
                    if (HDLUDP.AddBufToSndList(ref Data, 0x1919, SubnetID, DeviceID, false, true, true,
                                               CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), DeviceIP, this))
                    {
                        StandbyDelayTime = Data[25];
                        StandbyBackLightBrightness = Data[26];

                        SoundClick = Data[27];

                        // On a default read the values just taken from the device are replaced by
                        // 10, 100 and 1. A successful reply is still needed to reach this point.
                        if (this.isReadDefaultConfig)
                        {
                            this.StandbyDelayTime = 10;
                            this.StandbyBackLightBrightness = 100;                            
                            this.SoundClick = 1;
                        }
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else return false;

                   
                }



                this.OnProcess(3);

                if (!this.ReadTemperatureUnit()) return false;
                this.OnProcess(4);

                // Only types 197 and 10197 have a language setting to read.
                if (HotelACPanelDeviceTypeList.mintHotelNewACDeviceType2.Contains(this.DeviceType))
                {
                    if (!this.ReadFZPanelLanguage()) return false;                  
                }
               
                this.OnProcess(5);

                if (!this.ReadBroadcastTemperature()) return false;
                this.OnProcess(6);
                if (HotelACPanelDeviceTypeList.mintHotelACDeviceTypeWithSensitivity.Contains(this.DeviceType))
                {
                    if (!this.ReadTouchPanelSensitivity()) return false;
                }
                this.OnProcess(7);
                if (HotelACPanelDeviceTypeList.mintHotelACDeviceTypeWithColor.Contains(this.DeviceType))
                {
                    if (!this.ReadPanelButtonColor()) return false;
                }
                this.OnProcess(8);
            }
            
           
            // A read reuses the first PanelAC in the list so that repeated reads update it in
            // place. A new one is added only at the end, after every read has succeeded, so a
            // failed read leaves the list unchanged. Only the first entry is ever read.
            if (PageIndex == 0x00 || PageIndex == 0x02)//Page 2
	        {
                PanelAC nPanelAC = null;
                Boolean isNew = true;
                if (this.myPanelACList.Count > 0)
                {
                    nPanelAC = this.myPanelACList[0];
                    isNew = false;
                }
                else nPanelAC = new PanelAC(this.DeviceGuid);

                nPanelAC.PageID = 0;
                if (!nPanelAC.ReadHVACInfo(this.SubnetID, this.DeviceID, this.DeviceType, this.DeviceIP, this)) return false;
                this.OnProcess(34);
                if (!nPanelAC.ReadACSpeedAndModeChoose(this.SubnetID, this.DeviceID, this.DeviceType, this.DeviceIP, this)) return false;
                this.OnProcess(35);
                if (!nPanelAC.ReadPanelTemperatureRange(this.SubnetID, this.DeviceID, this.DeviceType, this.DeviceIP, this)) return false;
                this.OnProcess(36);
                if (!nPanelAC.ReadIRACEnable(this.SubnetID, this.DeviceID, this.DeviceType, this.DeviceIP, this)) return false;
                this.OnProcess(37);
                if (!nPanelAC.ReadACSavePowerAndSwing(this.SubnetID, this.DeviceID, this.DeviceType, this.DeviceIP, this)) return false;
                this.OnProcess(38);
                if (!nPanelAC.ReadIRAutomaticControl(this.SubnetID, this.DeviceID, this.DeviceType, this.DeviceIP, this)) return false;
                this.OnProcess(39);
                // The current status is read only when Enable, as it stands after the reads above,
                // equals 1.
                if (nPanelAC.Enable == 1) if (!nPanelAC.ReadCurrentStatus(this.SubnetID, this.DeviceID, this.DeviceType, this.DeviceIP, this)) return false;
                this.OnProcess(40);
                if (!nPanelAC.ReadACSensorInfo(this.SubnetID, this.DeviceID, this.DeviceType, this.DeviceIP, this)) return false;
                this.OnProcess(41);

                // Infrared data is read only on a full read. It uses the panel's TemperatureUnit,
                // which the page 1 block has just read in that case.
                if (PageIndex == 0x00)
                {
                    if (!nPanelAC.ReadInfrared(this,TemperatureUnit,false,0)) return false;
                }
                if (!nPanelAC.ReadACSysnchronousList(this.SubnetID, this.DeviceID, this.DeviceType, this.DeviceIP, this)) return false;
                // The slave list is skipped for types found in the DLP new-wind list.
                if (!DLPPanelDeviceTypeList.minDLPWithNewWindDeviceType.Contains(this.DeviceType))
                {
                    if (!nPanelAC.ReadPanelSlaveList(this.SubnetID, this.DeviceID, this.DeviceType, this.DeviceIP, this)) return false;
                }
                if (isNew) this.myPanelACList.Add(nPanelAC);
            }
            
            // Runs for every PageIndex, including values that matched neither block.
            if (!this.ReadDeviceRemarkAddSetReadPages(PageIndex, false)) return false;

		    this.OnProcess(100);
            return true;
        }

        /// <summary>
        /// Page 0 writes every section. Any other index writes only the sections whose isSave flags
        /// are set. Touch sensitivity, button colour and infrared receive PageIndex and make that
        /// choice themselves. isDeviceInfoChanged is cleared only when every step succeeds.
        /// </summary>
        public override bool SaveDeviceConfig(byte PageIndex)
        {
            if (!this.SaveDeviceBasciCommonConfig(PageIndex))
            {
                return false;
            }
            byte[] Data = null;

            if (PageIndex == 0x00 || this.isSavePanelBrightness)
            {
                if (!this.SavePanelBrightness()) return false;                
                this.OnProcess(2);
            }
            if (PageIndex == 0x00 || this.isSaveStandbySetting)
            {
                if (HotelACPanelDeviceTypeList.mintHotelNewACDeviceType.Contains(DeviceType))
                {
                    if (!this.SaveStandbySetting()) return false;
                        
                }
                else
                {
                    // The three-byte payload follows the same order in which the read takes the
                    // values from bytes 25 to 27, and it is sent with command 0x1921.
                    Data = new byte[3];
                    Data[0] = StandbyDelayTime;
                    Data[1] = StandbyBackLightBrightness;
                    Data[2] = SoundClick;

                    if (HDLUDP.AddBufToSndList(ref Data, 0x1921, SubnetID, DeviceID, false, true, true,
                     CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {

                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else
                        return false;

                }

                this.OnProcess(3);
            }
            if (PageIndex == 0x00 || this.isSaveTemperatureUnit)
            {
                if (!this.SaveTemperatureUnit()) return false;
                 
            }
            // Progress 4 is reported whether or not the unit was saved.
            this.OnProcess(4);
            
            if (HotelACPanelDeviceTypeList.mintHotelNewACDeviceType2.Contains(DeviceType))
            {
                if (PageIndex == 0x00 || this.isSaveFZLanguageChoose)
                {
                    if (!this.SaveFZPanelLanguage()) return false;
                }
            }
            
            this.OnProcess(5);
            if (PageIndex == 0x00 || this.isSaveBroadcastTemperature)
            {
                if (!this.SaveBroadcastTemperature()) return false;
            }
            this.OnProcess(6);
            if (HotelACPanelDeviceTypeList.mintHotelACDeviceTypeWithSensitivity.Contains(DeviceType))
            {
                if (!this.SaveTouchPanelSensitivity(PageIndex)) return false;
            }
            this.OnProcess(7);
            if (HotelACPanelDeviceTypeList.mintHotelACDeviceTypeWithColor.Contains(DeviceType))
            {
                if (!this.SavePanelButtonColor(PageIndex)) return false;
            }
            
            this.OnProcess(8);

            // Every AC entry is saved, although a read fills only the first one. The progress
            // values 36 to 45 repeat for each entry.
            for (int i = 0; i < this.myPanelACList.Count; i++)
            {
                PanelAC nPanelAC = this.myPanelACList[i];

                
                if (PageIndex == 0x00 || nPanelAC.isSaveHVACInfo)
                {
                    if (!nPanelAC.SaveHVACInfo(this.SubnetID, this.DeviceID, this.DeviceType, this.DeviceIP, this)) return false;
                }
                this.OnProcess(36);

                
                if (PageIndex == 0x00 || nPanelAC.isSaveSpeedAndModeChoose)
                {
                    if (!nPanelAC.SaveACSpeedAndModeChoose(this.SubnetID, this.DeviceID, this.DeviceType, this.DeviceIP, this)) return false;
                }
                this.OnProcess(37);
                if (PageIndex == 0x00 || nPanelAC.isSaveTemperatureRange)
                {
                    if (!nPanelAC.SavePanelTemperatureRange(this.SubnetID, this.DeviceID, this.DeviceType, this.TemperatureUnit,this.DeviceIP, this)) return false;
                }
                this.OnProcess(38);
                
                if (PageIndex == 0x00 || nPanelAC.isSaveIRACEnable)
                {                  
                    if (!nPanelAC.SaveIRACEnable(this.SubnetID, this.DeviceID, this.DeviceType, this.DeviceIP, this)) return false;
                }
                this.OnProcess(39);                
                if (PageIndex == 0x00 || nPanelAC.isSavePowerAndSwing)
                {
                    if (!nPanelAC.SaveACSavePowerAndSwing(this.SubnetID, this.DeviceID, this.DeviceType, this.DeviceIP, this)) return false;                   
                }
                this.OnProcess(40);
                if (PageIndex == 0x00 || nPanelAC.isSaveControlACRunning)
                {
                    if (!nPanelAC.SaveIRAutomaticControl(this.SubnetID, this.DeviceID, this.DeviceType, this.DeviceIP, this)) return false;                   
                }
                this.OnProcess(41);
                if (PageIndex == 0x00 || nPanelAC.isSaveSensorInfo)
                {
                    if (!nPanelAC.SaveACSensorInfo(this.SubnetID, this.DeviceID, this.DeviceType, this.DeviceIP, this)) return false;                    
                }
                this.OnProcess(42);

                // Besides the page or flag check, the current status is written only when the
                // entry is enabled (Enable is 1).
                if ((PageIndex == 0x00 || nPanelAC.isSaveACStatus) && nPanelAC.Enable == 1)
                {
                    if (!nPanelAC.SaveCurrentStatus(this.SubnetID, this.DeviceID, this.DeviceType, this.DeviceIP, this)) return false;                
                }
                this.OnProcess(43);
                

                // Called for every entry regardless of any flag; the PageIndex passed in decides
                // what the call writes.
                if (!nPanelAC.SaveInfrared(this.SubnetID, this.DeviceID, this.DeviceType, this.DeviceIP, this, PageIndex)) return false;
                this.OnProcess(45);

                if (PageIndex == 0x00 || nPanelAC.isSaveSynchronousACList)
                {
                    if (!nPanelAC.SaveACSysnchronousList(this.SubnetID, this.DeviceID, this.DeviceType, this.DeviceIP, this)) return false;
                }
                // This follows the read: the slave list is left out for types in the DLP new-wind
                // list.
                if (!DLPPanelDeviceTypeList.minDLPWithNewWindDeviceType.Contains(DeviceType) && (PageIndex == 0x00 || nPanelAC.isSaveAddtionalACList))
                {
                    if (!nPanelAC.SavePanelSlaveList(this.SubnetID, this.DeviceID, this.DeviceType, this.DeviceIP, this)) return false;
                }
               
              
                
            }
            // Reached only when every save step above has returned true.
            this.isDeviceInfoChanged = false;
             
              
                this.OnProcess(100);
                return true;
        }

    }
}
