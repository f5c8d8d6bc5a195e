/*
 * Loads the dbNewIBrand rows into the shared list CsConst.myIRDeviceLibraryTable and then links
 * each entry to its code rows. GetIRDeviceLirbraryCodesList must run after both this table and
 * CsConst.myIRDeviceLibraryCodeTable are loaded. It parses the index list inside each entry's
 * ModelName and copies the matching code rows, matched by ID and DIndex, into that entry's
 * CodesIndexList. CurrentRemark picks the remark text for the active language.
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
    public class IRDeviceLibraryTable
    {
        public IRDeviceLibraryTable() { }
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

        public string Remark
        {
            get;
            set;
        }

        public string ModelName
        {
            get;
            set;
        }

        public string RemarkEng
        {
            get;
            set;
        }

        /// <summary>
        /// Returns Remark when ControlCommonCscont.LanguageID is 1, and RemarkEng for any other
        /// language ID.
        /// </summary>
        public string CurrentRemark
        {
            get
            {
                string temp = RemarkEng;
                if (ControlCommonCscont.LanguageID == 1)
                {
                    temp = Remark;
                }
                return temp;
            }
        }


        /// <summary>
        /// Filled only by GetIRDeviceLirbraryCodesList. Each item is a new object, not the row from
        /// the shared code list.
        /// </summary>
        public List<IRDeviceLibraryCodeTable> CodesIndexList = new List<IRDeviceLibraryCodeTable>();

        public static void LoadIRDeviceLibraryTableFormDatabase()
        {
            CsConst.myIRDeviceLibraryTable = new List<IRDeviceLibraryTable>();
            try
            {
                string strsql = string.Format("select * from dbNewIBrand order by ID");

                DataSet myData = DataModule.SearchResultsSQLDB(strsql);
                CsConst.myIRDeviceLibraryTable = myData.Tables[0].ToDataList<IRDeviceLibraryTable>();
                if (CsConst.myIRDeviceLibraryTable == null) CsConst.myIRDeviceLibraryTable = new List<IRDeviceLibraryTable>();
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.ToString());
            }
        }

        public static void GetIRDeviceLirbraryCodesList()
        {
            try
            {
                // One try wraps the whole loop. A ModelName without braces, a non-numeric index or
                // an unloaded code list throws and ends the pass. The current entry keeps a
                // partial list, and later entries keep their old CodesIndexList.
                for (int i = 0; i < CsConst.myIRDeviceLibraryTable.Count; i++)
                {
                    CsConst.myIRDeviceLibraryTable[i].CodesIndexList = new List<IRDeviceLibraryCodeTable>();
                    string strTmp = CsConst.myIRDeviceLibraryTable[i].ModelName;
                    // Example: ModelName "A{5, 1, 2}" becomes "5, 1, 2" after the two splits and
                    // then the pieces "5", "1" and "2". The first piece is skipped by j > 0, so
                    // DIndex values 1 and 2 are looked up.
                    strTmp = strTmp.Split('{')[1].Trim();
                    strTmp = strTmp.Split('}')[0].Trim();
                    string[] strArrayTmp = strTmp.Split(',');
                    for (int j = 0; j < strArrayTmp.Length; j++)
                    {
                        if (j > 0)
                        {
                            string strTmp2 = strArrayTmp[j].Trim();
                            if (strTmp2 != null && strTmp2.Trim() != "")
                            {
                                int intTmp = Convert.ToInt32(strTmp2);
                                // An index with no row for this entry's ID is dropped. If several
                                // rows match, only the first one's Codes is copied, and an index
                                // listed twice is added twice.
                                if (CsConst.myIRDeviceLibraryCodeTable.Where(p => p.ID == CsConst.myIRDeviceLibraryTable[i].ID && p.DIndex == intTmp).Count() > 0)
                                {
                                    IRDeviceLibraryCodeTable item = new IRDeviceLibraryCodeTable();
                                    item.ID = CsConst.myIRDeviceLibraryTable[i].ID;
                                    item.DIndex = intTmp;
                                    item.Codes = CsConst.myIRDeviceLibraryCodeTable.Where
                                        (p => p.ID == CsConst.myIRDeviceLibraryTable[i].ID && p.DIndex == intTmp).FirstOrDefault().Codes;
                                    CsConst.myIRDeviceLibraryTable[i].CodesIndexList.Add(item);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.ToString());
            }
        }
    }
}
