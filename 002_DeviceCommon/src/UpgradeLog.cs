using System;
 
namespace DeviceCommon
{
    [Serializable]
    /// <summary>
    /// 升级日志
    /// </summary>
    public class UpgradeLog
    {
        /// <summary>
        /// 升级日期
        /// </summary>
        public DateTime UpgradeDate { get; set; }
 
        /// <summary>
        /// 升级前版本
        /// </summary>
        public string VersionBeforeUpgrade { get; set; }
 
        /// <summary>
        /// 升级后版本
        /// </summary>
        public string UpgradedVersion { get; set; }
 
        /// <summary>
        /// 升级状态
        /// </summary>
        public CommonEnum.UpgradStatus UpgradStatus = CommonEnum.UpgradStatus.Failed;
    }
}
