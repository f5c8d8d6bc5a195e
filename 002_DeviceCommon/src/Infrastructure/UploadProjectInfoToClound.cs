using System;

namespace DeviceCommon
{
    /// <summary>
    /// 工程上传云端用到的应答结构
    /// </summary>
    [Serializable]
    public class UploadProjectInfoToClound
    {
        /// <summary>
        /// 云端新建站点的应答
        /// </summary>
        [Serializable]
        public class AddProjectRespone
        {
            public long Id { get; set; }
            public string Name { get; set; }
            public string RegionName { get; set; }
            public string AesKey { get; set; }
            public int HomeType { get; set; }
        }

        /// <summary>
        /// 站点绑定网关列表的应答
        /// </summary>
        [Serializable]
        public class GetGatewayListRespone
        {
            public long Id { get; set; }
            public long HomeId { get; set; }
            public string Name { get; set; }
            public string Mac { get; set; }
        }
    }
}
