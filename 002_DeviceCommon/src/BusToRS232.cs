/*
 * Models a bus-to-RS232 function made of four byte parameters and a list of RS232ToBus control
 * targets, and can toggle a test output on a device. Parameter setters raise "Param"
 * notifications. Edits inside any added control target are forwarded with a "ControlTarget_"
 * prefix, so listeners see every change through the inherited NotifyPropertyChanged. Clone copies
 * the object by a JSON round trip.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace DeviceCommon
{
    [Serializable]
    public class BusToRS232 : FunctionBasic
    {
        /// <summary>
        /// Clone's deserialization goes through this constructor; unlike the Guid constructor, it
        /// does not set Type itself.
        /// </summary>
        public BusToRS232()
        {
            SetEvent();
        }

        public BusToRS232(Guid guid)
            : base(guid)
        {
            Type = CommonEnum.FunctionList.UV;
            SetEvent();
        }
        

        /// <summary>
        /// Both constructors call this, so items added to ControlTarget are subscribed, including
        /// those added during deserialization.
        /// </summary>
        private void SetEvent()
        {
            ControlTarget.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(ControlTarget_CollectionChanged);
        }

        #region 

        /// <summary>
        /// Only additions are handled: each added RS232ToBus gets its PropertyChanged forwarded,
        /// and null items or items of other types are skipped.
        /// </summary>
        void ControlTarget_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (object o in e.NewItems)
                {
                    if (o != null && o is RS232ToBus)
                    {
                        (o as RS232ToBus).PropertyChanged += new PropertyChangeDelegate(BusToRS232_PropertyChanged);
                    }
                }
            }
        }

        /// <summary>
        /// A child change named "X" reaches listeners as "ControlTarget_X", with the child as the
        /// object; the changed value itself is not passed on.
        /// </summary>
        void BusToRS232_PropertyChanged(object obj, object propervalue, string propertyname)
        {
            NotifyPropertyChanged(obj, "ControlTarget_" + propertyname);
        }

        #endregion

        public ObservableCollection<RS232ToBus> ControlTarget = new System.Collections.ObjectModel.ObservableCollection<RS232ToBus>();


        /// <summary>
        /// All four setters report the same "Param" group, with the new value.
        /// </summary>
        private byte _Param1;
        public byte Param1
        {
            set 
            {
                _Param1 = value;
                NotifyPropertyChanged(_Param1, "Param");
            }
            get { return _Param1; }
        }

        private byte _Param2;
        public byte Param2
        {
            set
            {
                _Param2 = value;
                NotifyPropertyChanged(_Param2, "Param");
            }
            get { return _Param2; }
        }

        private byte _Param3;
        public byte Param3
        {
            set 
            {
                _Param3 = value;
                NotifyPropertyChanged(_Param3, "Param");
            }
            get { return _Param3; }
        }

        private byte _Param4;
        public byte Param4
        {
            set
            {
                _Param4 = value;
                NotifyPropertyChanged(_Param4, "Param");
            }
            get { return _Param4; }
        }

        /// <summary>
        /// The attribute makes Newtonsoft include this private field as well, so Clone carries the
        /// flag through both the field and the public property.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute]
        private bool _isSaveParam = false;
        public bool isSaveParam
        {
            set 
            {
                _isSaveParam = value;
                NotifyPropertyChanged(null, "");
            }
            get { return _isSaveParam; }
        }

        /// <summary>
        /// Flips TestStatus between 0 and 1 and sends the matching state for the channel in Param1.
        /// For example, TestStatus 0 with Param1 2 sends {2, 0xFF}, sets TestStatus to 1 and shows
        /// ON in the cell. Any nonzero status counts as on and switches to off with 0x00.
        /// </summary>
        public void TestChannel(DeviceBasic temp, DataGridViewCell cell)
        {
            byte[] txtarray = new byte[2];

            if (this.TestStatus == 0)
            {
                txtarray[1] = 0XFF;
                this.TestStatus = 1;
                cell.Value = DeviceCommon.Properties.Resources.ON;//开关控制  
            }
            else
            {
                txtarray[1] = 0X00;
                this.TestStatus = 0;
                cell.Value = DeviceCommon.Properties.Resources.OFF;//开关控制             
            }

            txtarray[0] = this.Param1;      // 输出通道号
            // The cell and TestStatus are set before this send and do not depend on its result.
            HDLUDP.AddBufToSndList(ref txtarray, 0xE01C, temp.SubnetID, temp.DeviceID, false, false, false, false, temp.DeviceIP, temp);
        }

        #region 克隆
        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public BusToRS232 Clone()
        {
            // After the round trip, the new object's ControlTarget items are subscribed through
            // its own SetEvent.
            string objSerialize = JsonConvert.SerializeObject(this);
            BusToRS232 f = JsonConvert.DeserializeObject<BusToRS232>(objSerialize);
            return f;
        } 
        #endregion
    }
}
