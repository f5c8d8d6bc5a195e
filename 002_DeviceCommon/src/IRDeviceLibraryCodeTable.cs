/*
 * Loads every row of dbNewICode, in ID order, into CsConst.myIRDeviceLibraryCodeTable, a shared
 * list of code rows that IRDeviceLibraryTable.GetIRDeviceLirbraryCodesList searches by ID and
 * DIndex.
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
    public class IRDeviceLibraryCodeTable
    {
        public IRDeviceLibraryCodeTable() { }
        public int ID
        {
            get;
            set;
        }

        public int DIndex
        {
            get;
            set;
        }

        public string Codes
        {
            get;
            set;
        }

        public static void LoadIRDeviceLibraryCodeTableFormDatabase()
        {
            // Reset first, so a failed query leaves an empty list rather than a stale one.
            CsConst.myIRDeviceLibraryCodeTable = new List<IRDeviceLibraryCodeTable>();
            try
            {
                string strsql = string.Format("select * from dbNewICode order by ID");

                // Uses the single-argument SearchResultsSQLDB call, without the IR database path
                // that IRCodeTable and IRDeviceTable pass.
                DataSet myData = DataModule.SearchResultsSQLDB(strsql);
                CsConst.myIRDeviceLibraryCodeTable = myData.Tables[0].ToDataList<IRDeviceLibraryCodeTable>();
                if (CsConst.myIRDeviceLibraryCodeTable == null) CsConst.myIRDeviceLibraryCodeTable = new List<IRDeviceLibraryCodeTable>();
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.ToString());
            }
        }
    }
}
