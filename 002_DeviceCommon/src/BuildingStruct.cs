/*
 * Models a node in a building tree stored as a flat list, Project.myBuildingList, where each node
 * points to its parent through ParentGuid and a root has Guid.Empty there. The static helpers walk
 * that list by GUID: upward to expand ancestors or to build a dash-joined full name, and downward
 * to collect descendants or their GUIDs. Setting Room, RoomImage or roomType raises
 * PropertyChanged with a key that has "_" plus BuildingGuid appended. This class's notify path
 * does not set RoomPropertieChangedTime.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonUserControl;
using System.Runtime.CompilerServices;
using System.Drawing;
using Newtonsoft.Json;
namespace DeviceCommon
{
    /// <summary>
    /// 这个类用于定义建筑物的結構體
    /// </summary>
    [Serializable]
    public class BuildingStruct
    {
        /// <summary>
        /// Handlers get the sender, the new value and a key suffixed with the building GUID.
        /// </summary>
        public delegate void PropertyChangeDelegate(object obj,object propervalue, string propertyname);
        public event PropertyChangeDelegate PropertyChanged;
        /// <summary>
        /// 添加關聯的項目GUID
        /// </summary>
        public Guid ProjectGuid
        {
            get;
            set;
        }

        /// <summary>
        /// 房間(樓棟)的名稱
        /// </summary>
        private string _Room = ControlCommonCscont.myLanguageList[78].CurrentDisplay;

        /// <summary>
        /// JsonProperty makes Json.NET read and write this private field, so the room type is
        /// stored with the node.
        /// </summary>
        [JsonProperty]
        private RoomType roomTypeTmp = RoomType.ROOM;


        public BuildingStruct()
        {
        }

        /// <summary>
        /// BuildingGuid and ParentGuid are not set here and stay Guid.Empty until assigned, so an
        /// unassigned node counts as a root.
        /// </summary>
        public BuildingStruct(System.Guid project)
        {
            ProjectGuid = project;
        }

        public string Room
        {
            get { return _Room; }
            set
            {
                _Room = value;

                NotifyPropertyChanged(_Room, "Room");
            }
        }


        /// <summary>
        /// Setting the image raises PropertyChanged with the Image itself as the value.
        /// </summary>
        private Image _RoomImage;
        public Image RoomImage
        {
            get { return _RoomImage; }
            set
            {
                _RoomImage = value;
                NotifyPropertyChanged(_RoomImage, "RoomImage");
            }
        }


        //零散函數
        protected virtual void NotifyPropertyChanged(object property, string propertyName)
        {
            NotifyPropertyChanged(this, property, propertyName);
        }

        protected virtual void NotifyPropertyChanged(object sender, object property, string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                // Every key gets "_" plus the BuildingGuid current at the moment of the event,
                // e.g. "Room" becomes "Room_" followed by the GUID, so set BuildingGuid before any
                // setter whose event is watched.
                PropertyChanged(sender, property, propertyName + "_" + BuildingGuid.ToString());
            }
        }

        public Guid BuildingFourNodeGuid { get; set; }
        /// <summary>
        /// 父节点GUID
        /// </summary>
        public Guid ParentGuid { get; set; }


        public Guid BuildingGuid { get; set; }

        public RoomType roomType
        {
            get { return roomTypeTmp; }
            set
            {
                roomTypeTmp = value;
                NotifyPropertyChanged(roomTypeTmp, "roomType");
            }
        }
        /// <summary>
        /// 当前显示的矩形框
        /// </summary>
        [JsonIgnore]
        public RectangleF CurrentRectangle { get; set; }

        /// <summary>
        /// Not serialized; SetAllParentZoneSelected sets this flag on ancestors so the path down to
        /// a node appears expanded.
        /// </summary>
        [JsonIgnore]
        public bool isExtended { get; set; }
        [JsonIgnore]
        public bool isSelected { get; set; }

        public int Level { get; set; }

        /// <summary>
        /// 用于记录房间数据是否被更改过
        /// </summary>
        public DateTime RoomPropertieChangedTime { get; set; }

        /// <summary>
        ///  最后上传到云端的时间
        /// </summary>
        public DateTime LastSysCloudTime { get; set; }

        /// <summary>
        /// 设置选中状态
        /// </summary>
        /// <param name="Building"></param>
        /// <param name="Project"></param>
        public static void SetAllParentZoneSelected(BuildingStruct Building, ProjectCommon Project)
        {
            // Looks up the parent by GUID and sets isExtended on it, not isSelected; the node
            // passed in is left unchanged, and the walk stops at a missing parent or a parent
            // whose ParentGuid is Guid.Empty, after that parent itself has been expanded.
            BuildingStruct obj = Project.myBuildingList.Where(p => p.BuildingGuid == Building.ParentGuid).FirstOrDefault();
            if (obj != null)
            {
                obj.isExtended = true;
                if (obj.ParentGuid != Guid.Empty)
                {
                    SetAllParentZoneSelected(obj, Project);
                }
            }
        }

        public static string GetZoneAllName(BuildingStruct Building, ProjectCommon Project)
        {
            // Builds the name from the root down, joined with "-": for C under B under root A, the
            // call for C finds B, B has a parent, so it recurses; the call for B finds root A and
            // returns "A-B", giving "A-B-C".
            string zoneName = Building.Room;
            if (Building.ParentGuid != Guid.Empty)
            {
                BuildingStruct temp = Project.myBuildingList.Where(p => p.BuildingGuid == Building.ParentGuid).FirstOrDefault();
                // If the parent GUID matches no node in the list, only the node's own name is
                // returned.
                if (temp != null)
                {
                    if (temp.ParentGuid != Guid.Empty)
                        zoneName = GetZoneAllName(temp, Project) + "-" + zoneName;
                    else
                        zoneName = temp.Room + "-" + zoneName;
                }
            }
            return zoneName;
        }

        /// <summary>
        /// 检查子節點（递归）是否包含功能区域
        /// </summary>
        /// <param name="temp"></param>
        /// <param name="FunctionRoomGuid"></param>
        /// <param name="Project"></param>
        /// <returns></returns>
        public static bool CheckChildZoneContainFunctionGuid(BuildingStruct temp, Guid FunctionRoomGuid, ProjectCommon Project)
        {
            List<Guid> list = GetChildGuidList(temp, Project);
            // True when the node itself has the GUID or any descendant at any depth does.
            return (temp.BuildingGuid == FunctionRoomGuid) || (list.Contains(FunctionRoomGuid));
        }

        /// <summary>
        /// 获取所有子节点（递归）
        /// </summary>
        /// <param name="Building"></param>
        /// <param name="Project"></param>
        /// <returns></returns>
        public static List<BuildingStruct> GetChildList(BuildingStruct Building, ProjectCommon Project)
        {
            List<BuildingStruct> list = new List<BuildingStruct>();
            // Children are found by ParentGuid and kept in list order, and each child is followed
            // by its whole subtree, so the result is depth-first pre-order; a leaf returns an
            // empty list.
            List<BuildingStruct> childObj = Project.myBuildingList.Where(p => p.ParentGuid == Building.BuildingGuid).ToList();
            foreach (BuildingStruct obj in childObj)
            {
                list.Add(obj);
                list.AddRange(GetChildList(obj, Project));
            }
            return list;
        }

        /// <summary>
        /// 获取Building节点的所有子节点（递归）
        /// </summary>
        /// <param name="Building"></param>
        /// <param name="Project"></param>
        /// <returns></returns>
        private static List<Guid> GetChildGuidList(BuildingStruct Building, ProjectCommon Project)
        {
            List<Guid> list = new List<Guid>();
            // Same walk as GetChildList, but collects only the GUIDs, in the same pre-order.
            List<BuildingStruct> childObj = Project.myBuildingList.Where(p => p.ParentGuid == Building.BuildingGuid).ToList();
            foreach (BuildingStruct obj in childObj)
            {
                list.Add(obj.BuildingGuid);
                list.AddRange(GetChildGuidList(obj, Project));
            }
            return list;
        }
    }
}
