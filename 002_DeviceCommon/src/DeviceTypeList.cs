/*
 * Loads the device type table from the database into the shared CsConst.myDeviceTypeLists and
 * answers per-type lookups from that list. LoadDeviceTypeListFromDatabaseToPublicClass must run
 * before any lookup, because lookups only scan that list. The string lookups fall back to an empty
 * string when a type is missing and swallow exceptions, while the integer and boolean lookups fall
 * back to 0 and false and let exceptions propagate. Model and description text is then reworded
 * according to the CsConst company flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Data;
using System.Windows.Forms;
namespace DeviceCommon
{
    /// <summary>
    /// 用于描述设备类型的类，这些描述需要修改时，按如下要求做：
    /// 1)增加编号列表；即数据库的定义；这样可以保证在数据库中不需要修改案例；
    /// 2)对已保存的内容做保护。
    /// </summary>
    [Serializable()]
    public class DeviceTypeList
    {
        /// <summary>
        /// 读出所有设备类型，并以列表形式返回
        /// </summary>
        public static void LoadDeviceTypeListFromDatabaseToPublicClass()
        {
            // The list is reset before the query, so if the query or conversion throws, lookups
            // see an empty list and return their defaults.
            CsConst.myDeviceTypeLists = new List<DeviceTypeList>();
            try
            {
                //从数据库中读出所有设备类型
                string strsql = string.Format("select * from defDeviceType order by DeviceType");
                DataSet ds = CommonUserControl.DataModule.SearchResultsSQLDB(strsql);
                // Only the first table of the result is converted into DeviceTypeList items.
                CsConst.myDeviceTypeLists = CommonUserControl.DataTableHelper.ToDataList<DeviceTypeList>(ds.Tables[0]);
            }
            catch (Exception ex)
            {
                // Failures are only written to debug output; callers get no error signal.
                Debug.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// 得到DeviceType的设备类型名称
        /// </summary>
        /// <param name="DeviceType"></param>
        /// <returns></returns>
        public static string GetDeviceModel(int DeviceType)
        {
            string Ret = "";
            try
            {
                // The list is scanned twice, once by Count and again by FirstOrDefault; if several
                // rows share a type, only the first one counts.
                if (CsConst.myDeviceTypeLists.Where(P => P.DeviceType == DeviceType).Count() > 0)
                {
                    // Chinese returns Model; every other language returns ModelEng.
                    if (CommonUserControl.ControlCommonCscont.LanguageID == (int)LanguageType.Chinese_LangeuageType)
                        Ret = CsConst.myDeviceTypeLists.Where(P => P.DeviceType == DeviceType).FirstOrDefault().Model;
                    else
                        Ret = CsConst.myDeviceTypeLists.Where(P => P.DeviceType == DeviceType).FirstOrDefault().ModelEng;
                }

                // Prefix stripping runs only when isCompany2 is set and none of the other three
                // flags is set, so "RENVETO-X" becomes "X"; a null Model or ModelEng comes back as
                // null.
                if (!CsConst.isEltavik && !CsConst.isTorsatec && !CsConst.isZalmeBex && CsConst.isCompany2)
                {
                    if (Ret.Contains("RENVETO_"))
                        Ret = Ret.Replace("RENVETO_", "");
                    if (Ret.Contains("RENVETO-"))
                        Ret = Ret.Replace("RENVETO-", "");
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
            }
            return Ret;
        }

        /// <summary>
        /// 得到DeviceType的Catalog分类
        /// </summary>
        /// <param name="DeviceType"></param>
        /// <returns></returns>
        public static string GetDeviceCatalogType(int DeviceType)
        {
            string Ret = "";
            try
            {
                // Returns the stored DeviceCatalog string unchanged; there is no language switch
                // or rewording here.
                if (CsConst.myDeviceTypeLists.Where(P => P.DeviceType == DeviceType).Count() > 0)
                {
                    Ret = CsConst.myDeviceTypeLists.Where(P => P.DeviceType == DeviceType).FirstOrDefault().DeviceCatalog;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
            }
            return Ret;
        }




        /// <summary>
        /// 得到DeviceType的设备型号描述
        /// </summary>
        /// <param name="DeviceType"></param>
        /// <returns></returns>
        public static string GetDeviceDescribe(int DeviceType)
        {
            string Ret = "";
            try
            {
                if (CsConst.myDeviceTypeLists.Where(P => P.DeviceType == DeviceType).Count() > 0)
                {
                    if (CommonUserControl.ControlCommonCscont.LanguageID == (int)LanguageType.Chinese_LangeuageType)
                        Ret = CsConst.myDeviceTypeLists.Where(P => P.DeviceType == DeviceType).FirstOrDefault().DescribeInChn;
                    else
                        Ret = CsConst.myDeviceTypeLists.Where(P => P.DeviceType == DeviceType).FirstOrDefault().DescribeInEng;
                }

                // Only the first flag that is true applies, and Replace changes every occurrence
                // in the text, not just a prefix; with isCompany2 alone the text is removed. A
                // null description comes back as null.
                if (CsConst.isEltavik)
                {
                    Ret = Ret.Replace("RENVETO", "Obvovik");
                }
                else if (CsConst.isTorsatec)
                {
                    Ret = Ret.Replace("RENVETO", "Torsatec");
                }
                else if (CsConst.isZalmeBex)
                {
                    Ret = Ret.Replace("RENVETO", "BRIDEVIA");
                }
                else if (CsConst.isCompany2)
                {
                    Ret = Ret.Replace("RENVETO", "");
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
            }
            return Ret;
        }

        /// <summary>
        /// 从公共类读取出DeviceType的默认模式组个数
        /// </summary>
        /// <param name="DeviceType"></param>
        /// <returns></returns>
        public static int GetMaxValueFromPublicModeGroup(int DeviceType)
        {
            int Ret = 0;
            // No try/catch here, so an exception from the list reaches the caller; an unknown type
            // gives 0.
            if (CsConst.myDeviceTypeLists.Where(P => P.DeviceType == DeviceType).Count() > 0)
            {
                Ret = CsConst.myDeviceTypeLists.Where(P => P.DeviceType == DeviceType).FirstOrDefault().MaxValue;
            }
            return Ret;
        }

        /// <summary>
        /// 从公共类中读取设备是否支持升级
        /// </summary>
        /// <param name="DeviceType"></param>
        /// <returns></returns>
        public static bool GetDeviceIsSurpportUpgrade(int DeviceType)
        {
            bool Ret = false;
            // Like GetMaxValueFromPublicModeGroup, this has no try/catch; an unknown type gives
            // false.
            if (CsConst.myDeviceTypeLists.Where(P => P.DeviceType == DeviceType).Count() > 0)
            {
                Ret = CsConst.myDeviceTypeLists.Where(P => P.DeviceType == DeviceType).FirstOrDefault().SupportUpgrade;
            }
            return Ret;
        }

        #region 用于数据传输和显示的相关属性
        /// <summary>
        /// 设备类型的定义
        /// </summary>
        public int DeviceType { get; set; }

        /// <summary>
        /// 设备的完整型号
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        /// 设备的完整型号(英文版)
        /// </summary>
        public string ModelEng { get; set; }

        /// <summary>
        /// 设备的描述(不带NR后缀)
        /// </summary>
        public string DescribeInChn { get; set; }

        /// <summary>
        /// 设备的描述英文
        /// </summary>
        public string DescribeInEng { get; set; }

        /// <summary>
        /// The value returned by GetMaxValueFromPublicModeGroup for this type.
        /// </summary>
        public int MaxValue { get; set; }

        /// <summary>
        /// The flag returned by GetDeviceIsSurpportUpgrade for this type.
        /// </summary>
        public bool SupportUpgrade { get; set; }

        /// <summary>
        /// 设备所属产品类别
        /// </summary>
        public string DeviceCatalog { get; set; }
        #endregion
    }
}
