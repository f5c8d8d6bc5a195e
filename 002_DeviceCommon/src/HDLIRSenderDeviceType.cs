namespace DeviceCommon
{
    /// <summary>
    /// 红外发射器的类型
    /// </summary>
    [System.Serializable]
    public class HDLIRSenderDeviceType
    {
        #region 设备类型
        /// <summary>
        /// 红外发射器设备
        /// </summary>
        public static readonly int[] HDLIRSenderDeviceTypeList =
         {
            313,/*双通道红外模块*/300,/*单通道红外模块*/301,302,303,304/*红外模块*/,
            306/*红外模块(专业)*/,/*红外模块(增强)*/319, 10319,/*增强红外模块(专业)*/
            1300,1301,1302,1303,
             
            729/*窗帘继电器*/,
            6100,6105,11302
            };

        /// <summary>
        /// 旧版红外模块设备类型；
        /// </summary>
        public static readonly int[] HDOldIrModuleDeviceTypeLists =
         {
            313,/*双通道红外模块*/300,/*单通道红外模块*/301,302,303/*红外模块*/,
            304,/*红外模块*/306/*红外模块(专业)*/,/*红外模块(增强)*/319,/*增强红外模块(专业)*/ 10319,            
            };
        /// <summary>
        /// 新版红外模块；
        /// </summary>
        public static readonly int[] HDNewIrModuleDeviceTypeLists =
            {
            1300,1301,1302,1303, 
            729/*窗帘继电器*/,
            6100,6105,11302
            };
        /// <summary>
        /// 四通道红外模块
        /// </summary>
        public static readonly int[] RENVETONewIrModuleDeviceTypeListsWith4Channel =
            {
                1301,1302,1303,11302
            };
        /// <summary>
        /// 200红外模块设备；
        /// </summary>
        public static readonly int[] RENVETONewIRModuleDevuceTypeWith200Learner =
            { 
            1302, 11302,1303
            };

        /// <summary>
        /// 新版红外模块（电动窗帘/天窗为有升降按键的模块）302
        /// </summary>
        public static readonly int[] RENVETONewIRModuleDevuceType302 =
         {
             302,306,313,319,10319
            };

        /// <summary>
        /// 新版红外模块（电动窗帘/天窗为有升降按键的模块）4通道
        /// </summary>
        public static readonly int[] RENVETONewIRModuleDevuceType304 =
         {
             304,306,313,319,10319
            };

        /// <summary>
        /// 新版专业红外模块（不能添加窗帘/天窗设备）
        /// </summary>
        public static readonly int[] RENVETONewIRModuleDevuceType306 =
         {
             306,313,319,10319
            };

        /// <summary>
        /// 窗帘继电器
        /// </summary>
        public static readonly int[] RENVETONewIRModuleDevuceType729 =
         {
             729,
            };

        /// <summary>
        /// 新版红外模块(1301)
        /// </summary>
        public static readonly int[] RENVETONewIRModuleDevuceType1301 =
         {
             1301,
            };

        /// <summary>
        /// 新版红外模块（1300）
        /// </summary>
        public static readonly int[] RENVETONewIRModuleDevuceType1300 =
         {
             1300,
            };

        /// <summary>
        /// 新版红外模块（6100，6105）
        /// </summary>
        public static readonly int[] RENVETONewIRModuleDevuceType6100 =
         {
             6100,6105
            };

        /// <summary>
        /// 新版红外模块（1302）
        /// </summary>
        public static readonly int[] RENVETONewIRModuleDevuceType1302 =
         {
             1302,11302
            };
 
        /// <summary>
        /// 自学习红外模块
        /// </summary>
        public static readonly int[] RENVETONewIRModuleDeviceType1303 =
        {
            1303 
        };

        #endregion

    }
}
