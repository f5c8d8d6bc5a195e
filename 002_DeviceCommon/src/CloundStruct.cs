/*
 * Declares the serializable request and response shapes exchanged with the cloud service, all
 * nested inside CloundStruct. They cover login and tokens, SMS and password reset, creating,
 * listing, updating and deleting 站点 projects, account lists, backup listing, upload, download and
 * delete, firmware and software version lists, and migration requests. Most classes are plain
 * property bags. Their nested paging and list members are public fields created inline, so a new
 * request can be filled in without allocating them first. Replies are wrapped either in
 * CloundReceiveData, which has a string StateCode, or in CloundReceiveDataNew, which has an
 * integer code; both hold an untyped payload. AutoBackUpFile flattens itself into key/value pairs,
 * and the version helpers turn dotted version strings into integers, with SoftwareVersionCompare
 * ordering the newest first.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace DeviceCommon
{
    #region 云端CloundStruct
    /// <summary>
    /// A container only: it has no members of its own, so every type below is reached as
    /// CloundStruct.Name, for example CloundStruct.LoginParam.
    /// </summary>
    [Serializable]
    public class CloundStruct
    {
        #region 新旧接口 公共结构体 区分语音 和 用户 类型
        /// <summary>
        /// Chinese is 0, so default(CloundAPILanguage) and any unset field of this type read as
        /// Chinese.
        /// </summary>
        [Serializable]
        public enum CloundAPILanguage
        {
            Chinese = 0, //中文
            English = 1//英文
        }

        /// <summary>
        /// HomeOwner is 0, so an unset CloundSignInUserType reads as HomeOwner rather than as a
        /// missing value.
        /// </summary>
        [Serializable]
        public enum CloundSignInUserType
        {
            HomeOwner = 0, //房主
            Worker = 1,  //工作者
            Agent = 2  //代理者
        }
        #endregion

        //账户信息的结构体
        [Serializable]
        public class CloundAccountStruct
        {
            public string Account { get; set; }
            public string Password { get; set; }
            public string Source { get; set; }
            /// <summary>
            ///  0---总公司 1---华南  2---华中 
            /// </summary>
            public int Company { get; set; }
        }

        //验证码登录
        [Serializable]
        public class LoginParam 
        {
            /// <summary>
            /// Member names are lowercase, unlike the PascalCase request classes further down, so a
            /// serializer that keeps names as written emits them in that case. Every member is a
            /// string that stays null until set, except timestamp, a long that defaults to 0.
            /// </summary>
            public string appKey { get; set; }
            public string key { get; set; }
            public string code { get; set; }
            public string verifyCode { get; set; }
            public string grantType { get; set; }
            public string account { get; set; }
            public string loginPwd { get; set; }
            public string platform { get; set; }
            public string refreshToken { get; set; }
            public string sign { get; set; }
            public string sysCode { get; set; }
            public long timestamp { get; set; }
        }

        //账户登陆后站点的信息
        [Serializable]
        public class AccountInfoRespon
        {
            /// <summary>
            /// Has exactly the members of LoginParamRespone plus HeadImage. No reply member fills
            /// HeadImage, so it has to be assigned separately after the login data is copied in.
            /// </summary>
            public string accessToken { get; set; }
            public string account { get; set; }
            public long companyId { get; set; }
            public string expiration { get; set; }
            public long expiresIn { get; set; }
            public string headerPrefix { get; set; }
            public string name { get; set; }
            public string refreshExpiration { get; set; }
            public long refreshExpiresIn { get; set; }
            public string refreshToken { get; set; }
            public string role { get; set; }
            public string tenantId { get; set; }
            public string tokenType { get; set; }
            public string tokenUuid { get; set; }
            public long userId { get; set; }
            public string userPhone { get; set; }
            public string userType { get; set; }

            //--自定义
            public byte[] HeadImage { get; set; }  //头像信息
        }
        //云端忘记密码 
        #region 云端忘记密码的结构体
        [Serializable]
        public class CloundForgetPasswordStruct
        {
            /// <summary>
            /// Nothing in this class compares Password with AgainPassword; any such check has to
            /// run before the object is sent.
            /// </summary>
            public string Account { get; set; }
            public int AreaCode { get; set; }
            public string Password { get; set; }
            //检查密码是否一致
            public string AgainPassword { get; set; }
        }
        #endregion
        //发送短信的结构体
        #region 发送短信结构体
        [Serializable]
        public class CloundSendMessageStruct
        {
            /// <summary>
            /// Language is a free string here, and nothing in this class converts it to or from
            /// CloundAPILanguage.
            /// </summary>
            public string Account { get; set; }
            /// <summary>
            ///  0---总公司 1---华南  2---华中 
            /// </summary>
            public int Company { get; set; }
            public string Language { get; set; }
            public int AreaCode { get; set; }
        }
        #endregion

        #region 登录响应的结构体
        [Serializable]
        public class LoginParamRespone
        {
            /// <summary>
            /// The numeric ids companyId and userId are longs here, while several site ids further
            /// down are strings.
            /// </summary>
            public string accessToken { get; set; }
            public string account { get; set; }
            public long companyId { get; set; }
            public string expiration { get; set; }
            public long expiresIn { get; set; }
            public string headerPrefix { get; set; }
            public string name { get; set; }
            public string refreshExpiration { get; set; }
            public long refreshExpiresIn { get; set; }
            public string refreshToken { get; set; }
            public string role { get; set; }
            public string tenantId { get; set; }
            public string tokenType { get; set; }
            public string tokenUuid { get; set; }
            public long userId { get; set; }
            public string userPhone { get; set; }
            public string userType { get; set; }
        }
        #endregion

        #region 云端新建站点 公共 云端的结构体
        [Serializable]
        public class AddProjectInCloundResponData
        {
            /// <summary>
            /// Id is a long here, while GetAccountProjectListRespon.Id is a string, so moving an id
            /// between the two needs a conversion.
            /// </summary>
            public long Id { get; set; }
            public string RegionName { get; set; }
            public string Name { get; set; }
            public string AesKey { get; set; }
            public int HomeType { get; set; }
        }

        //--云盘获取云盘列表
        [Serializable]
        public class GetProjectFolderInCloundResponData
        {
            /// <summary>
            /// PageSetting and PageData are fields created with the object, so they are non-null
            /// right after construction and stay so unless something assigns null to them.
            /// </summary>
            public int TotalCount { get; set; }
            public int TotalPages { get; set; }
            public bool HasPreviousPage { get; set; }
            public bool HasNextPage { get; set; }
            public PageSettingClase PageSetting = new PageSettingClase();
            public List<FloderStruct> PageData = new List<FloderStruct>();
        }

        [Serializable]
        public class FloderStruct
        {
            /// <summary>
            /// CreatedOnUtc is a plain DateTime, and nothing here forces its Kind to Utc.
            /// </summary>
            public string BackupName { get; set; }
            public string BackupFileName { get; set; }
            public string GatewayUniqueId { get; set; }
            public string Id { get; set; }
            public DateTime CreatedOnUtc { get; set; }
        }
        #endregion

        //云端检验短信结构体
        #region 云端检验短信结构体
        [Serializable]
        public class CloundCheckMessageStruct
        {
            /// <summary>
            /// Account, Language and AreaCode match CloundSendMessageStruct, with Code taking the
            /// place of Company, so a check request can reuse the values of the send request.
            /// </summary>
            public string Account { get; set; }
            public string Code { get; set; }
            public string Language { get; set; }
            public int AreaCode { get; set; }
        }
        #endregion

        //返回的通用格式
        #region 返回的通用格式
        [Serializable]
        public class CloundReceiveData
        {
            /// <summary>
            /// StateCode is a string here, unlike the int code of CloundReceiveDataNew.
            /// ResponseData is typed as object, so the caller must convert it to the expected
            /// response class from this file. ErrorInfo_En and ErrorInfo_Zh sit beside a plain
            /// ErrorInfo.
            /// </summary>
            public string StateCode { get; set; }
            public string ErrorInfo_En { get; set; }
            public string ErrorInfo_Zh { get; set; }
            public object ResponseData { get; set; }
            public string ErrorInfo { get; set; }
            public string ResponseVersion { get; set; }
        }
        #endregion

        //删除站点 公共 云端的结构体
        #region 删除站点 的结构体
        [Serializable]
        public class DeletAccountProject
        {
            /// <summary>
            /// HomeId is a string here, as it is in DeleteFileStruct. Most other requests in this
            /// file use a long, so the caller converts the id when filling it.
            /// </summary>
            public string RequestVersion { get; set; }
            public string LoginAccessToken { get; set; }
            //站点ID
            public string HomeId { get; set; }
            public int RequestSource { get; set; }
        }
        #endregion

        //--获取站点列表
        #region 获取站点列表结构体
        [Serializable]
        public class GetAccountProjectList
        {
            /// <summary>
            /// The access token travels inside ReqDto rather than as a top-level member. ReqDto is
            /// created with the object, so ReqDto.PageSetting can be set directly.
            /// </summary>
            public string RequestVersion { get; set; }
            public string RegionName { get; set; }
            public int RequestSource { get; set; }
            public int HomeType { get; set; }
            public ReqDtoClase ReqDto = new ReqDtoClase();
        }

        //--站点内容的结构体
        [Serializable]
        public class GetAccountProjectListResponList
        {
            /// <summary>
            /// Holds only PageData. Unlike GetProjectFolderInCloundResponData it has no members for
            /// page totals or next/previous flags.
            /// </summary>
            public List<GetAccountProjectListRespon> PageData = new List<GetAccountProjectListRespon>();
        }

        [Serializable]
        public class GetAccountProjectListRespon
        {
            /// <summary>
            /// HomeStatus is an int with no enum, and this file gives its values no meaning.
            /// </summary>
            public string Id { get; set; }
            public string Name { get; set; }
            public string RegionName { get; set; }
            public string Company { get; set; }
            public string ContactPerson { get; set; }
            public string ContactPersonPhone { get; set; }
            public string Remarks { get; set; }
            public string UserGuid { get; set; }
            public DateTime ChangeDate { get; set; }
            public int HomeStatus { get; set; }
        }
        #endregion

        //更改站点参数
        #region 更改站点参数
        [Serializable]
        public class UpdateProjectInfo
        {
            /// <summary>
            /// Carries the same descriptive members as AddProjectInClound, adds HomeId and
            /// IsOtherAccountCtrl, and leaves out BatchNum. Longitude and Latitude are 0.0 when not
            /// set.
            /// </summary>
            public string RequestVersion { get; set; }
            public int RequestSource { get; set; }
            public string LoginAccessToken { get; set; }
            public long HomeId { get; set; }
            public int HomeType { get; set; }
            public string Name { get; set; }
            public string RegionName { get; set; }
            public string Company { get; set; }
            public string ContactPerson { get; set; }
            public string ContactPersonPhone { get; set; }
            public string Remarks { get; set; }
            public DateTime ChangeDate { get; set; }
            public bool IsOtherAccountCtrl { get; set; }
            public double Longitude { get; set; }
            public double Latitude { get; set; }
        }
        #endregion

        //账户管理
        #region 账户管理
        //--账户管理
        [Serializable]
        public class GetUserListStruct
        {
            /// <summary>
            /// PageSetting starts with Page and PageSize both 0; nothing here picks other defaults,
            /// so set them before sending.
            /// </summary>
            public string RequestVersion { get; set; }
            public int RequestSource { get; set; }
            public string LoginAccessToken { get; set; }
            public string Account { get; set; }
            public string FullName { get; set; }
            public PageSettingClase PageSetting = new PageSettingClase();
        }

        //--返回账户管理的信息
        [Serializable]
        public class GetUserListResponse
        {
            public List<GetUserListResponseInfo> PageData = new List<GetUserListResponseInfo>();
        }

        [Serializable]
        public class GetUserListResponseInfo
        {
            /// <summary>
            /// HeadImage is a string here, while AccountInfoRespon.HeadImage is a byte array.
            /// </summary>
            public string HeadImage { get; set; }
            public string Account { get; set; }
            public string FullName { get; set; }
            public string WorkId { get; set; }
            public DateTime CreatedOnUtc { get; set; }
        }
        #endregion


        /// <summary>
        /// 请求站点相关的结构体
        /// </summary>
        #region 请求站点相关的结构体
        [Serializable]
        public class ReqDtoClase
        {
            /// <summary>
            /// GetAccountProjectList.ReqDto is the only member in this file of this type.
            /// </summary>
            public string LoginAccessToken { get; set; }
            public string Name { get; set; }
            public PageSettingClase PageSetting = new PageSettingClase();
        }
        [Serializable]
        public class PageSettingClase
        {
            /// <summary>
            /// Shared by every paged request and reply in this file. Both members default to 0, and
            /// nothing here checks their range or fixes whether pages count from 0 or 1.
            /// </summary>
            public int Page { get; set; }
            public int PageSize { get; set; }
        }
        #endregion

        //云端添加站点结构体
        #region 云端添加站点结构体
        [Serializable]
        public class AddProjectInClound
        {
            /// <summary>
            /// BatchNum appears only in this request.
            /// </summary>
            public string RequestVersion { get; set; }
            public string LoginAccessToken { get; set; }
            public int RequestSource { get; set; }
            public string RegionName { get; set; }
            public string Name { get; set; }
            public string Company { get; set; }
            public string ContactPerson { get; set; }
            public string ContactPersonPhone { get; set; }
            public string Remarks { get; set; }
            public double Longitude { get; set; }
            public double Latitude { get; set; }
            public DateTime ChangeDate { get; set; }
            public int HomeType { get; set; }
            public int BatchNum { get; set; }

        }
        #endregion

        #region 云端获取站点下所有云备份历史记录结构体
        [Serializable]
        public class GetProjectFolder
        {
            public string RequestVersion { get; set; }
            public string LoginAccessToken { get; set; }
            public long HomeId { get; set; }
            public int BackupType { get; set; }
            public string GatewayUniqueId { get; set; }
            public bool IsOtherAccountCtrl { get; set; }
            public PageSettingClase PageSetting = new PageSettingClase();
        }
        #endregion

        #region 云端查看备份文件夹下的备份文件结构体
        [Serializable]
        public class GetFileInFolder
        {
            /// <summary>
            /// BackupClassId is a string, the same type as FloderStruct.Id.
            /// </summary>
            public string RequestVersion { get; set; }
            public string LoginAccessToken { get; set; }
            public long HomeId { get; set; }
            public string BackupClassId { get; set; }
            public bool IsGatewayAutoBackup { get; set; }
            public string GatewayUniqueId { get; set; }
            public bool IsOtherAccountCtrl { get; set; }
            public PageSettingClase PageSetting = new PageSettingClase();
        }
        #endregion

        #region 云端备份文件或文件夹结构体
        [Serializable]
        public class AutoBackUpFile
        {
            /// <summary>
            /// Flattens the request into a NameValueCollection in a fixed order. Scalar members
            /// become strings. The single FileDataStruct becomes element 0 of UploadSubFileLists,
            /// with indexed keys and its bytes Base64-encoded. For example, HomeId 42 becomes "42",
            /// IsOtherAccountCtrl true becomes "True", and content bytes {1, 2, 3} become "AQID".
            /// </summary>
            public NameValueCollection inputDictionary()
            {

                NameValueCollection outgoingQueryString = new NameValueCollection();

                outgoingQueryString.Add("RequestVersion", RequestVersion);
                outgoingQueryString.Add("LoginAccessToken", LoginAccessToken);
                outgoingQueryString.Add("HomeId", HomeId.ToString());
                // Index 0 is written directly into the key, so each call carries exactly one file.
                outgoingQueryString.Add("UploadSubFileLists[0].BackupFileName", UploadSubFileLists.BackupFileName);
                // Convert.ToBase64String throws ArgumentNullException when BackupFileContent is
                // null, so the bytes must be set before calling. An empty array gives an empty
                // string.
                outgoingQueryString.Add("UploadSubFileLists[0].BackupFileContent", Convert.ToBase64String(UploadSubFileLists.BackupFileContent));
                // bool.ToString gives "True" or "False" with a capital first letter.
                outgoingQueryString.Add("IsOtherAccountCtrl", IsOtherAccountCtrl.ToString());

                return outgoingQueryString;
            }


            public string RequestVersion { get; set; }
            public string LoginAccessToken { get; set; }
            public long HomeId { get; set; }
            public bool IsOtherAccountCtrl { get; set; }
            /// <summary>
            /// Holds one FileDataStruct, which inputDictionary sends as element [0]. It is created
            /// with the object, so inputDictionary can read its members unless something replaces
            /// it with null.
            /// </summary>
            public FileDataStruct UploadSubFileLists = new FileDataStruct();
        }

        [Serializable]
        public class FileDataStruct
        {
            public string BackupFileName { get; set; }
            public byte[] BackupFileContent { get; set; }

        }
        #endregion

        #region 云端下载备份文件结构体
        [Serializable]
        public class DownloadFileStruct
        {
            /// <summary>
            /// Has the members of GetFileInFolder without PageSetting, plus BackupFileName, which
            /// picks the single file to fetch.
            /// </summary>
            public string RequestVersion { get; set; }
            public string LoginAccessToken { get; set; }
            public long HomeId { get; set; }
            public string BackupClassId { get; set; }
            public bool IsGatewayAutoBackup { get; set; }
            public string GatewayUniqueId { get; set; }
            //备份文件名
            public string BackupFileName { get; set; }
            public bool IsOtherAccountCtrl { get; set; }

        }
        #endregion

        #region 云端删除站点备份文件结构体
        [Serializable]
        public class DeleteFileStruct
        {
            /// <summary>
            /// HomeId is a string here. DeleteFileNameLists is an auto-property with no
            /// initializer, so it is null until assigned, unlike the list fields created inline
            /// elsewhere in this file.
            /// </summary>
            public string RequestVersion { get; set; }
            public string LoginAccessToken { get; set; }
            public string HomeId { get; set; }
            public string BackupClassId { get; set; }
            public List<string> DeleteFileNameLists { get; set; }
            public bool IsOtherAccountCtrl { get; set; }
        }
        #endregion


        #region 云端固件库列表 新版本
        [Serializable]
        public class RequestFireWareStruct
        {
            //请求头
            public string RequestVersion { get; set; }

            //搜索条件
            /// <summary>
            /// 固件管理的【一级类型】，沙箱默认为6
            /// </summary>
            public int FirmwareManaFirstType { get; set; }
            /// <summary>
            /// 固件管理的【二级类型】，所有产品二级设备类型为7
            /// </summary>
            public int FirmwareManaSecondType { get; set; }
            public PageSettingClase PageSetting = new PageSettingClase();
        }
        [Serializable]
        public class FireWareStruct
        {
            public List<FireWareInfo> PageData = new List<FireWareInfo>();
        }

        #region 云端获取固件库列表 新版本，更新C#更新要用
        [Serializable]
        public class FireWareInfo
        {
            /// <summary>
            /// MemberwiseClone makes a shallow copy. Every member is a string, int or DateTime, so
            /// the copy shares nothing that can be changed through the original, and editing the
            /// clone leaves the source untouched.
            /// </summary>
            public FireWareInfo Clone()
            {
                return (FireWareInfo)this.MemberwiseClone();
            }

            /// <summary>
            /// 固件管理的【一级类型】，沙箱默认为1
            /// </summary>
            public int FirmwareManaFirstType { get; set; }
            /// <summary>
            /// 该固件名称，比如：默认dream固件
            /// </summary>
            public string Name { get; set; }
            /// <summary>
            /// 新固件版本,比如1.0.1
            /// </summary>
            public string FirmwareVersion { get; set; }
            /// <summary>
            /// 固件涉及的硬件版本，比如10.0.2、10.0.3
            /// </summary>
            public string HardwareVersion { get; set; }
            /// <summary>
            /// 设备类型，比如沙箱支持的设备类型Dimmer（调成光）
            /// </summary>
            public string DeviceType { get; set; }
            /// <summary>
            /// 备注，比如（新功能：...；重构代码；修复bug：...）
            /// </summary>
            public string Remarks { get; set; }
            /// <summary>
            /// 发布版本明码（最明显最独特的一个信息，app下载时会用到该字段查找对应固件）
            /// </summary>
            public string DistributedMark { get; set; }
            /// <summary>
            /// 硬件芯片描述，硬件芯片的具体信息
            /// </summary>
            public string HardwareChipDescription { get; set; }
            /// <summary>
            /// 修改记录(修改记录的文件的链接（在文件服务器上），网页上跳转)
            /// </summary>
            public string ModifyRecord { get; set; }
            /// <summary>
            /// 模组
            /// </summary>
            public string Model { get; set; }

            public string Id { get; set; }
            public DateTime CreatedOnUtc { get; set; }

        }
        #endregion


        #region 迁移站点主机工作者结构体
        [Serializable]
        public class MigrateAgentHomeToWork
        {
            /// <summary>
            /// Names one target worker by WorkId. MigrateWorkHomeToWork below names both a source
            /// and a target worker.
            /// </summary>
            public string RequestVersion { get; set; }
            public int RequestSource { get; set; }
            public string LoginAccessToken { get; set; }
            public long HomeId { get; set; }
            public string WorkId { get; set; }
        }
        #endregion

        #region 迁移工作者站点到工作者结构体
        [Serializable]
        public class MigrateWorkHomeToWork
        {
            public string RequestVersion { get; set; }
            public int RequestSource { get; set; }
            public string LoginAccessToken { get; set; }
            public long SourceHomeId { get; set; }
            public string SourceWorkId { get; set; }
            public string TargetWorkId { get; set; }
        }
        #endregion
        #endregion

        #region 云端获取所有软件的最新版本
        [Serializable]
        public class SoftWareVersionList
        {
            public List<SoftWareVersionInfo> PageData = new List<SoftWareVersionInfo>();
        }
        [Serializable]
        //新的比较器
        public class SoftwareVersionCompare : IComparer<SoftwareVersionCompareInfo>
        {
            /// <summary>
            /// Turns each dotted version into one integer, major*1000000 + minor*1000 + patch,
            /// reading only the first three parts. A null version becomes an empty string and, like
            /// any version with fewer than three parts, counts as 0. For example, "1.0.1" gives
            /// 1000001 and "2.3.4" gives 2003004, so Compare(d1 = 1.0.1, d2 = 2.3.4) is positive
            /// and 2.3.4 sorts first.
            /// </summary>
            public int Compare(SoftwareVersionCompareInfo d1, SoftwareVersionCompareInfo d2)
            {
                string[] sVersion1 = (d1.FirmwareVersion ?? "").Split('.');
                string[] sVersion2 = (d2.FirmwareVersion ?? "").Split('.');

                int intValue1 = sVersion1.Length >= 3 ? Convert.ToInt32(sVersion1[0]) * 1000000 + Convert.ToInt32(sVersion1[1]) * 1000 + Convert.ToInt32(sVersion1[2]) : 0;
                int intValue2 = sVersion2.Length >= 3 ? Convert.ToInt32(sVersion2[0]) * 1000000 + Convert.ToInt32(sVersion2[1]) * 1000 + Convert.ToInt32(sVersion2[2]) : 0;

                // Compares the second value against the first, so List.Sort with this comparer
                // produces descending versions and 0-valued versions land at the end. Equal
                // versions return 0, and List.Sort does not keep their original order.
                return intValue2.CompareTo(intValue1);
            }
        }
        [Serializable]
        public class SoftwareVersionCompareInfo
        {
            /// <summary>
            /// Declared explicitly because adding the three-argument constructor removes the
            /// implicit parameterless one, which object initializers and many serializers rely on.
            /// </summary>
            public SoftwareVersionCompareInfo()
            {

            }
            public SoftwareVersionCompareInfo(  string _DistributedMark, string _FirewareVersion, string _Remarks)
            { 
                DistributedMark = _DistributedMark;
                FirmwareVersion = _FirewareVersion;
                Remarks = _Remarks;
            }
 
            public string DistributedMark { get; set; }
            public string FirmwareVersion { get; set; }
            public string Remarks { get; set; }

            /// <summary>
            /// Uses the same weighting as SoftwareVersionCompare, so "10.0.2" gives 10000002, but
            /// the result is a plain value that grows with the version. It returns 0 for fewer than
            /// three parts. Unlike the comparer, it needs FirmwareVersion to be non-null, because
            /// Contains is called on it directly.
            /// </summary>
            public int intNewVersion
            {
                get
                {
                    int nNewV = 0;

                    if (FirmwareVersion.Contains(".") && FirmwareVersion.Split('.').Length >= 3)
                    {
                        nNewV = Convert.ToInt32(FirmwareVersion.Split('.')[0]) * 1000000 + Convert.ToInt32(FirmwareVersion.Split('.')[1]) * 1000 + Convert.ToInt32(FirmwareVersion.Split('.')[2]);
                    }
                      
                    return nNewV;
                }
            }
        }

        [Serializable]
        //新版本云端获取所有软件的最新版本结构体
        public class SoftWareVersionInfo
        {
            /// <summary>
            /// Copies DistributedMark, FirmwareVersion and Remarks into a new
            /// SoftwareVersionCompareInfo so the list can be ordered with SoftwareVersionCompare;
            /// Name is not carried over.
            /// </summary>
            public SoftwareVersionCompareInfo CompareObjec()
            {
                SoftwareVersionCompareInfo sV = new SoftwareVersionCompareInfo( DistributedMark, FirmwareVersion, Remarks);
                return sV;
            }
            public string Name { get; set; }
            public string FirmwareVersion { get; set; }
            public string DistributedMark { get; set; }
            public string Remarks { get; set; }


        }

        #region 云端下载固件到本地 结构体
        [Serializable]
        public class DownloadFireware
        {
            /// <summary>
            /// Selects the firmware by DistributedMark alone, the same string that FireWareInfo and
            /// SoftWareVersionInfo carry.
            /// </summary>
            public string RequestVersion { get; set; }
            public string DistributedMark { get; set; }
        }
        #endregion

        #endregion

        #region 老板的服务器返回的结构体 
        [Serializable]
        //返回的通用格式
        public class CloundReceiveDataNew
        {
            /// <summary>
            /// data is an untyped object, like ResponseData in CloundReceiveData, and has to be
            /// converted by the caller to the expected class.
            /// </summary>
            public int code { get; set; }
            public object  data { get; set; }
        }
        #endregion
    }
    #endregion
}
