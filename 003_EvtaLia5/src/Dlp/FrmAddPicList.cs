/*
 * Lets the user pick status images from the picture library for the FrmEditDlpPanel. Choosing a
 * display mode loads its button modes, and choosing a button mode loads the status pictures
 * through a query selected by device type. Those pictures go into statusList and dgvPic in the
 * same row order, and the double-click and Add handlers index both lists by row. A double-click
 * replaces one image from a file and writes it back to the library. Add builds new PicInfo entries
 * from the grid and hands them to the owner.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EvtaLia._5
{
    /// <summary>
    /// 选择显示模式、按键模式、按键后,从图库中挑选按键状态图片加入编辑窗体的图片列表
    /// </summary>
    public partial class FrmAddPicList : Form
    {
        private const string strSection = "FrmAddPicList";
        private int DeviceType;
        private int DeviceID;
        private string DeviceAddress;
        private string DeviceModel;
        private string DeviceRemark;
        private FrmEditDlpPanel owner;              //回调:ShowPicList
        private List<PicInfo> statusList = new List<PicInfo>();    //当前按键模式的状态图片
        /// <summary>
        /// Filled in the same loop as cboButtonMode, so the combo's SelectedIndex indexes this list
        /// directly.
        /// </summary>
        private List<string[]> buttonModes = new List<string[]>(); //当前显示模式下的按键模式(ID,名称)

        public FrmAddPicList(int devType, int devId, string address, string model, string remark, FrmEditDlpPanel owner)
        {
            InitializeComponent();
            DeviceType = devType;
            DeviceID = devId;
            DeviceAddress = address;
            DeviceModel = model;
            DeviceRemark = remark;
            this.owner = owner;
        }

        /// <summary>
        /// 图片位置表:0,3,5 用 ImagePosition,其他(MPT 类)用 ImagePositionForMPT
        /// </summary>
        private bool IsMPT
        {
            get { return !(DeviceType == 0 || DeviceType == 3 || DeviceType == 5); }
        }

        private void FrmAddPicList_Load(object sender, EventArgs e)
        {
            try
            {
                Localization.ReadLanguage(this);
                this.Text = DeviceAddress + "(" + DeviceRemark + ") " + DeviceModel;
                cboButton.Items.AddRange(DeviceInfo.ShowButtonList().ToArray());
                PicInfo pi = new PicInfo();
                // One PicInfo is reused to get the texts for values 0 and 1, so each combo's index
                // equals its stored value.
                for (int i = 0; i < 2; i++)
                {
                    pi.LeftorRight = i;
                    pi.SingleorCombin = i;
                    cboLeftorRight.Items.Add(pi.LeftorRightStr);
                    cboSingleorCombin.Items.Add(pi.SingleorCombinStr);
                }
                cboLeftorRight.SelectedIndex = 0;
                cboSingleorCombin.SelectedIndex = 0;
                // The button list is filled first, so selecting a mode below (which enables or
                // disables it) finds a selection already there.
                if (cboButton.Items.Count > 0) cboButton.SelectedIndex = 0;
                cboMode.Items.AddRange(DeviceInfo.ShowDeviceModeList(DeviceType).ToArray());
                if (cboMode.Items.Count > 0) cboMode.SelectedIndex = 0;
            }
            catch { }
        }

        /// <summary>
        /// 显示模式改变:重新读取该模式下的按键模式
        /// </summary>
        private void cboMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                PicInfo pi = new PicInfo();
                pi.ModeStr = cboMode.Text;
                //按键图片(1)与 MPT-LC 图片(20)才选按键,MPT-LC 还要选页、左右与单键/组合键
                cboButton.Enabled = pi.Mode == 1 || pi.Mode == 20;
                nuPage.Enabled = pi.Mode == 20;
                // Device type 11 keeps left/right disabled even in mode 20.
                cboLeftorRight.Enabled = pi.Mode == 20 && DeviceType != 11;
                cboSingleorCombin.Enabled = pi.Mode == 20;

                string table = IsMPT ? "ImagePositionForMPT" : "ImagePosition";
                // The position table depends on IsMPT. Single quotes in the mode name are doubled
                // so the name stays inside the SQL literal.
                string strql = string.Format("select distinct WorkMode.ID,WorkMode.[Name] from WorkMode,{0},ImageShowMode where WorkMode.ID={0}.WorkMode and ImageShowMode.ID={0}.ShowMode and ImageShowMode.[Name]='{1}' order by WorkMode.ID", table, cboMode.Text.Replace("'", "''"));
                buttonModes = DeviceInfo.ShowButtonModeList(strql);
                cboButtonMode.Items.Clear();
                foreach (string[] item in buttonModes) { cboButtonMode.Items.Add(item[1]); }
                // With no button modes no selection event fires, so the grid is cleared here
                // instead.
                if (cboButtonMode.Items.Count > 0) cboButtonMode.SelectedIndex = 0;
                else dgvPic.Rows.Clear();
            }
            catch { }
        }

        /// <summary>
        /// 按键模式改变:读取该模式下所有按键状态及其图片
        /// </summary>
        private void cboButtonMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Types 7 and 8 use the MPT query, 10 the MPT2 query, 11 and 12 the MPT3 query,
                // and all others the default query.
                if (DeviceType == 7 || DeviceType == 8)
                    statusList = DeviceInfo.ShowButtonStatusListForMPT(cboMode.Text, cboButtonMode.Text);
                else if (DeviceType == 10)
                    statusList = DeviceInfo.ShowButtonStatusListForMPT2(cboMode.Text, cboButtonMode.Text);
                else if (DeviceType == 11 || DeviceType == 12)
                    statusList = DeviceInfo.ShowButtonStatusListForMPT3(cboMode.Text, cboButtonMode.Text);
                else
                    statusList = DeviceInfo.ShowButtonStatusList(cboMode.Text, cboButtonMode.Text);

                dgvPic.Rows.Clear();
                foreach (PicInfo pi in statusList)
                {
                    //图库中没有图片时用空白图片
                    if (pi.Img == null)
                    {
                        // Bitmap rejects zero sizes, so each side is at least 1. For example,
                        // width 0 and height 32 give a 1x32 white image.
                        Bitmap blank = new Bitmap(Math.Max(1, pi.Width), Math.Max(1, pi.Height));
                        Graphics.FromImage(blank).Clear(Color.White);
                        pi.Img = blank;
                    }
                    // The column order is status, size text, image and position; Add reads the
                    // image back from column 2.
                    dgvPic.Rows.Add(pi.ButtonStatus, pi.ImgSizeStr, pi.Img, pi.ImagPosition);
                }
            }
            catch { }
        }

        /// <summary>
        /// 双击:从文件替换该状态的图片,并保存为图库中的默认图片
        /// </summary>
        private void dgvPic_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Ignores the header row (-1) and any row without a statusList entry.
                if (e.RowIndex < 0 || e.RowIndex >= statusList.Count) return;
                ofdPic.FileName = "";
                // Device type 8 takes PNG files; all other types take BMP.
                ofdPic.Filter = DeviceType == 8 ? "PNG File (*.png)|*.png" : "BMP File (*.bmp)|*.bmp";
                if (ofdPic.ShowDialog() != DialogResult.OK) return;
                PicInfo pi = statusList[e.RowIndex];
                pi.Img = Image.FromFile(ofdPic.FileName);
                dgvPic[2, e.RowIndex].Value = pi.Img;

                int workMode = Convert.ToInt32(buttonModes[cboButtonMode.SelectedIndex][0]);
                if (DeviceType == 7 || DeviceType == 8)
                    DeviceInfo.AlterPicAddressForMPT(workMode, cboMode.Text, pi.ImageID, pi);
                else if (DeviceType == 10)
                    DeviceInfo.AlterPicAddressForMPT2(workMode, cboMode.Text, pi.ImageID, pi);
                else if (DeviceType == 11 || DeviceType == 12)
                    DeviceInfo.AlterPicAddressForMPT3(workMode, cboMode.Text, pi.ImageID, pi);
                else
                {
                    // The default path needs the numeric mode, obtained by assigning ModeStr to a
                    // new PicInfo. The MPT variants receive the mode name instead.
                    PicInfo mode = new PicInfo();
                    mode.ModeStr = cboMode.Text;
                    DeviceInfo.AlterPicAddress(workMode, mode.Mode, pi.ImageID, pi);
                }
            }
            catch { }
        }

        /// <summary>
        /// 把选中的状态图片(未选中时全部)加入编辑窗体的图片列表
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                List<PicInfo> picInfos = new List<PicInfo>();
                for (int i = 0; i < dgvPic.RowCount; i++)
                {
                    // With no selected rows every row is added; otherwise only the selected rows
                    // are.
                    if (dgvPic.SelectedRows.Count > 0 && !dgvPic.Rows[i].Selected) continue;
                    PicInfo pi = new PicInfo();
                    // Type 8 maps to 1, types 11 and 12 map to 2, and all other types map to 0.
                    pi.Type = DeviceType == 8 ? 1 : (DeviceType == 11 || DeviceType == 12 ? 2 : 0);
                    pi.ModeStr = cboMode.Text;
                    pi.ButtonMode = Convert.ToInt32(buttonModes[cboButtonMode.SelectedIndex][0]);
                    // A button ID is set only when the combo is enabled, that is for modes 1 and
                    // 20.
                    if (cboButton.Enabled) pi.ButtonIDStr = cboButton.Text;
                    if (pi.Mode == 20)
                    {
                        // The page is shown 1-based and stored 0-based: page 3 becomes PageID 2.
                        pi.PageID = (int)nuPage.Value - 1;
                        pi.LeftorRight = cboLeftorRight.SelectedIndex;
                        pi.SingleorCombin = cboSingleorCombin.SelectedIndex;
                    }
                    pi.ButtonStatus = statusList[i].ButtonStatus;
                    pi.Width = statusList[i].Width;
                    pi.Height = statusList[i].Height;
                    pi.ImagPosition = statusList[i].ImagPosition;
                    // The image comes from the grid, so a replacement made by double-click is
                    // carried over.
                    pi.Img = (Image)dgvPic[2, i].Value;
                    pi.Remark = pi.ButtonModeStr + "_" + pi.ButtonStatus;
                    picInfos.Add(pi);
                }
                // An empty result leaves the owner untouched, including its IsNeedSave flag.
                if (picInfos.Count == 0) return;
                owner.IsNeedSave = true;
                owner.ShowPicList(picInfos);
            }
            catch { }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
