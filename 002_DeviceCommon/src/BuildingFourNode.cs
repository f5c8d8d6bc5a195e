/*
 * Holds a fourth-level node of the building tree, under a third node, a floor, a zone and a
 * project whose GUIDs it stores next to its own. Setting FourNodeName or roomType calls
 * NotifyPropertyChanged, which first sets LastPropertieChangedTime to the local time and then
 * raises PropertyChanged if any handler is attached. Json attributes keep the display rectangle
 * and the expand and select flags out of serialized data, while the private room type field is
 * written.
 */
using System;
using CommonUserControl;
using Newtonsoft.Json;
using System.Drawing;
namespace DeviceCommon
{
    public class BuildingFourNode
    {
        /// <summary>
        /// Handlers get the sender, the new value and a plain key string.
        /// </summary>
        public delegate void PropertyChangeDelegate(object obj,object propervalue, string propertyname);
        public event PropertyChangeDelegate PropertyChanged;

        #region 類屬性
        /// <summary>
        /// 項目GUID
        /// </summary>
        public Guid ProjectGuid { get; set; }
        /// <summary>
        /// 對應的建築物區域的GUID
        /// </summary>
        public Guid BuildingZoneGuid { get; set; }
        /// <summary>
        /// 楼层的GUID
        /// </summary>
        public Guid BuildingFloorGuid { get; set; }
        public Guid BuildingThirdNodeGuid { get; set; }
        public Guid BuildingFourNodeGuid { get; set; }
        /// <summary>
        /// 第四节点的名稱
        /// </summary>
        private string _FourNodeName = ControlCommonCscont.myLanguageList[78].CurrentDisplay;

        /// <summary>
        /// JsonProperty has Json.NET read and write this private field, so the room type is stored
        /// with the node.
        /// </summary>
        [JsonProperty]
        private RoomType roomTypeTmp = RoomType.ROOM;

        #endregion

        #region 類構造函數
        public BuildingFourNode()
        {
        }

        /// <summary>
        /// BuildingFourNodeGuid is not set by this constructor and stays Guid.Empty until assigned.
        /// </summary>
        public BuildingFourNode(Guid zone, Guid floor,Guid third, Guid project)
        {
            BuildingZoneGuid = zone;
            BuildingFloorGuid = floor;
            BuildingThirdNodeGuid = third;
            ProjectGuid = project;
        }
        #endregion

        #region 類屬性獲取和設置
        public string FourNodeName
        {
            get { return _FourNodeName; }
            set
            {
                _FourNodeName = value;

                // The key is the plain "FourNodeName" without any GUID, so subscribers watching
                // several nodes have to use the sender to tell which one was renamed.
                NotifyPropertyChanged(_FourNodeName, "FourNodeName");
            }
        }

        public RoomType roomType
        {
            get { return roomTypeTmp; }
            set
            {
                roomTypeTmp = value;
                // As with the name, the key carries no GUID.
                NotifyPropertyChanged(roomTypeTmp, "roomType");
            }
        }
        /// <summary>
        /// 当前显示的矩形框
        /// </summary>
        [JsonIgnore]
        public RectangleF CurrentRectangle { get; set; }
        /// <summary>
        /// Not serialized, so after loading this flag and isSelected are false.
        /// </summary>
        [JsonIgnore]
        public bool isExtended { get; set; }
        [JsonIgnore]
        public bool isSelected { get; set; }
        #endregion

        /// <summary>
        /// 用于记录房间数据是否被更改过
        /// </summary>
        public DateTime LastPropertieChangedTime { get; set; }

        /// <summary>
        ///  最后上传到云端的时间
        /// </summary>
        public DateTime LastSysCloudTime { get; set; }

        #region 類屬性方法

        protected virtual void NotifyPropertyChanged(object porperty, string propertyName)
        {
            NotifyPropertyChanged(this, porperty, propertyName);
        }

        protected virtual void NotifyPropertyChanged(object sender, object porperty, string propertyName)
        {
            // The timestamp is updated whether or not anyone listens, so any assignment through a
            // setter counts as a change, even of an equal value.
            LastPropertieChangedTime = DateTime.Now;
            if (this.PropertyChanged != null)
            {
                PropertyChanged(sender, porperty, propertyName);
            }
        }
        #endregion
    }
}
