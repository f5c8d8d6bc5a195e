/*
 * Represents a gateway whose configuration is read and written page by page, adding per-channel
 * NetworkBlock objects to the network, remote project, remote server and URL settings from
 * NetworkDeviceBasic. A read runs the common read first. It then reads the network and remote
 * sections on pages 0 and 1, the channel blocks on pages 0 and 2 for block-capable types, and the
 * inherited read last. A save starts with the inherited save and ends with the network settings.
 * Progress goes through OnProcess, and the first failing step returns false.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Collections.ObjectModel;
using Newtonsoft.Json;
using System.Collections.Specialized;

namespace DeviceCommon
{
    [Serializable]
    public class GatewayStruct : NetworkDeviceBasic
    {
        /// <summary>
        /// Private, but serialized because of JsonProperty; GatewayStructJsonMark exposes it
        /// read-only.
        /// </summary>
        [JsonProperty]
        private string _GatewayStructJsonMark = "GatewayStruct";//必须添加序列化标志，否则不能完重新整构造对象

        /// <summary>
        /// Block property changes reach the gateway only through the CollectionChanged subscription
        /// made in the constructor, so replacing this collection object would silently drop that
        /// forwarding.
        /// </summary>
        public ObservableCollection<NetworkBlock> MyBlocks = new ObservableCollection<NetworkBlock>();

        public GatewayStruct()
        {
            MyBlocks.CollectionChanged += new NotifyCollectionChangedEventHandler(MyBlocks_CollectionChanged);
        }

        /// <summary>
        /// Only Add actions attach the listener. Every other action, including Replace, attaches
        /// and detaches nothing.
        /// </summary>
        private void MyBlocks_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (Object item in e.NewItems)
                {
                    if (item != null && item is NetworkBlock)
                    {
                        (item as NetworkBlock).PropertyChanged += new PropertyChangedEventHandler(MyBlocksItem_PropertyChanged);//添加写监听函数
                    }
                }
            }
        }

        private void MyBlocksItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Re-raises any block change as a gateway change named MyBlocks, passing the block
            // itself as the value.
            NotifyPropertyChanged(sender, "MyBlocks");
        }

        public string GatewayStructJsonMark
        {
            get { return _GatewayStructJsonMark; }
        }

        /// <summary>
        /// PageIndex 0 reads everything, 1 reads the network and remote sections, 2 reads the
        /// channel blocks. Every page, including any other value, runs the inherited read last.
        /// </summary>
        public override Boolean ReadDeviceConfig(Byte PageIndex)
        {
            if (!ReadDeviceBasciCommonConfig(PageIndex))
                return false;
            else
            {
                if (PageIndex == 0 || PageIndex == 1)
                {
                    // Network settings are fetched on page 0, on page 1 when isRefresh is set, or
                    // on page 1 if they were never read. Otherwise page 1 reuses the values
                    // already held, while remote project and server info are always re-read.
                    if (PageIndex == 0 || (PageIndex == 1 && isRefresh) || (PageIndex == 1 && !isReadNetworkInfo))
                    {
                        if (!ReadNetworkInfo())//读网络参数
                            return false;
                    }
                    OnProcess(5);
                    if (!ReadRemoteProjectInfo())//读远程工程组态信息
                        return false;
                    OnProcess(10);
                    if (!ReadRemoteServerInfo()) return false;//读远程工程服务器信息
                }
                OnProcess(15);
                if (PageIndex == 0 || PageIndex == 2)
                {
                    if (GatewayDeviceTypeList.IPModuleHasBlockDeviceType.Contains(DeviceType))//带无线转发通道的网关
                    {
                        // An existing block with the same BlockID is refreshed in place. Otherwise
                        // a new block is created and added only if its read succeeds.
                        for (Byte channel = 0; channel < 16; channel++)
                        {
                            bool isNewBlock = true;
                            NetworkBlock tempNetworkBlock = null;
                            if (MyBlocks.Count > 0)
                            {
                                if (MyBlocks.Where(p => p.BlockID == channel).Count() > 0)//通道已经创建
                                {
                                    tempNetworkBlock = MyBlocks.Where(p => p.BlockID == channel).FirstOrDefault();
                                    isNewBlock = false;
                                }
                            }
                            if (tempNetworkBlock == null)
                            {
                                tempNetworkBlock = new NetworkBlock();
                                tempNetworkBlock.BlockID = channel;
                            }
                            // A failed channel stops the whole read, leaving earlier channels'
                            // blocks in place and later ones untried.
                            if (tempNetworkBlock.ReadRfBlockSetupInformation(SubnetID, DeviceID, DeviceIP, this))
                            {
                                if (isNewBlock) MyBlocks.Add(tempNetworkBlock);
                            }
                            else
                                return false;
                            // Progress spans 20 to 66 in integer math: the last channel gives 20 +
                            // 15 * 50 / 16 = 20 + 46.
                            OnProcess(20 + channel * 50 / 16);
                        }
                    }
                }
                OnProcess(70);
                if (!base.ReadDeviceConfig(PageIndex))//读本身参数
                    return false;
                OnProcess(100);
                return true;
            }
        }

        /// <summary>
        /// Reads page 0 with isReadDefaultConfig set, which makes ReadNetworkInfo overwrite the
        /// network values with fixed defaults. The boolean result is discarded, exceptions only go
        /// to debug output, and the flag is reset afterwards in both cases.
        /// </summary>
        public void ReadGatewayDefaulConfig()
        {
            isReadDefaultConfig = true;
            try
            {
                ReadDeviceConfig(0);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
            }
            isReadDefaultConfig = false;
        }

        public override Boolean SaveDeviceConfig(Byte PageIndex)
        {
            if (!base.SaveDeviceConfig(PageIndex))//保存本身参数
                return false;
            else
            {
                OnProcess(1);
                if (!SaveRemoteProjectInfo(PageIndex))//保存远程工程组态信息
                    return false;
                OnProcess(2);
                if (!SaveRemoteServerInfo(PageIndex)) return false;//保存远程工程服务器信息
                OnProcess(3);
                // The URL check lives here because SaveURLInfo itself sends whenever it is called.
                if (PageIndex == 0 || isSaveURLInfo)
                {
                    if (!SaveURLInfo()) return false;//保存轻API URL
                }
                OnProcess(4);

                OnProcess(10);
                // With 4 blocks, progress goes 10, 22, 35, 47. An empty collection skips the loop,
                // so the division never sees zero.
                for (int i = 0; i < MyBlocks.Count; i++)//保存通道无线转发参数
                {
                    if (PageIndex == 0 || MyBlocks[i].isNeedSaveNetworkBlock)
                    {
                        if (!MyBlocks[i].ModifyfBlockSetupInformation(SubnetID, DeviceID, DeviceIP, this))
                            return false;
                        OnProcess(10 + 50 * i / MyBlocks.Count);
                    }
                }
                if (!SaveNetworkInfo(PageIndex))
                    return false;
                // Cleared only after every section saved; any earlier failure leaves it unchanged.
                isDeviceInfoChanged = false;
                OnProcess(100);
                return true;
            }
        }
    }
}
