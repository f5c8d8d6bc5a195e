/*
 * Plain data types for infrared codes: a type row, one code in a device's IR list with lookups
 * between type ID, name and remark, the section and key names of the IR export file, and a key
 * code from the IR library.
 */
using System.Collections.Generic;

namespace EvtaLia._5
{
    /// <summary>
    /// 红外转发类型（表 IRCodeType）
    /// </summary>
    public struct IRCodeType
    {
        public int ID;
        public string Name;
        public string Remark;
    }

    /// <summary>
    /// 设备红外列表中的一条红外码
    /// </summary>
    public class IrCodeValue
    {
        public int Type = 0;
        public int ID = 0;
        public string Remark = "";
        public string Code = "";            //十六进制，字节间有空格

        //红外码字节数
        public int CodeLength
        {
            // A null or blank code counts as 0 bytes without calling HexToByte; otherwise the
            // result is the number of bytes the hex text converts to.
            get { return (Code == null || Code.Trim() == "") ? 0 : PublicFunction.HexToByte(Code).Length; }
        }

        /// <summary>
        /// Linear search by exact, case-sensitive name; the first match wins and no match gives 0.
        /// None of these lookups use the instance's own fields.
        /// </summary>
        public int GetTypeIDForString(string typeName, List<IRCodeType> codeTypes)
        {
            foreach (IRCodeType t in codeTypes)
            {
                if (t.Name == typeName)
                    return t.ID;
            }
            return 0;
        }

        /// <summary>
        /// The same search by ID; no match gives an empty name.
        /// </summary>
        public string GetTypeNameForID(int id, List<IRCodeType> codeTypes)
        {
            foreach (IRCodeType t in codeTypes)
            {
                if (t.ID == id)
                    return t.Name;
            }
            return "";
        }

        public string GetTypeRemarkForID(int id, List<IRCodeType> codeTypes)
        {
            foreach (IRCodeType t in codeTypes)
            {
                if (t.ID == id)
                    return t.Remark;
            }
            return "";
        }
    }

    /// <summary>
    /// 红外码导出/导入 ini 文件的节与键名：[Default] Count；[IR1..IRn] Type/ID/Remark/Code
    /// </summary>
    public static class IRFileName
    {
        public const string Default = "Default";
        public const string Count = "Count";
        /// <summary>
        /// Used as a prefix: a code's section is "IR" followed by its number, from 1 up to the
        /// Count stored under [Default].
        /// </summary>
        public const string SectionIR = "IR";
        public const string Type = "Type";
        public const string ID = "ID";
        public const string Remark = "Remark";
        public const string Code = "Code";
    }

    /// <summary>
    /// 红外库（tblRemoteDevice/tblRemoteCode）中的一个按键码
    /// </summary>
    public class IRCode
    {
        public int KeyID;
        public int DeviceID;
        public string DeviceRemark;
        public string KeyRemark;
        public string Codes;
        public int IRLength;
    }
}
