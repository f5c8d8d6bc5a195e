/*
 * Loads the dry contact mode table from the database into the shared CsConst.myDryContactMode list
 * and turns its rows into display names. ModeName picks the Chinese or English note by language.
 * The static helpers look up one mode by ID, choose which mode names a device type may show, and
 * append those names to an ImageCombo or a grid combo column. Every helper reads that shared list,
 * so LoadListFromDatabase has to fill it first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using CommonUserControl;
using System.Diagnostics;
using DeviceCommon.Properties;

namespace DeviceCommon
{
    [Serializable]
    public class DryContactMode
    {
        public byte ID { get; set; }
        public string NoteInChn { get; set; }
        public string NoteInEng { get; set; }
        /// <summary>
        /// LanguageID 1 selects NoteInChn; every other value, including 0, gives NoteInEng.
        /// </summary>
        public string ModeName { 
            get {
                string StrModeName = NoteInEng;
                if (ControlCommonCscont.LanguageID == 1)
                {
                    StrModeName = NoteInChn;
                } 
                return StrModeName; 
            } 
        }
        public static void LoadListFromDatabase()
        {
            // The list is replaced before the query runs, so on any failure it stays empty rather
            // than null, and the error only goes to debug output.
            CsConst.myDryContactMode = new List<DryContactMode>();
            try
            {
                string connectionString = String.Format("select * from DryMode order by ID");
                DataSet TmpDataSet = CommonUserControl.DataModule.SearchResultsSQLDB(connectionString);
                // ToDataList maps the DryMode columns onto this class. The ORDER BY ID gives the
                // list its ID order, which the lookups by list position below depend on.
                CsConst.myDryContactMode = CommonUserControl.DataTableHelper.ToDataList<DryContactMode>(TmpDataSet.Tables[0]);
            }
            catch (Exception err)
            {
                Debug.WriteLine(err.ToString());
            }
        }
        /// <summary>
        /// Returns an empty string when the list is empty. An ID with no matching entry falls back
        /// to the name at index 0.
        /// </summary>
        public static string ConvertorKeyModeToPublicModeGroup(Byte TmpButtonMode)
        {
            if (CsConst.myDryContactMode.Count == 0) { return ""; }
            string TmpReturn = CsConst.myDryContactMode[0].ModeName;
            foreach (DryContactMode item in CsConst.myDryContactMode)
            {
                if (item.ID == TmpButtonMode)
                {
                    TmpReturn = item.ModeName;
                    break;
                }
            }
            return TmpReturn;
        }
        public static string[] DisplayKeyModesAccordinglyDeviceType(int DeviceType)
        {
            //用于控制那些模式显示在ImageCombo模式的下拉列表里
            List<string> KeyModeOUT = new List<string>();
            
            // A null list returns null, while a device type that matches neither group returns an
            // empty array.
            if (CsConst.myDryContactMode==null) { return null; }
            // For these four MS04I families, every mode with ID up to 8 is listed, then one extra
            // name per family is taken by list position 9 to 12, not by ID. A type in several
            // families gets several extras, and a list shorter than the needed index throws.
            if (DryContactDeviceType.MS04IModuleWithCombinationONAndOFF.Contains(DeviceType)||
                DryContactDeviceType.MS04IModuleWithTemperature.Contains(DeviceType)||
                DryContactDeviceType.MSO4IModuleWithMode11.Contains(DeviceType) ||
                DryContactDeviceType.MSO4IModuleWithModeSingleDoubleClick.Contains(DeviceType))
            {
                foreach (var item in CsConst.myDryContactMode)
                {
                    if (item.ID <= 8)
                    {
                        KeyModeOUT.Add(item.ModeName);
                    }
                }
                if (DryContactDeviceType.MS04IModuleWithCombinationONAndOFF.Contains(DeviceType))
                {
                    KeyModeOUT.Add(CsConst.myDryContactMode[9].ModeName);
                }
                if (DryContactDeviceType.MS04IModuleWithTemperature.Contains(DeviceType))
                {
                    KeyModeOUT.Add(CsConst.myDryContactMode[10].ModeName);
                }
                if (DryContactDeviceType.MSO4IModuleWithMode11.Contains(DeviceType))
                {
                    KeyModeOUT.Add(CsConst.myDryContactMode[11].ModeName);
                }
                if (DryContactDeviceType.MSO4IModuleWithModeSingleDoubleClick.Contains(DeviceType))
                {
                    KeyModeOUT.Add(CsConst.myDryContactMode[12].ModeName);
                }
            }
            else if(DryContactDeviceType.RENVETODryContactDeviceTypeList.Contains(DeviceType) ||
            IOUDeviceTypeList.RENVETOIouDeviceType.Contains(DeviceType) ||
            BusRCUDeviceTypeList.HDLRCUDeviceTypeLists.Contains(DeviceType) ||
            MHICDeviceTypeList.RENVETOCardReaderDeviceType.Contains(DeviceType)||
            HotelHostDeviceTypeList.RENVETOHotelHostModuleDeviceTypeLists.Contains(DeviceType))
            {
                // For this group, modes with ID up to 8 are listed, cut to ID up to 6 for MS04IO
                // types. Types in WithLed also get IDs 9 and 11, in list order.
                foreach (var item in CsConst.myDryContactMode)
                {
                    if (item.ID <= 8)
                    {
                        if (DryContactDeviceType.MS04IOModuleDeviceTypeList.Contains(DeviceType))
                        {
                            if (item.ID <= 6) { KeyModeOUT.Add(item.ModeName); }
                        }
                        else { KeyModeOUT.Add(item.ModeName); }
                        
                    }
                    
                    if (DryContactDeviceType.WithLed.Contains(DeviceType))
                    {
                        if (item.ID == 9) { KeyModeOUT.Add(item.ModeName); }
                        if (item.ID == 11) { KeyModeOUT.Add(item.ModeName); } 
                    }
                }
            }
            return KeyModeOUT.ToArray();
        }
        public static void AddDryContactMode(int DeviceType, object obj)
        {
            // Appends without clearing the control, so calling it twice duplicates the entries. An
            // obj of any other type is ignored.
            string[] cbbtypeItem = DisplayKeyModesAccordinglyDeviceType(DeviceType);
            ImageCombo TmpImageCombo = null;
            CustomComboBoxDatagridvieColumn TmpCustomComboBoxDatagridvieColumn = null;
            
            if (obj is ImageCombo) TmpImageCombo = (ImageCombo)obj;
            else if (obj is CustomComboBoxDatagridvieColumn) TmpCustomComboBoxDatagridvieColumn = (CustomComboBoxDatagridvieColumn)obj;
            
            if (cbbtypeItem != null && cbbtypeItem.Length > 0)
            {
                for (int i = 0; i < cbbtypeItem.Length; i++)
                {
                    if(TmpImageCombo!=null) TmpImageCombo.Items.Add(cbbtypeItem[i]);   
                    if(TmpCustomComboBoxDatagridvieColumn != null) TmpCustomComboBoxDatagridvieColumn.Items.Add(cbbtypeItem[i]);                     
                }
            }
        }

        
    }
}
