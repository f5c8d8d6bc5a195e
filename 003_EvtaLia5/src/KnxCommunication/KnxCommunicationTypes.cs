/*
 * Declares the contract for a KNX downloader. Callers hand everything a download needs to
 * DownloadInfoToDevice: addresses, data, IP endpoint, start address, device type and pictures.
 * They follow the download through the ProgressChanged and DownloadResult events and can end it
 * early with StopDownload. DownloadParams holds the same values as fields, including a matching
 * IsSendReset, for a background download thread.
 */
using System;
using System.Collections.Generic;
using EvtaLia._5;

namespace KnxCommunication
{
    /// <summary>
    /// KNX 下载器接口
    /// </summary>
    public interface IKnxCommunicate
    {
        event ProgressChangedHander ProgressChanged;
        event DownloadResultHander DownloadResult;
        bool IsSendReset { get; set; }
        void DownloadInfoToDevice(int srcAddress, string dstAddress, byte[] downloadData, string downloadIP, int downloadPort, int startAddress,
            int deviceType, List<PicInfo> picInfos);
        void StopDownload();
    }

    /// <summary>
    /// 下载进度
    /// </summary>
    public class ProgressChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Progress is reported as CurValue out of MaxValue. SrcInfo carries an untyped object
        /// alongside them.
        /// </summary>
        public int MaxValue;
        public int CurValue;
        public object SrcInfo;
    }

    public delegate void ProgressChangedHander(ProgressChangedEventArgs e);

    /// <summary>
    /// 下载结果
    /// </summary>
    public enum CompleteStatus
    {
        Success,
        Error,
        Cancel
    }

    public class DownloadResultEventArgs : EventArgs
    {
        public CompleteStatus Result;
        public string Info;
    }

    public delegate void DownloadResultHander(DownloadResultEventArgs e);

    /// <summary>
    /// 后台下载线程的参数
    /// </summary>
    public class DownloadParams
    {
        public int SrcAddress;
        public string DstAddress;
        public byte[] DownloadData;
        public string DownloadIP;
        public int DownloadPort;
        public int StartAddress;
        public bool IsSendReset;
        public int DeviceType;
        public List<PicInfo> picInfos;
    }
}
