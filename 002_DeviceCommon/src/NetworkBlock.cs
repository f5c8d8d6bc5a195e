/*
 * Holds one network block rule and reads or writes it to a device by block number. The rule is
 * made of an enable byte, a bitmask of which conditions apply, a source address, a 16-bit command
 * and a destination address. ReadRfBlockSetupInformation parses the reply into the properties, and
 * ModifyfBlockSetupInformation packs them back in the same field order. Most setters raise
 * PropertyChanged with the block number added to the name, so several blocks can share one
 * listener.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Media;
using System.Windows.Forms;
using DeviceCommon;
using CommonUserControl;
using Newtonsoft.Json;
using System.Xml.Serialization;
namespace DeviceCommon
{
    [Serializable]
    public class NetworkBlock :INotifyPropertyChanged
    {

        private byte _Enable = 0;
        private byte _SourceSubnetID = 0;
        private byte _SourceDeviceID = 0;
        private Int32 _Command = 0;
        private byte _DestinationtSubnetID = 0;
        private byte _DestinationDeviceID = 0;

        /// <summary>
        /// Cleared after a successful read or write; its setter raises no notification.
        /// </summary>
        private Boolean _isNeedSaveNetworkBlock = false;

      public byte BlockID { get; set; }
      public byte Enable
      {
          get
          {
              return _Enable;
          }
          set
          {
              _Enable = value;
              NotifyPropertyChanged(_Enable, "Enable");
          }
      }
      /// <summary>
      ///  0：未设置
      ///  bit0=是否设置源地址
      ///  bit1=是否设置命令
      ///  bit2=是否设置接收地址
      /// </summary>
      public byte BlockType { get; private set; }
      /// <summary>
      /// Bit 0 of BlockType. For example, BlockType 0x05 has the source and destination bits set
      /// and the command bit clear. Setting ORs the bit in and clearing ANDs with 0xFE, so the
      /// other bits are kept; only the flag's own name is raised, not BlockType.
      /// </summary>
      public Boolean SourceAddressEnable
      {
          get
          {
              return ((BlockType & 0x01) > 0);
          }
          set
          {
              if (value)
                  BlockType = Convert.ToByte(BlockType | 0x01);
              else
                  BlockType = Convert.ToByte(BlockType & 0xfe);

              NotifyPropertyChanged(value, "SourceAddressEnable");
          }
      }
      public Boolean DestinationAddressEnable
      {
          get
          {
              return ((BlockType & 0x04) > 0);
          }
          set
          {
              if (value)
                  BlockType = Convert.ToByte(BlockType | 0x04);
              else
                  BlockType = Convert.ToByte(BlockType & 0xfb);

              NotifyPropertyChanged(value, "DestinationAddressEnable");
          }
      }
      // 是否启用命令功能
      public Boolean CommandEnable
      {
          get
          {
              return ((BlockType & 0x02) > 0);
          }
          set
          {
              if (value)
                  BlockType = Convert.ToByte(BlockType | 0x02);
              else
                  BlockType = Convert.ToByte(BlockType & 0xfd);

              NotifyPropertyChanged(value, "CommandEnable");
          }
      }


      public byte SourceSubnetID
      {
          get
          {
              return _SourceSubnetID;
          }
          set
          {
              _SourceSubnetID = value;
              NotifyPropertyChanged(_SourceSubnetID, "SourceSubnetID");
          }
      }
      public byte SourceDeviceID
      {
          get
          {
              return _SourceDeviceID;
          }
          set
          {
              _SourceDeviceID = value;
              NotifyPropertyChanged(_SourceDeviceID, "SourceDeviceID");
          }
      }

      public Int32 Command
      {
          get
          {
              return _Command;
          }
          set
          {
              _Command = value;
              NotifyPropertyChanged(_Command, "Command");
          }
      }

      public byte DestinationtSubnetID
      {
          get
          {
              return _DestinationtSubnetID;
          }
          set
          {
              _DestinationtSubnetID = value;
              NotifyPropertyChanged(_DestinationtSubnetID, "DestinationtSubnetID");
          }
      }
      public byte DestinationDeviceID
      {
          get
          {
              return _DestinationDeviceID;
          }
          set
          {
              _DestinationDeviceID = value;
              NotifyPropertyChanged(_DestinationDeviceID, "DestinationDeviceID");
          }
      }

      public Boolean isNeedSaveNetworkBlock
      {
          get
          {
              return _isNeedSaveNetworkBlock;
          }
          set
          {
              _isNeedSaveNetworkBlock = value;
          }
      }

      public NetworkBlock Clone()
      {
          String strData = JsonConvert.SerializeObject(this);
          NetworkBlock temp = JsonConvert.DeserializeObject<NetworkBlock>(strData);
          return temp;
      }
      // 发送修改网络模块信息的数据包
      public Boolean ModifyfBlockSetupInformation(Byte SubNetID, Byte DeviceID, String strIP, DeviceBasic device)
      {
          byte[] buffer = new byte[9];
          // The field order matches the reply offsets used by ReadRfBlockSetupInformation (26–33
          // there, bytes 1–8 here after BlockID).
          buffer[0] = this.BlockID;
          buffer[1] = this.Enable;
          buffer[2] = this.BlockType;
          buffer[3] = this.SourceSubnetID;
          buffer[4] = this.SourceDeviceID;
          // Command is sent high byte first: 300 becomes 1 and 44.
          buffer[5] = (byte)(this.Command / 256);
          buffer[6] = (byte)(this.Command % 256);
          buffer[7] = this.DestinationtSubnetID;
          buffer[8] = this.DestinationDeviceID;

          Int32 Command1 = 0x1d44;

          if (HDLUDP.AddBufToSndList(ref buffer,
                                              Command1,
                                              SubNetID,
                                              DeviceID,
                                              false,
                                              true,
                                              true, false, strIP, device))
          {
              this.isNeedSaveNetworkBlock = false;
              CommonFunction.TimeBetwnNext(20, device);
          }
          else
          {
              return false;
          }
          return true;
      }
      // 发送读取网络模块数据包
      public Boolean ReadRfBlockSetupInformation(Byte SubNetID, Byte DeviceID, String strIP, DeviceBasic device)
      {
          // The payload is the block number, which is also passed as the last argument to
          // AddBufToSndList.
          byte[] buffer = new byte[1] { this.BlockID }; 
          Int32 Command = 0x1d42;
          if (HDLUDP.AddBufToSndList(ref buffer,
                                              Command,
                                              SubNetID,
                                              DeviceID,
                                              false,
                                              true,
                                              true, false, strIP, device, true,BlockID))
          {
              this.Enable = buffer[26];
              // BlockType is assigned directly, so no flag notification is raised for it, while
              // the other fields raise theirs.
              this.BlockType =buffer[27];
              // A type byte of 255 is treated as 0, meaning no conditions set.
              if (this.BlockType == 255)
                  this.BlockType = 0;
              this.SourceSubnetID = buffer[28];
              this.SourceDeviceID = buffer[29];
              // Rebuilds Command high byte first: bytes 1 and 44 give 300.
              this.Command = buffer[30] * 256 + buffer[31];
              this.DestinationtSubnetID = buffer[32];
              this.DestinationDeviceID =buffer[33];
              this.isNeedSaveNetworkBlock = false;
          }
          else
          {	 
              return false;
          }

          return true;
      }
      public event PropertyChangedEventHandler PropertyChanged;

      /// <summary>
      /// Adds "_" + BlockID to the name, so changing Enable on block 3 raises "Enable_3" with this
      /// block as sender.
      /// </summary>
      protected virtual void NotifyPropertyChanged(object property, String propertyName)
      {
          if (null != PropertyChanged)
          {
              PropertyChanged(this, new PropertyChangedEventArgs(propertyName + "_" + this.BlockID));
          }
      }
    }
   
}
