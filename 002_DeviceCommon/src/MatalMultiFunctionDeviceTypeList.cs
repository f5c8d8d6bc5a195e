/*
 * Fixed lists of three multifunction device-type codes; the humidity and play-type lists each hold
 * 2169 and 2182 but not 2162.
 */
namespace DeviceCommon
{
    public static class MatalMultiFunctionDeviceTypeList
    {
        public static readonly int[] AllMatalMultiFunctionDeviceTypeList = new int[] { 2162, 2169, 2182 };
        public static readonly int[] MatalMultiFunctionDeviceTypeListWithHumidity = new int[] { 2169, 2182 };
        public static readonly int[] MatalMultiFunctionDeviceTypeListWithPlayType = new int[] { 2169, 2182 };
    }
}
