/*
 * Holds one zone of a building at the top of the zone, floor, third-node, fourth-node chain, with
 * its own GUID and the project GUID. Setting ZoneName or roomType calls NotifyPropertyChanged,
 * which sets ZonePropertieChangedTime to the local time and then raises PropertyChanged if a
 * handler is attached. Json attributes leave out the display rectangle and the expand and select
 * flags, while the private room type field is written.
 */
using System;
using CommonUserControl;
using Newtonsoft.Json;
using System.Drawing;
namespace DeviceCommon
{
    /// <summary>
    /// 這個類用於定義建筑物的區域
    /// </summary>
    [Serializable]
    public class BuildingZoneInfo
    {
        /// <summary>
        /// Handlers get the sender, the new value and a key string, which for ZoneName includes the
        /// zone GUID.
        /// </summary>
        public delegate void PropertyChangeDelegate(object obj,object propervalue, string propertyname);
        public event PropertyChangeDelegate PropertyChanged;

        #region 類屬性
        /// <summary>
        /// 項目GUID
        /// </summary>
        public Guid ProjectGuid { get; set; }
        /// <summary>
        /// 建築物區域的GUID
        /// </summary>
        public Guid BuildingZoneGuid { get; set; }
        /// <summary>
        /// 對應的建築物區域的名稱
        /// </summary>
        private string _ZoneName = ControlCommonCscont.myLanguageList[77].CurrentDisplay;

        /// <summary>
        /// JsonProperty makes Json.NET read and write this private field, so the room type is
        /// stored with the zone.
        /// </summary>
        [JsonProperty]
        private RoomType roomTypeTmp = RoomType.ROOM;

        #endregion

        #region 類構造函數
        public BuildingZoneInfo()
        {
        }


        /// <summary>
        /// BuildingZoneGuid is not set here and stays Guid.Empty until assigned.
        /// </summary>
        public BuildingZoneInfo(Guid project)
        {
            ProjectGuid = project;
        }
        #endregion

        #region 類屬性獲取和設置
        public string ZoneName
        {
            get { return _ZoneName; }
            set
            {
                _ZoneName = value;

                // The key is "ZoneName_" plus the current BuildingZoneGuid, so the GUID should be
                // assigned before the name, or the key will carry the empty GUID.
                NotifyPropertyChanged(_ZoneName, "ZoneName_" + BuildingZoneGuid.ToString());
            }
        }

        public RoomType roomType
        {
            get { return roomTypeTmp; }
            set
            {
                roomTypeTmp = value;
                // This key is plain "roomType", without the zone GUID.
                NotifyPropertyChanged(roomTypeTmp, "roomType");
            }
        }
        /// <summary>
        /// 当前显示的矩形框
        /// </summary>
        [JsonIgnore]
        public RectangleF CurrentRectangle { get; set; }

        /// <summary>
        /// Not serialized, so expansion and selection are false after loading.
        /// </summary>
        [JsonIgnore]
        public bool isExtended { get; set; }
        [JsonIgnore]
        public bool isSelected { get; set; }
        #endregion

        /// <summary>
        /// 用于记录房间数据是否被更改过
        /// </summary>
        public DateTime ZonePropertieChangedTime { get; set; }

        /// <summary>
        ///  最后上传到云端的时间
        /// </summary>
        public DateTime LastSysCloudTime { get; set; }

        #region 類屬性方法

        protected virtual void NotifyPropertyChanged(object porperty, string propertyName)
        {
            NotifyPropertyChanged(this, porperty, propertyName);
        }

        protected virtual void NotifyPropertyChanged(object sender,object porperty, string propertyName)
        {
            // Set on every setter call, with or without subscribers, so equal values also count as
            // a change.
            ZonePropertieChangedTime = DateTime.Now;
            if (this.PropertyChanged != null)
            {
                PropertyChanged(sender, porperty, propertyName);
            }
        }
        #endregion
    }
}
