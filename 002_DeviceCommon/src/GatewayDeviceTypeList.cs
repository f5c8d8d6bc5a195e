/*
 * Static arrays of gateway type codes. Each smaller list is a subset of the first, and
 * GatewayStruct.ReadDeviceConfig uses IPModuleHasBlockDeviceType to decide whether to read channel
 * blocks.
 */
using System;

namespace DeviceCommon
{
    [Serializable]
    public static class GatewayDeviceTypeList
    {
        public static readonly int[] HDLIPModuleDeviceTypeLists =  
        new int[] {
                228,
                229,
                231,
                232,
                233,
                234,
                235,
                236,
                237,
                238,
                740,
                741,
                742,
                743,
                744,
                745,
                746,
                4602,
                4604,
                36865,
                9600,
                19600
            }; //所有IP网关(不包含16路IP模块)

        /// <summary>
        /// Holds the seven consecutive codes 740 to 746, all of which are also in the first list.
        /// </summary>
        public static readonly int[] RFIpModuleDeviceType =  
        new int[] {
                740,
                741,
                742,
                743,
                744,
                745,
                746
        };//RENVETO-IP100


        /// <summary>
        /// GatewayStruct checks this list before reading its 16 channel blocks, so a gateway type
        /// missing from it gets no blocks read or created.
        /// </summary>
        public static readonly int[] IPModuleHasBlockDeviceType =  
        new int[] {
                228,
                740,
                741,
                742,
                743,
                744,
                745,
                746,
                4602,
                4604,
                9600,
                19600
        };

        /// <summary>
        /// Holds four of the 740–746 codes.
        /// </summary>
        public static readonly int[] WirelessGatewayWithButtonSetting = new int[] 
        { 
            742,
            743,
            745,
            746
        };
    }
}
