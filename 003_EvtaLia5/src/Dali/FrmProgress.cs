/*
 * Only applies the localized texts on load and has no other behavior.
 */
using System;
using System.Windows.Forms;

namespace EvtaLia._5
{
    //后台操作进行中的等待窗口，由调用者关闭
    public partial class FrmProgress : Form
    {
        public FrmProgress()
        {
            InitializeComponent();
        }

        private void FrmProgress_Load(object sender, EventArgs e)
        {
            Localization.ReadLanguage(this);
        }
    }
}
