using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace EvtaLia._5
{
    public partial class FrmGroupEdit
    {
        private System.ComponentModel.IContainer components = null;
        private ToolStrip tsMain;
        private ToolStripButton tsbWrite;
        private ToolStripButton tsbLock;
        private ToolStripButton tsl5;
        private ToolStripButton tsl6;
        private ToolStripButton tsl7;
        private ToolStripButton tsl8;
        private ToolStripButton tsl1;
        private ToolStripButton tsl2;
        private ToolStripButton tslOff;
        private ToolStripButton chbHint;
        private ToolStripButton chbRemarkvalue;
        private ToolStripButton tsm1;
        private ToolStripButton tsm2;
        private ToolStripComboBox tslcbAll;
        private ToolStripLabel tslAll;
        private ToolStripLabel tslCurrentGroup;
        private ImageList imgs;
        private Panel pnlRight;
        private Label lbMax;
        private Label lbMin;
        private Button btnAll;
        private Button btnClearAll;
        private DataGridView dgvState;
        private DataGridViewTextBoxColumn cl1;
        private Panel pnlFill;
        private GroupBox gbGroup;
        private GroupBox gbAddress;
        private PictureBox picFlickerA;
        private PictureBox picFlickerG;
        private Timer timerFlicker;

        private Button myButton;                //拖动的按钮
        private bool isCheckChange = false;
        private bool isDrag = false;
        private bool isOpen = false;            //加载时不响应事件
        private int DeviceIndex;
        private int MaxOutputIndex = 100;
        private int MinOutputIndex = 0;
        private string address;

        public FrmGroupEdit(DALI dl, int deviceIndex, string strAddress)
        {
            InitializeComponent();
            DL = dl;
            DeviceIndex = deviceIndex;
            address = strAddress;
            StrDeviceRemark = new string[64];
            for (int i = 0; i < 64; i++)
            {
                for (int j = 0; j < 16; j++)
                {
                    PublicVariable.groupAddressInfo[j, i] = DL.addressinfo[i].GroupInclude[j];
                    PublicVariable.groupCheckNeedSendAddress[j, i] = DL.addressinfo[i].GroupInclude[j];
                }
            }
            Array.Clear(PublicVariable.DALIAddressStatue, 0, 64);
            Array.Clear(PublicVariable.DALIGroupStatue, 0, 16);
            Localization.ReadLanguage(this);
            tsbLock.ToolTipText = PublicVariable.iniOthers.ReadValue(strSection, "00000");
            LoadInfomation();
        }

        private static System.Drawing.Image GetIcon(string name)
        {
            return Image.FromFile(Path.Combine(Application.StartupPath, name));
        }

        //Image.FromFile 把路径直接交给 libgdiplus,MONO_IOMAP 不映射它:本窗体的 Windows 路径(StartupPath + "\\N.png")先换成本平台的分隔符
        private static class Image
        {
            public static System.Drawing.Image FromFile(string file)
            {
                return System.Drawing.Image.FromFile(file.Replace('\\', Path.DirectorySeparatorChar));
            }
        }

        //按DALI数据显示地址和组
        private void LoadInfomation()
        {
            isOpen = true;
            string[] person = DL.StrPerson.Split('-');
            int all, max, min;
            tslcbAll.SelectedIndex = person.Length == 3 && int.TryParse(person[0], out all) && all >= 0 && all <= 100 ? all : 100;
            cbMax.SelectedIndex = person.Length == 3 && int.TryParse(person[1], out max) && max >= 0 && max <= 100 ? max : 100;
            cbMin.SelectedIndex = person.Length == 3 && int.TryParse(person[2], out min) && min >= 0 && min <= 100 ? min : 0;
            MaxOutputIndex = cbMax.SelectedIndex;
            MinOutputIndex = cbMin.SelectedIndex;
            for (int i = 0; i < 64; i++)
            {
                Button pnlA = (Button)this.Controls.Find("pnlA" + i.ToString(), true)[0];
                DALI.AddressInfo ai = DL.addressinfo[i];
                pnlA.Image = GetIcon(!ai.IsExsit ? "3.png" : ai.isLampBreak ? "19.png" : ai.isBarretterBreak ? "18.png" : "1.png");
                pnlA.Image.Tag = ai.IsExsit ? 1 : 0;
                this.Controls.Find("btnA" + i.ToString(), true)[0].Visible = false;
                this.Controls.Find("chbA" + i.ToString(), true)[0].Visible = isDrag && ai.IsExsit;
                this.Controls.Find("lbPercent" + i.ToString(), true)[0].Visible = isChooseDimming && ai.IsExsit;
            }
            for (int i = 0; i < 16; i++)
            {
                Button pnlG = (Button)this.Controls.Find("pnlG" + i.ToString(), true)[0];
                bool isHave = false;
                for (int j = 0; j < 64; j++)
                {
                    if (PublicVariable.groupAddressInfo[i, j] == 1)
                        isHave = true;
                }
                pnlG.Image = GetIcon(isHave ? "4.png" : "3.png");
                pnlG.Image.Tag = isHave ? 1 : 0;
                this.Controls.Find("btnG" + i.ToString(), true)[0].Visible = false;
            }
            dgvState.Rows.Clear();
            btnClearGroup.Enabled = false;
            GetCurrentClick();
            isOpen = false;
        }

        #region 点击组
        private void pnlG0_Click(object sender, EventArgs e)
        {
            try
            {
                if (isLock)
                {
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00004"), PublicVariable.StrInformation,
                                            MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2);
                    return;
                }
                Button btn = sender as Button;
                int group = Convert.ToInt32(btn.Tag);
                if (!isStopFlicker)
                {
                    isStopFlicker = isSelectGroup && GroupID == group;
                    isChangedAddresWhenFlicker = !isStopFlicker;
                    if (!isStopFlicker)
                    {
                        if (isSelectDevice)
                            SelAddressBeforFlicker = SelAddressTag;
                        else if (isSelectGroup)
                            SelAddressBeforFlicker = GroupID;
                    }
                }
                else
                {
                    isStopTimer = false;
                    isStopFlicker = false;
                }
                if (isSelectDevice)
                {
                    isSelDeviceOrGroupBeforClick = 1;
                    isStopFlicker = false;
                    isChangedAddresWhenFlicker = true;
                }
                else if (isSelectGroup)
                {
                    isSelDeviceOrGroupBeforClick = 2;
                }
                if (ReFlicker)
                {
                    isStopFlicker = false;
                    isStopTimer = false;
                    ReFlicker = false;
                }
                if (isCloseOthers)
                {
                    broacaseAll(0);
                }
                btnClearGroup.Enabled = true;
                GroupID = group;
                PublicVariable.CurrentGroupID = group;
                isSelectGroup = true;
                isSelectDevice = false;
                SelecetOutputWaysBackState();
                for (int i = 0; i < 16; i++)
                {
                    this.Controls.Find("btnG" + i.ToString(), true)[0].Visible = false;
                }
                //显示地址的加减按钮
                for (int i = 0; i < 64; i++)
                {
                    Button pnlA = (Button)this.Controls.Find("pnlA" + i.ToString(), true)[0];
                    Button btnA = (Button)this.Controls.Find("btnA" + i.ToString(), true)[0];
                    DALI.AddressInfo ai = DL.addressinfo[i];
                    btnA.Visible = ai.IsExsit;
                    if (!ai.IsExsit)
                        continue;
                    bool isIn = PublicVariable.groupAddressInfo[GroupID, i] == 1;
                    btnA.Text = isIn ? "-" : "+";
                    pnlA.Image = GetIcon(ai.isLampBreak ? (isIn ? "23.png" : "19.png") : ai.isBarretterBreak ? (isIn ? "22.png" : "18.png") : (isIn ? "8.png" : "1.png"));
                    pnlA.Image.Tag = isIn ? 2 : 1;
                }
                int groupTag = Convert.ToInt32(btn.Image.Tag) == 0 ? 0 : 1;
                btn.Image = GetIcon(groupTag == 0 ? "6.png" : "5.png");
                btn.Image.Tag = groupTag;
                GetCurrentClick();
                showDgv();
                if (!isChooseDimming)
                {
                    GroupOutput_Click(PublicVariable.DALIGroupStatue[GroupID] == 0 ? 1 : 0);
                }
                OutPutClickState();
                if (isFlicker)
                {
                    returnFilckerStatue();
                }
                if (isStopFlicker && isFlicker)
                {
                    twinkleForUSB(2, Convert.ToByte(GroupID));
                    SelAddressBeforFlicker = GroupID;
                }
            }
            catch
            {
            }
        }
        #endregion

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new ToolTip(this.components);
            this.imgs = new ImageList(this.components);
            this.timerFlicker = new Timer(this.components);
            this.tsMain = new ToolStrip();
            this.tsbWrite = new ToolStripButton();
            this.tsbLock = new ToolStripButton();
            this.tsl5 = new ToolStripButton();
            this.tsl6 = new ToolStripButton();
            this.tsl7 = new ToolStripButton();
            this.tsl8 = new ToolStripButton();
            this.tsl1 = new ToolStripButton();
            this.tsl2 = new ToolStripButton();
            this.tslOff = new ToolStripButton();
            this.chbHint = new ToolStripButton();
            this.chbRemarkvalue = new ToolStripButton();
            this.tsm1 = new ToolStripButton();
            this.tsm2 = new ToolStripButton();
            this.tslAll = new ToolStripLabel();
            this.tslcbAll = new ToolStripComboBox();
            this.tslCurrentGroup = new ToolStripLabel();
            this.pnlRight = new Panel();
            this.lbMax = new Label();
            this.cbMax = new ComboBox();
            this.lbMin = new Label();
            this.cbMin = new ComboBox();
            this.btnAll = new Button();
            this.btnClearGroup = new Button();
            this.btnClearAll = new Button();
            this.dgvState = new DataGridView();
            this.cl1 = new DataGridViewTextBoxColumn();
            this.pnlFill = new Panel();
            this.gbGroup = new GroupBox();
            this.gbAddress = new GroupBox();
            this.picFlickerA = new PictureBox();
            this.picFlickerG = new PictureBox();
            this.tsMain.SuspendLayout();
            this.pnlRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.dgvState).BeginInit();
            this.pnlFill.SuspendLayout();
            this.SuspendLayout();
            // 
            // imgs: [0] 开 [1] 关
            // 
            this.imgs.ImageSize = new Size(16, 16);
            this.imgs.Images.Add(MakeStateImage(Color.LimeGreen));
            this.imgs.Images.Add(MakeStateImage(Color.Gray));
            // 
            // timerFlicker
            // 
            this.timerFlicker.Interval = 500;
            this.timerFlicker.Tick += new EventHandler(this.timerFlicker_Tick);
            // 
            // tsMain
            // 
            this.tsMain.Items.AddRange(new ToolStripItem[] {
                this.tsbWrite, this.tsbLock, new ToolStripSeparator(),
                this.tsl5, this.tsl6, this.tsl7, this.tsl8, new ToolStripSeparator(),
                this.tsl1, this.tsl2, this.tslOff, new ToolStripSeparator(),
                this.chbHint, this.chbRemarkvalue, this.tsm1, this.tsm2, new ToolStripSeparator(),
                this.tslAll, this.tslcbAll, new ToolStripSeparator(), this.tslCurrentGroup });
            this.tsMain.Name = "tsMain";
            this.tsbWrite.Name = "tsbWrite";
            this.tsbWrite.Text = "Write";
            this.tsbWrite.Click += new EventHandler(this.tsbWrite_Click);
            this.tsbLock.Name = "tsbLock";
            this.tsbLock.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbLock.Image = GetIcon("lock.png");
            this.tsbLock.Click += new EventHandler(this.tsbLock_Click);
            SetToggle(this.tsl5, "tsl5", "Click output", this.chbClick_CheckedChanged);
            SetToggle(this.tsl6, "tsl6", "Flicker", this.chbFlicker_CheckedChanged);
            SetToggle(this.tsl7, "tsl7", "Close others", this.chbOther_CheckedChanged);
            SetToggle(this.tsl8, "tsl8", "Dimming", this.tsbDimming_Click);
            SetToggle(this.chbHint, "chbHint", "Hint", this.chbHint_CheckedChanged);
            SetToggle(this.chbRemarkvalue, "chbRemarkvalue", "Drag", this.chbRemarkvalue_CheckedChanged);
            this.tsl1.Name = "tsl1";
            this.tsl1.Text = "Group on";
            this.tsl1.Tag = 1;
            this.tsl1.Click += new EventHandler(this.tsl1_Click);
            this.tsl2.Name = "tsl2";
            this.tsl2.Text = "Group off";
            this.tsl2.Tag = 0;
            this.tsl2.Click += new EventHandler(this.tsl1_Click);
            this.tslOff.Name = "tslOff";
            this.tslOff.Text = "Off";
            this.tslOff.Click += new EventHandler(this.tslOff_Click);
            this.tsm1.Name = "tsm1";
            this.tsm1.Text = "Select all";
            this.tsm1.Visible = false;
            this.tsm1.Click += new EventHandler(this.tsm1_Click);
            this.tsm2.Name = "tsm2";
            this.tsm2.Text = "Select none";
            this.tsm2.Visible = false;
            this.tsm2.Click += new EventHandler(this.tsm2_Click);
            this.tslAll.Name = "tslAll";
            this.tslAll.Text = "All:";
            this.tslcbAll.Name = "tslcbAll";
            this.tslcbAll.DropDownStyle = ComboBoxStyle.DropDownList;
            this.tslcbAll.Size = new Size(70, 23);
            this.tslcbAll.SelectedIndexChanged += new EventHandler(this.tslcbAll_SelectedIndexChanged);
            this.tslCurrentGroup.Name = "tslCurrentGroup";
            for (int i = 0; i <= 100; i++)
            {
                this.tslcbAll.Items.Add(i.ToString() + "%");
                this.cbMax.Items.Add(i.ToString() + "%");
                this.cbMin.Items.Add(i.ToString() + "%");
            }
            // 
            // pnlRight
            // 
            this.pnlRight.Dock = DockStyle.Right;
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new Size(190, 600);
            this.pnlRight.Controls.AddRange(new Control[] { this.lbMax, this.cbMax, this.lbMin, this.cbMin, this.btnAll, this.btnClearGroup, this.btnClearAll, this.dgvState });
            this.lbMax.Name = "lbMax";
            this.lbMax.Text = "Max:";
            this.lbMax.Location = new Point(6, 12);
            this.lbMax.Size = new Size(60, 20);
            this.cbMax.Name = "cbMax";
            this.cbMax.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbMax.Location = new Point(70, 8);
            this.cbMax.Size = new Size(110, 23);
            this.cbMax.SelectedIndexChanged += new EventHandler(this.tslcbAll_SelectedIndexChanged);
            this.lbMin.Name = "lbMin";
            this.lbMin.Text = "Min:";
            this.lbMin.Location = new Point(6, 42);
            this.lbMin.Size = new Size(60, 20);
            this.cbMin.Name = "cbMin";
            this.cbMin.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbMin.Location = new Point(70, 38);
            this.cbMin.Size = new Size(110, 23);
            this.cbMin.SelectedIndexChanged += new EventHandler(this.tslcbAll_SelectedIndexChanged);
            this.btnAll.Name = "btnAll";
            this.btnAll.Text = "All on/off";
            this.btnAll.Location = new Point(6, 72);
            this.btnAll.Size = new Size(174, 26);
            this.btnAll.Click += new EventHandler(this.btnAll_Click);
            this.btnClearGroup.Name = "btnClearGroup";
            this.btnClearGroup.Text = "Clear";
            this.btnClearGroup.Location = new Point(6, 104);
            this.btnClearGroup.Size = new Size(84, 26);
            this.btnClearGroup.Click += new EventHandler(this.btnClearGroup_Click);
            this.btnClearGroup.MouseHover += new EventHandler(this.btnClearGroup_MouseHover);
            this.btnClearAll.Name = "btnClearAll";
            this.btnClearAll.Text = "Clear all";
            this.btnClearAll.Location = new Point(96, 104);
            this.btnClearAll.Size = new Size(84, 26);
            this.btnClearAll.Click += new EventHandler(this.btnClearAll_Click);
            this.btnClearAll.MouseHover += new EventHandler(this.btnClearAll_MouseHover);
            this.dgvState.Name = "dgvState";
            this.dgvState.Location = new Point(6, 136);
            this.dgvState.Size = new Size(174, 440);
            this.dgvState.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvState.AllowUserToAddRows = false;
            this.dgvState.AllowUserToDeleteRows = false;
            this.dgvState.ReadOnly = true;
            this.dgvState.RowHeadersVisible = false;
            this.dgvState.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvState.Columns.Add(this.cl1);
            this.cl1.Name = "cl1";
            this.cl1.HeaderText = "";
            // 
            // 组和地址：按钮在代码中生成（Controls.Find 按名字查找）
            // 
            this.pnlFill.Dock = DockStyle.Fill;
            this.pnlFill.AutoScroll = true;
            this.pnlFill.Name = "pnlFill";
            this.pnlFill.Controls.Add(this.gbAddress);
            this.pnlFill.Controls.Add(this.gbGroup);
            this.gbGroup.Name = "gbGroup";
            this.gbGroup.Text = "Group";
            this.gbGroup.Location = new Point(6, 4);
            this.gbGroup.Size = new Size(580, 140);
            this.gbAddress.Name = "gbAddress";
            this.gbAddress.Text = "Address";
            this.gbAddress.Location = new Point(6, 150);
            this.gbAddress.Size = new Size(580, 560);
            this.picFlickerG.Name = "picFlickerG";
            this.picFlickerG.Size = new Size(50, 50);
            this.picFlickerG.Visible = false;
            this.gbGroup.Controls.Add(this.picFlickerG);
            this.picFlickerA.Name = "picFlickerA";
            this.picFlickerA.Size = new Size(50, 50);
            this.picFlickerA.Visible = false;
            this.gbAddress.Controls.Add(this.picFlickerA);
            for (int i = 0; i < 16; i++)
            {
                int x = 10 + (i % 8) * 70, y = 20 + (i / 8) * 60;
                Button pnlG = new Button();
                pnlG.Name = "pnlG" + i.ToString();
                pnlG.Tag = i;
                pnlG.Text = "G" + (i + 1).ToString();
                pnlG.TextAlign = ContentAlignment.BottomCenter;
                pnlG.FlatStyle = FlatStyle.Flat;
                pnlG.AllowDrop = true;
                pnlG.Location = new Point(x, y);
                pnlG.Size = new Size(44, 44);
                pnlG.Click += new EventHandler(this.pnlG0_Click);
                pnlG.MouseDown += new MouseEventHandler(this.pnlG0_MouseDown);
                pnlG.DragEnter += new DragEventHandler(this.pnlG0_DragEnter);
                pnlG.DragDrop += new DragEventHandler(this.pnlG0_DragDrop);
                pnlG.MouseHover += new EventHandler(this.pnlG0_MouseHover);
                pnlG.MouseLeave += new EventHandler(this.pnlG0_MouseLeave);
                Button btnG = new Button();
                btnG.Name = "btnG" + i.ToString();
                btnG.Tag = i;
                btnG.Text = "+";
                btnG.Location = new Point(x + 45, y);
                btnG.Size = new Size(20, 20);
                btnG.Visible = false;
                btnG.Click += new EventHandler(this.BtnG0_Click);
                this.gbGroup.Controls.Add(pnlG);
                this.gbGroup.Controls.Add(btnG);
            }
            for (int i = 0; i < 64; i++)
            {
                int x = 10 + (i % 8) * 70, y = 20 + (i / 8) * 66;
                Button pnlA = new Button();
                pnlA.Name = "pnlA" + i.ToString();
                pnlA.Tag = i;
                pnlA.Text = "A" + i.ToString();
                pnlA.TextAlign = ContentAlignment.BottomCenter;
                pnlA.AllowDrop = true;
                pnlA.Location = new Point(x, y);
                pnlA.Size = new Size(44, 44);
                pnlA.Click += new EventHandler(this.pnlA0_Click);
                pnlA.MouseDown += new MouseEventHandler(this.pnlA0_MouseDown);
                pnlA.DragEnter += new DragEventHandler(this.pnlA0_DragEnter);
                pnlA.DragDrop += new DragEventHandler(this.pnlA0_DragDrop);
                pnlA.MouseHover += new EventHandler(this.pnlA0_MouseHover);
                pnlA.MouseLeave += new EventHandler(this.pnlA0_MouseLeave);
                Button btnA = new Button();
                btnA.Name = "btnA" + i.ToString();
                btnA.Tag = i;
                btnA.Text = "+";
                btnA.Location = new Point(x + 45, y);
                btnA.Size = new Size(20, 20);
                btnA.Visible = false;
                btnA.Click += new EventHandler(this.btnA0_Click);
                CheckBox chbA = new CheckBox();
                chbA.Name = "chbA" + i.ToString();
                chbA.Location = new Point(x, y + 46);
                chbA.Size = new Size(16, 16);
                chbA.Visible = false;
                Label lbPercent = new Label();
                lbPercent.Name = "lbPercent" + i.ToString();
                lbPercent.Tag = i;
                lbPercent.Location = new Point(x + 18, y + 46);
                lbPercent.Size = new Size(46, 16);
                lbPercent.Visible = false;
                lbPercent.Click += new EventHandler(this.pnlA0_Click);
                this.gbAddress.Controls.AddRange(new Control[] { pnlA, btnA, chbA, lbPercent });
            }
            this.picFlickerA.SendToBack();
            this.picFlickerG.SendToBack();
            // 
            // FrmGroupEdit
            // 
            this.ClientSize = new Size(1000, 660);
            this.Controls.Add(this.pnlFill);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.tsMain);
            this.Font = new Font("Calibri", 10f);
            this.Name = "FrmGroupEdit";
            this.StartPosition = FormStartPosition.CenterParent;
            this.FormClosing += new FormClosingEventHandler(this.FrmGroupEdit_FormClosing);
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.pnlRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.dgvState).EndInit();
            this.pnlFill.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        //模式按钮：Tag 0 开，1 关
        private void SetToggle(ToolStripButton tsb, string name, string text, EventHandler handler)
        {
            tsb.Name = name;
            tsb.Text = text;
            tsb.Tag = 1;
            tsb.Image = this.imgs.Images[1];
            tsb.Click += handler;
        }

        private static Bitmap MakeStateImage(Color color)
        {
            Bitmap bmp = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Transparent);
                g.FillEllipse(new SolidBrush(color), 2, 2, 12, 12);
            }
            return bmp;
        }
    }
}
