/*
 * Reads and writes device records, button image positions and picture bags in OLE DB tables
 * through OledbHelper, and also fills WinForms grids and ini files from them. Device, bag and
 * image-list rows use DbDataConnString. Type and mode name lookups use DbConnString. Several calls
 * use OledbHelper overloads that take no connection string. PicInfo is the shared record: the
 * ShowButtonStatus readers build it from position tables, BagPictureToDatabase and BagPictureToIni
 * persist it, the ShowBagFile readers rebuild it, and GetDataForPicList turns a list of it into
 * one byte array. Many methods catch every exception and return a sentinel such as -1, false, null
 * or an empty list, so callers must check results instead of expecting exceptions.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;

namespace EvtaLia._5
{
    /// <summary>
    /// Every member shown is static, so the Serializable attribute has no instance fields of this
    /// class to carry; the class acts as a namespace for database helpers.
    /// </summary>
    [Serializable()]
    public class DeviceInfo
    {
        //檢測是否可以添加的數據
        public static bool Exists(string address)
        {
            // ExecuteScalar yields the first column of the first matching row, or null when no row
            // matches. Any matching row counts as existing, even one whose first column is DBNull,
            // because DBNull.Value is not null.
            string strql = "select * from DeviceList where Address=@Address";
            OleDbParameter para = new OleDbParameter("@Address",address);
            return OledbHelper.ExecuteScalar(strql, OledbHelper.DbDataConnString, para) != null ? true : false;
        }

        //添加節點信息
        public static int Add(string address, string typeName, string remark)
        {
            // Stays -1 unless the insert and the read-back both succeed; callers treat -1 as
            // failure.
            int iID = -1;
            try
            {
                // OLE DB binds parameters by position, not by name, so the four parameters below
                // must be added in the same order as the placeholders: Address, DeviceType,
                // Remark, Model.
                string strql = "insert into DeviceList(Address,DeviceType,Remark,Model) values(@Address,@DeviceType,@Remark,@Model)";
                List<OleDbParameter> oleList = new List<OleDbParameter>() ;
                OleDbParameter para = new OleDbParameter("@Address",address);
                oleList.Add(para);
                // The flags are checked in this order and the first true one picks the type table:
                // DeviceType2, then DeviceType3, then DeviceType4, and DeviceType when none is
                // set. The lookup runs before the insert, so a type name missing from the chosen
                // table throws here, and nothing is inserted.
                if (PublicVariable.isSELDEREN)
                    para = new OleDbParameter("@DeviceType", GetDevieTypeIDFromNameForSELDEREN(typeName));
                else if (PublicVariable.isObvovik)
                    para = new OleDbParameter("@DeviceType", GetDevieTypeIDFromNameForAcematic(typeName));
                else if (PublicVariable.isPelvevel)
                    para = new OleDbParameter("@DeviceType", GetDevieTypeIDFromNameForPelvevel(typeName));
                else
                    para = new OleDbParameter("@DeviceType", GetDevieTypeIDFromName(typeName));
                oleList.Add(para);
                para = new OleDbParameter("@Remark", remark);
                oleList.Add(para);
                // Model keeps the raw type name given by the caller, while DeviceType above holds
                // the numeric ID resolved from that name.
                para = new OleDbParameter("@Model", typeName);
                oleList.Add(para);
                OledbHelper.ExecuteNonQuery(strql, OledbHelper.DbDataConnString, oleList.ToArray());

                // The new row is found again by address. With duplicate addresses, ExecuteScalar
                // returns the first column of whichever matching row comes first.
                strql = "select * from DeviceList where Address=@Address";
                para = new OleDbParameter("@Address", address);
                object o = OledbHelper.ExecuteScalar(strql, OledbHelper.DbDataConnString, para);
                // This is an unboxing cast, so it succeeds only when that first column is an
                // Int32. A null result or any other type throws, and the catch turns that into -1
                // even though the insert may already be stored.
                iID = (int)o;
            }
            catch
            {
                iID = -1;
            }
            //*****数据库添加代码******
            return iID;
        }

        //根据类型名获得类型ID
        public static int GetDevieTypeIDFromName(string name)
        {
            // Resolves a type name to its ID in the DeviceType table through the OledbHelper
            // overload with no connection string. The unboxing cast throws NullReferenceException
            // when no name matches, and there is no catch here, so Add's catch is what turns that
            // into -1.
            string strLine = "select ID from DeviceType where [Name]=@Name";
            OleDbParameter oleData = new OleDbParameter("@Name",name);
            return (int)OledbHelper.ExecuteScalar(strLine,oleData);
        }

        //根据类型名获得类型ID
        public static int GetDevieTypeIDFromNameForSELDEREN(string name)
        {
            // Same lookup as GetDevieTypeIDFromName but against DeviceType2; Add uses it when
            // PublicVariable.isSELDEREN is set.
            string strLine = "select ID from DeviceType2 where [Name]=@Name";
            OleDbParameter oleData = new OleDbParameter("@Name", name);
            return (int)OledbHelper.ExecuteScalar(strLine, oleData);
        }

        //根据类型名获得类型ID
        public static int GetDevieTypeIDFromNameForAcematic(string name)
        {
            // Same lookup against DeviceType3; Add uses it when PublicVariable.isObvovik is set
            // and isSELDEREN is not.
            string strLine = "select ID from DeviceType3 where [Name]=@Name";
            OleDbParameter oleData = new OleDbParameter("@Name", name);
            return (int)OledbHelper.ExecuteScalar(strLine, oleData);
        }

        //根据类型名获得类型ID
        public static int GetDevieTypeIDFromNameForPelvevel(string name)
        {
            // Same lookup against DeviceType4; Add uses it when only PublicVariable.isPelvevel of
            // the three flags is set.
            string strLine = "select ID from DeviceType4 where [Name]=@Name";
            OleDbParameter oleData = new OleDbParameter("@Name", name);
            return (int)OledbHelper.ExecuteScalar(strLine, oleData);
        }

        //根据地址获得节点类型
        public static int GetDeviceTypeByAddress(string strAddress)
        {
            // The unboxing cast needs the DeviceType column to be Int32 and throws for an unknown
            // address, because (int)null fails. GetDeviceTypeForAddress does the same lookup with
            // Convert.ToInt32 and returns 0 instead.
            string strLine = "select DeviceType from DeviceList where [Address]=@Address";
            OleDbParameter oleData = new OleDbParameter("@Address", strAddress);
            return (int)OledbHelper.ExecuteScalar(strLine,OledbHelper.DbDataConnString, oleData);
        }

        //根据地址获得记录
        public static string[] GetDeviceInfobyAddress(string Address)
        {
            string[] StrStatus=null;
            try
            {
                // The array is allocated before the query, so when no row matches, or the reader
                // is null, the caller gets five null entries rather than a null array. Only an
                // exception yields null.
                StrStatus = new string[5];
                string strQl = "select * from DeviceList where [Address]=@Address";
                OleDbParameter oleData = new OleDbParameter("@Address", Address);
                // select * is read by position, so these five slots depend on the physical column
                // order of DeviceList, not on the names in the query.
                OleDbDataReader oleReader = OledbHelper.ExecuteReader(strQl, OledbHelper.DbDataConnString, oleData);
                if (oleReader != null)
                {
                    // If several rows share the address, each Read overwrites the slots and the
                    // last row returned wins.
                    while (oleReader.Read())
                    {
                        StrStatus[0] = oleReader.GetValue(0).ToString();//地址
                        StrStatus[1] = oleReader.GetValue(1).ToString();//类型
                        StrStatus[2] = oleReader.GetValue(2).ToString();//备注
                        StrStatus[3] = oleReader.GetValue(3).ToString();//模式类型
                        StrStatus[4] = oleReader.GetValue(4).ToString();//ID
                    }
                    oleReader.Close();
                }
            }
            catch
            {
                StrStatus = null;
            }
            return StrStatus;
        }

        //删除设备节点
        public static bool Delete(int index)
        {
            // Removes one device and its dependent rows, one statement at a time. A throw part way
            // leaves the earlier deletes applied and returns false.
            bool isSucceed = true;
            //*****数据库***********
            try
            {
                // BagFileList rows are removed first, because the subquery finds them through
                // BagLink, and BagLink rows with BagType 1 are deleted next. Reversing the two
                // would leave those bag files unreachable. The device index is matched against
                // BagLink.Address as text.
                string strql = "delete from BagFileList where [Index] in (select ID from BagLink where BagType=1 and Address=@Address)";
                OleDbParameter para = new OleDbParameter("@Address",index.ToString());
                OledbHelper.ExecuteNonQuery(strql, OledbHelper.DbDataConnString, para);
                strql = "delete from BagLink where Address=@Address and BagType=1";
                // This reuses the same @Address parameter object built above, so both statements
                // match the same address text.
                OledbHelper.ExecuteNonQuery(strql, OledbHelper.DbDataConnString, para);
                strql = "delete from DeviceList where [Index]=@Index";
                // This one parameter is reused by the four deletes below. DeviceList, IrCodeList,
                // ImageListForMPTLC and DALIAddressInfo are all keyed by the same device index.
                para = new OleDbParameter("@Index", index);
                OledbHelper.ExecuteNonQuery(strql, OledbHelper.DbDataConnString, para);
                strql = "delete from IrCodeList where DeviceIndex=@Index";
                OledbHelper.ExecuteNonQuery(strql, OledbHelper.DbDataConnString, para);
                strql = "delete from ImageListForMPTLC where DeviceIndex=@Index";
                OledbHelper.ExecuteNonQuery(strql, OledbHelper.DbDataConnString, para);
                strql = "delete from DALIAddressInfo where [Index]=@Index";
                OledbHelper.ExecuteNonQuery(strql, OledbHelper.DbDataConnString, para);
            }
            catch
            {
                isSucceed = false;
            }
            return isSucceed;
        }

        //删除设备
        public static bool Delete()
        {
            // Empties all six device and bag tables. The overload with no argument is the bulk
            // counterpart of Delete(int).
            bool isSucceed = true;
            //*****数据库
            try
            {
                // delete * from is the Access/Jet form of an unfiltered delete. An empty parameter
                // array is passed because the helper signature requires one.
                string strql = "delete * from BagFileList";
                OledbHelper.ExecuteNonQuery(strql, OledbHelper.DbDataConnString, new OleDbParameter[]{});
                strql = "delete * from BagLink";
                OledbHelper.ExecuteNonQuery(strql, OledbHelper.DbDataConnString, new OleDbParameter[] { });
                strql = "delete * from DALIAddressInfo";
                OledbHelper.ExecuteNonQuery(strql, OledbHelper.DbDataConnString, new OleDbParameter[] { });
                strql = "delete * from DeviceList";
                OledbHelper.ExecuteNonQuery(strql, OledbHelper.DbDataConnString, new OleDbParameter[] { });
                strql = "delete * from ImageListForMPTLC";
                OledbHelper.ExecuteNonQuery(strql, OledbHelper.DbDataConnString, new OleDbParameter[] { });
                strql = "delete * from IrCodeList";
                OledbHelper.ExecuteNonQuery(strql, OledbHelper.DbDataConnString, new OleDbParameter[] { });
            }
            catch
            {
            }
            return isSucceed;
        }

        //删除MPLC
        public static bool DeleteMPTLC(int index)
        {
            // Narrower than Delete(int): only the ImageListForMPTLC rows and the DeviceList row
            // for this index are removed, and bag, IR code and DALI rows are left untouched.
            bool isSucceed = true;
            //******数据库
            try
            {
                // Image rows go before the device row, so a failure after the first statement
                // still leaves the device listed, and the method returns false.
                string strql = "delete * from ImageListForMPTLC where DeviceIndex=@DeviceIndex";
                OleDbParameter para = new OleDbParameter("@DeviceIndex",index);
                OledbHelper.ExecuteNonQuery(strql, OledbHelper.DbDataConnString, para);
                strql = "delete * from DeviceList where [Index]=@Index";
                para = new OleDbParameter("@Index", index);
                OledbHelper.ExecuteNonQuery(strql, OledbHelper.DbDataConnString, para);
            }
            catch
            {
                isSucceed = false;
            }
            return isSucceed;
        }

        //添加设备信息到Datagridview控析
        public static void AddDeviceInfoToDatagridview(string address, string typeValue, string remark, int id, DataGridView dgv)
        {
            // Cells are sequence number, address, type text, remark, id and false. The number is
            // RowCount + 1 read before the add; for example, with two rows already present the new
            // row shows 3. If the grid shows its blank new-row line, RowCount counts that line
            // too.
            object[] objStr = new object[] { dgv.RowCount + 1, address, typeValue, remark, id, false };
            dgv.Rows.Add(objStr);
        }

        //从数据库中读取通信设备节点到datagridview
        public static void ReadDeviceListToDatagridView(DataGridView dgv)
        {
            //*****数据库***********
            string strql = "select DeviceList.Address,DeviceList.Index,DeviceList.Remark,DeviceList.Model,DeviceList.Index from DeviceList where DeviceList.DeviceType>=0 order by DeviceList.Address";
            // Address, Index, Remark, Model and Index are selected, then placed in the grid as
            // columns 0, 3, 2, 1. This matches the address, type, remark, id layout of
            // AddDeviceInfoToDatagridview, with Model as the type text and Index as the id. Only
            // rows with DeviceType of 0 or more are listed, sorted by address.
            OleDbDataReader oleReader = OledbHelper.ExecuteReader(strql, OledbHelper.DbDataConnString, null);
            while (oleReader.Read())
            {
                object[] objStr = new object[] { dgv.RowCount + 1, oleReader.GetValue(0).ToString(), oleReader.GetValue(3).ToString(), oleReader.GetValue(2).ToString(), oleReader.GetValue(1).ToString(), false };
                dgv.Rows.Add(objStr);
            }
            oleReader.Close();
        }

        //从数据库中读取通信设备节点到datagridview
        public static void ReadDeviceListToDatagridViewForSELDEREN(DataGridView dgv)
        {
            //*****数据库***********
            string strql = "select DeviceList.Address,DeviceList.Index,DeviceList.Remark,DeviceList.Model,DeviceList.Index from DeviceList where DeviceList.DeviceType=0 or DeviceList.DeviceType=1 or DeviceList.DeviceType=2 order by DeviceList.Address";
            // Same grid filling as ReadDeviceListToDatagridView, restricted to DeviceType 0, 1 or
            // 2.
            OleDbDataReader oleReader = OledbHelper.ExecuteReader(strql, OledbHelper.DbDataConnString, null);
            while (oleReader.Read())
            {
                object[] objStr = new object[] { dgv.RowCount + 1, oleReader.GetValue(0).ToString(), oleReader.GetValue(3).ToString(), oleReader.GetValue(2).ToString(), oleReader.GetValue(1).ToString(), false };
                dgv.Rows.Add(objStr);
            }
            oleReader.Close();
        }

        //从数据库中读取通信设备节点到datagridview
        public static void ReadDeviceListToDatagridViewForAcematic(DataGridView dgv)
        {
            //*****数据库***********
            string strql = "select DeviceList.Address,DeviceList.Index,DeviceList.Remark,DeviceList.Model,DeviceList.Index from DeviceList where DeviceList.DeviceType=1 or DeviceList.DeviceType=2 or DeviceList.DeviceType=4 or DeviceList.DeviceType=7 or DeviceList.DeviceType=9  or DeviceList.DeviceType=10 or DeviceList.DeviceType=11 order by DeviceList.Address";
            // Same grid filling, restricted to DeviceType 1, 2, 4, 7, 9, 10 or 11.
            OleDbDataReader oleReader = OledbHelper.ExecuteReader(strql, OledbHelper.DbDataConnString, null);
            while (oleReader.Read())
            {
                object[] objStr = new object[] { dgv.RowCount + 1, oleReader.GetValue(0).ToString(), oleReader.GetValue(3).ToString(), oleReader.GetValue(2).ToString(), oleReader.GetValue(1).ToString(), false };
                dgv.Rows.Add(objStr);
            }
            oleReader.Close();
        }

        //从数据库中读取通信设备节点到datagridview
        public static void ReadDeviceListToDatagridViewForPelvevel(DataGridView dgv)
        {
            //*****数据库***********
            string strql = "select DeviceList.Address,DeviceList.Index,DeviceList.Remark,DeviceList.Model,DeviceList.Index from DeviceList where  DeviceList.DeviceType=4 order by DeviceList.Address";
            // Same grid filling, restricted to DeviceType 4 only.
            OleDbDataReader oleReader = OledbHelper.ExecuteReader(strql, OledbHelper.DbDataConnString, null);
            while (oleReader.Read())
            {
                object[] objStr = new object[] { dgv.RowCount + 1, oleReader.GetValue(0).ToString(), oleReader.GetValue(3).ToString(), oleReader.GetValue(2).ToString(), oleReader.GetValue(1).ToString(), false };
                dgv.Rows.Add(objStr);
            }
            oleReader.Close();
        }

        //从数据库中读取通信设备类型
        public static List<string> ReadDeviceType()
        {
            // Names come from DbConnString, not the device data connection, sorted by ID. The list
            // position therefore follows ID order rather than the ID value itself.
            List<string> lTypeValue = new List<string>();
            //*****数据库***********
            string strql = "select [Name] from DeviceType order by ID";
            OleDbDataReader oleReader = OledbHelper.ExecuteReader(strql, OledbHelper.DbConnString, null);
            while (oleReader.Read())
            {
                lTypeValue.Add(oleReader.GetValue(0).ToString());
            }
            oleReader.Close();
            return lTypeValue;
        }

        //从数据库中读取通信设备类型
        public static List<string> ReadDeviceTypeForSELDEREN()
        {
            List<string> lTypeValue = new List<string>();
            //*****数据库***********
            string strql = "select [Name] from DeviceType2 where ID=2 order by ID";
            OleDbDataReader oleReader = OledbHelper.ExecuteReader(strql, OledbHelper.DbConnString, null);
            while (oleReader.Read())
            {
                lTypeValue.Add(oleReader.GetValue(0).ToString());
            }
            oleReader.Close();
            return lTypeValue;
        }

        //从数据库中读取通信设备类型
        public static List<string> ReadDeviceTypeForAcematic()
        {
            List<string> lTypeValue = new List<string>();
            //*****数据库***********
            string strql = "select [Name] from DeviceType3 order by ID";
            OleDbDataReader oleReader = OledbHelper.ExecuteReader(strql, OledbHelper.DbConnString, null);
            while (oleReader.Read())
            {
                lTypeValue.Add(oleReader.GetValue(0).ToString());
            }
            oleReader.Close();
            return lTypeValue;
        }

        //从数据库中读取通信设备类型
        public static List<string> ReadDeviceTypeForPelvevel()
        {
            List<string> lTypeValue = new List<string>();
            //*****数据库***********
            string strql = "select [Name] from DeviceType4 where ID=4 order by ID";
            OleDbDataReader oleReader = OledbHelper.ExecuteReader(strql, OledbHelper.DbConnString, null);
            while (oleReader.Read())
            {
                lTypeValue.Add(oleReader.GetValue(0).ToString());
            }
            oleReader.Close();
            return lTypeValue;
        }

        //从数据库中读取通信的指定设备类型的节点列表
        public static List<string> ReadDeviceList(int type)
        {
            List<string> lTypeValue = new List<string>();
            //*****数据库***********
            string strql = "select * from DeviceList where DeviceType=@DeviceType order by Address";
            OleDbParameter oleData = new OleDbParameter("@DeviceType", type);
            OleDbDataReader oleReader = OledbHelper.ExecuteReader(strql, OledbHelper.DbDataConnString, oleData);
            while (oleReader.Read())
            {
                // Each entry is column 1 followed by column 3 in parentheses, read by position
                // from select *. For example, values 5 and Panel become "5(Panel)".
                lTypeValue.Add(string.Format("{0}({1})", oleReader.GetValue(1), oleReader.GetValue(3)));
            }
            oleReader.Close();
            return lTypeValue;
        }

        //获得节点工作配置模式
        public static int ReadDeviceMode(string address)
        {
            int mode = 0;
            //*****数据库***********
            string strql = "select [Mode] from DeviceList where Address=@Address";
            OleDbParameter oleDate = new OleDbParameter("@Address",address);
            // TryParse leaves mode at 0 when the text is not an integer; a DBNull Mode becomes ""
            // and therefore 0. When no row matches, ExecuteScalar returns null and the ToString
            // call throws, and there is no catch here.
            int.TryParse(OledbHelper.ExecuteScalar(strql, OledbHelper.DbDataConnString, oleDate).ToString(), out mode);
            return mode;
        }

        //读取DALI设备组地址
        public static bool ReadDALIGroupAddressString(DALI dl, int index)
        {
            //*******数据库
            bool isSucceed = true;
            try
            {
                // Both strings are cleared first, so an index with no DeviceList row leaves them
                // empty while the method still returns true. Only an exception returns false.
                dl.Requeststring = "";
                dl.Responsestring = "";
                string strql = "select * from DeviceList where [Index]=@Index";
                OleDbParameter oleDate = new OleDbParameter("@Index",index);
                OleDbDataReader oleReader = OledbHelper.ExecuteReader(strql, OledbHelper.DbDataConnString, oleDate);
                while (oleReader.Read())
                {
                    // Columns 5 and 6 of select * are read by position; these are the values
                    // AlterDALIGroupAddress writes as RequestAddress and ResponseAddress. With
                    // several matching rows the last one wins.
                    dl.Requeststring = oleReader.GetValue(5).ToString();
                    dl.Responsestring = oleReader.GetValue(6).ToString();
                }
                oleReader.Close();
            }
            catch
            {
                isSucceed = false;
            }
            return isSucceed;
        }

        //读取DALI PersonIndex
        public static bool ReadDALIPerson(DALI dl, int index)
        {
            //*******数据库
            bool isSucceed = true;
            try
            {
                // Cleared before the query, so a missing row leaves an empty string and still
                // returns true.
                dl.StrPerson = "";
                string strql = "select * from DeviceList where [Index]=@Index";
                OleDbParameter oleDate = new OleDbParameter("@Index", index);
                OleDbDataReader oleReader = OledbHelper.ExecuteReader(strql, OledbHelper.DbDataConnString, oleDate);
                while (oleReader.Read())
                {
                    // Column 7 of select * is read by position; UpdataDALIPersonIndex writes the
                    // PersonIndex value that this read expects there.
                    dl.StrPerson = oleReader.GetValue(7).ToString();
                }
                oleReader.Close();
            }
            catch
            {
                isSucceed = false;
            }
            return isSucceed;
        }

        //更改节点地址
        public static bool AlterDeviceAddress(string newAddress, int index)
        {
            bool isSucceed = true;
            //*****数据库代码***********
            try
            {
                // Parameters are positional: @Address fills the SET clause first and @Index the
                // WHERE clause second, so the adds below must keep that order.
                string strql = "update DeviceList set Address=@Address where [Index]=@Index";
                List<OleDbParameter> ol = new List<OleDbParameter>();
                OleDbParameter oleDate = new OleDbParameter("@Address", newAddress);
                ol.Add(oleDate);
                oleDate = new OleDbParameter("@Index", index);
                ol.Add(oleDate);
                // True only when at least one row changed. An index with no DeviceList row returns
                // false without any exception.
                if(OledbHelper.ExecuteNonQuery(strql, OledbHelper.DbDataConnString,ol.ToArray())>0)
                {
                    isSucceed = true;
                }
                else
                {
                    isSucceed = false;
                }
            }
            catch
            {
                isSucceed = false;
            }
            return isSucceed;
        }

        //更改DALI地址
        public static bool AlterDALIGroupAddress(string Requeststring, string Responsestring, int index)
        {
            bool isSucceed = true;
            try
            {
                // Three positional parameters in SET, SET, WHERE order. The method returns true
                // only if some row with this index was updated.
                string strql = "update DeviceList set RequestAddress=@RequestAddress , ResponseAddress=@ResponseAddress where [Index]=@Index";
                List<OleDbParameter> ol = new List<OleDbParameter>();
                OleDbParameter oleDate = new OleDbParameter("@RequestAddress", Requeststring);
                ol.Add(oleDate);
                oleDate = new OleDbParameter("@ResponseAddress", Responsestring);
                ol.Add(oleDate);
                oleDate = new OleDbParameter("@Index", index);
                ol.Add(oleDate);
                if (OledbHelper.ExecuteNonQuery(strql, OledbHelper.DbDataConnString, ol.ToArray()) > 0)
                {
                    isSucceed = true;
                }
                else
                {
                    isSucceed = false;
                }
            }
            catch
            {
                isSucceed = false;
            }
            return isSucceed;
        }

        //更改DALI PersonIndex
        public static bool UpdataDALIPersonIndex(string strIndex, int index)
        {
            bool isSucceed = true;
            try
            {
                // Returns false both when the index matches no row and when the update throws, so
                // callers cannot tell the two apart.
                string strql = "update DeviceList set PersonIndex=@PersonIndex where [Index]=@Index";
                List<OleDbParameter> ol = new List<OleDbParameter>();
                OleDbParameter oleDate = new OleDbParameter("@PersonIndex", strIndex);
                ol.Add(oleDate);
                oleDate = new OleDbParameter("@Index", index);
                ol.Add(oleDate);
                if (OledbHelper.ExecuteNonQuery(strql, OledbHelper.DbDataConnString, ol.ToArray()) > 0)
                {
                    isSucceed = true;
                }
                else
                {
                    isSucceed = false;
                }
            }
            catch
            {
                isSucceed = false;
            }
            return isSucceed;
        }

        //更改相应按钮状态图片地址
        public static void AlterPicAddress(int WorkModeIndex, int ShowModeIndex, int index, params PicInfo[] picInfos)
        {
            //******数据库
            try
            {
                // Every PicInfo runs the same UPDATE with the same Index, ShowMode and WorkMode
                // key, so each pass rewrites the same ImagePosition rows, and the ImgStr of the
                // last element is what stays.
                foreach (PicInfo pi in picInfos)
                {
                    string strql = "update ImagePosition set ImagePic=@ImagePic where [Index]=@Index and [ShowMode]=@ShowMode and [WorkMode]=@WorkMode";
                    List<OleDbParameter> ol = new List<OleDbParameter>();
                    OleDbParameter oleDate = new OleDbParameter("@ImagePic", pi.ImgStr);
                    ol.Add(oleDate);
                    oleDate = new OleDbParameter("@Index", index);
                    ol.Add(oleDate);
                    oleDate = new OleDbParameter("@ShowMode", ShowModeIndex);
                    ol.Add(oleDate);
                    oleDate = new OleDbParameter("@WorkMode", WorkModeIndex);
                    ol.Add(oleDate);
                    // This runs through the helper overload with no connection string, unlike the
                    // DeviceList writes. The first failing update ends the loop silently, and
                    // earlier updates stay applied.
                    OledbHelper.ExecuteNonQuery(strql, ol.ToArray());
                }
            }
            catch
            {
            }
        }

        //更改相应按钮状态图片地址
        public static void AlterPicAddressForMPT(int WorkModeIndex,string strShowMode, int index, params PicInfo[] picInfos)
        {
            //******数据库
            try
            {
                foreach (PicInfo pi in picInfos)
                {
                    int show = 0;
                    // The show mode name is turned into its ImageShowMode ID. When names repeat,
                    // the last row in ID order wins, and show stays 0 when the name is unknown.
                    // The lookup repeats on every pass even though it depends only on strShowMode.
                    string strql = "select * from ImageShowMode where Name=@Name order by ID";
                    OleDbParameter oleDate = new OleDbParameter("@Name",strShowMode);
                    OleDbDataReader oleReader = OledbHelper.ExecuteReader(strql, oleDate);
                    while (oleReader.Read())
                    {
                        show = Convert.ToInt32(oleReader.GetValue(0).ToString());
                    }
                    oleReader.Close();
                    // ImagePositionForMPT holds three picture slots per row; this method writes
                    // ImagePic, while the MPT2 and MPT3 variants write ImagePic2 and ImagePic3
                    // with the same key.
                    strql = "update ImagePositionForMPT set ImagePic=@ImagePic where [Index]=@Index and [ShowMode]=@ShowMode and [WorkMode]=@WorkMode";
                    List<OleDbParameter> ol = new List<OleDbParameter>();
                    oleDate = new OleDbParameter("@ImagePic", pi.ImgStr);
                    ol.Add(oleDate);
                    oleDate = new OleDbParameter("@Index", index);
                    ol.Add(oleDate);
                    oleDate = new OleDbParameter("@ShowMode", show);
                    ol.Add(oleDate);
                    oleDate = new OleDbParameter("@WorkMode", WorkModeIndex);
                    ol.Add(oleDate);
                    OledbHelper.ExecuteNonQuery(strql, ol.ToArray());
                }
            }
            catch
            {
            }
        }

        //更改相应按钮状态图片地址
        public static void AlterPicAddressForMPT2(int WorkModeIndex, string strShowMode, int index, params PicInfo[] picInfos)
        {
            //******数据库
            try
            {
                foreach (PicInfo pi in picInfos)
                {
                    int show = 0;
                    // Same name-to-ID lookup as AlterPicAddressForMPT, with the same result of 0
                    // for an unknown name.
                    string strql = "select * from ImageShowMode where Name=@Name order by ID";
                    OleDbParameter oleDate = new OleDbParameter("@Name", strShowMode);
                    OleDbDataReader oleReader = OledbHelper.ExecuteReader(strql, oleDate);
                    while (oleReader.Read())
                    {
                        show = Convert.ToInt32(oleReader.GetValue(0).ToString());
                    }
                    oleReader.Close();
                    // Writes only the second picture slot, which ShowButtonStatusListForMPT2 reads
                    // back.
                    strql = "update ImagePositionForMPT set ImagePic2=@ImagePic2 where [Index]=@Index and [ShowMode]=@ShowMode and [WorkMode]=@WorkMode";
                    List<OleDbParameter> ol = new List<OleDbParameter>();
                    oleDate = new OleDbParameter("@ImagePic2", pi.ImgStr);
                    ol.Add(oleDate);
                    oleDate = new OleDbParameter("@Index", index);
                    ol.Add(oleDate);
                    oleDate = new OleDbParameter("@ShowMode", show);
                    ol.Add(oleDate);
                    oleDate = new OleDbParameter("@WorkMode", WorkModeIndex);
                    ol.Add(oleDate);
                    OledbHelper.ExecuteNonQuery(strql, ol.ToArray());
                }
            }
            catch
            {
            }
        }

        //更改相应按钮状态图片地址
        public static void AlterPicAddressForMPT3(int WorkModeIndex, string strShowMode, int index, params PicInfo[] picInfos)
        {
            //******数据库
            try
            {
                foreach (PicInfo pi in picInfos)
                {
                    int show = 0;
                    // Same name-to-ID lookup as the other MPT variants.
                    string strql = "select * from ImageShowMode where Name=@Name order by ID";
                    OleDbParameter oleDate = new OleDbParameter("@Name", strShowMode);
                    OleDbDataReader oleReader = OledbHelper.ExecuteReader(strql, oleDate);
                    while (oleReader.Read())
                    {
                        show = Convert.ToInt32(oleReader.GetValue(0).ToString());
                    }
                    oleReader.Close();
                    // Writes only the third picture slot, which ShowButtonStatusListForMPT3 reads
                    // back together with Width2 and Height2.
                    strql = "update ImagePositionForMPT set ImagePic3=@ImagePic3 where [Index]=@Index and [ShowMode]=@ShowMode and [WorkMode]=@WorkMode";
                    List<OleDbParameter> ol = new List<OleDbParameter>();
                    oleDate = new OleDbParameter("@ImagePic3", pi.ImgStr);
                    ol.Add(oleDate);
                    oleDate = new OleDbParameter("@Index", index);
                    ol.Add(oleDate);
                    oleDate = new OleDbParameter("@ShowMode", show);
                    ol.Add(oleDate);
                    oleDate = new OleDbParameter("@WorkMode", WorkModeIndex);
                    ol.Add(oleDate);
                    OledbHelper.ExecuteNonQuery(strql, ol.ToArray());
                }
            }
            catch
            {
            }
        }

        //更改节点描述
        public static void AlterDeviceRemark(string newRemark, int index)
        {
            //*******数据库
            try
            {
                // Gives no result and swallows errors, so an unknown index and a failed update
                // look the same to the caller as success.
                string strql = "update DeviceList set Remark=@Remark where [Index]=@Index";
                List<OleDbParameter> ol = new List<OleDbParameter>();
                OleDbParameter oleDate = new OleDbParameter("@Remark", newRemark);
                ol.Add(oleDate);
                oleDate = new OleDbParameter("@Index", index);
                ol.Add(oleDate);
                OledbHelper.ExecuteNonQuery(strql, OledbHelper.DbDataConnString, ol.ToArray());
            }
            catch
            {
            }
        }

        //更改节点模式
        public static void AlterDeviceMode(int mode, int index)
        {
            //*******数据库         
            try
            {
                // Mode is bracketed here as in ReadDeviceMode; the value written is the integer
                // that ReadDeviceMode parses back.
                string strql = "update DeviceList set [Mode]=@Mode where [Index]=@Index";
                List<OleDbParameter> ol = new List<OleDbParameter>();
                OleDbParameter oleDate = new OleDbParameter("@Mode", mode);
                ol.Add(oleDate);
                oleDate = new OleDbParameter("@Index", index);
                ol.Add(oleDate);
                OledbHelper.ExecuteNonQuery(strql, OledbHelper.DbDataConnString, ol.ToArray());
            }
            catch
            {
            }
        }


        //显示设备工作模式列表
        public static List<string> ShowDeviceModeList(int bytType)
        {
            List<string> lMode = new List<string>();
            try
            {
                // This default is kept for any bytType not handled below, such as 4, 6 or 9, so
                // those get the same ID < 2 list as 0 and 3.
                string strql = "select [Name] from ImageShowMode where ID < 2 order by ID";
                if (bytType == 0)
                {
                    strql = "select [Name] from ImageShowMode where ID < 2 order by ID";
                }
                else if (bytType == 1)
                {
                    // AND binds tighter than OR, so this selects IDs 6 to 16 plus 33, 35, 36, 37,
                    // 48 and 49.
                    strql = "select [Name] from ImageShowMode where ID > 5 and ID < 17  or ID=33  or ID=35 or ID=36 or ID=37 or ID=48 or ID=49 order by ID";
                }
                else if (bytType == 2)
                {
                    // IDs 6 to 16 plus 37; compared with type 1, it drops 33, 35, 36, 48 and 49.
                    strql = "select [Name] from ImageShowMode where ID > 5 and ID < 17 or ID=37 order by ID";
                }
                else if (bytType == 3)
                {
                    strql = "select [Name] from ImageShowMode where ID < 2 order by ID";
                }
                else if (bytType == 5)
                {
                    // IDs 0 to 5, which also covers the two names types 0 and 3 get.
                    strql = "select [Name] from ImageShowMode where ID < 6 order by ID";
                }
                else if (bytType == 7||bytType==10)
                {
                    // Types 7 and 10 share IDs 17 to 25.
                    strql = "select [Name] from ImageShowMode where 17 <= ID and ID <= 25 order by ID";
                }
                else if (bytType == 8)
                {
                    // IDs 26 to 32, the same show mode range ShowButtonStatusListForMPT tests when
                    // it sets PicInfo.Type to 1.
                    strql = "select [Name] from ImageShowMode where 26 <= ID and ID <= 32 order by ID";
                }
                else if (bytType == 11)
                {
                    // Parsed as (17 <= ID and ID <= 25) or ID = 38, so this is the type 7 list
                    // plus ID 38.
                    strql = "select [Name] from ImageShowMode where 17 <= ID and ID <= 25 or ID=38 order by ID";
                }
                else if (bytType == 12)
                {
                    strql = "select [Name] from ImageShowMode where 39 <= ID and ID <= 55 order by ID";
                }

                // Names come from DbConnString. Any query failure returns an empty list instead of
                // throwing.
                OleDbDataReader oleReader = OledbHelper.ExecuteReader(strql, OledbHelper.DbConnString, null);
                while (oleReader.Read())
                {
                    lMode.Add(oleReader.GetValue(0).ToString());
                }
                oleReader.Close();
            }
            catch
            {
                lMode = new List<string>();
            }
            return lMode;
        }

        //显示CHANNEL状态列表
        public static List<string> ShowButtonList()
        {
            List<string> lButton = new List<string>();
            try
            {
                string strql = "select [Name] from ButtonList order by ID";
                // This reads through SearchAResultSQLDB, a different OledbHelper entry point from
                // the ExecuteReader calls used elsewhere.
                OleDbDataReader oleReader = OledbHelper.SearchAResultSQLDB(strql);

                while (oleReader.Read())
                {
                    lButton.Add(oleReader.GetValue(0).ToString());
                }
                oleReader.Close();
            }
            catch
            {
                lButton = new List<string>();
            }
            return lButton;
        }

        //显示CHANNEL模式列表
        public static List<string[]> ShowButtonModeList(string strql)
        {
            List<string[]> lButton = new List<string[]>();
            try
            {
                // The caller supplies the whole SQL text. Each row must have at least two columns,
                // or GetValue(1) throws and the catch returns an empty list.
                OleDbDataReader oleReader = OledbHelper.ExecuteReader(strql, OledbHelper.DbConnString, null);

                while (oleReader.Read())
                {
                    string[] strAry = new string[2];
                    strAry[0] = oleReader.GetValue(0).ToString();
                    strAry[1] = oleReader.GetValue(1).ToString();
                    lButton.Add(strAry);
                }
                oleReader.Close();
            }
            catch
            {
                lButton = new List<string[]>();
            }
            return lButton;
        }

        //显示MPLC上载命令
        public static Queue<List<string>> ShowButtonModeListAry(int Type)
        {
            Queue<List<string>> lButton = new Queue<List<string>>();
            try
            {
                string strql = "";
                OleDbDataReader oleReader;
                // Type 1 yields four parallel lists and Type 2 yields two; any other value returns
                // an empty queue. Callers must dequeue in the same order the lists are enqueued.
                if (Type == 1)
                {
                    strql = "select * from ImageForMPTLC where Type=0 order by ID";
                    oleReader = OledbHelper.ExecuteReader(strql, OledbHelper.DbConnString, null);
                    List<string> lButton1 = new List<string>();
                    List<string> lButton2 = new List<string>();
                    List<string> lButton3 = new List<string>(); 
                    List<string> lButton4 = new List<string>();
                    // Element i of each list comes from the same row, so the four lists stay
                    // aligned by index.
                    while (oleReader.Read())
                    {
                        lButton1.Add(oleReader.GetValue(3).ToString());
                        // Columns 4 and 5 are joined with an asterisk; for example, 120 and 80
                        // become "120*80".
                        lButton2.Add(oleReader.GetValue(4).ToString() + "*" + oleReader.GetValue(5).ToString());
                        lButton3.Add(oleReader.GetValue(2).ToString());
                        lButton4.Add(oleReader.GetValue(8).ToString());
                    }
                    oleReader.Close();
                    // Lists are enqueued only after reading finishes, so a failure during the read
                    // leaves the returned queue empty.
                    lButton.Enqueue(lButton1);
                    lButton.Enqueue(lButton2);
                    lButton.Enqueue(lButton3);
                    lButton.Enqueue(lButton4);
                }
                else if (Type == 2)
                {
                    // WorkMode IDs 1 to 14 give two aligned lists, column 0 values and column 1
                    // values.
                    strql = "select * from WorkMode where ID>=1 and ID<=14 order by ID";
                    oleReader = OledbHelper.ExecuteReader(strql, OledbHelper.DbConnString, null);
                    List<string> lButton1 = new List<string>();
                    List<string> lButton2 = new List<string>();
                    while (oleReader.Read())
                    {
                        lButton1.Add(oleReader.GetValue(0).ToString());
                        lButton2.Add(oleReader.GetValue(1).ToString());
                    }
                    oleReader.Close();
                    lButton.Enqueue(lButton1);
                    lButton.Enqueue(lButton2);
                }
            }
            catch
            {
            }
            return lButton;
        }

        //显示CHANNEL状态列表,图片列表从数据库读取
        public static List<PicInfo> ShowButtonStatusList(string modeStr, string buttonModeStr)
        {
            List<PicInfo> lButton = new List<PicInfo>();
            try
            {
                // ImagePosition is joined to ImageShowMode and WorkMode so that rows can be chosen
                // by mode names rather than IDs. Rows come back ordered by ImagePosition.Index.
                string strql = "select ImagePosition.ImageName,ImagePosition.Width,ImagePosition.Height,ImagePosition.ImageIndex,ImagePosition.ImagePic,ImagePosition.Index from ImagePosition,ImageShowMode,WorkMode where ImageShowMode.ID=ImagePosition.ShowMode and WorkMode.ID=ImagePosition.WorkMode and ImageShowMode.Name=@ShowMode and WorkMode.Name=@WorkMode order by ImagePosition.Index";
                List<OleDbParameter> lo = new List<OleDbParameter>();
                // ShowMode is added before WorkMode because the placeholders appear in that order
                // in the WHERE clause, and OLE DB binds by position.
                OleDbParameter oleDate = new OleDbParameter("@ShowMode",modeStr);
                lo.Add(oleDate);
                oleDate = new OleDbParameter("@WorkMode",buttonModeStr);
                lo.Add(oleDate);
                OleDbDataReader oleReader = OledbHelper.ExecuteReader(strql, lo.ToArray());
                while (oleReader.Read())
                {
                    PicInfo pi = new PicInfo();
                    pi.ButtonStatus = oleReader.GetValue(0).ToString();
                    pi.Width = Convert.ToInt32(oleReader.GetValue(1).ToString());
                    pi.Height = Convert.ToInt32(oleReader.GetValue(2).ToString());
                    pi.ImagPosition = Convert.ToInt32(oleReader.GetValue(3).ToString());
                    // A NULL column arrives as DBNull, whose ToString is empty, so ImgStr keeps
                    // its PicInfo default unless text is stored.
                    if (oleReader.GetValue(4) != null && oleReader.GetValue(4).ToString() != "")
                        pi.ImgStr = oleReader.GetValue(4).ToString();
                    pi.ImageID = Convert.ToInt32(oleReader.GetValue(5).ToString());

                    lButton.Add(pi); 
                }
                oleReader.Close();
            }
            catch
            {
                // One bad row, such as a non-numeric width, discards every row already read, so
                // the caller gets an empty list rather than a partial one.
                lButton = new List<PicInfo>();
            }
            return lButton;
        }

        //显示CHANNEL状态列表,图片列表从数据库读取
        public static List<PicInfo> ShowButtonStatusListForMPT(string modeStr, string buttonModeStr)
        {
            List<PicInfo> lButton = new List<PicInfo>();
            try
            {
                // Like ShowButtonStatusList, but against ImagePositionForMPT. It also selects the
                // raw ShowMode and WorkMode IDs so that each row can be classified.
                string strql = "select ImagePositionForMPT.ImageName,ImagePositionForMPT.Width,ImagePositionForMPT.Height,ImagePositionForMPT.ImageIndex,ImagePositionForMPT.ImagePic,ImagePositionForMPT.Index,ImagePositionForMPT.ShowMode,ImagePositionForMPT.WorkMode from ImagePositionForMPT,ImageShowMode,WorkMode where ImageShowMode.ID=ImagePositionForMPT.ShowMode and WorkMode.ID=ImagePositionForMPT.WorkMode and ImageShowMode.Name=@ShowMode and WorkMode.Name=@WorkMode order by ImagePositionForMPT.Index";
                List<OleDbParameter> lo = new List<OleDbParameter>();
                OleDbParameter oleDate = new OleDbParameter("@ShowMode", modeStr);
                lo.Add(oleDate);
                oleDate = new OleDbParameter("@WorkMode", buttonModeStr);
                lo.Add(oleDate);
                OleDbDataReader oleReader = OledbHelper.ExecuteReader(strql, lo.ToArray());
                while (oleReader.Read())
                {
                    PicInfo pi = new PicInfo();
                    int intShowMode = Convert.ToInt32(oleReader.GetValue(6));
                    int intWorkMode = Convert.ToInt32(oleReader.GetValue(7));
                    // Only show modes 26 to 32 combined with work modes 34 to 40 set Type to 1.
                    // For example, 28 with 35 gives Type 1, while 28 with 41 leaves the default.
                    if (26 <= intShowMode && intShowMode <= 32 && 34 <= intWorkMode && intWorkMode <= 40)
                    {
                        pi.Type = 1;//静电容电池
                    }
                    pi.ButtonStatus = oleReader.GetValue(0).ToString();
                    pi.Width = Convert.ToInt32(oleReader.GetValue(1).ToString());
                    pi.Height = Convert.ToInt32(oleReader.GetValue(2).ToString());
                    pi.ImagPosition = Convert.ToInt32(oleReader.GetValue(3).ToString());
                    if (oleReader.GetValue(4) != null && oleReader.GetValue(4).ToString() != "")
                        pi.ImgStr = oleReader.GetValue(4).ToString();
                    pi.ImageID = Convert.ToInt32(oleReader.GetValue(5).ToString());

                    lButton.Add(pi);
                }
                oleReader.Close();
            }
            catch
            {
                lButton = new List<PicInfo>();
            }
            return lButton;
        }

        //显示CHANNEL状态列表,图片列表从数据库读取
        public static List<PicInfo> ShowButtonStatusListForMPT2(string modeStr, string buttonModeStr)
        {
            List<PicInfo> lButton = new List<PicInfo>();
            try
            {
                // Same as ShowButtonStatusList, but it reads the ImagePic2 slot of
                // ImagePositionForMPT.
                string strql = "select ImagePositionForMPT.ImageName,ImagePositionForMPT.Width,ImagePositionForMPT.Height,ImagePositionForMPT.ImageIndex,ImagePositionForMPT.ImagePic2,ImagePositionForMPT.Index from ImagePositionForMPT,ImageShowMode,WorkMode where ImageShowMode.ID=ImagePositionForMPT.ShowMode and WorkMode.ID=ImagePositionForMPT.WorkMode and ImageShowMode.Name=@ShowMode and WorkMode.Name=@WorkMode order by ImagePositionForMPT.Index";
                List<OleDbParameter> lo = new List<OleDbParameter>();
                OleDbParameter oleDate = new OleDbParameter("@ShowMode", modeStr);
                lo.Add(oleDate);
                oleDate = new OleDbParameter("@WorkMode", buttonModeStr);
                lo.Add(oleDate);
                OleDbDataReader oleReader = OledbHelper.ExecuteReader(strql, lo.ToArray());
                while (oleReader.Read())
                {
                    PicInfo pi = new PicInfo();
                    pi.ButtonStatus = oleReader.GetValue(0).ToString();
                    pi.Width = Convert.ToInt32(oleReader.GetValue(1).ToString());
                    pi.Height = Convert.ToInt32(oleReader.GetValue(2).ToString());
                    pi.ImagPosition = Convert.ToInt32(oleReader.GetValue(3).ToString());
                    if (oleReader.GetValue(4) != null && oleReader.GetValue(4).ToString() != "")
                        pi.ImgStr = oleReader.GetValue(4).ToString();
                    pi.ImageID = Convert.ToInt32(oleReader.GetValue(5).ToString());

                    lButton.Add(pi);
                }
                oleReader.Close();
            }
            catch
            {
                lButton = new List<PicInfo>();
            }
            return lButton;
        }

        //显示CHANNEL状态列表,图片列表从数据库读取
        public static List<PicInfo> ShowButtonStatusListForMPT3(string modeStr, string buttonModeStr)
        {
            List<PicInfo> lButton = new List<PicInfo>();
            try
            {
                // Reads ImagePic3 with its own Width2 and Height2 columns instead of Width and
                // Height.
                string strql = "select ImagePositionForMPT.ImageName,ImagePositionForMPT.Width2,ImagePositionForMPT.Height2,ImagePositionForMPT.ImageIndex,ImagePositionForMPT.ImagePic3,ImagePositionForMPT.Index from ImagePositionForMPT,ImageShowMode,WorkMode where ImageShowMode.ID=ImagePositionForMPT.ShowMode and WorkMode.ID=ImagePositionForMPT.WorkMode and ImageShowMode.Name=@ShowMode and WorkMode.Name=@WorkMode order by ImagePositionForMPT.Index";
                List<OleDbParameter> lo = new List<OleDbParameter>();
                OleDbParameter oleDate = new OleDbParameter("@ShowMode", modeStr);
                lo.Add(oleDate);
                oleDate = new OleDbParameter("@WorkMode", buttonModeStr);
                lo.Add(oleDate);
                OleDbDataReader oleReader = OledbHelper.ExecuteReader(strql, lo.ToArray());
                while (oleReader.Read())
                {
                    PicInfo pi = new PicInfo();
                    pi.ButtonStatus = oleReader.GetValue(0).ToString();
                    string strWidth = oleReader.GetValue(1).ToString();
                    string strHeight = oleReader.GetValue(2).ToString();
                    // Blank sizes become 0, so a NULL Width2, which reads as DBNull and then "",
                    // gives width 0 instead of a conversion exception.
                    if (strWidth == null || strWidth.Trim() == "")
                        strWidth = "0";
                    if (strHeight == null || strHeight.Trim() == "")
                        strHeight = "0";
                    pi.Width = Convert.ToInt32(strWidth);
                    pi.Height = Convert.ToInt32(strHeight);
                    pi.ImagPosition = Convert.ToInt32(oleReader.GetValue(3).ToString());
                    if (oleReader.GetValue(4) != null && oleReader.GetValue(4).ToString() != "")
                        pi.ImgStr = oleReader.GetValue(4).ToString();
                    pi.ImageID = Convert.ToInt32(oleReader.GetValue(5).ToString());

                    lButton.Add(pi);
                }
                oleReader.Close();
            }
            catch
            {
                lButton = new List<PicInfo>();
            }
            return lButton;
        }

        //显示CHANNEL状态列表,图片列表从数据库读取
        public static List<PicInfo> ShowButtonStatusListForMPLC(int WorkMode,int Type)
        {
            List<PicInfo> lButton = new List<PicInfo>();
            try
            {
                // Pictures here are stored as binary in ImageForMPTLC rather than as text, and
                // this query uses the helper's connection with no explicit string.
                string strql = "select ImagePosition,ImageName,Width,Height,ImagePic,ImageIndex from ImageForMPTLC where Type=@Type and WorkMode=@WorkMode order by ImageIndex";
                List<OleDbParameter> lo = new List<OleDbParameter>();
                OleDbParameter oleDate = new OleDbParameter("@Type", Type);
                lo.Add(oleDate);
                oleDate = new OleDbParameter("@WorkMode", WorkMode);
                lo.Add(oleDate);
                OleDbDataReader oleReader = OledbHelper.ExecuteReader(strql, lo.ToArray());
                while (oleReader.Read())
                {
                    PicInfo pi = new PicInfo();
                    pi.ImagPosition = Convert.ToInt32(oleReader.GetValue(0).ToString());
                    pi.Remark = oleReader.GetValue(1).ToString();
                    pi.Width = Convert.ToInt32(oleReader.GetValue(2).ToString());
                    pi.Height = Convert.ToInt32(oleReader.GetValue(3).ToString());
                    // The cast needs a binary column value; a NULL picture throws and the catch
                    // empties the whole list.
                    byte[] imgbuffer = (byte[])oleReader[4];
                    // The MemoryStream is left open because Image.FromStream requires its stream
                    // to stay open for the life of the image.
                    System.IO.MemoryStream mem = new System.IO.MemoryStream(imgbuffer);
                    System.Drawing.Image img = System.Drawing.Image.FromStream(mem);
                    pi.Img = img;
                    pi.ImageID = Convert.ToInt32(oleReader.GetValue(5).ToString());
                    lButton.Add(pi);
                }
                oleReader.Close();
            }
            catch
            {
                lButton = new List<PicInfo>();
            }
            return lButton;
        }

        //显示CHANNEL状态列表,图片列表从数据库读取
        public static List<PicInfo> ShowButtonStatusListForMPLC(int WorkMode, int ShowMode, int Type,int ButtonID,int DIndex)
        {
            List<PicInfo> lButton = new List<PicInfo>();
            try
            {
                // Five positional parameters in WHERE clause order. This query reads the
                // per-device ImageListForMPTLC table from DbDataConnString.
                string strql = "select ImageName,Width,Height,ImagePic,ImageIndex,ImagePosition from ImageListForMPTLC where WorkMode=@WorkMode and ShowMode=@ShowMode and Type=@Type and ButtonID=@ButtonID and DIndex=@DIndex order by ImageIndex";
                List<OleDbParameter> lo = new List<OleDbParameter>();
                OleDbParameter oleDate = new OleDbParameter("@WorkMode", WorkMode);
                lo.Add(oleDate);
                oleDate = new OleDbParameter("@ShowMode", ShowMode);
                lo.Add(oleDate);
                oleDate = new OleDbParameter("@Type", Type);
                lo.Add(oleDate);
                oleDate = new OleDbParameter("@ButtonID", ButtonID);
                lo.Add(oleDate);
                oleDate = new OleDbParameter("@DIndex", DIndex);
                lo.Add(oleDate);
                OleDbDataReader oleReader = OledbHelper.ExecuteReader(strql,OledbHelper.DbDataConnString, lo.ToArray());
                // Rows are read only when the reader exists and has rows; otherwise an empty list
                // is returned.
                if (oleReader != null && oleReader.HasRows)
                {
                    while (oleReader.Read())
                    {
                        PicInfo pi = new PicInfo();
                        pi.Remark = oleReader.GetValue(0).ToString();
                        pi.Width = Convert.ToInt32(oleReader.GetValue(1).ToString());
                        pi.Height = Convert.ToInt32(oleReader.GetValue(2).ToString());
                        byte[] imgbuffer = (byte[])oleReader[3];
                        System.IO.MemoryStream mem = new System.IO.MemoryStream(imgbuffer);
                        System.Drawing.Image img = System.Drawing.Image.FromStream(mem);
                        pi.Img = img;
                        pi.ImageID = Convert.ToInt32(oleReader.GetValue(4).ToString());
                        pi.ImagPosition= Convert.ToInt32(oleReader.GetValue(5).ToString());
                        lButton.Add(pi);
                    }
                    oleReader.Close();
                }
            }
            catch
            {
                lButton = new List<PicInfo>();
            }
            return lButton;
        }

        //获得图片数据列表
        public static byte[] GetDataForPicList(int intType, params PicInfo[] picInfos)
        {
            // Bytes from ImageToByte are appended in picInfos order, so the output layout follows
            // the caller's ordering.
            List<byte> bytList = new List<byte>();
            //程序逻辑通过图库区分D6，D3,MPT,MPT-LC,KLC64
            if (intType == 7 || intType == 10 || intType == 11 || intType == 12)//MPT-LC1,2,3,4
            {
                foreach (PicInfo pi in picInfos)
                {
                    if (pi.Mode == 20)
                    {
                        // Stays 0 when SingleorCombin is neither 0 nor 1.
                        int intImagePosition = 0;
                        if (pi.SingleorCombin == 0)
                        {
                            if (intType == 11)
                            {
                                // For type 11 three buttons share a page slot, and odd buttons are
                                // shifted by 8. For example, position 2, page 1 and button 3 gives
                                // 2 + 8 + (3 + 1) * 100 = 410; button 2 gives 2 + (3 + 1) * 100 =
                                // 402.
                                if (pi.ButtonID % 2 == 0)
                                    intImagePosition = pi.ImagPosition + (pi.PageID * 3 + pi.ButtonID / 2) * 100;
                                else
                                    intImagePosition = pi.ImagPosition + 8 + (pi.PageID * 3 + pi.ButtonID / 2) * 100;
                            }
                            else
                            {
                                // Two buttons per page, with a side offset of 8. For example,
                                // position 2, page 1, button 1 and side 1 gives 2 + (2 + 1) * 100
                                // + 8 = 310.
                                intImagePosition = pi.ImagPosition + (pi.PageID * 2 + pi.ButtonID) * 100 + pi.LeftorRight * 8;
                            }
                        }
                        else if (pi.SingleorCombin == 1)
                        {
                            // Combined pictures drop the side offset, so the same inputs give 2 +
                            // 300 = 302.
                            intImagePosition = pi.ImagPosition + (pi.PageID * 2 + pi.ButtonID) * 100;
                        }
                        bytList.AddRange(KnxCommunication.ImageConvert.ImageToByte(intImagePosition, pi.Img, pi.Width, pi.Height,2));
                    }
                    else
                    {
                        // For these types, entries whose Mode is not 20 keep their stored position
                        // unchanged.
                        bytList.AddRange(KnxCommunication.ImageConvert.ImageToByte(pi.ImagPosition, pi.Img, pi.Width, pi.Height, 2));
                    }
                }
            }
            else if (intType == 8)//MPT
            {
            }
            else 
            {
                foreach (PicInfo pi in picInfos)
                {
                    if (pi.Mode == 1)
                    {
                        // Mode 1 offsets the position by 100 per button; for example, position 5
                        // and button 2 gives 205.
                        bytList.AddRange(KnxCommunication.ImageConvert.ImageToByte(pi.ImagPosition+pi.ButtonID*100,pi.Img, pi.Width, pi.Height, 1));
                    }
                    else
                    {
                        bytList.AddRange(KnxCommunication.ImageConvert.ImageToByte(pi.ImagPosition,pi.Img, pi.Width, pi.Height,1));
                    }
                }
            }
            return bytList.ToArray();
        }

        //图片打包到数据库
        public static void BagPictureToDatabase(int index,params PicInfo[] picInfos)
        {
            //****数据库
            try
            {
                foreach (PicInfo pi in picInfos)
                {
                    // One row is inserted per PicInfo, all under the same bag index. The
                    // parameters below are positional and must follow the column list exactly.
                    string strql = "insert into BagFileList([Index],[Mode],[ButtonMode],[ButtonID],[ImageIndex],[ImagePic],[Remark],[Width],[Height],[ButtonModeStr],[ButtonIDStr]) values(@Index,@Mode,@ButtonMode,@ButtonID,@ImageIndex,@ImagePic,@Remark,@Width,@Height,@ButtonModeStr,@ButtonIDStr)";
                    List<OleDbParameter> lp = new List<OleDbParameter>();
                    OleDbParameter oleDate = new OleDbParameter("@Index", index);
                    lp.Add(oleDate);
                    oleDate = new OleDbParameter("@Mode", pi.Mode);
                    lp.Add(oleDate);
                    oleDate = new OleDbParameter("@ButtonMode", pi.ButtonMode);
                    lp.Add(oleDate);
                    oleDate = new OleDbParameter("@ButtonID", pi.ButtonID);
                    lp.Add(oleDate);
                    oleDate = new OleDbParameter("@ImageIndex", pi.ImagPosition);
                    lp.Add(oleDate);
                    oleDate = new OleDbParameter("@ImagePic", pi.ImgStr);
                    lp.Add(oleDate);
                    oleDate = new OleDbParameter("@Remark", pi.Remark);
                    lp.Add(oleDate);
                    oleDate = new OleDbParameter("@Width", pi.Width);
                    lp.Add(oleDate);
                    oleDate = new OleDbParameter("@Height", pi.Height);
                    lp.Add(oleDate);
                    // Mode 20 packs several PicInfo strings into the two text columns with
                    // slashes, so page 1, button 2 and side 0 become "1/2/0".
                    // ShowBagFileForDatabase splits them back in the same order.
                    if (pi.Mode == 20)//MPT-LC
                    {
                        string strPageButton = pi.PageIDStr + "/" + pi.ButtonIDStr + "/" + pi.LeftorRightStr;
                        string strButtonMode = pi.ButtonModeStr + "/" + pi.SingleorCombinStr;
                        oleDate = new OleDbParameter("@ButtonModeStr", strButtonMode);
                        lp.Add(oleDate);
                        oleDate = new OleDbParameter("@ButtonIDStr", strPageButton);
                        lp.Add(oleDate);
                    }
                    else
                    {
                        oleDate = new OleDbParameter("@ButtonModeStr", pi.ButtonModeStr);
                        lp.Add(oleDate);
                        oleDate = new OleDbParameter("@ButtonIDStr", pi.ButtonIDStr);
                        lp.Add(oleDate);
                    }
                    // A failure ends the loop silently, so a bag can be left holding only its
                    // first rows.
                    OledbHelper.ExecuteNonQuery(strql, OledbHelper.DbDataConnString, lp.ToArray());
                }
            }
            catch
            {
            }
        }

        //通过节点地址从数据库中获得节点类型
        public static int GetDeviceTypeForAddress(string address)
        {
            string strql = "select DeviceType from DeviceList where Address=@Address";
            OleDbParameter para = new OleDbParameter("@Address",address);
            // Convert.ToInt32 turns a null result (no matching address) into 0, whereas
            // GetDeviceTypeByAddress throws for the same case. A DBNull value still throws here.
            return Convert.ToInt32(OledbHelper.ExecuteScalar(strql,OledbHelper.DbDataConnString, para));
        }

        /// <summary>
        /// Writes a Default section with Count, then sections named "1" to "n", one per picture,
        /// with eight keys each. ShowBagFile reads this layout back, so section names and key names
        /// must stay in step with it. Mode 20 page and side strings are not stored.
        /// </summary>
        public static void BagPictureToIni(string fileName,params PicInfo[] picInfos)
        {
            try
            {
                IniReaderWriter ini = new IniReaderWriter(fileName);
                ini.WriteValue("Default","Count",picInfos.Length.ToString());
                int i = 1;
                foreach (PicInfo pi in picInfos)
                {
                    ini.WriteValue(i.ToString(), "Mode", pi.Mode.ToString());
                    ini.WriteValue(i.ToString(), "ButtonMode",pi.ButtonMode.ToString());
                    ini.WriteValue(i.ToString(), "ButtonID",pi.ButtonID.ToString());
                    ini.WriteValue(i.ToString(), "ImageIndex",pi.ImagPosition.ToString());
                    ini.WriteValue(i.ToString(), "Image",pi.ImgStr);
                    ini.WriteValue(i.ToString(), "Width",pi.Width.ToString());
                    ini.WriteValue(i.ToString(), "Height",pi.Height.ToString());
                    ini.WriteValue(i.ToString(), "Remark",pi.Remark);
                    i++;
                }
            }
            catch 
            {
            }
        }

        //显示图片包文件
        public static List<PicInfo> ShowBagFile(string fileName, out int readResult)
        {
            // readResult is 0 on success and 1 when anything fails. The list is not cleared on
            // failure: a parse error at entry 2 returns entry 1 with readResult 1.
            int bytResult = 0;
            List<PicInfo> lPicInfo = new List<PicInfo>();
            //读取ini中所有数据
            try
            {
                IniReaderWriter ini = new IniReaderWriter(fileName);
                // Count decides how many numbered sections are read. A missing or non-numeric
                // Count fails here with an empty list.
                int count = int.Parse(ini.ReadValue("Default", "Count"));
                for (int i = 1; i <= count; i++)
                {
                    PicInfo pi = new PicInfo();
                    pi.Mode = int.Parse(ini.ReadValue(i.ToString(), "Mode"));
                    pi.ButtonMode = int.Parse(ini.ReadValue(i.ToString(),"ButtonMode"));
                    pi.ButtonID = int.Parse(ini.ReadValue(i.ToString(), "ButtonID"));
                    pi.ImagPosition = int.Parse(ini.ReadValue(i.ToString(), "ImageIndex"));
                    pi.ImgStr = ini.ReadValue(i.ToString(), "Image");
                    pi.Remark = ini.ReadValue(i.ToString(), "Remark");
                    pi.Width = int.Parse(ini.ReadValue(i.ToString(), "Width"));
                    pi.Height = int.Parse(ini.ReadValue(i.ToString(), "Height"));
                    lPicInfo.Add(pi);
                }
            }
            catch
            {
                bytResult = 1;//初始化失败
            }
            readResult = bytResult;
            return lPicInfo;
        }

        //显示图片包文件
        public static List<PicInfo> ShowBagFileForDatabase(int index,int type, bool isinport)
        {
            //*****数据库
            List<PicInfo> lPicInfo = new List<PicInfo>();
            try
            {
                string strql;
                OleDbParameter oleDate;
                OleDbDataReader oleReader;
                PicInfo pi;
                // The imported path selects a different column order, and for types 7, 10, 11 and
                // 12 it derives ButtonStatus from Remark instead of reading it.
                if (isinport)
                {
                    strql = "select [ImageIndex],[ButtonID],[ButtonMode],[ImagePic],[Remark],[Width],[Height],[Mode] from BagFileList where [Index]=@Index";
                    oleDate = new OleDbParameter("@Index", index);
                    oleReader = OledbHelper.ExecuteReader(strql, OledbHelper.DbDataConnString, oleDate);
                    while (oleReader.Read())
                    {
                        pi = new PicInfo();
                        pi.ButtonID = Convert.ToInt32(oleReader.GetValue(1));
                        pi.ImagPosition = Convert.ToInt32(oleReader.GetValue(0));
                        pi.ButtonMode = Convert.ToInt32(oleReader.GetValue(2));
                        pi.ImgStr = oleReader.GetValue(3).ToString();
                        pi.Remark = oleReader.GetValue(4).ToString();
                        pi.Width = Convert.ToInt32(oleReader.GetValue(5));
                        pi.Height = Convert.ToInt32(oleReader.GetValue(6));
                        pi.Mode = Convert.ToInt32(oleReader.GetValue(7));
                        switch (type)
                        {
                            case 7:
                            case 10:
                            case 11:
                            case 12:
                                // Takes the second underscore-separated part, so "A_B_C" gives
                                // "B". A Remark with no underscore throws, and the catch empties
                                // the whole list.
                                pi.ButtonStatus = pi.Remark.Split('_')[1].ToString();
                                break;
                        }
                        lPicInfo.Add(pi);
                    }
                    oleReader.Close();
                }
                else
                {
                    // Types 0, 3 and 5 run the same query and mapping. Column 3 and column 8 are
                    // both Remark, so ButtonStatus and Remark receive the same text.
                    if (type == 0 || type == 3)
                    {
                        strql = "select BagFileList.Mode,BagFileList.ButtonMode,BagFileList.ButtonID,BagFileList.Remark,BagFileList.Width,BagFileList.Height,BagFileList.ImageIndex,BagFileList.ImagePic,BagFileList.Remark from BagFileList where BagFileList.Index=@Index";
                        oleDate = new OleDbParameter("@Index", index);
                        oleReader = OledbHelper.ExecuteReader(strql, OledbHelper.DbDataConnString, oleDate);
                        while (oleReader.Read())
                        {
                            pi = new PicInfo();
                            pi.Mode = Convert.ToInt32(oleReader.GetValue(0));
                            pi.ButtonMode = Convert.ToInt32(oleReader.GetValue(1));
                            pi.ButtonID = Convert.ToInt32(oleReader.GetValue(2));
                            pi.ButtonStatus = oleReader.GetValue(3).ToString();
                            pi.Width = Convert.ToInt32(oleReader.GetValue(4));
                            pi.Height = Convert.ToInt32(oleReader.GetValue(5));
                            pi.ImagPosition = Convert.ToInt32(oleReader.GetValue(6));
                            pi.ImgStr = oleReader.GetValue(7).ToString();
                            pi.Remark = oleReader.GetValue(8).ToString();
                            lPicInfo.Add(pi);
                        }
                        oleReader.Close();
                    }
                    else if (type == 5)
                    {
                        strql = "select BagFileList.Mode,BagFileList.ButtonMode,BagFileList.ButtonID,BagFileList.Remark,BagFileList.Width,BagFileList.Height,BagFileList.ImageIndex,BagFileList.ImagePic,BagFileList.Remark from BagFileList where BagFileList.Index=@Index";
                        oleDate = new OleDbParameter("@Index", index);
                        oleReader = OledbHelper.ExecuteReader(strql, OledbHelper.DbDataConnString, oleDate);
                        while (oleReader.Read())
                        {
                            pi = new PicInfo();
                            pi.Mode = Convert.ToInt32(oleReader.GetValue(0));
                            pi.ButtonMode = Convert.ToInt32(oleReader.GetValue(1));
                            pi.ButtonID = Convert.ToInt32(oleReader.GetValue(2));
                            pi.ButtonStatus = oleReader.GetValue(3).ToString();
                            pi.Width = Convert.ToInt32(oleReader.GetValue(4));
                            pi.Height = Convert.ToInt32(oleReader.GetValue(5));
                            pi.ImagPosition = Convert.ToInt32(oleReader.GetValue(6));
                            pi.ImgStr = oleReader.GetValue(7).ToString();
                            pi.Remark = oleReader.GetValue(8).ToString();
                            lPicInfo.Add(pi);
                        }
                        oleReader.Close();
                    }
                    else
                    {
                        // Only 7, 8, 10, 11 and 12 are handled here, so types such as 1, 2 or 4
                        // return an empty list.
                        switch (type)
                        {
                            case 7:
                            case 8:
                            case 10:
                                strql = "select BagFileList.Mode,BagFileList.ButtonMode,BagFileList.ButtonID,BagFileList.Remark,BagFileList.Width,BagFileList.Height,BagFileList.ImageIndex,BagFileList.ImagePic,BagFileList.Remark,BagFileList.ButtonModeStr,BagFileList.ButtonIDStr from BagFileList where BagFileList.Index=@Index";
                                oleDate = new OleDbParameter("@Index", index);
                                oleReader = OledbHelper.ExecuteReader(strql, OledbHelper.DbDataConnString, oleDate);
                                while (oleReader.Read())
                                {
                                    pi = new PicInfo();
                                    // Type 8 bags get Type 1, which is the same marker
                                    // ShowButtonStatusListForMPT sets for its show and work mode
                                    // range.
                                    if (type == 8)
                                    {
                                        pi.Type = 1;//静电容电池
                                    }
                                    pi.Mode = Convert.ToInt32(oleReader.GetValue(0));
                                    pi.ButtonMode = Convert.ToInt32(oleReader.GetValue(1));
                                    pi.ButtonID = Convert.ToInt32(oleReader.GetValue(2));
                                    pi.ButtonStatus = oleReader.GetValue(3).ToString();
                                    pi.Width = Convert.ToInt32(oleReader.GetValue(4));
                                    pi.Height = Convert.ToInt32(oleReader.GetValue(5));
                                    pi.ImagPosition = Convert.ToInt32(oleReader.GetValue(6));
                                    pi.ImgStr = oleReader.GetValue(7).ToString();
                                    pi.Remark = oleReader.GetValue(8).ToString();
                                    if (pi.Mode == 20)//MPT-LC
                                    {
                                        // p is ButtonModeStr and b is ButtonIDStr, as packed by
                                        // BagPictureToDatabase.
                                        string p = oleReader.GetValue(9).ToString();
                                        string b = oleReader.GetValue(10).ToString();
                                        // "1/2/0" splits into page "1", button "2" and side "0". A
                                        // value with fewer than three parts throws, and the catch
                                        // empties the whole list.
                                        pi.PageIDStr = b.Split('/')[0].ToString();
                                        pi.ButtonIDStr = b.Split('/')[1].ToString();
                                        pi.LeftorRightStr = b.Split('/')[2].ToString();
                                        // "3/1" splits into button mode "3" and single-or-combined
                                        // "1", the reverse of the packing step.
                                        pi.ButtonModeStr = p.Split('/')[0].ToString();
                                        pi.SingleorCombinStr = p.Split('/')[1].ToString();
                                    }

                                    lPicInfo.Add(pi);
                                }
                                oleReader.Close();
                                break;
                            case 11:
                            case 12:
                                strql = "select BagFileList.Mode,BagFileList.ButtonMode,BagFileList.ButtonID,BagFileList.Remark,BagFileList.Width,BagFileList.Height,BagFileList.ImageIndex,BagFileList.ImagePic,BagFileList.Remark,BagFileList.ButtonModeStr,BagFileList.ButtonIDStr from BagFileList where BagFileList.Index=@Index";
                                oleDate = new OleDbParameter("@Index", index);
                                oleReader = OledbHelper.ExecuteReader(strql, OledbHelper.DbDataConnString, oleDate);
                                while (oleReader.Read())
                                {
                                    pi = new PicInfo();
                                    // Types 11 and 12 mark every PicInfo as Type 2; otherwise the
                                    // mapping is identical to the 7, 8 and 10 case.
                                    pi.Type = 2;
                                    pi.Mode = Convert.ToInt32(oleReader.GetValue(0));
                                    pi.ButtonMode = Convert.ToInt32(oleReader.GetValue(1));
                                    pi.ButtonID = Convert.ToInt32(oleReader.GetValue(2));
                                    pi.ButtonStatus = oleReader.GetValue(3).ToString();
                                    pi.Width = Convert.ToInt32(oleReader.GetValue(4));
                                    pi.Height = Convert.ToInt32(oleReader.GetValue(5));
                                    pi.ImagPosition = Convert.ToInt32(oleReader.GetValue(6));
                                    pi.ImgStr = oleReader.GetValue(7).ToString();
                                    pi.Remark = oleReader.GetValue(8).ToString();
                                    if (pi.Mode == 20)//MPT-LC
                                    {
                                        string p = oleReader.GetValue(9).ToString();
                                        string b = oleReader.GetValue(10).ToString();
                                        pi.PageIDStr = b.Split('/')[0].ToString();
                                        pi.ButtonIDStr = b.Split('/')[1].ToString();
                                        pi.LeftorRightStr = b.Split('/')[2].ToString();
                                        pi.ButtonModeStr = p.Split('/')[0].ToString();
                                        pi.SingleorCombinStr = p.Split('/')[1].ToString();
                                    }

                                    lPicInfo.Add(pi);
                                }
                                oleReader.Close();
                                break;
                        }
                    }
                }
            }
            catch
            {
                lPicInfo = new List<PicInfo>();
            }
            return lPicInfo;
        }

        //通过设备类型获得起始地址
        public static int GetStartAddressForAddress(int deviceID)
        {
            int startAddress = 0;
            try
            {
                string strql = "select DeviceType.StartAddress from DeviceType where DeviceType.ID=@deviceID";
                OleDbParameter pare = new OleDbParameter("@deviceID", deviceID.ToString());
                // StartAddress is parsed as hexadecimal, so "1A" gives 26. A missing row makes
                // ToString throw on null, and any unparsable text also falls into the catch, which
                // returns 0.
                startAddress = Convert.ToInt32(OledbHelper.ExecuteScalar(strql, pare).ToString(), 16);
            }
            catch
            {
                startAddress = 0;
            }
            return startAddress;
        }
    }
}
