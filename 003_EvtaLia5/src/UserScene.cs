/*
 * Shows one scene as a small selectable tile in a WinForms list. The constructor stores the scene
 * data and display options, and the Load event runs getInfo to fill the labels, icon and
 * checkboxes. Clicking any inner part calls UseControlClickStatus, which highlights this tile
 * (clearing sibling UserScene tiles unless isMultiSelected is set) and then raises
 * UserControlClick. Mouse hover tints the tile only while it is not selected, and the selected,
 * hover and normal colours all write the same set of child controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvtaLia._5
{
    public partial class UserScene : UserControl
    {
        /// <summary>
        /// Raised after the selection state is updated, so handlers already see isClicked as true.
        /// Its type is the nested EventHandler delegate declared at the bottom of this class.
        /// </summary>
        public event EventHandler UserControlClick;

        /// <summary>
        /// Zero-based position used to build the label: 0 shows "S1" when ShowType is 1, otherwise
        /// "A0".
        /// </summary>
        public int ItemIndex = 0;

        public bool isClicked = false;
        public UserScene()
        {
            InitializeComponent();
        }
        public DALI.SceneInfo mySceneInfo;
        /// <summary>
        /// Values are only stored here; nothing is displayed until Load calls getInfo.
        /// </summary>
        public UserScene(DALI.SceneInfo temp, byte bytType, Boolean ishavecolortemperature,int id,int showtype)
        {
            InitializeComponent();
            mySceneInfo = temp;
            LightType = bytType;
            isHaveColorTemperature = ishavecolortemperature;
            ItemIndex = id;
            ShowType = showtype;
        }
        private Byte LightType = 0x00;
        public void getInfo()
        {
            try
            {
                isSetValue = true;
                if (ShowType == 1)
                    this.lbID.Text = "S" + (ItemIndex + 1).ToString();
                else
                    this.lbID.Text = "A" + ItemIndex.ToString();
                // Hiding P6 raises P6_VisibleChanged, which shrinks the tile to drop the icon
                // column.
                this.P6.Visible = isHaveColorTemperature;
                this.P3.Visible = isHaveColorTemperature;
                // Maps the stored level onto a logarithmic percentage. For 254, (762 - 3) / 253 -
                // 1 = 2, so 10^2 gives 100%. For 1, 0 / 253 - 1 = -1, so 10^-1 gives 0.1%.
                Double s1 = (3 * mySceneInfo.ScenePercent - 3) / 253.0 - 1;
                double p = Math.Round(Math.Pow(10, s1), 2);
                // Zero would otherwise give a small nonzero value, so it is forced to 0%.
                if (mySceneInfo.ScenePercent == 0)
                    p = 0.00;

                this.lbScene.Text = p.ToString() + "%";
                this.lbColorTemperature.Text = mySceneInfo.ColorTemperature.ToString() + "K";

                // Only light type 0x08 keeps the colour temperature checkbox and text. Every other
                // type shows image 0 and "N/A" instead.
                if (LightType == 0x08)
                    PicIcon.Image = img.Images[1];
                else
                {
                    PicIcon.Image = img.Images[0];
                    this.chbColorTemperature.Visible = false;
                    this.lbColorTemperature.Text = "N/A";
                }
                // 0xFF and 0xFFFF mark values that are not set, so the matching label is hidden.
                this.chbEnable.Checked = mySceneInfo.ScenePercent != 0xff;
                this.chbColorTemperature.Checked = mySceneInfo.ColorTemperature != 0xFFFF;
                // Assigning Checked the value it already holds raises no CheckedChanged. The
                // handlers are called directly so label visibility always matches the box state.
                chbEnable_CheckedChanged(null, null);
                chbColorTemperature_CheckedChanged(null, null);
            }
            catch
            {
            }
            isSetValue = false;
        }
        private bool isSetValue = false;
        private bool isHaveColorTemperature = false;
        private int ShowType = 0;
        /// <summary>
        /// Hover colour, applied by lbID_MouseMove while the tile is not selected.
        /// </summary>
        public void setGoldenrodYellowColor()
        {
            this.lbID.BackColor = Color.LightBlue;
            this.PicIcon.BackColor = Color.LightBlue;
            this.chbColorTemperature.BackColor = Color.LightBlue;
            this.lbColorTemperature.BackColor = Color.LightBlue;
            this.chbEnable.BackColor = Color.LightBlue;
            this.lbScene.BackColor = Color.LightBlue;
            this.P3.BackColor = Color.LightBlue;
            this.P8.BackColor = Color.LightBlue;
        }
        public void setYellowColor()
        {
            this.lbID.BackColor = Color.Orange;
            this.PicIcon.BackColor = Color.Orange;
            this.chbColorTemperature.BackColor = Color.Orange;
            this.lbColorTemperature.BackColor = Color.Orange;
            this.chbEnable.BackColor = Color.Orange;
            this.lbScene.BackColor = Color.Orange;
            this.P3.BackColor = Color.Orange;
            this.P8.BackColor = Color.Orange;
        }
        /// <summary>
        /// Restores every tinted child to the tile's own background colour.
        /// </summary>
        public void setNormalColor()
        {
            this.lbID.BackColor = this.BackColor;
            this.PicIcon.BackColor = this.BackColor;
            this.chbColorTemperature.BackColor = this.BackColor;
            this.lbColorTemperature.BackColor = this.BackColor;
            this.chbEnable.BackColor = this.BackColor;
            this.lbScene.BackColor = this.BackColor;
            this.P3.BackColor = this.BackColor;
            this.P8.BackColor = this.BackColor;
        }
        private void chbEnable_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            this.lbScene.Visible = this.chbEnable.Checked;
        }
        private void chbColorTemperature_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            this.lbColorTemperature.Visible = this.chbColorTemperature.Checked;
        }
        public bool isMultiSelected = false;
        private void lbID_Click(object sender, EventArgs e)
        {
            try
            {
                this.UseControlClickStatus();
                if (UserControlClick != null)
                    UserControlClick(this, new EventArgs());
            }
            catch
            {
            }
        }
        public void UseControlClickStatus()
        {
            try
            {
                // In single-select mode, every sibling UserScene in the same parent is cleared,
                // including this one, before this tile is marked again below.
                if (!isMultiSelected)
                {
                    if (this.Parent != null)
                    {
                        for (int i = 0; i < this.Parent.Controls.Count; i++)
                        {
                            if (this.Parent.Controls[i] is UserScene)
                            {
                                (this.Parent.Controls[i] as UserScene).isClicked = false;
                                (this.Parent.Controls[i] as UserScene).setNormalColor();
                            }
                        }
                    }
                }
                this.setYellowColor();
                isClicked = true;
            }
            catch
            {
            }
        }
        private void P6_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                // Width of P1 is P5 alone, plus P6 when the icon column is visible. The tile width
                // is then set to P1 plus P2.
                P1.Width = P5.Width;
                if (P6.Visible)
                    P1.Width = P1.Width + P6.Width;
                this.Width = P1.Width + P2.Width;
            }
            catch
            {
            }
        }
        private void UserScene_Load(object sender, EventArgs e)
        {
            getInfo();
        }
        private void lbID_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // A selected tile keeps its selection colour while the mouse passes over it.
                if (!isClicked)
                {
                    this.setGoldenrodYellowColor();
                }
            }
            catch
            {
            }
        }

        private void lbID_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                if (!isClicked)
                {
                    this.setNormalColor();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// This nested delegate hides System.EventHandler inside the class, which is why the
        /// designer code writes the System name out in full.
        /// </summary>
        public delegate void EventHandler(Object sender, System.EventArgs e);
        public delegate void TextChangedEventHandler(Object sender, System.EventArgs e);
    }
}
