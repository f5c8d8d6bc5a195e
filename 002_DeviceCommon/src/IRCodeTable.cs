/*
 * Maps the rows of tblRemoteCode, read in ID order from the database at
 * CommonHelper.mstrCurPathIR, into IRCodeTable objects and stores them in the shared list
 * CsConst.myIRCodeTable.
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
    public class IRCodeTable
    {
        public IRCodeTable()
        {
        }

        public int ID
        {
            get;
            set;
        }

        public int RemoteDeviceID
        {
            get;
            set;
        }

        public string Remark
        {
            get;
            set;
        }

        public string Code
        {
            get;
            set;
        }

        public string HexCode
        {
            get;
            set;
        }

        public string QtyPack
        {
            get;
            set;
        }


        public static void LoadIRCodeTableListFormDatabase()
        {
            // The list is replaced before the query, so if the query or conversion throws, callers
            // see an empty list rather than the previous contents, and the error only goes to
            // debug output.
            CsConst.myIRCodeTable = new List<IRCodeTable>();
            try
            {
                string strsql = string.Format("select * from tblRemoteCode order by ID");

                DataSet myData = DataModule.SearchResultsSQLDB(strsql, DeviceCommon.CommonHelper.mstrCurPathIR);
                CsConst.myIRCodeTable = myData.Tables[0].ToDataList<IRCodeTable>();
                // Covers ToDataList returning null, so after this method the shared list is never
                // null.
                if (CsConst.myIRCodeTable == null) CsConst.myIRCodeTable = new List<IRCodeTable>();
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.ToString());
            }
        }
    }
}
