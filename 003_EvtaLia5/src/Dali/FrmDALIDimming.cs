/*
 * Dims one DALI address. The trackbar percentage is mapped through ArayDALIPercent and sent over
 * the group-data transfer at low priority. The percentage is then stored in the address table and
 * shown both here and in the caller's label. isLoad keeps the constructor's initial trackbar value
 * from sending a command.
 */
using System;
using System.Windows.Forms;
using EIBA.Interop.Falcon;

namespace EvtaLia._5
{
    //单个DALI地址调光，结果显示在地址下方的百分比标签
    public partial class FrmDALIDimming : Form
    {
        private Label lbPercent;
        private DALI DL;
        private int Address;
        /// <summary>
        /// Stays true until the constructor finishes, so the ValueChanged raised by the initial
        /// Value assignment returns early.
        /// </summary>
        private bool isLoad = true;

        public FrmDALIDimming(Label lbpercent, DALI dl, int address)
        {
            InitializeComponent();
            lbPercent = lbpercent;
            DL = dl;
            Address = address;
            tbPercent.Value = DL.addressinfo[Address].bytPercent;
            lbValue.Text = tbPercent.Value.ToString() + "%";
            isLoad = false;
        }

        private void FrmDALIDimming_Load(object sender, EventArgs e)
        {
            Localization.ReadLanguage(this);
            this.Text = "A" + Address.ToString();
        }

        private void tbPercent_ValueChanged(object sender, EventArgs e)
        {
            if (isLoad)
                return;
            try
            {
                int percent = tbPercent.Value;
                // Integer math maps 0..100 onto table indexes 0..255. Example: 50 gives 50 * 255 /
                // 100 = 127, so ArayDALIPercent[127] is sent.
                string strData = "0 13 255 255 1 " + Address.ToString() + " 1 " + PublicVariable.ArayDALIPercent[percent * 255 / 100].ToString() + " 0 0 0 0 0 0";
                DL._ptrGroupDataTransfer.Write(DL.Requeststring, Priority.PriorityLow, 6, false, strData);
                // Storing the percentage makes the next dialog for this address open at this
                // value.
                DL.addressinfo[Address].bytPercent = (byte)percent;
                lbValue.Text = percent.ToString() + "%";
                lbPercent.Text = percent.ToString() + "%";
            }
            catch
            {
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
