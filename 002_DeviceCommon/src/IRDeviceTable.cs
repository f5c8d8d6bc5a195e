/*
 * Reads tblRemoteDevice, ordered by ID, from the IR database at CommonHelper.mstrCurPathIR into
 * CsConst.myIRDeviceTable. On failure the list stays empty and the error goes only to debug
 * output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonUserControl;
using System.Data;
using System.Diagnostics;

namespace DeviceCommon
{
    [Serializable]
    public class IRDeviceTable
    {
        public IRDeviceTable()
        {
        }

        /// <summary>
        /// Builds an entry directly, without the database, setting only ID and Remark.
        /// </summary>
        public IRDeviceTable(int id, string remark)
        {
            ID = id;
            Remark = remark;
        }

        public int ID
        {
            get;
            set;
        }

        public string Remark
        {
            get;
            set;
        }

        public static void LoadIRDeviceTableListFormDatabase()
        {
            CsConst.myIRDeviceTable = new List<IRDeviceTable>();
            try
            {
                string strsql = string.Format("select * from tblRemoteDevice order by ID");

                DataSet myData = DataModule.SearchResultsSQLDB(strsql, DeviceCommon.CommonHelper.mstrCurPathIR);
                CsConst.myIRDeviceTable = myData.Tables[0].ToDataList<IRDeviceTable>();
                // ToDataList may return null, so the list is replaced with an empty one and
                // readers never get null.
                if (CsConst.myIRDeviceTable == null) CsConst.myIRDeviceTable = new List<IRDeviceTable>();
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.ToString());
            }
        }
    }
}
