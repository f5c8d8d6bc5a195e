/*
 * Lets the user choose a Falcon connection interface and stores the choice. Load lists every
 * interface the Falcon connection manager reports and preselects the one passed in, or the first
 * entry when that name is missing. OK and the local-address button both go through SaveInterface
 * first. SaveInterface sets KnxFalconCommunicate.strInterface and writes the name to the default
 * ini, so FrmSetLocalAddress works through the interface just chosen.
 */
using System;
using System.Windows.Forms;
using EIBA.Interop.Falcon;
using KnxCommunication;

namespace EvtaLia._5
{
    /// <summary>
    /// 通讯方式：选择Falcon接口，保存到CommunicationMode.ini，并可设置接口本身的物理地址
    /// </summary>
    public partial class FrmCommunication : Form
    {
        private string strSection = "FrmCommunication";
        private string strInterface = "";   //当前使用的接口名称

        public FrmCommunication(string interfacename)
        {
            InitializeComponent();
            strInterface = interfacename;
        }

        private void FrmCommunication_Load(object sender, EventArgs e)
        {
            try
            {
                Localization.ReadLanguage(this);
                //列出Falcon中所有的接口
                IConnectionManager conMgr = new ConnectionManagerClass();
                cboInterface.Items.Clear();
                for (int i = 0; i < conMgr.Count; i++)
                {
                    cboInterface.Items.Add(conMgr.Item(i).Name.ToString());
                }
                // IndexOf gives -1 when the passed name is not listed, which triggers the fallback
                // to the first entry.
                cboInterface.SelectedIndex = cboInterface.Items.IndexOf(strInterface);
                if (cboInterface.SelectedIndex < 0 && cboInterface.Items.Count > 0)
                    cboInterface.SelectedIndex = 0;
            }
            catch
            {
            }
        }

        //保存选中的接口
        private bool SaveInterface()
        {
            if (cboInterface.SelectedIndex < 0)
            {
                MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00000"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            // Updates the live communicator setting and the ini value together, so the choice
            // applies at once and is also kept in the file.
            KnxFalconCommunicate.strInterface = cboInterface.Text;
            PublicVariable.iniDefault.WriteValue("Connection", "Name", cboInterface.Text);
            return true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (SaveInterface())
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch
            {
            }
        }

        //读取/设置接口本身的物理地址
        private void btnLocalAddress_Click(object sender, EventArgs e)
        {
            try
            {
                if (SaveInterface())
                {
                    // The address dialog is owned by this form and leaves it open afterwards.
                    new FrmSetLocalAddress().ShowDialog(this);
                }
            }
            catch
            {
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without saving, so the previously used interface stays in effect.
            this.Close();
        }
    }
}
