/*
 * Holds static, process-wide collections of AppSession objects, one per kind of incoming message
 * or task, shared by all code that loads this class. Other code fills and drains them. Being
 * static, they live as long as the application domain.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
 
namespace DeviceCommon
{
    /// <summary>
    /// Serializable affects only instances; the static collections are not part of any serialized
    /// state.
    /// </summary>
    [Serializable]
    public class UDPReceive
    {
        /// <summary>
        /// ObservableCollection raises change notifications when sessions are added or removed.
        /// </summary>
        public static ObservableCollection<AppSession> SearchQueue = new ObservableCollection<AppSession>();
        /// <summary>
        /// UpgradeQueue alone uses CustomQueue instead of an observable collection.
        /// </summary>
        public static CustomQueue<AppSession> UpgradeQueue = new CustomQueue<AppSession>();
        public static ObservableCollection<AppSession> IniIRKeyQueue = new ObservableCollection<AppSession>();
        public static ObservableCollection<AppSession> CMD_1801Queue = new ObservableCollection<AppSession>();
        public static ObservableCollection<AppSession> CMD_E0D6Queue = new ObservableCollection<AppSession>();
        public static ObservableCollection<AppSession> CMD_E0DCQueue = new ObservableCollection<AppSession>();
        public static ObservableCollection<AppSession> CMD_FE04Queue = new ObservableCollection<AppSession>();
        public static ObservableCollection<AppSession> CMD_FE06Queue = new ObservableCollection<AppSession>();
        public static ObservableCollection<AppSession> CMD_F006Queue = new ObservableCollection<AppSession>();
        public static ObservableCollection<AppSession> CMD_A003Queue = new ObservableCollection<AppSession>();
        public static ObservableCollection<AppSession> CMD_1604Queue = new ObservableCollection<AppSession>();
        public static ObservableCollection<AppSession> CMD_DA3DQueue = new ObservableCollection<AppSession>();
        public static ObservableCollection<AppSession> LoadStatusQueue = new ObservableCollection<AppSession>();
        public static ObservableCollection<AppSession> CaptureList = new ObservableCollection<AppSession>();
        public static ObservableCollection<AppSession> InitializeList = new ObservableCollection<AppSession>();
        public static ObservableCollection<AppSession> GatewayActiveRemote = new ObservableCollection<AppSession>();
        public static ObservableCollection<AppSession> receiveQueueForAudio = new ObservableCollection<AppSession>();
        /// <summary>
        /// The DALI and curtain queues use plain Queue&lt;T&gt;, so they raise no change
        /// notifications and are read in first-in, first-out order.
        /// </summary>
        public static Queue<AppSession> receiveQueueForDALI = new Queue<AppSession>();
        public static Queue<AppSession> receiveQueueForCurtain = new Queue<AppSession>();
 
    }
}
