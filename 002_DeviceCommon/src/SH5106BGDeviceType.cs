/*
 * Holds a one-entry static device type array containing 4513; readonly fixes the reference, not
 * the contents.
 */
using System;
using System.Windows.Forms;
namespace DeviceCommon
{
    [Serializable]
    public static class SH5106BGDeviceType
    {
        public static readonly int[] SH5106BGDeviceType4513	= { 4513 };
    }
}
