/*
 * Edits and downloads the picture lists of one MPT-LC device, keyed by work mode, show mode and
 * button. Load fills the three combo boxes from DeviceInfo. Each selection change reloads the grid
 * with the device's saved pictures, or with the library defaults for the work mode when nothing is
 * saved. Pictures are edited in FrmEditPic, saved to ImageListForMPTLC for the current selection,
 * or packed for every combination into one byte array that FrmDownloadShow sends to the device.
 * workModeIDs must stay index-aligned with cboWorkMode, because WorkMode maps the selected index
 * through it.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace EvtaLia._5
{
    /// <summary>
    /// MPT-LC 面板:按显示方式、工作模式、按键编辑图片列表(ImageListForMPTLC),下载到设备
    /// </summary>
    public partial class FrmMPTLC : Form
    {
        private const string strSection = "FrmMPTLC";
        private int DeviceType;
        private int DeviceID;                   //DeviceList.Index
        private string DeviceAddress;
        private string DeviceModel;
        private string DeviceRemark;
        private DataGridView dgvMain = null;
        /// <summary>
        /// Filled from the first list returned by ShowButtonModeListAry while the second list
        /// supplies the combo texts, so entry n here is the ID of item n in cboWorkMode.
        /// </summary>
        private List<string> workModeIDs = new List<string>();     //WorkMode.ID,与 cboWorkMode 项对应

        public FrmMPTLC(int devtype, int devid, string address, string strmodel, string remark, DataGridView dgv)
        {
            InitializeComponent();
            DeviceType = devtype;
            DeviceID = devid;
            DeviceAddress = address;
            DeviceModel = strmodel;
            DeviceRemark = remark;
            dgvMain = dgv;
        }

        private void FrmMPTLC_Load(object sender, EventArgs e)
        {
            try
            {
                Localization.ReadLanguage(this);
                this.Text = DeviceAddress + " | " + DeviceRemark + " | " + DeviceModel;
                //工作模式(WorkMode ID 1-14)
                Queue<List<string>> modes = DeviceInfo.ShowButtonModeListAry(2);
                // Only a two-list result is used; anything else leaves both the ID list and the
                // combo empty, and the selection handler then returns early because no work mode
                // is selected.
                if (modes.Count == 2)
                {
                    workModeIDs = modes.Dequeue();
                    cboWorkMode.Items.AddRange(modes.Dequeue().ToArray());
                }
                cboButton.Items.AddRange(DeviceInfo.ShowButtonList().ToArray());
                if (cboButton.Items.Count > 0) cboButton.SelectedIndex = 0;
                //显示方式:0 页面图片,1 按键图片
                cboShowMode.Items.AddRange(DeviceInfo.ShowDeviceModeList(DeviceType).ToArray());
                if (cboWorkMode.Items.Count > 0) cboWorkMode.SelectedIndex = 0;
                if (cboShowMode.Items.Count > 0) cboShowMode.SelectedIndex = 0;
            }
            catch { }
        }

        private int WorkMode
        {
            // Throws when no work mode is selected (index -1); callers check the selection first
            // or run inside try blocks.
            get { return Convert.ToInt32(workModeIDs[cboWorkMode.SelectedIndex]); }
        }

        private int ShowMode
        {
            // A missing selection reads as 0, page pictures.
            get { return Math.Max(0, cboShowMode.SelectedIndex); }
        }

        //图库(ImageForMPTLC)中的图片类型
        private const int PicType = 0;

        //页面图片不分按键
        private int ButtonID
        {
            // Only button pictures (ShowMode 1) are kept per button; page pictures always use
            // button 0, so their load, save and delete keys never depend on cboButton.
            get { return ShowMode == 1 ? Math.Max(0, cboButton.SelectedIndex) : 0; }
        }

        /// <summary>
        /// 选择改变时显示设备已保存的图片,没有时显示图库中的默认图片
        /// </summary>
        private void cboSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cboWorkMode.SelectedIndex < 0 || cboShowMode.SelectedIndex < 0) return;
                cboButton.Enabled = ShowMode == 1;
                List<PicInfo> pics = DeviceInfo.ShowButtonStatusListForMPLC(WorkMode, ShowMode, PicType, ButtonID, DeviceID);
                // Fallback overload taking only work mode and picture type, used when the device
                // has nothing saved for this selection.
                if (pics.Count == 0) pics = DeviceInfo.ShowButtonStatusListForMPLC(WorkMode, PicType);
                dgvPic.Rows.Clear();
                foreach (PicInfo pi in pics)
                {
                    // Column layout used throughout this form: 0 row number, 1 name, 2 size text,
                    // 3 image, 4 position, 5 image ID.
                    dgvPic.Rows.Add(dgvPic.RowCount + 1, pi.Remark, pi.ImgSizeStr, pi.Img, pi.ImagPosition, pi.ImageID);
                }
            }
            catch { }
        }

        /// <summary>
        /// 在 FrmEditPic 中编辑选中的图片
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvPic.CurrentRow == null) return;
                int row = dgvPic.CurrentRow.Index;
                PicInfo pi = new PicInfo();
                // Setting the size text is what gives pi the Width and Height used for the resizes
                // below; nothing else of pi is used.
                pi.ImgSizeStr = dgvPic[2, row].Value.ToString();
                FrmEditPic frmEdit = new FrmEditPic();
                // The editor's picture boxes are found by control name, searching children
                // recursively; if a name is missing the indexer throws and the catch ignores the
                // click.
                PictureBox picDIY = (PictureBox)frmEdit.Controls.Find("picDIY", true)[0];
                PictureBox picDIYTmp = (PictureBox)frmEdit.Controls.Find("picDIYTmp", true)[0];
                //窗体加载后换成当前图片
                frmEdit.Shown += delegate
                {
                    picDIY.Size = picDIYTmp.Size = new Size(pi.Width, pi.Height);
                    picDIY.Image = picDIYTmp.Image = new Bitmap((Image)dgvPic[3, row].Value, pi.Width, pi.Height);
                };
                frmEdit.ShowDialog();
                // Read back however the editor was closed, so the cell always takes whatever
                // picDIY holds, resized to the original size; nothing reaches the database until
                // Save.
                dgvPic[3, row].Value = new Bitmap(picDIY.Image, pi.Width, pi.Height);
            }
            catch { }
        }

        private void dgvPic_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0) btnEdit_Click(null, null);
        }

        /// <summary>
        /// 保存当前列表到设备的图片表 ImageListForMPTLC
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Save replaces rather than merges: every row for this device, work mode, show
                // mode, picture type and button is deleted, then each grid row is inserted in grid
                // order.
                string strql = "delete from ImageListForMPTLC where DeviceIndex=@DeviceIndex and WorkMode=@WorkMode and ShowMode=@ShowMode and Type=@Type and ButtonID=@ButtonID";
                OledbHelper.ExecuteNonQuery(strql, OledbHelper.DbDataConnString, new OleDbParameter("@DeviceIndex", DeviceID), new OleDbParameter("@WorkMode", WorkMode),
                    new OleDbParameter("@ShowMode", ShowMode), new OleDbParameter("@Type", PicType), new OleDbParameter("@ButtonID", ButtonID));
                strql = "insert into ImageListForMPTLC(DeviceIndex,DIndex,WorkMode,ShowMode,Type,ButtonID,ImageName,[Width],[Height],ImagePic,ImageIndex,ImagePosition) values(@DeviceIndex,@DIndex,@WorkMode,@ShowMode,@Type,@ButtonID,@ImageName,@Width,@Height,@ImagePic,@ImageIndex,@ImagePosition)";
                for (int i = 0; i < dgvPic.RowCount; i++)
                {
                    PicInfo pi = new PicInfo();
                    pi.ImgSizeStr = dgvPic[2, i].Value.ToString();
                    MemoryStream ms = new MemoryStream();
                    ((Image)dgvPic[3, i].Value).Save(ms, ImageFormat.Png);
                    // OleDb binds parameters by position, so their order must follow the
                    // placeholders in the insert text; DeviceIndex and DIndex both receive
                    // DeviceID.
                    OledbHelper.ExecuteNonQuery(strql, OledbHelper.DbDataConnString,
                        new OleDbParameter("@DeviceIndex", DeviceID), new OleDbParameter("@DIndex", DeviceID), new OleDbParameter("@WorkMode", WorkMode),
                        new OleDbParameter("@ShowMode", ShowMode), new OleDbParameter("@Type", PicType), new OleDbParameter("@ButtonID", ButtonID),
                        new OleDbParameter("@ImageName", dgvPic[1, i].Value.ToString()), new OleDbParameter("@Width", pi.Width), new OleDbParameter("@Height", pi.Height),
                        new OleDbParameter("@ImagePic", ms.ToArray()), new OleDbParameter("@ImageIndex", Convert.ToInt32(dgvPic[5, i].Value)),
                        new OleDbParameter("@ImagePosition", Convert.ToInt32(dgvPic[4, i].Value)));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, PublicVariable.StrError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 下载设备保存的全部图片:[块数][块数×(位置高,低,长度高,低)][各块数据]
        /// </summary>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            try
            {
                List<byte> heads = new List<byte>();
                List<byte> datas = new List<byte>();
                // Walks all work modes, all show modes and, for show mode 1 only, every button,
                // reading saved pictures from the database; the current combo selections and the
                // grid play no part.
                foreach (string id in workModeIDs)
                {
                    for (int show = 0; show < cboShowMode.Items.Count; show++)
                    {
                        for (int button = 0; button < (show == 1 ? cboButton.Items.Count : 1); button++)
                        {
                            foreach (PicInfo pi in DeviceInfo.ShowButtonStatusListForMPLC(Convert.ToInt32(id), show, PicType, button, DeviceID))
                            {
                                //按键图片位置同 DLP:位置 + 按键号*100
                                byte[] block = KnxCommunication.ImageConvert.ImageToByte(pi.ImagPosition + button * 100, pi.Img, pi.Width, pi.Height, 2);
                                heads.AddRange(new byte[] { block[0], block[1], block[2], block[3] });
                                for (int i = 4; i < block.Length; i++) datas.Add(block[i]);
                            }
                        }
                    }
                }
                // The block count must fit the single leading byte, so only 1 to 255 pictures are
                // sent; 0 or more than 255 shows a message instead.
                if (heads.Count == 0 || heads.Count / 4 > 255)
                {
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00001"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                List<byte> download = new List<byte>();
                // Head bytes and payloads are kept in separate lists so that every head comes
                // before every payload. For example, 3 pictures give a first byte of 3, then 12
                // head bytes, then the three payloads in the same order.
                download.Add((byte)(heads.Count / 4));
                download.AddRange(heads);
                download.AddRange(datas);
                FrmDownloadShow newDownloadShow = new FrmDownloadShow(DeviceAddress, download.ToArray(), null);
                newDownloadShow.ShowDialog();
            }
            catch { }
        }

        /// <summary>
        /// 删除本设备及其图片
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00000"), PublicVariable.StrInformation, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) != DialogResult.OK) return;
                if (DeviceInfo.DeleteMPTLC(DeviceID))
                {
                    for (int i = 0; i < dgvMain.RowCount; i++)
                    {
                        // Column 4 of the main grid holds the device index; only the first
                        // matching row is removed, and the form closes only when DeleteMPTLC
                        // reports success.
                        if (dgvMain[4, i].Value.ToString() == DeviceID.ToString())
                        {
                            dgvMain.Rows.RemoveAt(i);
                            break;
                        }
                    }
                    this.Close();
                }
            }
            catch { }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 窗体关闭时,重置选中设备状态
        /// </summary>
        private void FrmMPTLC_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Sets column 5 of every row in the caller's device grid to false, however the form
            // was closed.
            for (int i = 0; i < dgvMain.RowCount; i++)
            {
                dgvMain[5, i].Value = false;
            }
        }
    }
}
