/*
 * Edits one device that belongs to a list owned by the calling form. The basic tab changes the
 * device's address and remark. The download tab holds a grid of button pictures that can be
 * loaded, reordered, copied, packaged, saved and sent to the device. The caller passes the device
 * values and its own grid (dgvMain), and this form writes back into that grid's columns: 1
 * address, 2 model, 3 remark, 4 ID and 5 a selection flag. Picture rows arrive through
 * ShowPicList, whose background worker builds them off the UI thread and adds them one by one
 * through progress reports. Two static fields outlive the form: downIndex names the device whose
 * list is in the grid, and curTempList is the last snapshot, which Load puts back on the next
 * open; grid edits set IsNeedSave, which device switching, saving and closing check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace EvtaLia._5
{
    public partial class FrmEditDlpPanel : Form
    {
        /// <summary>
        /// Section under which message texts are looked up in PublicVariable.iniOthers; each
        /// MessageBox here reads one numbered key from this section.
        /// </summary>
        private const string strSection = "FrmEditDlpPanel";
        /// <summary>
        /// Type code of the edited device. It picks the open-file filter, the PicInfo Type and how
        /// button IDs are joined and split, and it changes when another device is picked in the
        /// combo or when btnChange succeeds.
        /// </summary>
        private int DeviceType=0;
        /// <summary>
        /// Database ID of the edited device. It is matched against dgvMain column 4, passed to the
        /// address and remark updates, and copied into downIndex when the picture list is loaded.
        /// </summary>
        public int DeviceID = 0;
        /// <summary>
        /// Dotted address such as "1.2.3", compared with dgvMain column 1 and with the combo entry
        /// to tell whether another device was chosen.
        /// </summary>
        private string DeviceAddress;
        private string DeviceModel;
        private string DeviceRemark;
        /// <summary>
        /// Grid of the calling form, not owned here. This form only writes cells into it and clears
        /// the column 5 flags of every row when it closes.
        /// </summary>
        private DataGridView dgvMain = null;
        /// <summary>
        /// Static, so it survives closing the form, and Load refills dgvDeviceList from it.
        /// SaveTempList replaces it with a copy of every cell, after a save or after a database
        /// list finishes loading with nothing pending.
        /// </summary>
        private static List<object[]> curTempList = new List<object[]>();
        /// <summary>
        /// Static ID of the device whose pictures the grid holds, or 0 when none is loaded.
        /// tsmiPicDownload_Click reloads from the database only when this differs from DeviceID,
        /// and all saves write under this ID rather than under DeviceID.
        /// </summary>
        public static int downIndex = 0;
        /// <summary>
        /// Replaced on each ShowPicList call; calculationWorker_DoWork reports its rows through
        /// whatever worker this field holds.
        /// </summary>
        private BackgroundWorker calculationWorker;
        /// <summary>
        /// Backing field of IsNeedSave; set it through the property so that btnSaveList follows.
        /// </summary>
        private bool isNeedSave = false;

        /// <summary>
        /// 数据窗体构造函数
        /// </summary>
        /// <param name="inID"></param>
        public FrmEditDlpPanel(int devtype, int devid, string address, string strmodel, string remark, DataGridView dgv)
        {
            InitializeComponent();

            //传入编辑设备对象的索引、地址和备注
            DeviceType=devtype;
            DeviceID = devid;
            DeviceAddress = address;
            DeviceModel = strmodel;
            DeviceRemark = remark;
            dgvMain = dgv;

            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            msPanelMain.BackColor = Color.Transparent;

            //关于设备地址文本框的文本改变事件
            nuAddress1.TextChanged += new EventHandler(nuAddress1_TextChanged);
            nuAddress2.TextChanged += new EventHandler(nuAddress2_TextChanged);
            nuAddress3.TextChanged += new EventHandler(nuAddress3_TextChanged);

            //如果是同款设备替换编辑,对相似设备下拉菜单进行初始化;反之跳过不作处理
            cboDeviceItems.Items.Clear();
            // The combo lists devices of the current type as "address(remark)" strings. Load,
            // btnSave_Click and cboDeviceItems_SelectedIndexChanged all build or split entries in
            // that shape.
            cboDeviceItems.Items.AddRange(DeviceInfo.ReadDeviceList(DeviceType).ToArray());
            tsmiCopy.DropDownItems.Clear();
            // Adds one submenu entry per button name. Its text becomes the button ID written into
            // copied rows, and dgvDeviceList_MouseDown hides the entry equal to the selection's
            // current ID.
            foreach (string item in DeviceInfo.ShowButtonList())
            {
                ToolStripMenuItem tsmi = new ToolStripMenuItem(item);
                tsmi.Click += new EventHandler(tsmiButton_Click);
                tsmiCopy.DropDownItems.Add(tsmi);
            }
        }

        /// <summary>
        /// 复制图片至特定按键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiButton_Click(object sender, EventArgs e)
        {
            //选中的DLP面板按键图片复制在选中的按键组合中
            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
            List<int> newSelectRows = new List<int>();
            // The count is taken before the loop, so rows appended inside it are not scanned again
            // and a copy is never copied in the same call.
            int rowNum = dgvDeviceList.Rows.Count;
            for (int j = 0; j < rowNum; j++)
            {
                if (dgvDeviceList.Rows[j].Selected)
                {
                    // The copy keeps columns 1 and 3 to 8 of its source but takes the menu text as
                    // its button ID. Its number is the row count plus one at the moment it is
                    // added: with 5 rows the first copy gets 6 and the next one 7.
                    object[] objs = new object[] { dgvDeviceList.RowCount + 1, dgvDeviceList[1, j].Value, tsmi.Text, dgvDeviceList[3, j].Value, dgvDeviceList[4, j].Value, dgvDeviceList[5, j].Value, dgvDeviceList[6, j].Value, dgvDeviceList[7, j].Value, dgvDeviceList[8, j].Value };
                    // Rows.Add returns the new row's index, which is kept so the copies can be
                    // selected once the loop ends; each source row is deselected as it is copied.
                    newSelectRows.Add(dgvDeviceList.Rows.Add(objs));
                    dgvDeviceList.Rows[j].Selected = false;
                }
            }

            // Leaves only the copies selected and scrolls to the last row, where they were
            // appended.
            foreach (int i in newSelectRows) { dgvDeviceList.Rows[i].Selected = true; }
            dgvDeviceList.FirstDisplayedScrollingRowIndex = dgvDeviceList.Rows.Count - 1;

            IsNeedSave = true;
        }

        #region 设备地址文本框的值改变时,强制更改选定文本属性至尾部

        /// <summary>
        /// 设备地址地址31文本框的值改变时,强制更改选定文本属性至尾部
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nuAddress3_TextChanged(object sender, EventArgs e)
        {
            int a = Convert.ToInt32(nuAddress3.Value);
            // Select with length 0 puts the caret after the last digit of the value, for example
            // at position 3 for 254, so further typing goes to the end; the other two boxes do the
            // same.
            nuAddress3.Select(nuAddress3.Value.ToString().Length, 0);
        }

        /// <summary>
        /// 设备地址地址21文本框的值改变时,强制更改选定文本属性至尾部
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nuAddress2_TextChanged(object sender, EventArgs e)
        {
            int a = Convert.ToInt32(nuAddress2.Value);
            nuAddress2.Select(nuAddress2.Value.ToString().Length, 0);
        }

        /// <summary>
        /// 设备地址地址11文本框的值改变时,强制更改选定文本属性至尾部
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nuAddress1_TextChanged(object sender, EventArgs e)
        {
            int a = Convert.ToInt32(nuAddress1.Value);
            nuAddress1.Select(nuAddress1.Value.ToString().Length, 0);
        }

        #endregion

        #region 属性

        /// <summary>
        /// The setter keeps btnSaveList enabled exactly while the picture list has unsaved changes.
        /// </summary>
        public bool IsNeedSave
        {
            get { return isNeedSave; }
            set
            {
                isNeedSave = value;
                if (value)
                {
                    btnSaveList.Enabled = true;
                }
                else
                {
                    btnSaveList.Enabled = false;
                }
            }
        }

        #endregion

        /// <summary>
        /// 数据编辑窗体打开事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmEditDlpPanel_Load(object sender, EventArgs e)
        {
            //获取当前语言
            Localization.ReadLanguage(this);

            // An item size of 0 by 1 hides the tab headers. The menu strip items switch tabs
            // instead, and tcDLPPanel_SelectedIndexChanged marks which item is active.
            tcDLPPanel.ItemSize = new Size(0, 1);

            btnSaveList.Enabled = false;
            // Picks the entry built the same way as the combo items. If none matches, IndexOf
            // gives -1 and nothing is selected. A real change of index here already runs
            // cboDeviceItems_SelectedIndexChanged once.
            cboDeviceItems.SelectedIndex = cboDeviceItems.Items.IndexOf(DeviceAddress + "(" + DeviceRemark + ")");

            tslblAddressValue.Text = DeviceAddress.ToString();
            tslblRemarkValue.Text = DeviceRemark.ToString();
            tslModelValue.Text = DeviceModel.ToString();
            // The title uses the caption texts of the labels, which Localization.ReadLanguage may
            // have replaced just above, followed by the values, with " | " between the three
            // pairs.
            this.Text=tslblAddress.Text+DeviceAddress.ToString()+" | "+tslblRemark.Text +DeviceRemark+" | "+ tslModel.Text +DeviceModel;

            //构造函数额外传入设备按键图片列表后,填充图片到列表中显示
            if (curTempList != null && curTempList.Count > 0)
            {
                // Restores the snapshot left by an earlier open. Stored row numbers are added as
                // they are, and RowsAdded sets each row's height again.
                dgvDeviceList.Rows.Clear();
                for (int i = 0; i < curTempList.Count; i++)
                {
                    dgvDeviceList.Rows.Add(curTempList[i]);
                }
            }

            // Both handlers are called directly with null arguments, which neither reads. This
            // paints the menu highlight and fills the address boxes and status labels even if the
            // selection event did not fire.
            tcDLPPanel_SelectedIndexChanged(null, null);
            cboDeviceItems_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// 下拉菜单改变时,根据设备的值替换所有控件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboDeviceItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            // These are hidden on every call. btnChange is shown again below only for type 7.
            tsmiBagManage.Visible = false; 
            btnBagPic.Visible = false;
            btnChange.Visible = false;
            string str = cboDeviceItems.Text;
            // Empty text means no entry is selected, for example when Load found no match, so the
            // boxes keep their current values.
            if (str == "") return;
            // An entry "1.2.3(Hall)" gives the address "1.2.3". The remark is the text after the
            // first '(' with its last character, the closing bracket, cut off, which gives "Hall".
            string address = str.Split('(')[0];//从下拉菜单中读取地址
            string remark = str.Split('(')[1].Substring(0, str.Split('(')[1].Length - 1);//;从下拉菜单中读取备注
            
            //替换备注文本框的值
            string[] readValue = DeviceInfo.GetDeviceInfobyAddress(address);
            // A null result leaves every field, box and label unchanged. Otherwise index 0 holds
            // the ID, 2 the type and 4 the model, as read below.
            if (readValue != null)
            {
                txtRemark.Text = remark;

                // Each part must lie within its box's range, 0 to 15 for the first two boxes and 0
                // to 254 for the third. Otherwise assigning Value throws
                // ArgumentOutOfRangeException.
                nuAddress1.Value = Convert.ToInt32(address.Split('.')[0]);//将地址中的第一个地址赋给框1
                nuAddress2.Value = Convert.ToInt32(address.Split('.')[1]);//将地址中的第二个地址赋给框2
                nuAddress3.Value = Convert.ToInt32(address.Split('.')[2]);//将地址中的第三个地址赋给框3
                // Only a different device changes the flags in dgvMain, prompts about unsaved
                // pictures and switches the device fields.
                if (address != DeviceAddress)
                {
                    //DataGridView内当前设备选中状态置False(未选中),选中的设备置True(选中)
                    for (int i = 0; i < dgvMain.RowCount; i++)
                    {
                        //待选设备选中
                        if (dgvMain[1, i].Value.ToString() == address)
                        {
                            dgvMain[5, i].Value = true;
                        }
                        //当前设备取消选中
                        if (dgvMain[1, i].Value.ToString() == DeviceAddress)
                        {
                            dgvMain[5, i].Value = false;
                        }
                    }
                    //图片列表有未保存的修改时,切换设备前提示保存
                    if (IsNeedSave && downIndex>0)
                    {
                        // Asks only when the list has changes and a device's list is loaded. OK
                        // saves under downIndex, the device being left, and takes the snapshot.
                        // Cancel switches without saving and leaves IsNeedSave set.
                        if (MessageBox.Show(string.Format(PublicVariable.iniOthers.ReadValue(strSection, "00000"), DeviceAddress), PublicVariable.StrInformation, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1) == DialogResult.OK)
                        {
                            //保存当前列表至数据库
                            SavePicListToDatabase(downIndex);
                            IsNeedSave = false;
                            //保存列表到临时列表中
                            SaveTempList();
                        }
                    }
                    //选中的设备地址赋给
                    DeviceAddress = address;
                    // The picture grid is not cleared here. Because downIndex no longer equals
                    // DeviceID, the next tsmiPicDownload_Click reloads the grid for the new
                    // device.
                    DeviceModel = readValue[4];
                    DeviceType = Convert.ToInt32(readValue[2]);
                    DeviceID = Convert.ToInt32(readValue[0]);
                }

                // Only type 7 offers btnChange, and btnChange_Click checks that type again before
                // it changes anything.
                if (DeviceType == 7)
                {
                    btnChange.Visible = true;
                }

                DeviceRemark = remark;
                tslblAddressValue.Text = DeviceAddress;
                tslblRemarkValue.Text = DeviceRemark;
                tslModelValue.Text = DeviceModel;

            // Rebuilds the title from the new device values in the same format that Load uses.
            this.Text = tslblAddress.Text + DeviceAddress.ToString() + " | " + tslblRemark.Text + DeviceRemark + " | " + tslModel.Text + DeviceModel;
            }
        }

        /// <summary>
        /// 保存临时图片列表
        /// </summary>
        private void SaveTempList()
        {
            // Builds a new list instead of clearing the old one. Cell values are stored by
            // reference, so the Image in column 6 is the same object the grid shows. Each array
            // has one entry per column.
            curTempList = new List<object[]>();
            for (int i = 0; i < dgvDeviceList.RowCount; i++)
            {
                List<object> rows = new List<object>();
                for (int j = 0; j < dgvDeviceList.ColumnCount; j++)
                {
                    rows.Add(dgvDeviceList[j, i].Value);
                }
                curTempList.Add(rows.ToArray());
            }
        }

        /// <summary>
        /// 保存修改后的基本信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            //保存到数据库或文件中
            string newAddress = string.Format("{0}.{1}.{2}", nuAddress1.Value, nuAddress2.Value, nuAddress3.Value); 

            // The three values are whole numbers, so the boxes 1, 2 and 3 format as "1.2.3". This
            // one address is refused with the message under key 00001, and nothing is written.
            if (newAddress == "15.15.251")
            {
                MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00001"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                // The address change comes first. An address already used by a device, or a failed
                // AlterDeviceAddress, returns here, so the remark is not written either.
                if (newAddress != DeviceAddress)
                {
                    if (DeviceInfo.Exists(newAddress))
                    {
                        MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00002"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    else
                    {
                        if (DeviceInfo.AlterDeviceAddress(newAddress, DeviceID))
                        {
                            DeviceAddress = newAddress;
                        }
                        else
                        {
                            MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00003"), PublicVariable.StrError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                }
                //修改设备备注
                string newRemark = txtRemark.Text.Trim();
                // The trimmed remark is written only when it differs from the current one.
                if (newRemark != DeviceRemark)
                {
                    DeviceInfo.AlterDeviceRemark(newRemark, DeviceID);
                    DeviceRemark = newRemark;
                }

                //修改列表中的条目并更新 
                for (int i = 0; i < dgvMain.RowCount; i++)
                {
                    // Finds the caller's row by the ID in column 4 and writes the address and
                    // remark into columns 1 and 3. If no row matches, dgvMain stays as it is.
                    if (dgvMain[4, i].Value.ToString() == DeviceID.ToString())
                    {
                        dgvMain[1, i].Value = newAddress;
                        dgvMain[3, i].Value = newRemark;
                        break;
                    }
                }
                //更新当前选中项信息
                cboDeviceItems.Items[cboDeviceItems.SelectedIndex] = string.Format("{0}({1})", newAddress, newRemark);
                tslblAddressValue.Text = newAddress;
                tslblRemarkValue.Text = newRemark;

                MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00004"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 数据窗体关闭时,重置选中设备状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmEditDlpPanel_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the flag on every row of the caller's grid, including the rows that were
            // marked while devices were switched.
            for (int i = 0; i < dgvMain.RowCount; i++)
            {
                dgvMain[5, i].Value=false;//DataGridView内选中状态置False(未选中)
            }
        }

        #region 图片下载相关

        /// <summary>
        /// 点击图片下载菜单时,重置图片选项卡
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiPicDownload_Click(object sender, EventArgs e)
        {
            // Reloads only when the grid holds another device's list or no list (0). Otherwise the
            // rows are kept, along with any unsaved edits.
            if (downIndex != DeviceID)
            {
                dgvDeviceList.Rows.Clear();
                downIndex = DeviceID;//重置选中项为编辑窗口后,每次进入时选项重置
                // Cleared before the read so that RunWorkerCompleted takes the freshly loaded list
                // as the snapshot.
                IsNeedSave = false;
                ////从数据库读取当前下载按键图片信息
                ReadDeviceInfoForDatabase(downIndex);
            }

            tcDLPPanel.SelectedTab = tpDownload;
        }

        /// <summary>
        /// 从数据读取设备信息
        /// </summary>
        /// <param name="readIndex"></param>
        private void ReadDeviceInfoForDatabase(int readIndex)
        {
            // Any exception during the read is swallowed, and the grid stays as it was.
            try
            {
                //通过数据库读取包名
                string strsql = "select * from BagLink where Address=@Address and BagType=1";
                // Filters BagLink by the device ID in its Address column and by BagType 1.
                OleDbParameter param = new OleDbParameter("@Address", readIndex.ToString());
                // ExecuteScalar returns the first column of the first row, which is used as the
                // package index. No matching row gives null, and the grid stays empty.
                object ret = OledbHelper.ExecuteScalar(strsql, OledbHelper.DbDataConnString,param);
                if (ret == null)
                {
                    return;
                }
                int bagIndex = Convert.ToInt32(ret);

                List<PicInfo> picInfos = new List<PicInfo>();
                //根据包名读取基本参数显示,返回设备类型
                picInfos = DeviceInfo.ShowBagFileForDatabase(bagIndex, DeviceType, false);
                //显示图片到列表中
                ShowPicList(picInfos);
            }
            catch 
            { 
            }
        }

        /// <summary>
        /// 基本信息选项卡选中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiBasicSetup_Click(object sender, EventArgs e)
        {
            tcDLPPanel.SelectedTab = tpBasicInfo; 
        }

        /// <summary>
        /// 显示图片列表
        /// </summary>
        /// <param name="picInfos"></param>
        public void ShowPicList(List<PicInfo> picInfos)
        {
            // Null or empty input starts no worker, so RunWorkerCompleted does not run and no
            // snapshot is taken.
            if (picInfos == null || picInfos.Count == 0) return;

            // Each call makes a new worker. DoWork builds the row values away from the UI thread,
            // and ReportProgress hands each row to ProgressChanged, which adds it to the grid on
            // the thread that started the worker.
            calculationWorker = new BackgroundWorker();
            calculationWorker.DoWork += new DoWorkEventHandler(calculationWorker_DoWork);

            //异步编程的实现,交互显示
            calculationWorker.ProgressChanged += new ProgressChangedEventHandler(calculationWorker_ProgressChanged);
            calculationWorker.WorkerReportsProgress = true;
            calculationWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(calculationWorker_RunWorkerCompleted);
            calculationWorker.RunWorkerAsync(picInfos);
        }

        /// <summary>
        /// 列表处理完毕时保存列表到临时列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void calculationWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A list read from the database, with IsNeedSave false, becomes the snapshot at once.
            // Rows added by AddPicToListForBagManage leave the list marked unsaved until a save.
            if (!IsNeedSave)
            {
                //保存列表到临时列表中
                SaveTempList();
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// 显示列表项时实时显示,并显示在底部
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void calculationWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            //通过在图片列表插入图片,刷新列表
            List<object> values = new List<object>();
            // The row number is the row count before the add plus one, followed by the 8 worker
            // values, which fills the 9 grid columns in designer order.
            values.Add(dgvDeviceList.RowCount + 1);
            values.AddRange((object[])(e.UserState));
            dgvDeviceList.Rows.Add(values.ToArray());
            dgvDeviceList.CurrentCell = dgvDeviceList[0, dgvDeviceList.Rows.Count - 1];//滚动条移动到最下
            dgvDeviceList.FirstDisplayedScrollingRowIndex = dgvDeviceList.Rows.Count - 1;//选中的行移动的最下
        }

        /// <summary>
        /// 后台线程工作项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void calculationWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread and only formats values; every row reaches the grid
            // through ReportProgress.
            List<PicInfo> picInfos = (List<PicInfo>)(e.Argument);
            foreach (PicInfo info in picInfos)
            {
                //根据按键的模式来判断按键ID栏的显示样式
                string btnIDStr = "";
                // Mode decides the Button ID cell. Mode 0 and unknown modes give N/A and mode 1
                // gives the button ID alone. Mode 20 joins page and button with '/', adding the
                // side part for types other than 11, so "2", "3" and "x" read "2/3/x".
                if (info.Mode == 0) btnIDStr = "N/A";
                else if (info.Mode == 1) btnIDStr = info.ButtonIDStr;
                else if (info.Mode == 20)
                {
                    if (DeviceType == 11)
                    {
                        btnIDStr = info.PageIDStr + "/" + info.ButtonIDStr;
                    }
                    else
                    {
                        btnIDStr = info.PageIDStr + "/" + info.ButtonIDStr + "/" + info.LeftorRightStr;
                    }
                }
                else btnIDStr = "N/A";

                // For mode 20 the mode cell gets "/" plus SingleorCombinStr, except on type 11.
                // GetPicList splits both cells back on '/', so the two formats must stay in step.
                string btnModeStr = info.ButtonModeStr;
                if (info.Mode == 20)
                {
                    if (DeviceType == 11)
                    {
                        btnModeStr = info.ButtonModeStr;
                    }
                    else
                    {
                        btnModeStr = info.ButtonModeStr + "/" + info.SingleorCombinStr;
                    }
                }

                // A status containing '_' shows only its second part, so "a_b" shows "b".
                // GetPicList rebuilds Remark from the shown cells, not from this original string.
                string btnStatus = info.ButtonStatus;
                if (btnStatus.Contains("_"))
                    btnStatus = info.ButtonStatus.Split('_')[1].ToString();

                // Eight values in grid column order 1 to 8. ImagPosition goes into the hidden ID
                // column and the type into the hidden DeviceType column.
                object[] objs = new object[]
                { info.ModeStr,btnIDStr,btnModeStr,btnStatus,info.ImgSizeStr,info.Img,info.ImagPosition,DeviceType.ToString()};
                // The percentage is always 0; only UserState carries data.
                calculationWorker.ReportProgress(0, objs);
            }
        }

        /// <summary>
        /// 核查选中行
        /// </summary>
        /// <returns></returns>
        private List<int> FindSelectRows()
        {
            // Returns null both for an empty grid, without a message, and for no selection, after
            // a message, so callers only test for null. Indices come in ascending order.
            if (dgvDeviceList.RowCount <= 0) return null;
            //判断是否有行选中
            List<int> rows = new List<int>();
            for (int i = 0; i < dgvDeviceList.RowCount; i++)
            {
                if (dgvDeviceList.Rows[i].Selected)
                {
                    rows.Add(i);
                }
            }
            if (rows.Count > 0)
            {
                return rows;
            }
            else
            {
                MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00005"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return null;
        }

        #region 列表操作相关

        /// <summary>
        /// 替换图片事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiEditpic_Click(object sender, EventArgs e)
        {
            List<int> rows = FindSelectRows();
            if (rows == null) return;
            // Uses ofdPic with whatever filter it holds: the designer's BMP filter, or the one set
            // by the last double-click.
            if (ofdPic.ShowDialog() == DialogResult.OK)
            {
                Image pic = Image.FromFile(ofdPic.FileName);
                // The same Image object goes into every selected row.
                foreach (int row in rows) { dgvDeviceList[6, row].Value = pic; }
                //更新图片列表
                IsNeedSave = true;
            }
        }

        /// <summary>
        /// 双击项事件,替换单项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvDeviceList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header click gives a row index of -1 and is ignored.
            if (e.RowIndex < 0 || e.RowIndex >= dgvDeviceList.RowCount) return;
            // Clears the file name left over from a previous pick before the dialog opens.
            ofdPic.FileName = "";
            if (DeviceType == 8)//DLP Fineline面板
            {
                ofdPic.Filter = "PNG File (*.png)|*.png";
            }
            else
            {
                ofdPic.Filter = "BMP File (*.bmp)|*.bmp";
            }
            if (ofdPic.ShowDialog() == DialogResult.OK)
            {
                Image pic = Image.FromFile(ofdPic.FileName);
                dgvDeviceList[6, e.RowIndex].Value = pic;
                IsNeedSave = true;
            }
        }

        /// <summary>
        /// 删除选中图片项事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiDeleteSelectPic_Click(object sender, EventArgs e)
        {
            List<int> rows = FindSelectRows();
            if (rows == null) return;

            // Indices are ascending, so removing from the last one back keeps the earlier ones
            // valid. With rows 2 and 5 selected, row 5 goes first and then row 2.
            for (int i = rows.Count - 1; i >= 0; i--)
            {
                dgvDeviceList.Rows.RemoveAt(rows[i]);
            }
            //重新计算行号
            for (int i = 0; i < dgvDeviceList.RowCount; i++)
            {
                // Renumbers every row from 1 so the Index column has no gaps after the removals.
                dgvDeviceList[0, i].Value = i + 1;
            }

            //需要保存
            IsNeedSave = true;
        }

        /// <summary>
        /// 清空列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void llbClearPicList_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (dgvDeviceList.Rows.Count <= 0) return;
            // The default button is Cancel. This handler is also reached from tsmiClearList with
            // null arguments, which it does not read.
            if (MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00006"), PublicVariable.StrInformation, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                dgvDeviceList.Rows.Clear();
                //需要保存
                IsNeedSave = true;
            }
        }

        /// <summary>
        /// 清空列表事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiClearList_Click(object sender, EventArgs e)
        {
            llbClearPicList_LinkClicked(null, null);
        }

        #endregion

        #region 发送与打包图片

        /// <summary>
        /// 打包选中的图片项事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiBagSelectPic_Click(object sender, EventArgs e)
        {
            List<int> rows = FindSelectRows();
            if (rows == null) return;
            //打包数据
            BagFile(rows);
        }

        /// <summary>
        /// 打包所有图片项事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void llbBagAllPic_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        /// <summary>
        /// 默认下载模式打包文件
        /// </summary>
        /// <param name="rowsIndex"></param>
        private void BagFile(List<int> rowsIndex)
        {
            // FrmBagShow gets mode 2, this grid and the chosen row indices. After the modal dialog
            // closes, a BagResult of 0 shows the message under key 00007.
            FrmBagShow newFrmBagShow = new FrmBagShow(2, dgvDeviceList, rowsIndex);
            newFrmBagShow.ShowDialog();

            if (newFrmBagShow.BagResult == 0)
            {
                string[] tips = new string[] { PublicVariable.iniOthers.ReadValue(strSection, "00007")};
                MessageBox.Show(tips[0], PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 打包所有图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiBagAll_Click(object sender, EventArgs e)
        {
            llbBagAllPic_LinkClicked(null, null);
        }

        /// <summary>
        /// 下载选中图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiDownloadSelect_Click(object sender, EventArgs e)
        {
            List<int> rows = FindSelectRows();
            if (rows == null) return;
            DownloadPic(rows);
        }

        /// <summary>
        /// 下载全部行图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDownlaodPicAll_Click(object sender, EventArgs e)
        {
            // An empty grid does nothing. This handler is also wired to the context menu's
            // "Download all" item.
            if (dgvDeviceList.RowCount <= 0) { return; }
            try
            {
                // The button is disabled while DownloadPic runs its modal dialog. Any exception is
                // swallowed, and the button is enabled again afterwards.
                btnDownlaodPicAll.Enabled = false;
                List<int> rows = new List<int>();
                for (int i = 0; i < dgvDeviceList.RowCount; i++) { rows.Add(i); }
                DownloadPic(rows);
            }
            catch { }
            btnDownlaodPicAll.Enabled = true;
        }

        /// <summary>
        /// 下载图片
        /// </summary>
        private void DownloadPic(List<int> rowsIndex)
        {
            //指针显示为等待
            Cursor.Current = Cursors.WaitCursor;
            // Turns the rows into PicInfo objects and then into one byte array for the device
            // type. The wait cursor covers only this conversion, not the download dialog.
            List<PicInfo> picInfos = GetPicList(rowsIndex);
            byte[] datas = DeviceInfo.GetDataForPicList(DeviceType, picInfos.ToArray());

            //指针显示为正常
            Cursor.Current = Cursors.Default;
            //直接启动下载,无预览
            FrmDownloadShow newDownloadShow = new FrmDownloadShow(DeviceAddress, datas, picInfos);
            // The download dialog gets the device address, the bytes and the PicInfo list.
            newDownloadShow.ShowDialog();
        }

        /// <summary>
        /// 将选中的行窗帘写到图片中
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        public List<PicInfo> GetPicList(List<int> rowsIndex)
        {
            // Rebuilds PicInfo from the grid cells in the order of rowsIndex, undoing the joins
            // done in calculationWorker_DoWork.
            List<PicInfo> picInfos = new List<PicInfo>();

            foreach (int rowIndex in rowsIndex)
            {
                PicInfo info = new PicInfo();
                if (DeviceType == 8)//DLP Fineline面板
                {
                    info.Type = 1;
                }
                else//非DLP Fineline面板
                {
                    info.Type = 0;
                }
                info.ModeStr = dgvDeviceList[1, rowIndex].Value.ToString();
                // The Mode test uses the ModeStr set just above, so these two lines must keep
                // their order.
                if (info.Mode == 20)
                {
                    string value1 = dgvDeviceList[2, rowIndex].Value.ToString();
                    string value2 = dgvDeviceList[3, rowIndex].Value.ToString();

                    // For type 11 the ID cell is "page/button", and the mode cell may or may not
                    // contain a '/' part.
                    if (DeviceType == 11)
                    {
                        info.PageIDStr = value1.Split('/')[0].ToString();
                        info.ButtonIDStr = value1.Split('/')[1].ToString();
                        if (value2.Contains("/"))
                        {
                            info.ButtonModeStr = value2.Split('/')[0].ToString();
                            info.SingleorCombinStr = value2.Split('/')[1].ToString();
                        }
                        else
                        {
                            info.ButtonModeStr = value2;
                        }
                    }
                    else
                    {
                        // Other types need three '/' parts in the ID cell and two in the mode
                        // cell, such as "2/3/x" and "m/s". Fewer parts throw
                        // IndexOutOfRangeException.
                        info.PageIDStr = value1.Split('/')[0].ToString();
                        info.ButtonIDStr = value1.Split('/')[1].ToString();
                        info.LeftorRightStr = value1.Split('/')[2].ToString();

                        info.ButtonModeStr = value2.Split('/')[0].ToString();
                        info.SingleorCombinStr = value2.Split('/')[1].ToString();
                    }
                }
                else
                {
                    info.ButtonIDStr = dgvDeviceList[2, rowIndex].Value.ToString();
                    info.ButtonModeStr = dgvDeviceList[3, rowIndex].Value.ToString();
                }
                info.ButtonStatus = dgvDeviceList[4, rowIndex].Value.ToString();
                info.ImgSizeStr = dgvDeviceList[5, rowIndex].Value.ToString();
                // The cast needs an Image in column 6, which the worker, the picture edits and the
                // copies all put there.
                info.Img = (Image)dgvDeviceList[6, rowIndex].Value;
                info.ImagPosition = Convert.ToInt32(dgvDeviceList[7, rowIndex].Value);
                // Remark joins the shown mode and status cells with '_', so "m" and "b" give
                // "m_b".
                info.Remark = dgvDeviceList[3, rowIndex].Value.ToString() + "_" + dgvDeviceList[4, rowIndex].Value.ToString();//备注用字母代替
                picInfos.Add(info);
            }
            return picInfos;
        }

        #endregion

        /// <summary>
        /// 保存当前列表到设备的数据库
        /// </summary>
        /// <param name="curIndex"></param>
        private void SavePicListToDatabase(int curIndex)
        {
            //打开进度条并执行应用操作
            FrmProgressShow newFrmProgressShow = new FrmProgressShow(curIndex, dgvDeviceList, this);
            // FrmProgressShow does the save and gets the device index, this grid and this form.
            // Callers clear IsNeedSave and take the snapshot after the dialog returns.
            newFrmProgressShow.ShowDialog();
        }

        /// <summary>
        /// 包管理按键事件
        /// </summary>
        private void tsmiBagManage_Click(object sender, EventArgs e)
        {
            // From the download tab the dialog opens with its default setting. From any other tab
            // SetType is set to 1 first. Both cases pass this form.
            if (tcDLPPanel.SelectedTab == tpDownload)
            {
                FrmBagManage newFrmBagManage = new FrmBagManage(DeviceType, this);
                newFrmBagManage.ShowDialog();
            }
            else
            {
                FrmBagManage newFrmBagManage = new FrmBagManage(DeviceType, this);
                newFrmBagManage.SetType = 1;
                newFrmBagManage.ShowDialog();
            }
        }

        /// <summary>
        /// 管理包文件,回调加入到列表中显示
        /// </summary>
        /// <param name="picInfos"></param>
        public void AddPicToListForBagManage(List<PicInfo> picInfos)
        {
            // Marked unsaved before the worker starts, so RunWorkerCompleted does not snapshot the
            // new rows. They are appended to whatever the grid already holds.
            IsNeedSave = true;
            ShowPicList(picInfos);
        }

        /// <summary>
        /// 窗体关闭前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmEditDlpPanel_FormClosing(object sender, FormClosingEventArgs e)
        {
            //如果设备按键列表中图片更改了
            if (IsNeedSave)
            {
                // Yes saves under downIndex and takes the snapshot, and Cancel keeps the form
                // open.
                DialogResult dialogResult = MessageBox.Show(string.Format(PublicVariable.iniOthers.ReadValue(strSection, "00000"), DeviceAddress), PublicVariable.StrInformation, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                if (dialogResult == DialogResult.Yes)
                {
                    //保存当前列表至数据库
                    SavePicListToDatabase(downIndex);
                    IsNeedSave = false;
                    //保存列表到临时列表中
                    SaveTempList();
                }
                else if (dialogResult == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
                else
                {
                    // No closes without saving and resets downIndex, so the next
                    // tsmiPicDownload_Click reloads from the database instead of keeping these
                    // rows.
                    downIndex = 0;
                }
            }   
        }

        /// <summary>
        /// 向上移动行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpPic_Click(object sender, EventArgs e)
        {
            // At least two rows are needed to move anything.
            if (dgvDeviceList.RowCount <= 1) return;
            List<int> rows = new List<int>();
            int lastRow = 0;
            // Collects the first run of adjacent selected rows from the top. A selected first row
            // ends the method, and a gap ends the scan: selecting rows 2, 3 and 6 gives the run 2,
            // 3.
            for (int i = 0; i < dgvDeviceList.RowCount; i++)
            {   
                if (dgvDeviceList.Rows[i].Selected)
                {
                    if (i == 0) return;//首行,中断退出
                    if (rows.Count > 0)
                    {
                        if (i - 1 == lastRow)
                        {
                            rows.Add(i);
                            lastRow = i;
                        }
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        rows.Add(i);
                        lastRow = i;
                    }
                }
            }
            // Deselects everything outside the run, so the selection matches what moves.
            for (int i = 0; i < dgvDeviceList.RowCount; i++)
            {
                if (!rows.Contains(i))
                {
                    dgvDeviceList.Rows[i].Selected=false;
                }
            }

            if (rows.Count > 0)
            {
                // The row above the run is removed and reinserted at the run's old last index,
                // which after the removal is just below the run. For the run 3 to 5, row 2 is
                // removed, the run shifts to 2 to 4, and the row returns at 5.
                int index = rows[0] - 1;
                DataGridViewRow exchangeNewRow = dgvDeviceList.Rows[index];
                dgvDeviceList.Rows.RemoveAt(index);
                dgvDeviceList.Rows.Insert(rows[rows.Count - 1], exchangeNewRow);

                //重新计算行号
                for (int i = rows[0] - 1; i <= rows[rows.Count - 1]; i++)
                {
                    // Renumbers only the span that changed, from the old row above through the old
                    // end of the run.
                    dgvDeviceList[0, i].Value = i + 1;
                }

                // Scrolls so that the moved run, now starting one row higher, is at the top.
                dgvDeviceList.FirstDisplayedScrollingRowIndex = rows[0] - 1;

                IsNeedSave = true;
            }
        }

        /// <summary>
        /// 向下移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDownPic_Click(object sender, EventArgs e)
        {
            if (dgvDeviceList.RowCount <= 1) return;

            List<int> rows = new List<int>();
            // Mirrors btnUpPic but scans from the bottom, so the run is listed in descending
            // order. A selected last row ends the method.
            int lastRow = dgvDeviceList.RowCount - 1;
            for (int i = dgvDeviceList.RowCount - 1; i >= 0; i--)
            {
                if (dgvDeviceList.Rows[i].Selected)
                {
                    if (i == dgvDeviceList.RowCount - 1) return; //置底行,中断退出
                    if (rows.Count > 0)
                    {
                        if (i + 1 == lastRow)
                        {
                            rows.Add(i);
                            lastRow = i;
                        }
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        rows.Add(i);
                        lastRow = i;
                    }
                }
            }
            for (int i = 0; i < dgvDeviceList.RowCount; i++)
            {
                if (!rows.Contains(i))
                {
                    dgvDeviceList.Rows[i].Selected = false;
                }
            }
            if (rows.Count > 0)
            {
                // The row below the run is removed and reinserted at the run's top index. For the
                // run 5, 4, 3, row 6 is removed and returns at 3, which pushes the run down to 4
                // to 6.
                int index1 = rows[0] + 1;
                DataGridViewRow exchangeNewRow = dgvDeviceList.Rows[index1];
                dgvDeviceList.Rows.RemoveAt(index1);
                dgvDeviceList.Rows.Insert(rows[rows.Count - 1], exchangeNewRow);

                //重新计算行号
                for (int i = rows[0] + 1; i >= rows[rows.Count - 1]; i--)
                {
                    // Renumbers from the old row below down to the run's old top, which is 6 down
                    // to 3 in that case.
                    dgvDeviceList[0, i].Value = i + 1;
                }

                // Scrolls to the run's new top row.
                dgvDeviceList.FirstDisplayedScrollingRowIndex = rows[rows.Count - 1] + 1;
                IsNeedSave = true;
            }
        }

        /// <summary>
        /// 按键在列表中按几个对按键进行的操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvDeviceList_KeyDown(object sender, KeyEventArgs e)
        {
            // The Delete key goes through the same path as the context menu item, including the
            // no-selection message.
            if (e.KeyCode == Keys.Delete)
            {
                //删除
                tsmiDeleteSelectPic_Click(null, null);
            }
        }

        /// <summary>
        /// 点击加载按键图片时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddPic_Click(object sender, EventArgs e)
        {
            // The picture adding dialog gets the device values and this form.
            FrmAddPicList newFrmAddPicList = new FrmAddPicList(DeviceType, DeviceID, DeviceAddress, DeviceModel ,DeviceRemark, this);
            newFrmAddPicList.ShowDialog();
        }

        /// <summary>
        /// 包所有图片按键事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBagPic_Click(object sender, EventArgs e)
        {
            // Packages every row, not only the selected ones, and does nothing when the grid is
            // empty.
            if (dgvDeviceList.RowCount <= 0) return;
            Cursor.Current = Cursors.WaitCursor;
            List<int> rows = new List<int>();
            for (int i = 0; i < dgvDeviceList.RowCount; i++) { rows.Add(i); }
            //打包数据
            BagFile(rows);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// 保存列表至数据库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaveList_Click(object sender, EventArgs e)
        {
            // Saves under downIndex, the device whose list is shown, then clears the flag and
            // takes the snapshot.
            if (IsNeedSave)
            {
                //保存当前列表至数据库
                SavePicListToDatabase(downIndex);
                IsNeedSave = false;
                //保存列表到临时列表中
                SaveTempList();
            }
        }

        #endregion

        #region 设备地址文本框Leave事件

        /// <summary>
        /// 地址框1,鼠标移动到其他文本框时丢失焦点始处理重置地址显示问题
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nuAddress1_Leave(object sender, EventArgs e)
        {
            // On leaving, the text is rewritten from the committed Value, so the shown number
            // matches the one that btnSave_Click formats into the address.
            int a = Convert.ToInt32(nuAddress1.Value);
            nuAddress1.Text = a.ToString();
        }

        /// <summary>
        /// 地址框2,鼠标移动到其他文本框时丢失焦点始处理重置地址显示问题
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nuAddress2_Leave(object sender, EventArgs e)
        {
            int a = Convert.ToInt32(nuAddress2.Value);
            nuAddress2.Text = a.ToString();
        }

        /// <summary>
        /// 地址框3,鼠标移动到其他文本框时丢失焦点始处理重置地址显示问题
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nuAddress3_Leave(object sender, EventArgs e)
        {
            int a = Convert.ToInt32(nuAddress3.Value);
            nuAddress3.Text = a.ToString();
        }

        #endregion

        /// <summary>
        /// On a right button press, cmdPicList is attached only while rows are selected. With none
        /// selected the property is set to null and no menu appears.
        /// </summary>
        private void dgvDeviceList_MouseDown(object sender, MouseEventArgs e)
        {
            //选中行上右键直接弹出菜单
            if (e.Button == MouseButtons.Right)
            {
                //判断是否打开右键菜单,判断是否有行被选中
                if (dgvDeviceList.RowCount > 0 && dgvDeviceList.SelectedRows != null && dgvDeviceList.SelectedRows.Count > 0)
                    {
                        // Copy stays enabled only when every selected row has the same button ID
                        // and none shows N/A. Two rows with ID "5" allow copying, but "5" and "6",
                        // or any N/A, do not.
                        bool enable = true;
                        string LastButtonID="";
                        for (int j = 0; j < dgvDeviceList.RowCount; j++)
                        {
                            if (dgvDeviceList.Rows[j].Selected)
                            {
                                string str = dgvDeviceList[2, j].Value.ToString();
                                if (str!= "N/A")
                                {
                                    if (LastButtonID == "")
                                    {
                                        LastButtonID = str;
                                    }
                                    else
                                    {
                                        if (str != LastButtonID)
                                        {
                                            enable = false;
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    enable = false; 
                                    break;
                                }
                            }
                        }
                        tsmiCopy.Enabled = enable;
                        //设置CopyMenu里面哪些可见
                        if (enable)
                        {
                            // Hides the entry equal to the current ID so a copy onto the same
                            // button is not offered. Every other entry is shown again, because an
                            // earlier press may have hidden it.
                            foreach (ToolStripMenuItem item in tsmiCopy.DropDownItems)
                            {
                                if (item.Text == LastButtonID)
                                {
                                    item.Visible = false;
                                }
                                else
                                {
                                    item.Visible = true;
                                }
                            }
                        }

                        dgvDeviceList.ContextMenuStrip = cmdPicList;
                    }
                    else
                    {
                        //取消弹出菜单
                        dgvDeviceList.ContextMenuStrip = null;
                    }
            }
        }

        /// <summary>
        /// 选项卡改变时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tcDLPPanel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // msPanelMain was made transparent in the constructor, and Color.Transparent has R, G
            // and B of 255. The active item therefore gets alpha 150 with 127 in each channel, and
            // the other item goes transparent. Indices other than 0 and 1 change nothing.
            Color colorText = msPanelMain.BackColor;
            if (tcDLPPanel.SelectedIndex == 0)
            {
                tsmiBasicSetup.BackColor = Color.FromArgb(150, colorText.R / 2, colorText.G / 2, colorText.B / 2);
                tsmiPicDownload.BackColor = Color.Transparent;
            }
            else if (tcDLPPanel.SelectedIndex == 1)
            {
                tsmiBasicSetup.BackColor = Color.Transparent;
                tsmiPicDownload.BackColor = Color.FromArgb(150, colorText.R / 2, colorText.G / 2, colorText.B / 2);
            }
        }


        private void dgvDeviceList_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            //选中行上右键直接弹出菜单
            if (e.Button == MouseButtons.Right)
            {
                // A right press on a data cell makes that row the only selection and makes the
                // cell current. Header presses give -1 and are skipped.
                if (e.RowIndex > -1 && e.ColumnIndex > -1)
                {
                    dgvDeviceList.ClearSelection();
                    dgvDeviceList.Rows[e.RowIndex].Selected = true;
                    dgvDeviceList.CurrentCell = dgvDeviceList.Rows[e.RowIndex].Cells[e.ColumnIndex];
                }
            }
        }

        /// <summary>
        /// 添加列表项时,根据图片调整行高
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvDeviceList_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            try
            {
                // Column 5 holds a size such as "64*48". The number after '*' plus 5 becomes the
                // row height, so that example gives 53. A missing or non-numeric part is
                // swallowed, and the template height of 50 stays.
                string aa7 = dgvDeviceList.Rows[e.RowIndex].Cells[5].Value.ToString();
                int bb7 = Convert.ToInt32(aa7.Split('*')[1].ToString());

                dgvDeviceList.Rows[e.RowIndex].Height = bb7 + 5;
            }
            catch 
            { 
            }
        }

        /// <summary>
        /// 进行操作按键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChange_Click(object sender, EventArgs e)
        {
            // Only type 7 is converted, and any exception is swallowed with nothing changed on
            // screen.
            try
            {
                //更改设备类型参数
                if (DeviceType == 7)
                {
                    //字段
                    string sql = "update DeviceList set DeviceType=@DeviceType , [Model]=@Model where [Index]=@Index";

                    // OleDb binds parameters by position, so the three values fill DeviceType,
                    // Model and Index in that order, whatever their names are.
                    List<OleDbParameter> Params = new List<OleDbParameter>();
                    //值
                    OleDbParameter param = new OleDbParameter("@RequestAddress", 10);
                    Params.Add(param);
                    param = new OleDbParameter("@ResponseAddress", "OBVOVIK SH60.6.OLED(V1.1)");
                    Params.Add(param);
                    param = new OleDbParameter("@Index", DeviceID);
                    Params.Add(param);

                    // On success the device becomes type 10, and a downIndex of 0 makes the next
                    // visit to the picture tab reload. The new model text goes into column 2 of
                    // the caller's row that has this address.
                    if (OledbHelper.ExecuteNonQuery(sql, OledbHelper.DbDataConnString, Params.ToArray()) > 0)
                    {
                        downIndex = 0;
                        DeviceType = 10;
                        for (int i = 0; i < dgvMain.RowCount; i++)
                        {
                            if (dgvMain[1, i].Value.ToString() == DeviceAddress)
                            {
                                dgvMain[2, i].Value = "OBVOVIK SH60.6.OLED(V1.1)";
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }
    }
}
