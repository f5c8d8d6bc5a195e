/*
 * Holds a dimming curve as an observable list of bytes, with an ID and a save flag, and raises
 * PropertyChanged so listeners can refresh. The constructor hooks the list's change event, which
 * passes on only in-place replacements as a CurveData change. Clone makes an independent copy by a
 * JSON round trip.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Newtonsoft.Json;

namespace DeviceCommon
{
    [Serializable]
    public class DimmingCurveSetting : INotifyPropertyChanged
    {
        /// <summary>
        /// Public field, so JSON serialization includes it; adding or removing items raises no
        /// PropertyChanged, only overwriting an index does.
        /// </summary>
        public ObservableCollection<byte> CurveData = new ObservableCollection<byte>();

        public DimmingCurveSetting()
        {
            this.CurveData.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(CurveData_CollectionChanged);
        }

        void CurveData_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Replace)
            {
                this.NotifyPropertyChanged("CurveData");
            }
        }
        public byte ID { get; set; }
        private bool _isSaveCurve = false;
        public bool isSaveCurve
        {
            get { return this._isSaveCurve; }
            set
            {
                this._isSaveCurve = value;
                // An empty name tells listeners that every property may have changed.
                this.NotifyPropertyChanged("");
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public DimmingCurveSetting Clone()
        {
            string s = Newtonsoft.Json.JsonConvert.SerializeObject(this);
            DimmingCurveSetting a = Newtonsoft.Json.JsonConvert.DeserializeObject<DimmingCurveSetting>(s);
            return a;
        }
    }
}
