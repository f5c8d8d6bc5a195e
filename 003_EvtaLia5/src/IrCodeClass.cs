/*
 * Helpers for infrared code records: they build ID strings, load the IR type catalogue and each
 * device's stored codes over OLE DB, fill a combo box with type names, check an ID and code length
 * against limits for two device kinds, and write or delete a device's code rows. The type
 * catalogue is read through OledbHelper.DbConnString, while the code list reads and writes go
 * through OledbHelper.DbDataConnString. The list save deletes and reinserts inside one transaction
 * on one connection it opens and closes itself. The single-record save and the delete each run on
 * their own, outside any transaction.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Media;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace EvtaLia._5
{
    class IrCodeClass
    {
        /// <summary>
        /// 获取红外转发类型
        /// </summary>
        /// <param name="irID">红外的ID </param>
        /// <param name="irIDStrValue">红外ID的头部字符串值</param>
        /// <returns></returns>
        public static string IrIDToStr(int irID, string irIDStrValue)
        {
            // Converts the number with ToString and passes it to the string overload, so both
            // overloads give the same text.
            return IrIDToStr(irID.ToString(), irIDStrValue);
        }
        /// <summary>
        /// 获取红外转发类型
        /// </summary>
        /// <param name="irID">红外的ID </param>
        /// <param name="irIDStrValue">红外ID的头部字符串值</param>
        /// <returns></returns>
        public static string IrIDToStr(string irID, string irIDStrValue)
        {
            // Plain concatenation with the prefix first, e.g. prefix "IR" and ID "5" give "IR5"; a
            // null prefix concatenates as empty, leaving just the ID.
            return irIDStrValue + irID;
        }
        /// <summary>
        /// 从数据库中获取红外转发类型
        /// </summary>
        /// <returns></returns>
        public static List<IRCodeType> GetIRCodeType()
        {
            List<IRCodeType> ctype = new List<IRCodeType>();
            // Ordered by ID, so the list, and any combo box filled from it, follows ascending ID
            // order.
            string sql = "select ID,IRName,Remark from IRCodeType order by ID";
            OleDbDataReader reader = OledbHelper.ExecuteReader(sql, OledbHelper.DbConnString);
            while (reader.Read())
            {
                // ircode is a struct local built without a constructor call, so all three fields
                // are assigned before it is added to the list.
                IRCodeType ircode;
                ircode.ID = Convert.ToInt32(reader.GetValue(0));
                ircode.Name = reader.GetValue(1).ToString();
                // The remark is trimmed and then one space is appended, so an empty remark becomes
                // a single space.
                ircode.Remark = reader.GetValue(2).ToString().Trim() + " ";
                ctype.Add(ircode);
            }
            reader.Close();
            return ctype;
        }
        /// <summary>
        /// 获取红外类型的ID
        /// </summary>
        /// <param name="name">名称</param>
        /// <returns></returns>
        public int GetIRIDForName(string name)
        {
            // Unlike the other helpers this is an instance method, so a caller needs an
            // IrCodeClass object.
            try
            {
                string sql = "select ID from IRCodeType where IRName=@Name";
                OleDbParameter param = new OleDbParameter("@Name", name);
                object value = OledbHelper.ExecuteScalar(sql, param);
                // Convert.ToInt32 turns a null result into 0, and the catch also returns 0, so 0
                // stands for both "no such name" and any failure.
                return Convert.ToInt32(value);
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// 
        /// 更新下拉框的红外类型 当codeTypes为null时，清除下拉框中的所有项
        /// </summary>
        /// <param name="cbo">下拉框</param>
        /// <param name="codeTypes">红外类型集</param>
        /// <returns>更新是否成功</returns>
        public static void AddIRTypeToCombobox(ComboBox cbo, List<IRCodeType> codeTypes)
        {
            // Clearing first means a null list leaves the box empty rather than keeping old items.
            cbo.Items.Clear();
            if (codeTypes == null)
                return;
            foreach (IRCodeType code in codeTypes)
            {
                cbo.Items.Add(code.Name);
            }
            if (cbo.Items.Count > 0)
            {
                // Selects the first item only when at least one was added; setting SelectedIndex
                // raises the combo box's SelectedIndexChanged event.
                cbo.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// 
        /// 检查红外ID的值是否合法
        /// </summary>
        /// <param name="codeType">红外类型</param>
        /// <param name="codeLength">红外编码长度</param>
        /// <param name="idValue">红外ID值</param>
        /// <returns>检查是否</returns>
        public static bool CheckIRIDValue(int codeType, int codeLength, int idValue, int deviceType)
        {
            // Starts as valid, so a deviceType other than 1 or 4 passes with no checks and no
            // message.
            bool check = true;
            if (deviceType == 1)
            {
                //如果是FT400就选择以下的
                if (codeType == 0)
                {
                    // For deviceType 1, type 0 allows more code length for higher IDs: 1-50 up to
                    // 100, 51-100 up to 200, 101-150 up to 400, all bounds inclusive. For example,
                    // ID 75 with length 150 passes, but length 250 fails.
                    if (idValue <= 50 && idValue >= 1)
                    {
                        if (codeLength > 100)
                            check = false;
                    }
                    else if (idValue <= 100 && idValue >= 51)
                    {
                        if (codeLength > 200)
                            check = false;
                    }
                    else if (idValue <= 150 && idValue >= 101)
                    {
                        if (codeLength > 400)
                            check = false;
                    }
                    else
                    {
                        check = false;
                    }
                }
                else if (codeType == 1)
                {
                    // For deviceType 1, type 1 accepts IDs 1-500 with a code length of at most
                    // 1000.
                    if (idValue >= 1 && idValue <= 500)
                    {
                        if (codeLength > 1000)
                            check = false;
                    }
                    else
                    {
                        check = false;
                    }
                }
                else
                {
                    // Any code type other than 0 or 1 is rejected.
                    check = false;
                }
                if (!check)
                {
                    // The error text is built from keys 00000 to 00006 of this ini section, one
                    // per line, and shown in a box before false is returned.
                    string section = "IRCodeErrorInfo";
                    string strTitle = "";
                    strTitle += PublicVariable.iniOthers.ReadValue(section, "00000") + Environment.NewLine;
                    strTitle += PublicVariable.iniOthers.ReadValue(section, "00001") + Environment.NewLine;
                    strTitle += PublicVariable.iniOthers.ReadValue(section, "00002") + Environment.NewLine;
                    strTitle += PublicVariable.iniOthers.ReadValue(section, "00003") + Environment.NewLine;
                    strTitle += PublicVariable.iniOthers.ReadValue(section, "00004") + Environment.NewLine;
                    strTitle += PublicVariable.iniOthers.ReadValue(section, "00005") + Environment.NewLine;
                    strTitle += PublicVariable.iniOthers.ReadValue(section, "00006");
                    MessageBox.Show(strTitle, PublicVariable.StrError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (deviceType == 4)
            {
                //如果是EV6400 Air就选择以下的
                if (codeType == 0)
                {
                    // For deviceType 4 the ID range and the length limit are checked separately,
                    // and either one alone can fail. Type 0 allows IDs 1-150, and the length may
                    // not exceed 1000.
                    if (idValue > 150 || idValue < 1)
                        check = false;
                    if (codeLength > 1000)
                        check = false;
                }
                else if (codeType == 1)
                {
                    // Type 1 on deviceType 4 widens the ID range to 1-810 and keeps the same 1000
                    // length limit.
                    if (idValue > 810 || idValue < 1)
                        check = false;
                    if (codeLength > 1000)
                        check = false;
                }
                else
                {
                    check = false;
                }
                if (!check)
                {
                    string section = "IRCodeErrorInfo";
                    string strTitle = "";
                    strTitle += PublicVariable.iniOthers.ReadValue(section, "00000") + Environment.NewLine;
                    strTitle += PublicVariable.iniOthers.ReadValue(section, "00001") + Environment.NewLine;
                    // This message uses keys 00000, 00001, 00008 and then 00007, in that order, so
                    // 00008 appears before 00007.
                    strTitle += PublicVariable.iniOthers.ReadValue(section, "00008") + Environment.NewLine;
                    strTitle += PublicVariable.iniOthers.ReadValue(section, "00007");
                    MessageBox.Show(strTitle, PublicVariable.StrError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return check;
        }
        /// <summary>
        /// 读取DB中的红外码
        /// </summary>
        /// <param name="deviceIndex">设备在DB中的ID值</param>
        /// <returns>返回红外码</returns>
        public static List<IrCodeValue> ReadIRCodeListForDB(int deviceIndex)
        {
            List<IrCodeValue> irCodeValues = new List<IrCodeValue>();
            // There is no ORDER BY, so the rows come back in whatever order the database returns.
            string sql = "select IrType,IrID,IrRemark,IrCode from IrCodeList where DeviceIndex=@Index";
            OleDbParameter param = new OleDbParameter("@Index", deviceIndex);
            // Reads from the data connection string, not the catalogue one used by GetIRCodeType.
            OleDbDataReader reader = OledbHelper.ExecuteReader(sql, OledbHelper.DbDataConnString, param);

            while (reader.Read())
            {
                IrCodeValue irCodeValue = new IrCodeValue();
                irCodeValue.Type = Convert.ToInt32(reader.GetValue(0));
                irCodeValue.ID = Convert.ToInt32(reader.GetValue(1));
                irCodeValue.Remark = reader.GetValue(2).ToString();
                // Only the code is trimmed; the remark is kept as stored.
                irCodeValue.Code = reader.GetValue(3).ToString().Trim();
                irCodeValues.Add(irCodeValue);
            }
            reader.Close();
            return irCodeValues;
        }
        /// <summary>
        /// 保存红外码到DB中
        /// </summary>
        /// <param name="irCodeValues">要保存的红外值集合，可以为0</param>
        /// <param name="deviceIndex">设备在DB中的ID值</param>
        /// <returns>保存是否成功</returns>
        public static bool SaveIRCodeListToDB(List<IrCodeValue> irCodeValues, int deviceIndex)
        {
            OleDbConnection conn = null;
            try
            {
                conn = OledbHelper.Open(OledbHelper.DbDataConnString);
                OleDbTransaction tran = conn.BeginTransaction();     //删除与写入同一事务：中途失败时关闭连接即回滚，旧码不丢
                string sql = "delete from IrCodeList where DeviceIndex=@Index";
                OleDbParameter param = new OleDbParameter("@Index", deviceIndex);
                OledbHelper.ExecuteNonQuery(sql, tran, param);
                // A null or empty list just removes the device's existing rows and commits,
                // returning true.
                if (irCodeValues == null || irCodeValues.Count == 0)
                {
                    tran.Commit();
                    return true;
                }
                foreach (IrCodeValue irCodeValue in irCodeValues)
                {
                    // OLE DB binds parameters by position, so the parameters must be added in the
                    // same order as the column list: DeviceIndex, IrType, IrID, IrRemark, IrCode.
                    sql = "insert into IrCodeList(DeviceIndex,IrType,IrID,IrRemark,IrCode) values(@DeviceIndex,@IrType,@IrID,@IrRemark,@IrCode)";
                    List<OleDbParameter> paramarray = new List<OleDbParameter>();
                    param = new OleDbParameter("@DeviceIndex", deviceIndex);
                    paramarray.Add(param);
                    param = new OleDbParameter("@IrType", irCodeValue.Type);
                    paramarray.Add(param);
                    param = new OleDbParameter("@IrID", irCodeValue.ID);
                    paramarray.Add(param);
                    param = new OleDbParameter("@IrRemark", irCodeValue.Remark);
                    paramarray.Add(param);
                    param = new OleDbParameter("@IrCode", irCodeValue.Code);
                    paramarray.Add(param);
                    // Every insert is enlisted in tran, so the transaction commits below only
                    // after all rows have been written.
                    OledbHelper.ExecuteNonQuery(sql, tran, paramarray.ToArray());
                }
                tran.Commit();
                return true;
            }
            catch
            {
                // An exception anywhere returns false before Commit is reached.
                return false;
            }
            finally
            {
                // Runs on every path, including the early return for an empty list, so the
                // connection opened above is always closed.
                if (conn != null)
                    conn.Close();
            }
        }
        /// <summary>
        /// 保存一个红外码到DB中
        /// </summary>
        /// <param name="irCodeValues">要保存的红外值</param>
        /// <param name="deviceIndex">设备在DB中的ID值</param>
        /// <returns>保存是否成功</returns>
        public static bool SaveIRCodeListToDB(IrCodeValue irCodeValues, int deviceIndex)
        {
            try
            {
                // A null record counts as success and nothing is written.
                if (irCodeValues == null)
                    return true;
                // Appends without deleting first, so repeated calls for the same device, type and
                // ID add further rows unless the table forbids it.
                string sql = "insert into IrCodeList(DeviceIndex,IrType,IrID,IrRemark,IrCode) values(@DeviceIndex,@IrType,@IrID,@IrRemark,@IrCode)";
                List<OleDbParameter> paramarray = new List<OleDbParameter>();
                OleDbParameter param = new OleDbParameter("@DeviceIndex", deviceIndex);
                paramarray.Add(param);
                param = new OleDbParameter("@IrType", irCodeValues.Type);
                paramarray.Add(param);
                param = new OleDbParameter("@IrID", irCodeValues.ID);
                paramarray.Add(param);
                param = new OleDbParameter("@IrRemark", irCodeValues.Remark);
                paramarray.Add(param);
                param = new OleDbParameter("@IrCode", irCodeValues.Code);
                paramarray.Add(param);
                // Runs on its own connection string with no transaction, unlike the list overload.
                OledbHelper.ExecuteNonQuery(sql, OledbHelper.DbDataConnString, paramarray.ToArray());
                return true;
            }
            catch
            {
                // Any database failure is reported only as false; the exception itself is not
                // passed on.
                return false;
            }
            finally
            {
            }
        }
        /// <summary>
        /// 删除红外码在DB中记录
        /// </summary>
        /// <param name="deviceIndex">设备在DB中的ID值</param>
        /// <returns>删除是否成功</returns>
        public static bool DeleteIRCodeListToDB(int deviceIndex)
        {
            try
            {
                // Removes every code row for the device, and returns true even when no rows
                // matched.
                string sql = "delete from IrCodeList where DeviceIndex=@Index";
                OleDbParameter param = new OleDbParameter("@Index", deviceIndex);
                OledbHelper.ExecuteNonQuery(sql, OledbHelper.DbDataConnString, param);
                return true;
            }
            catch
            { return false; }
        }
    }
}
