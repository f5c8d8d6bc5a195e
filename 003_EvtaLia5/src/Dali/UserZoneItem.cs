/*
 * A selectable list item. Clicking its label clears isClicked and whitens every sibling
 * UserZoneItem under the same parent, then marks this item yellow and clicked, then raises
 * UserControlClick. As a result, clicks leave at most one selected item per parent. setYellowColor
 * is public, so an owner can highlight an item without raising the event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvtaLia._5
{
    //组/地址/场景列表中的一项，单选
    public partial class UserZoneItem : UserControl
    {
        public event EventHandler UserControlClick;

        /// <summary>
        /// ItemIndex is never read inside this class.
        /// </summary>
        public int ItemIndex = 0;

        public bool isClicked = false;

        public UserZoneItem()
        {
            InitializeComponent();
        }

        public void setYellowColor()
        {
            this.BackColor = Color.Yellow;
            lbName.BackColor = Color.Yellow;
        }

        private void setWhiteColor()
        {
            this.BackColor = Color.White;
            lbName.BackColor = Color.White;
        }

        private void lbName_Click(object sender, EventArgs e)
        {
            try
            {
                // An item with no parent only selects itself.
                if (Parent != null)
                {
                    foreach (Control c in Parent.Controls)
                    {
                        if (c is UserZoneItem && c != this)
                        {
                            (c as UserZoneItem).isClicked = false;
                            (c as UserZoneItem).setWhiteColor();
                        }
                    }
                }
                isClicked = true;
                setYellowColor();
                // The event fires after the colors change, so handlers already see the new
                // selection.
                if (UserControlClick != null)
                    UserControlClick(this, e);
            }
            catch
            {
            }
        }
    }
}
