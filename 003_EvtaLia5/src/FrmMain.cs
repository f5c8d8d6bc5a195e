/*
 * Runs the main window: it loads configuration and language INI files into shared PublicVariable
 * state, fills the device grid through DeviceInfo according to which of three variant flags is
 * set, and applies a skin. Grid actions read cells by column position: 0 running number, 1
 * address, 2 model name, 3 remark, 4 hidden device ID, 5 hidden editing flag. Editing opens a
 * dialog chosen by the numeric device type, and the tool windows are opened once and brought to
 * the front if already open. Language and skin choices are written back to INI files, and two
 * upgrade lists are read from binary files when the window is shown and written again when it
 * closes.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EvtaLia._5
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// 程序主界面
        /// </summary>
        public FrmMain()
        {
            // Builds the controls and wires the Load, Shown, FormClosing and FormClosed handlers
            // below, so none of them can run before this call.
            InitializeComponent();
        }
        /// <summary>
        /// INI section name used for every message and caption this form reads from the language
        /// file held in PublicVariable.iniOthers.
        /// </summary>
        private string strSection = "FrmMain";

        /// <summary>
        /// Order matters here: iniDefault is created first because the connection name is read from
        /// it at the end, and iniOthers must be assigned before SetSkinTest, which reads its
        /// strings from that file.
        /// </summary>
        private void FrmMain_Load( object sender, EventArgs e )
        {
            try
            {
                PublicVariable.iniDefault = new IniReaderWriter( System.Windows.Forms.Application.StartupPath + "\\ConfigureInfo\\CommunicationMode.ini" );
                //读取声明的程序名称和版本
                PublicFunction.ReadProgramNameAndVersion();

                // The variant flags are tested in order and the first one set wins; when none is
                // set, ProgramName keeps whatever value it already had.
                if ( PublicVariable.isSELDEREN )
                {
                    PublicVariable.ProgramName = PublicVariable.SELDEREN_Version;
                }
                else if ( PublicVariable.isObvovik )
                {
                    PublicVariable.ProgramName = PublicVariable.Obvovik_Version;
                }
                else if ( PublicVariable.isPelvevel )
                {
                    PublicVariable.ProgramName = PublicVariable.Pelvevel_Version;
                }

                // Any language value other than constChanese falls through to English, so the menu
                // check marks and the language file always agree with each other.
                if ( PublicVariable.ProgramLanguage == PublicVariable.constChanese )
                {
                    tsmiChinese.Checked = true;
                    tsmiEnglish.Checked = false;
                    PublicVariable.iniOthers = new IniReaderWriter( System.Windows.Forms.Application.StartupPath + "\\Language\\Chn.ini" );
                }
                else
                {
                    tsmiChinese.Checked = false;
                    tsmiEnglish.Checked = true;
                    PublicVariable.iniOthers = new IniReaderWriter( System.Windows.Forms.Application.StartupPath + "\\Language\\Eng.ini" );
                }
                //调整界面语言
                Localization.ReadLanguage( this );

                // The title is built after the program name is settled, e.g. name "X" and version
                // "1.2" give "X 1.2".
                this.Text = PublicVariable.ProgramName + " " + PublicVariable.ProgramVersion;
                //界面相关信息
                SetSkinTest();
                //读取设备列表并填充到表格
                if ( PublicVariable.isSELDEREN )
                    DeviceInfo.ReadDeviceListToDatagridViewForSELDEREN( dgvDeviceList );
                else if ( PublicVariable.isObvovik )
                    DeviceInfo.ReadDeviceListToDatagridViewForAcematic( dgvDeviceList );
                else if ( PublicVariable.isPelvevel )
                    DeviceInfo.ReadDeviceListToDatagridViewForPelvevel( dgvDeviceList );
                else
                    DeviceInfo.ReadDeviceListToDatagridView( dgvDeviceList );
                //设置皮肤
                SetSkin();
                // Runs a second time because SetSkin clears the three system menu strings when a
                // skin file is chosen; this call reloads them from the language file.
                SetSkinTest();
                //读取硬件连接方式 串口或网口
                string strConName = PublicVariable.iniDefault.ReadValue( "Connection", "Name", "" );
                // The interface name is stored in KnxFalconCommunicate.strInterface and later
                // passed to the communication dialog; a missing key gives an empty string.
                KnxCommunication.KnxFalconCommunicate.strInterface = strConName;
                tslConnValue.Text = strConName;

                // Only the label text is changed for isObvovik; strInterface keeps the name as
                // read from the INI file.
                if ( PublicVariable.isObvovik )
                {
                    if ( tslConnValue.Text.Contains( "RENVETO" ) )
                        tslConnValue.Text = tslConnValue.Text.Replace( "RENVETO", "Obvovik" );
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// SetSkinTest
        /// </summary>
        private void SetSkinTest()
        {
            // Copies three strings from the language file into the skin engine's system menu
            // close, maximize and minimize captions.
            try
            {
                skinMain.ResSysMenuClose = PublicVariable.iniOthers.ReadValue( strSection, "00006" );
                skinMain.ResSysMenuMax = PublicVariable.iniOthers.ReadValue( strSection, "00007" );
                skinMain.ResSysMenuMin = PublicVariable.iniOthers.ReadValue( strSection, "00008" );
            }
            catch
            {
            }
        }

        /// <summary>
        /// 设置皮肤
        /// </summary>
        private void SetSkin()
        {
            try
            {

                // Skin ID 0 means no skin file; any other ID builds a path such as
                // StartupPath\Skin\3.ssk for ID 3.
                int skinID = PublicFunction.ReadSkinID();

                if ( skinID == 0 )
                {
                    //选择无皮肤
                    skinMain.SkinFile = "";
                }
                else
                {
                    string skinFile = System.Windows.Forms.Application.StartupPath + string.Format( "\\Skin\\{0}.ssk", skinID );
                    skinMain.SkinFile = skinFile;

                    // With a skin file loaded, the three system menu captions are blanked.
                    skinMain.ResSysMenuClose = "";
                    skinMain.ResSysMenuMax = "";
                    skinMain.ResSysMenuMin = "";
                }

                // Checks the skin menu item whose Tag text equals the ID (the designer gives Tags
                // "0" to "4") and unchecks the rest; an ID outside that range leaves all of them
                // unchecked.
                foreach ( ToolStripMenuItem tsi in tsiSkin.DropDownItems )
                {
                    if ( tsi.Tag.ToString() == skinID.ToString() )
                    {
                        tsi.Checked = true;
                    }
                    else
                    {
                        tsi.Checked = false;
                    }
                }
            }
            catch
            {
            }
        }

        private void tsiCommunicationMode_Click( object sender, EventArgs e )
        {
            try
            {
                // The dialog receives the trimmed current interface name; once it closes, the
                // label is refreshed from the INI file, while strInterface is not reassigned here.
                FrmCommunication communicationForm = new FrmCommunication( KnxCommunication.KnxFalconCommunicate.strInterface.Trim() );
                communicationForm.ShowDialog();
                //读取硬件连接方式 串口或网口
                tslConnValue.Text = PublicVariable.iniDefault.ReadValue( "Connection", "Name" );
                if ( PublicVariable.isObvovik )
                {
                    if ( tslConnValue.Text.Contains( "RENVETO" ) )
                        tslConnValue.Text = tslConnValue.Text.Replace( "RENVETO", "Obvovik" );
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// "增加设备"按钮
        /// </summary>
        private void tsiAdd_Click( object sender, EventArgs e )
        {
            try
            {
                // The add dialog is given the grid itself, so any rows it adds raise RowsAdded and
                // update the count label.
                new FrmAddDevice( dgvDeviceList ).ShowDialog();
            }
            catch
            {
            }
        }

        //当鼠标右击时让单元格选中
        private void dgvDeviceList_CellMouseDown( object sender, DataGridViewCellMouseEventArgs e )
        {
            try
            {
                // Acts only on a right click over a data cell; header clicks report index -1 and
                // are ignored.
                if ( e.Button == System.Windows.Forms.MouseButtons.Right && e.RowIndex > -1 && e.ColumnIndex > -1 )
                {
                    dgvDeviceList.ClearSelection();//先取消所以选中
                    dgvDeviceList.Rows[e.RowIndex].Selected = true;//如果不先取消选中的话这里会把原先选中的row的selected状态设置为false
                    dgvDeviceList.CurrentCell = dgvDeviceList.Rows[e.RowIndex].Cells[e.ColumnIndex];
                }
            }
            catch
            {
            }
        }

        //删除所有设备
        private void tsiDelete_Click( object sender, EventArgs e )
        {
            try
            {
                // Before anything is deleted, every row's column 5 is cast to bool; the first row
                // marked as editing stops the whole operation, and its address from column 1 is
                // inserted into the message.
                if( dgvDeviceList.RowCount > 0 )
                {
                    for( int i = 0; i < dgvDeviceList.RowCount; i++ )
                    {
                        if( ( bool ) dgvDeviceList[5, i].Value )//编辑中，不能删除
                        {
                            MessageBox.Show( string.Format( PublicVariable.iniOthers.ReadValue( strSection, "00000" ), dgvDeviceList[1, i].Value ), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Information );
                            return;
                        }
                    }

                    // Cancel is the default button, so pressing Enter does not delete.
                    DialogResult dr = MessageBox.Show( PublicVariable.iniOthers.ReadValue( strSection, "00002" ), PublicVariable.StrWarning, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2 );
                    if( dr == DialogResult.OK )
                    {
                        // DeviceInfo.Delete with no argument removes all stored devices; clearing
                        // the grid afterwards raises RowsRemoved, which resets the count label to
                        // 0.
                        DeviceInfo.Delete();
                        dgvDeviceList.Rows.Clear();
                    }
                }
            }
            catch
            {
            }
        }

        private void tsiCmsDeleteAll_Click( object sender, EventArgs e )
        {
            // The handler ignores its arguments, so passing null is enough.
            tsiDelete_Click( null, null );
        }

        //删除选中的一个
        private void tsiCmsDelete_Click( object sender, EventArgs e )
        {
            try
            {
                // Confirmation is asked before the editing flag is checked, so the user may
                // confirm and then be told the row cannot be deleted.
                DialogResult dr = MessageBox.Show( PublicVariable.iniOthers.ReadValue( strSection, "00009" ), PublicVariable.StrWarning, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2 );
                if( dr == DialogResult.OK )
                {
                    if( dgvDeviceList.CurrentRow != null )
                    {
                        int iIndex = dgvDeviceList.CurrentRow.Index;
                        // Column 5 must hold a bool; a null value makes the cast throw and the
                        // empty catch ends the handler.
                        bool b = ( bool ) dgvDeviceList[5, iIndex].Value;
                        if( b )
                        {
                            MessageBox.Show( PublicVariable.iniOthers.ReadValue( strSection, "00004" ), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Information );
                            return;
                        }

                        // Column 4 is the hidden device ID used as the key in the device store.
                        int iDeviceID = Convert.ToInt32( dgvDeviceList[4, iIndex].Value );

                        // The grid row is removed only when the store reports success, and column
                        // 0 is then renumbered from 1. For example, rows 1, 2, 3 with row 2
                        // deleted become rows 1, 2.
                        if( DeviceInfo.Delete( iDeviceID ) )
                        {
                            dgvDeviceList.Rows.RemoveAt( iIndex );

                            for( int i = 0; i < dgvDeviceList.RowCount; i++ )
                            {
                                dgvDeviceList[0, i].Value = i + 1;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 编辑设备
        /// </summary>
        private void tsiEditDevice_Click( object sender, EventArgs e )
        {
            try
            {
                // An empty grid and a missing current row each get their own message.
                if ( dgvDeviceList.RowCount <= 0 )
                {
                    MessageBox.Show( PublicVariable.iniOthers.ReadValue( strSection, "00005" ), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Information );
                    return;
                }
                if ( dgvDeviceList.CurrentRow == null )
                {
                    MessageBox.Show( PublicVariable.iniOthers.ReadValue( strSection, "00001" ), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Information );
                    return;
                }

                Form tmpFrm = null;

                int iRow = dgvDeviceList.CurrentRow.Index;
                string strAddress = dgvDeviceList[1, iRow].Value.ToString();
                string strType = dgvDeviceList[2, iRow].Value.ToString();
                // The initial 2 is always overwritten by one of the four lookup branches, each
                // mapping the model name in column 2 to a type ID.
                int iDeviceType = 2;
                if ( PublicVariable.isSELDEREN )
                    iDeviceType = DeviceInfo.GetDevieTypeIDFromNameForSELDEREN( strType );
                else if ( PublicVariable.isObvovik )
                    iDeviceType = DeviceInfo.GetDevieTypeIDFromNameForAcematic( strType );
                else if ( PublicVariable.isPelvevel )
                    iDeviceType = DeviceInfo.GetDevieTypeIDFromNameForPelvevel( strType );
                else
                    iDeviceType = DeviceInfo.GetDevieTypeIDFromName( strType );

                string strRemark = dgvDeviceList[3, iRow].Value.ToString();
                int iDeviceID = Convert.ToInt32( dgvDeviceList[4, iRow].Value.ToString() );

                // Type IDs 0, 3, 5, 7, 8, 10, 11 and 12 open the panel editor, 1 and 4 the IR
                // learner, 2, 9 and 13 the DALI form, and 6 the MPTLC form; any other ID, such as
                // 14 or -1, leaves tmpFrm null and nothing opens.
                if ( ( iDeviceType == 0 ) ||
                     ( iDeviceType == 3 ) ||
                     ( iDeviceType == 5 ) ||
                     ( iDeviceType == 7 ) ||
                     ( iDeviceType == 8 ) ||
                     ( iDeviceType == 10 ) ||
                     ( iDeviceType == 11 ) ||
                     ( iDeviceType == 12 ) )
                {
                    tmpFrm = new FrmEditDlpPanel( iDeviceType, iDeviceID, strAddress, strType, strRemark, dgvDeviceList );
                }
                else if ( iDeviceType == 1 || iDeviceType == 4 )
                {
                    tmpFrm = new FrmIRLearner( iDeviceType, iDeviceID, strAddress, strType, strRemark, dgvDeviceList );
                }
                else if ( ( iDeviceType == 2 ) || ( iDeviceType == 9 ) || ( iDeviceType == 13 ) )
                {
                    tmpFrm = new frmDALI( iDeviceType, iDeviceID, strAddress, strType, strRemark, dgvDeviceList );
                }
                else if ( iDeviceType == 6 )
                {
                    tmpFrm = new FrmMPTLC( iDeviceType, iDeviceID, strAddress, strType, strRemark, dgvDeviceList );
                }

                if ( tmpFrm != null )
                {
                    // Position and window state are set before AutoScale so the scaled form opens
                    // centered at normal size, then it is shown modally.
                    tmpFrm.StartPosition = FormStartPosition.CenterScreen;
                    tmpFrm.WindowState = FormWindowState.Normal;
                    //界面自适应
                    PublicFunction.AutoScale( tmpFrm );
                    tmpFrm.ShowDialog();
                }
            }
            catch
            {
            }
        }

        private void tsiCmsEdit_Click( object sender, EventArgs e )
        {
            // Shares the edit path; the context menu's Ctrl+E shortcut lands here too.
            tsiEditDevice_Click( null, null );
        }

        private void dgvDeviceList_CellDoubleClick( object sender, DataGridViewCellEventArgs e )
        {
            try
            {
                // Double clicks on headers (index -1) are ignored; the edit uses the grid's
                // current row.
                if ( e.ColumnIndex >= 0 && e.RowIndex >= 0 )
                {
                    tsiEditDevice_Click( null, null );
                }
            }
            catch
            {
            }
        }

        private void tsiSkinDefault_Click( object sender, EventArgs e )
        {
            try
            {
                int iSkinID = 0;
                // A Tag that does not parse leaves iSkinID at 0, which selects the default,
                // skinless entry.
                int.TryParse( ( ( ToolStripMenuItem ) sender ).Tag.ToString(), out iSkinID );
                // Because the items have CheckOnClick, the clicked item toggles its own check
                // before this runs; the loop then makes the check exclusive and re-checks the
                // clicked item even if it was already checked.
                foreach ( ToolStripMenuItem tsi in tsiSkin.DropDownItems )
                {
                    if ( tsi.Tag.ToString() == iSkinID.ToString() )
                    {
                        tsi.Checked = true;
                    }
                    else
                    {
                        tsi.Checked = false;
                    }
                }

                // The choice is saved before it is applied, so the stored ID is kept even if
                // loading the skin file throws.
                PublicFunction.SaveSkinID( iSkinID );

                // ID 0 turns the engine off rather than clearing SkinFile as SetSkin does; any
                // other ID turns it on and loads Skin\{ID}.ssk.
                if ( iSkinID == 0 )
                {
                    skinMain.Active = false;
                }
                else
                {
                    skinMain.Active = true;
                    string skinFile = System.Windows.Forms.Application.StartupPath + string.Format( "\\Skin\\{0}.ssk", iSkinID );
                    skinMain.SkinFile = skinFile;
                }
            }
            catch
            {
            }
        }

        private void tsmiChinese_Click( object sender, EventArgs e )
        {
            try
            {
                // Only acts when the language actually changes; ProgramLanguage is set first, and
                // SetSkinTest runs after iniOthers is replaced so the captions come from the new
                // file. LanguageID "1" is written for Chinese.
                if ( PublicVariable.ProgramLanguage != PublicVariable.constChanese )
                {
                    PublicVariable.ProgramLanguage = PublicVariable.constChanese;
                    //调整界面语言
                    Localization.ReadLanguage( this );
                    tsmiChinese.Checked = true;
                    tsmiEnglish.Checked = false;
                    this.Text = PublicVariable.ProgramName + " " + PublicVariable.ProgramVersion;
                    PublicVariable.iniDefault.WriteValue( "Language", "LanguageID", "1" );
                    PublicVariable.iniOthers = new IniReaderWriter( System.Windows.Forms.Application.StartupPath + "\\Language\\Chn.ini" );
                    SetSkinTest();
                }
            }
            catch
            {
            }
        }

        private void tsmiEnglish_Click( object sender, EventArgs e )
        {
            try
            {
                // Runs only when the current language is constChanese; any other value is treated
                // as English already. LanguageID "0" is written for English.
                if ( PublicVariable.ProgramLanguage == PublicVariable.constChanese )
                {
                    PublicVariable.ProgramLanguage = PublicVariable.constEnglish;
                    //调整界面语言
                    Localization.ReadLanguage( this );
                    tsmiChinese.Checked = false;
                    tsmiEnglish.Checked = true;
                    this.Text = PublicVariable.ProgramName + " " + PublicVariable.ProgramVersion;
                    PublicVariable.iniDefault.WriteValue( "Language", "LanguageID", "0" );
                    PublicVariable.iniOthers = new IniReaderWriter( System.Windows.Forms.Application.StartupPath + "\\Language\\Eng.ini" );
                    SetSkinTest();
                }
            }
            catch
            {
            }
        }

        private void FrmMain_FormClosing( object sender, FormClosingEventArgs e )
        {
            try
            {
                // Writes the ProgramLanguage value itself into LanguageID, so the saved text is
                // whatever that field holds at closing.
                PublicVariable.iniDefault.WriteValue( "Language", "LanguageID", PublicVariable.ProgramLanguage );
            }
            catch
            {

            }
        }

        private void dgvDeviceList_RowsAdded( object sender, DataGridViewRowsAddedEventArgs e )
        {
            try
            {
                // Keeps the status bar count equal to the grid's row count after each add; the
                // RowsRemoved handler below does the same after removals.
                tslCountValue.Text = dgvDeviceList.RowCount.ToString();
            }
            catch
            {
            }
        }

        private void dgvDeviceList_RowsRemoved( object sender, DataGridViewRowsRemovedEventArgs e )
        {
            try
            {
                tslCountValue.Text = dgvDeviceList.RowCount.ToString();
            }
            catch
            {
            }
        }

        private void tsSerial_Click( object sender, EventArgs e )
        {
            try
            {
                Form frmTmp = null;
                bool b = true;
                // Single-instance lookup by Name: an open form named "FrmSequence" is brought to
                // the front, otherwise a new modeless one is shown. The string must match the
                // form's Name property exactly.
                foreach ( Form frm in Application.OpenForms )
                {
                    if ( frm.Name == "FrmSequence" )
                    {
                        frmTmp = frm;
                        frm.BringToFront();
                        b = false;
                        break;
                    }
                }

                if ( b )
                {
                    FrmSequence frmS = new FrmSequence();
                    frmS.Show();
                }
            }
            catch
            {
            }
        }

        private void testToolStripMenuItem_Click( object sender, EventArgs e )
        {
            // The menu item that triggers this is hidden in the designer; the form opens modally.
            FrmTest frmtest = new FrmTest();
            frmtest.ShowDialog();
        }

        /// <summary>
        /// 按钮RGB调节
        /// </summary>
        private void tsmRGB_Click( object sender, EventArgs e )
        {
            try
            {
                Form frmTmp = null;
                bool b = true;
                foreach ( Form frm in Application.OpenForms )
                {
                    if ( frm.Name == "FrmRGB" )
                    {
                        frmTmp = frm;
                        frm.BringToFront();
                        b = false;
                        break;
                    }
                }

                if ( b )
                {
                    FrmRGB frmS = new FrmRGB();
                    frmS.Show();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 设备固件升级
        /// </summary>
        private void tsmUpgrade_Click( object sender, EventArgs e )
        {
            try
            {
                Form frmTmp = null;
                bool b = true;
                foreach ( Form frm in Application.OpenForms )
                {
                    if ( frm.Name == "frmUpgrade" )
                    {
                        frmTmp = frm;
                        frm.BringToFront();
                        b = false;
                        break;
                    }
                }

                if ( b )
                {
                    frmUpgrade frmS = new frmUpgrade();
                    frmS.Show();
                }
            }
            catch
            {
            }
        }

        private void FrmMain_FormClosed( object sender, FormClosedEventArgs e )
        {
            try
            {
                //保存升级列表
                string file = System.Windows.Forms.Application.StartupPath + "\\ConfigureInfo\\UpgradeList.dat";
                // Any old file is deleted and a new one created, then the whole list is written
                // with BinaryFormatter; the IRACC list follows the same steps in its own file.
                if ( System.IO.File.Exists( file ) ) System.IO.File.Delete( file );
                System.IO.FileStream fs = new System.IO.FileStream( file, System.IO.FileMode.Create );
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                formatter.Serialize( fs, PublicVariable.myUpgradeList );
                fs.Close();

                file = System.Windows.Forms.Application.StartupPath + "\\ConfigureInfo\\IRACCUpgradeList.dat";
                if( System.IO.File.Exists( file ) ) System.IO.File.Delete( file );
                fs = new System.IO.FileStream( file, System.IO.FileMode.Create );
                formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                formatter.Serialize( fs, PublicVariable.myIRACCUpgradeList );
                fs.Close();
            }
            catch
            {

            }
        }

        private void FrmMain_Shown( object sender, EventArgs e )
        {
            try
            {
                // The list starts empty, so when the file is missing the form still has a usable
                // list; deserialization with "as" yields null if the stored object is not a List
                // of UpgradeList.
                PublicVariable.myUpgradeList = new List<PublicVariable.UpgradeList>();
                string file = System.Windows.Forms.Application.StartupPath + "\\ConfigureInfo\\UpgradeList.dat";

                if ( System.IO.File.Exists( file ) )
                {
                    System.IO.FileStream fs = new System.IO.FileStream( file, System.IO.FileMode.Open );
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    PublicVariable.myUpgradeList = ( formatter.Deserialize( fs ) as List<PublicVariable.UpgradeList> );
                    fs.Close();
                }

                // The IRACC list is read from a separate file in the same way.
                file = System.Windows.Forms.Application.StartupPath + "\\ConfigureInfo\\IRACCUpgradeList.dat";
                if( System.IO.File.Exists( file ) )
                {
                    System.IO.FileStream fs = new System.IO.FileStream( file, System.IO.FileMode.Open );
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    PublicVariable.myIRACCUpgradeList = ( formatter.Deserialize( fs ) as List<PublicVariable.UpgradeList> );
                    fs.Close();
                }

                // A null IRACC list, from a missing file or an object of another type, is replaced
                // by an empty list.
                if( PublicVariable.myIRACCUpgradeList == null ) PublicVariable.myIRACCUpgradeList = new List<PublicVariable.UpgradeList>();
            }
            catch
            {

            }
        }

        /// <summary>
        /// 打开项目
        /// </summary>
        private void tsmP1_Click( object sender, EventArgs e )
        {
            try
            {
                FrmProject fFrmProject = new FrmProject();
                // The FormClosed handler is attached before ShowDialog so it fires when the modal
                // project form closes.
                fFrmProject.FormClosed += new FormClosedEventHandler( frmTmp_FormClosed );
                fFrmProject.ShowDialog();
            }
            catch
            {

            }
        }


        private void frmTmp_FormClosed( object sender, FormClosedEventArgs e )
        {

        }

        /// <summary>
        /// 添加项目
        /// </summary>
        private void tsmP2_Click( object sender, EventArgs e )
        {

        }

        /// <summary>
        /// 导出项目
        /// </summary>
        private void tsmP3_Click( object sender, EventArgs e )
        {

        }

        /// <summary>
        /// 导入项目
        /// </summary>
        private void tsmP4_Click( object sender, EventArgs e )
        {

        }

        /// <summary>
        /// 电压电流功率校准
        /// </summary>
        private void tsmVCP_Click( object sender, EventArgs e )
        {
            // Opens the address input form modally; the calibration itself is driven from that
            // form.
            FrmInputAddress frm = new FrmInputAddress();
            frm.ShowDialog();
        }

        /// <summary>
        /// 升级IRACC
        /// </summary>
        private void upgradeIRACCToolStripMenuItem_Click( object sender, EventArgs e )
        {
            try
            {
                // Same single-instance pattern as the serial number window, keyed on the Name
                // "FrmUpgradeIRACC".
                Form frmTmp = null;
                bool b = true;
                foreach( Form frm in Application.OpenForms )
                {
                    if( frm.Name == "FrmUpgradeIRACC" )
                    {
                        frmTmp = frm;
                        frm.BringToFront();
                        b = false;
                        break;
                    }
                }

                if( b )
                {
                    FrmUpgradeIRACC frmS = new FrmUpgradeIRACC();
                    frmS.Show();
                }
            }
            catch
            {
            }
        }
    }
}
