using System;

namespace DeviceCommon
{
    /// <summary>
    /// 工程上传云端用到的应答结构(调用者只用它们作列表的元素类型)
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
        }

        /// <summary>
        /// 站点绑定网关列表的应答
        /// </summary>
        [Serializable]
        public class GetGatewayListRespone
        {
        }
    }
}
