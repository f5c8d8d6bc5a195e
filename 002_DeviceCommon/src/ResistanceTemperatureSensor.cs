/*
 * Represents a device that holds a collection of TemperatureSensor objects and passes each
 * sensor's property changes on as its own notifications. A sensor is subscribed only when it
 * arrives through an Add action on the collection, and the name passed on gets a
 * myTemperatureSensor_ prefix.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using DeviceCommon.Properties;
using System.Xml.Serialization;
using CommonUserControl;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Newtonsoft.Json;
namespace DeviceCommon
{
    [Serializable]
    public class ResistanceTemperatureSensor : DeviceBasic
    {
        public string ResistanceTemperatureSensorJsonMark { get { return _ResistanceTemperatureSensorJsonMark; } }
        /// <summary>
        /// Newtonsoft serializes this private field even though it is private. It holds the fixed
        /// text ResistanceTemperatureSensor and is exposed read-only by the property above.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        private string _ResistanceTemperatureSensorJsonMark = "ResistanceTemperatureSensor";

        public ObservableCollection<TemperatureSensor> myTemperatureSensor = new ObservableCollection<TemperatureSensor>();

        public ResistanceTemperatureSensor()
        {
            myTemperatureSensor.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(myTemperatureSensor_CollectionChanged);
        }

        private void myTemperatureSensor_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Replace and Reset actions attach no handler, so only sensors added through Add have
            // their changes passed on.
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (var item in e.NewItems)
                {
                    if (item != null && item is TemperatureSensor)
                    {
                        (item as TemperatureSensor).PropertyChanged += new PropertyChangedEventHandler(myTemperatureSensor_PropertyChanged);
                    }
                }
            }
        }

        void myTemperatureSensor_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A sensor change to property X is raised as myTemperatureSensor_X, with the sensor as
            // sender.
            NotifyPropertyChanged(sender, "myTemperatureSensor_" + e.PropertyName);
        }

    }
}
