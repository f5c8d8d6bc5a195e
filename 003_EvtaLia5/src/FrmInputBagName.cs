/*
 * Dialog that stores a bag name in the BagLink table, either inserting a new row or renaming an
 * existing one. The type passed in picks the action and the title: 0 inserts, 1 updates the row
 * whose ID is curID. Any other value becomes an insert started automatically from Load with the
 * suggested name. After a save, Index and BagName hold the stored row and name; on cancel they
 * keep the constructor's values. A name already used by a row of the same BagType is refused, and
 * the dialog stays open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;

namespace EvtaLia._5
{
    public class FrmInputBagName : Form
    {
        private int type;
        private Label lblName;
        private TextBox txtName;
        private Button btnOK;
        private Button btnExit;
        private string strSection = "FrmInputBagName";

        private string bagName="";
        private int index=-1;

        private IContainer components = null;

        public FrmInputBagName(string bagName, int type, int curID)
        {
            InitializeComponent();
            Localization.ReadLanguage(this);
            this.bagName = bagName;
            this.type = type;
            // For type 1, curID is the row to rename. For other types it is the Index reported
            // when nothing gets stored.
            index = curID;
        }

        public int Index
        {
            get { return index; }
        }

        public string BagName
        {
            get { return bagName; }
        }

        private void FrmInputBagName_Load(object sender, EventArgs e)
        {
            txtName.Text = bagName;

            if (type == 0)
            {
                Text = PublicVariable.iniOthers.ReadValue(strSection, "00000");
            }
            else if (type == 1)
            {
                Text = PublicVariable.iniOthers.ReadValue(strSection, "00001");
            }
            else
            {
                // Any other type is an automatic insert. Type becomes 0 so the lookup and insert
                // below use BagType 0, and OK is pressed in code with the suggested name.
                type = 0;
                Text = PublicVariable.iniOthers.ReadValue(strSection, "00002");
                btnOK_Click(null, null);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only name is refused and the box is cleared.
            if (txtName.Text.Trim() == "")
            {
                MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00003"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtName.Text = "";
                txtName.Focus();
            }
            else
            {
                // Renaming to the unchanged name closes without any database call.
                if (txtName.Text.Trim() == bagName && type == 1)
                {
                    this.Close();
                    return;
                }
                string strAddress = txtName.Text.Trim();

                // Only type is formatted into the SQL, and the name goes in as a parameter.
                // ExecuteScalar returning null means no row with this name and BagType exists.
                string strSql = string.Format("select * from BagLink where Address=? and BagType={0}", type);

                if (OledbHelper.ExecuteScalar(strSql, OledbHelper.DbDataConnString, new OleDbParameter[] { new OleDbParameter("@Address", strAddress) }) == null)
                {
                    string fileDate = DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString();
                    if (type == 1)
                    {
                        // The update matches on ID only and leaves the row's BagType as it was.
                        strSql = "update BagLink set Address=?,FileDate='" + fileDate + "' where [ID]=" + index;
                        OledbHelper.ExecuteNonQuery(strSql, OledbHelper.DbDataConnString, new OleDbParameter[] { new OleDbParameter("@Address", strAddress) });
                        bagName = strAddress;
                    }
                    else
                    {
                        strSql = "insert into BagLink(Address,BagType,FileDate) values(?,0,'" + fileDate + "')";
                        OledbHelper.ExecuteNonQuery(strSql, OledbHelper.DbDataConnString, new OleDbParameter[] { new OleDbParameter("@Address", strAddress) });

                        // The new row is read back by name, and the first column of the result is
                        // cast to int and becomes Index.
                        strSql = "select * from BagLink where Address=? and BagType=0";
                        index = (int)OledbHelper.ExecuteScalar(strSql, OledbHelper.DbDataConnString, new OleDbParameter[] { new OleDbParameter("@Address", strAddress) });
                        bagName = strAddress;
                    }
                }
                else
                {
                    // When the name is taken, the text is selected for editing and the dialog
                    // stays open. Opacity 1 reveals it when it was opened hidden for an automatic
                    // insert.
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00004"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtName.SelectAll();
                    txtName.Focus();
                    Opacity = 1;
                    return;
                }

                this.Close();
            }
        }

        /// <summary>
        /// Cancel closes without saving, leaving Index and BagName as they were passed in.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblName = new Label();
            this.txtName = new TextBox();
            this.btnOK = new Button();
            this.btnExit = new Button();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new Point(13, 23);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(49, 18);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name:";
            // 
            // txtName
            // 
            this.txtName.Location = new Point(70, 20);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(190, 26);
            this.txtName.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(276, 20);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new Point(365, 20);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new Size(75, 25);
            this.btnExit.TabIndex = 3;
            this.btnExit.Text = "Cancel";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            // 
            // FrmInputBagName
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(463, 56);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblName);
            this.DoubleBuffered = true;
            this.Font = new Font("Calibri", 10F);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MaximumSize = new Size(469, 84);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(469, 84);
            this.Name = "FrmInputBagName";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Modify name";
            this.Load += new EventHandler(this.FrmInputBagName_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
