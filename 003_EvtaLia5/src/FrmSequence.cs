/*
 * Lets an operator read and rewrite the six-byte serial number of a bus device addressed by three
 * numbers, and keeps a history of writes in a MACList database table. Each device action creates a
 * Falcon connection object, opens it on the interface named in KnxFalconCommunicate.strInterface
 * or on the default one, reads or writes through the PropertyAccess held in _ptrMemoryAccess, and
 * then releases both COM objects. The decimal and dotted-hex boxes are kept in step by paired
 * TextChanged handlers guarded by the shared isChange flag. Each editable input is written into
 * the Serial section of PublicVariable.iniDefault as it changes and is restored from there in
 * FrmSequence_Load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EIBA.Interop.Falcon;
using System.Data.OleDb;
using KnxCommunication;

namespace EvtaLia._5
{
    /// <summary>
    /// Window for reading, automatically or manually writing, and logging device serial numbers;
    /// the auto row (txtHex2/txtInt2) counts upward after each successful write, while the manual
    /// row (txtHex3/txtInt3) does not.
    /// </summary>
    public class FrmSequence : Form
    {
       
        /// <summary>
        /// Container for designer-created components; it stays null unless the designer adds
        /// non-control components, which is why Dispose checks it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Standard form disposal: managed components are disposed only on an explicit Dispose
        /// call, not during finalization, before the base class releases the window.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbDevice = new System.Windows.Forms.Label();
            this.lblSplit1 = new System.Windows.Forms.Label();
            this.nuAddress1 = new System.Windows.Forms.NumericUpDown();
            this.nuAddress3 = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.nuAddress2 = new System.Windows.Forms.NumericUpDown();
            this.txtRemark = new System.Windows.Forms.TextBox();
            this.lbRemark = new System.Windows.Forms.Label();
            this.txtHex1 = new System.Windows.Forms.TextBox();
            this.btnRead = new System.Windows.Forms.Button();
            this.btnAuto = new System.Windows.Forms.Button();
            this.btnManually = new System.Windows.Forms.Button();
            this.txtInt3 = new System.Windows.Forms.TextBox();
            this.txtInt2 = new System.Windows.Forms.TextBox();
            this.txtInt1 = new System.Windows.Forms.TextBox();
            this.btnList = new System.Windows.Forms.Button();
            this.lb2 = new System.Windows.Forms.Label();
            this.lb1 = new System.Windows.Forms.Label();
            this.txtHex2 = new System.Windows.Forms.MaskedTextBox();
            this.txtHex3 = new System.Windows.Forms.MaskedTextBox();
            this.lbModel = new System.Windows.Forms.Label();
            this.txtModel = new System.Windows.Forms.TextBox();
            this.lbHint = new System.Windows.Forms.Label();
            this.lbRecord = new System.Windows.Forms.Label();
            this.lbRange = new System.Windows.Forms.Label();
            this.lb3 = new System.Windows.Forms.Label();
            this.txt1 = new System.Windows.Forms.TextBox();
            this.txt2 = new System.Windows.Forms.TextBox();
            this.btnEnable = new System.Windows.Forms.Button();
            this.btnRange = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nuAddress1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuAddress3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuAddress2)).BeginInit();
            this.SuspendLayout();
            // 
            // lbDevice
            // 
            this.lbDevice.AutoSize = true;
            this.lbDevice.Location = new System.Drawing.Point(12, 15);
            this.lbDevice.Name = "lbDevice";
            this.lbDevice.Size = new System.Drawing.Size(143, 17);
            this.lbDevice.TabIndex = 0;
            this.lbDevice.Text = "Device physical address:";
            // 
            // lblSplit1
            // 
            this.lblSplit1.AutoSize = true;
            this.lblSplit1.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblSplit1.Location = new System.Drawing.Point(253, 21);
            this.lblSplit1.Margin = new System.Windows.Forms.Padding(0);
            this.lblSplit1.Name = "lblSplit1";
            this.lblSplit1.Size = new System.Drawing.Size(12, 18);
            this.lblSplit1.TabIndex = 6;
            this.lblSplit1.Text = ".";
            // 
            // nuAddress1
            // 
            this.nuAddress1.Location = new System.Drawing.Point(211, 15);
            this.nuAddress1.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nuAddress1.Name = "nuAddress1";
            this.nuAddress1.Size = new System.Drawing.Size(41, 24);
            this.nuAddress1.TabIndex = 4;
            this.nuAddress1.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nuAddress1.ValueChanged += new System.EventHandler(this.nuAddress1_ValueChanged);
            // 
            // nuAddress3
            // 
            this.nuAddress3.Location = new System.Drawing.Point(328, 15);
            this.nuAddress3.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nuAddress3.Name = "nuAddress3";
            this.nuAddress3.Size = new System.Drawing.Size(41, 24);
            this.nuAddress3.TabIndex = 5;
            this.nuAddress3.Value = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nuAddress3.ValueChanged += new System.EventHandler(this.nuAddress3_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(312, 21);
            this.label2.Margin = new System.Windows.Forms.Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(12, 17);
            this.label2.TabIndex = 7;
            this.label2.Text = ".";
            // 
            // nuAddress2
            // 
            this.nuAddress2.Location = new System.Drawing.Point(268, 15);
            this.nuAddress2.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nuAddress2.Name = "nuAddress2";
            this.nuAddress2.Size = new System.Drawing.Size(41, 24);
            this.nuAddress2.TabIndex = 3;
            this.nuAddress2.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nuAddress2.ValueChanged += new System.EventHandler(this.nuAddress2_ValueChanged);
            // 
            // txtRemark
            // 
            this.txtRemark.Location = new System.Drawing.Point(211, 84);
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.Size = new System.Drawing.Size(158, 24);
            this.txtRemark.TabIndex = 9;
            this.txtRemark.TextChanged += new System.EventHandler(this.txtRemark_TextChanged);
            // 
            // lbRemark
            // 
            this.lbRemark.AutoSize = true;
            this.lbRemark.Location = new System.Drawing.Point(12, 87);
            this.lbRemark.Name = "lbRemark";
            this.lbRemark.Size = new System.Drawing.Size(56, 17);
            this.lbRemark.TabIndex = 8;
            this.lbRemark.Text = "Remark:";
            // 
            // txtHex1
            // 
            this.txtHex1.Location = new System.Drawing.Point(211, 214);
            this.txtHex1.Name = "txtHex1";
            this.txtHex1.ReadOnly = true;
            this.txtHex1.Size = new System.Drawing.Size(158, 24);
            this.txtHex1.TabIndex = 11;
            // 
            // btnRead
            // 
            this.btnRead.Location = new System.Drawing.Point(12, 212);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(169, 25);
            this.btnRead.TabIndex = 12;
            this.btnRead.Text = "Read device seiral number";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // btnAuto
            // 
            this.btnAuto.Location = new System.Drawing.Point(12, 255);
            this.btnAuto.Name = "btnAuto";
            this.btnAuto.Size = new System.Drawing.Size(169, 25);
            this.btnAuto.TabIndex = 13;
            this.btnAuto.Text = "Auto Modify serial number";
            this.btnAuto.UseVisualStyleBackColor = true;
            this.btnAuto.Click += new System.EventHandler(this.btnAuto_Click);
            // 
            // btnManually
            // 
            this.btnManually.Location = new System.Drawing.Point(12, 299);
            this.btnManually.Name = "btnManually";
            this.btnManually.Size = new System.Drawing.Size(169, 25);
            this.btnManually.TabIndex = 15;
            this.btnManually.Text = "Manually Modify serial number";
            this.btnManually.UseVisualStyleBackColor = true;
            this.btnManually.Click += new System.EventHandler(this.btnManually_Click);
            // 
            // txtInt3
            // 
            this.txtInt3.Location = new System.Drawing.Point(398, 301);
            this.txtInt3.Name = "txtInt3";
            this.txtInt3.Size = new System.Drawing.Size(158, 24);
            this.txtInt3.TabIndex = 19;
            this.txtInt3.Text = "1";
            this.txtInt3.TextChanged += new System.EventHandler(this.txtInt3_TextChanged);
            this.txtInt3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInt2_KeyPress);
            this.txtInt3.Leave += new System.EventHandler(this.txtInt3_Leave);
            // 
            // txtInt2
            // 
            this.txtInt2.Location = new System.Drawing.Point(398, 257);
            this.txtInt2.Name = "txtInt2";
            this.txtInt2.Size = new System.Drawing.Size(158, 24);
            this.txtInt2.TabIndex = 18;
            this.txtInt2.Text = "1";
            this.txtInt2.TextChanged += new System.EventHandler(this.txtInt2_TextChanged);
            this.txtInt2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInt2_KeyPress);
            this.txtInt2.Leave += new System.EventHandler(this.txtInt2_Leave);
            // 
            // txtInt1
            // 
            this.txtInt1.Location = new System.Drawing.Point(398, 214);
            this.txtInt1.Name = "txtInt1";
            this.txtInt1.ReadOnly = true;
            this.txtInt1.Size = new System.Drawing.Size(158, 24);
            this.txtInt1.TabIndex = 17;
            // 
            // btnList
            // 
            this.btnList.Location = new System.Drawing.Point(562, 150);
            this.btnList.Name = "btnList";
            this.btnList.Size = new System.Drawing.Size(206, 25);
            this.btnList.TabIndex = 20;
            this.btnList.Text = "Show history list";
            this.btnList.UseVisualStyleBackColor = true;
            this.btnList.Click += new System.EventHandler(this.btnList_Click);
            // 
            // lb2
            // 
            this.lb2.AutoSize = true;
            this.lb2.Location = new System.Drawing.Point(397, 188);
            this.lb2.Name = "lb2";
            this.lb2.Size = new System.Drawing.Size(140, 17);
            this.lb2.TabIndex = 21;
            this.lb2.Text = "Serial number(Decimal)";
            // 
            // lb1
            // 
            this.lb1.AutoSize = true;
            this.lb1.Location = new System.Drawing.Point(193, 188);
            this.lb1.Name = "lb1";
            this.lb1.Size = new System.Drawing.Size(167, 17);
            this.lb1.TabIndex = 22;
            this.lb1.Text = "Serial number(Hexadecimal)";
            // 
            // txtHex2
            // 
            this.txtHex2.Location = new System.Drawing.Point(211, 255);
            this.txtHex2.Mask = "AA.AA.AA.AA.AA.AA";
            this.txtHex2.Name = "txtHex2";
            this.txtHex2.PromptChar = ' ';
            this.txtHex2.Size = new System.Drawing.Size(158, 24);
            this.txtHex2.TabIndex = 23;
            this.txtHex2.Text = "000000000001";
            this.txtHex2.TextChanged += new System.EventHandler(this.txtHex2_TextChanged);
            this.txtHex2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtHex2_KeyPress);
            // 
            // txtHex3
            // 
            this.txtHex3.Location = new System.Drawing.Point(211, 299);
            this.txtHex3.Mask = "AA.AA.AA.AA.AA.AA";
            this.txtHex3.Name = "txtHex3";
            this.txtHex3.PromptChar = ' ';
            this.txtHex3.Size = new System.Drawing.Size(158, 24);
            this.txtHex3.TabIndex = 24;
            this.txtHex3.Text = "000000000001";
            this.txtHex3.TextChanged += new System.EventHandler(this.txtHex3_TextChanged);
            this.txtHex3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtHex2_KeyPress);
            // 
            // lbModel
            // 
            this.lbModel.AutoSize = true;
            this.lbModel.Location = new System.Drawing.Point(12, 52);
            this.lbModel.Name = "lbModel";
            this.lbModel.Size = new System.Drawing.Size(48, 17);
            this.lbModel.TabIndex = 25;
            this.lbModel.Text = "Model:";
            // 
            // txtModel
            // 
            this.txtModel.Location = new System.Drawing.Point(211, 50);
            this.txtModel.Name = "txtModel";
            this.txtModel.Size = new System.Drawing.Size(158, 24);
            this.txtModel.TabIndex = 26;
            this.txtModel.TextChanged += new System.EventHandler(this.txtModel_TextChanged);
            // 
            // lbHint
            // 
            this.lbHint.AutoSize = true;
            this.lbHint.Location = new System.Drawing.Point(12, 155);
            this.lbHint.Name = "lbHint";
            this.lbHint.Size = new System.Drawing.Size(139, 17);
            this.lbHint.TabIndex = 27;
            this.lbHint.Text = "The last modify recode:";
            // 
            // lbRecord
            // 
            this.lbRecord.AutoSize = true;
            this.lbRecord.Location = new System.Drawing.Point(208, 155);
            this.lbRecord.Name = "lbRecord";
            this.lbRecord.Size = new System.Drawing.Size(112, 17);
            this.lbRecord.TabIndex = 28;
            this.lbRecord.Text = "00.00.00.00.00.00";
            // 
            // lbRange
            // 
            this.lbRange.AutoSize = true;
            this.lbRange.Location = new System.Drawing.Point(12, 119);
            this.lbRange.Name = "lbRange";
            this.lbRange.Size = new System.Drawing.Size(175, 17);
            this.lbRange.TabIndex = 29;
            this.lbRange.Text = "Set a range for serial number:";
            // 
            // lb3
            // 
            this.lb3.AutoSize = true;
            this.lb3.Location = new System.Drawing.Point(377, 121);
            this.lb3.Name = "lb3";
            this.lb3.Size = new System.Drawing.Size(15, 17);
            this.lb3.TabIndex = 31;
            this.lb3.Text = "~";
            // 
            // txt1
            // 
            this.txt1.Enabled = false;
            this.txt1.Location = new System.Drawing.Point(211, 115);
            this.txt1.Name = "txt1";
            this.txt1.Size = new System.Drawing.Size(158, 24);
            this.txt1.TabIndex = 33;
            this.txt1.Text = "1";
            this.txt1.TextChanged += new System.EventHandler(this.txt1_TextChanged);
            this.txt1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInt2_KeyPress);
            this.txt1.Leave += new System.EventHandler(this.txt1_Leave);
            // 
            // txt2
            // 
            this.txt2.Enabled = false;
            this.txt2.Location = new System.Drawing.Point(398, 115);
            this.txt2.Name = "txt2";
            this.txt2.Size = new System.Drawing.Size(158, 24);
            this.txt2.TabIndex = 34;
            this.txt2.Text = "281474976710655";
            this.txt2.TextChanged += new System.EventHandler(this.txt2_TextChanged);
            this.txt2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInt2_KeyPress);
            this.txt2.Leave += new System.EventHandler(this.txt2_Leave);
            // 
            // btnEnable
            // 
            this.btnEnable.Location = new System.Drawing.Point(562, 114);
            this.btnEnable.Name = "btnEnable";
            this.btnEnable.Size = new System.Drawing.Size(100, 25);
            this.btnEnable.TabIndex = 36;
            this.btnEnable.Text = "Enable range";
            this.btnEnable.UseVisualStyleBackColor = true;
            this.btnEnable.Click += new System.EventHandler(this.btnEnable_Click);
            // 
            // btnRange
            // 
            this.btnRange.Location = new System.Drawing.Point(668, 114);
            this.btnRange.Name = "btnRange";
            this.btnRange.Size = new System.Drawing.Size(100, 25);
            this.btnRange.TabIndex = 35;
            this.btnRange.Text = "Save range";
            this.btnRange.UseVisualStyleBackColor = true;
            this.btnRange.Click += new System.EventHandler(this.btnRange_Click);
            // 
            // FrmSequence
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(769, 334);
            this.Controls.Add(this.btnEnable);
            this.Controls.Add(this.btnRange);
            this.Controls.Add(this.txt2);
            this.Controls.Add(this.txt1);
            this.Controls.Add(this.lb3);
            this.Controls.Add(this.lbRange);
            this.Controls.Add(this.lbRecord);
            this.Controls.Add(this.lbHint);
            this.Controls.Add(this.txtModel);
            this.Controls.Add(this.lbModel);
            this.Controls.Add(this.txtHex3);
            this.Controls.Add(this.txtHex2);
            this.Controls.Add(this.lb1);
            this.Controls.Add(this.lb2);
            this.Controls.Add(this.btnList);
            this.Controls.Add(this.txtInt3);
            this.Controls.Add(this.txtInt2);
            this.Controls.Add(this.txtInt1);
            this.Controls.Add(this.btnManually);
            this.Controls.Add(this.btnAuto);
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.txtHex1);
            this.Controls.Add(this.txtRemark);
            this.Controls.Add(this.lbRemark);
            this.Controls.Add(this.lblSplit1);
            this.Controls.Add(this.nuAddress1);
            this.Controls.Add(this.nuAddress3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.nuAddress2);
            this.Controls.Add(this.lbDevice);
            this.Font = new System.Drawing.Font("Calibri", 10F);
            this.MaximizeBox = false;
            this.Name = "FrmSequence";
            this.Text = "Serial number management";
            this.Load += new System.EventHandler(this.FrmSequence_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nuAddress1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuAddress3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuAddress2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Builds the controls only; saved values are applied later in FrmSequence_Load, once the
        /// form is loading.
        /// </summary>
        public FrmSequence()
        {
            InitializeComponent();
        }
        /// <summary>
        /// PropertyAccess COM object, reused as a field by the read and both write handlers; each
        /// handler creates a new one and releases and nulls it in its cleanup block, so it never
        /// outlives a single button click.
        /// </summary>
        private IPropertyAccess _ptrMemoryAccess;
        private Label lbDevice;
        private Label lblSplit1;
        private NumericUpDown nuAddress1;
        private NumericUpDown nuAddress3;
        private Label label2;
        private NumericUpDown nuAddress2;
        private TextBox txtRemark;
        private Label lbRemark;
        private TextBox txtHex1;
        private Button btnRead;
        private Button btnAuto;
        private Button btnManually;
        private TextBox txtInt3;
        private TextBox txtInt2;
        private TextBox txtInt1;
        private Button btnList;
        private Label lb2;
        private Label lb1;
        private MaskedTextBox txtHex2;
        private MaskedTextBox txtHex3;
        private Label lbModel;
        private TextBox txtModel;
        private Label lbHint;
        private Label lbRecord;
        private Label lbRange;
        private Label lb3;
        private TextBox txt1;
        private TextBox txt2;
        private Button btnEnable;
        private Button btnRange;
        /// <summary>
        /// Re-entrancy guard shared by the four TextChanged converters: while one handler is
        /// setting the partner box, the partner's handler sees true and returns at once instead of
        /// converting back.
        /// </summary>
        private bool isChange = false;
        /// <summary>
        /// Restores the last session from the ini file. Assigning Text fires the TextChanged
        /// handlers, so each assignment also re-syncs the partner box and writes values back to the
        /// ini; because txtInt2 and txtInt3 are set after their hex boxes, the saved decimal values
        /// decide the final display when Hex and Int entries disagree.
        /// </summary>
        private void FrmSequence_Load(object sender, EventArgs e)
        {
            txt1.Text = PublicVariable.iniDefault.ReadValue("Serial", "Range1");
            txt2.Text = PublicVariable.iniDefault.ReadValue("Serial", "Range2");

            txtHex2.Text = PublicVariable.iniDefault.ReadValue("Serial", "Hex1");
            txtInt2.Text = PublicVariable.iniDefault.ReadValue("Serial", "Int1");
            txtHex3.Text = PublicVariable.iniDefault.ReadValue("Serial", "Hex2");
            txtInt3.Text = PublicVariable.iniDefault.ReadValue("Serial", "Int2");
            lbRecord.Text = PublicVariable.iniDefault.ReadValue("Serial", "Record");
            txtModel.Text = PublicVariable.iniDefault.ReadValue("Serial", "Model");
            txtRemark.Text = PublicVariable.iniDefault.ReadValue("Serial", "Remark");

            // The address spinners are set only when the key holds text, so a missing key leaves
            // the designer default of 15.15.255.
            if (PublicVariable.iniDefault.ReadValue("Serial", "Num1") != null && PublicVariable.iniDefault.ReadValue("Serial", "Num1") != "")
                nuAddress1.Value = Convert.ToDecimal(PublicVariable.iniDefault.ReadValue("Serial", "Num1"));
            if (PublicVariable.iniDefault.ReadValue("Serial", "Num2") != null && PublicVariable.iniDefault.ReadValue("Serial", "Num2") != "")
                nuAddress2.Value = Convert.ToDecimal(PublicVariable.iniDefault.ReadValue("Serial", "Num2"));
            if (PublicVariable.iniDefault.ReadValue("Serial", "Num3") != null && PublicVariable.iniDefault.ReadValue("Serial", "Num3") != "")
                nuAddress3.Value = Convert.ToDecimal(PublicVariable.iniDefault.ReadValue("Serial", "Num3"));

            // Language texts are applied after the values are loaded, so they replace captions and
            // not the loaded data.
            Localization.ReadLanguage(this);
        }

        /// <summary>
        /// Reads the serial number of the device at the spinner address and shows it as dotted hex
        /// in txtHex1 and as decimal in txtInt1. Any failure on the way is swallowed by the empty
        /// catch and ends up as the 00005 message.
        /// </summary>
        private void btnRead_Click(object sender, EventArgs e)
        {
            bool bResult = false;
            string strHex = "";
            // Cursor.Current affects only the cursor during this synchronous handler; it is set
            // back to the default at the end.
            Cursor.Current = Cursors.WaitCursor;

            IConnectionCustom conCus = null;
            DeviceOpenError lRes = DeviceOpenError.eDevNoError;
            IConnectionManager conMgr = new ConnectionManager();
       
            try
            {
                // A new PropertyAccess is created on every click; the cleanup block after this try
                // releases it.
                _ptrMemoryAccess = new PropertyAccess();
                if (_ptrMemoryAccess != null)
                {
                    conCus = CreateConnection();
                    // Continues with the connection only when this Equals test fails; an exception
                    // in CreateConnection or on this call drops to the empty catch, leaving
                    // bResult false.
                    if (!conCus.Equals(0))
                    {
                        conCus.Mode = ConnectionMode.eModeDeviceConfig;

                        string address = nuAddress1.Value.ToString() + "." + nuAddress2.Value.ToString() + "." + nuAddress3.Value.ToString();
                        
                        // Target is the physical address built from the three spinners, for
                        // example 1.1.20.
                        conCus.TargetAddress = address; 


                        // With no interface name configured, the manager's default connection is
                        // opened. Otherwise the first manager item whose Name matches is opened
                        // with its own guidEdi and Parameters, and if none matches, the code falls
                        // back to the default connection.
                        if (KnxFalconCommunicate.strInterface == null || KnxFalconCommunicate.strInterface == "")
                        {
                            object param = conMgr.GetDefaultConnection().Parameters;
                            lRes = conCus.Open2(conMgr.GetDefaultConnection().guidEdi, param);

                        }
                        else
                        {
                            bool bDefaultOpen = true;
                            for (int i = 0; i < conMgr.Count; i++)
                            {
                                if (KnxFalconCommunicate.strInterface == conMgr.Item(i).Name.ToString())
                                {
                                    bDefaultOpen = false;
                                    object param = conMgr.Item(i).Parameters;
                                    Guid guidEdi = conMgr.Item(i).guidEdi;
                                    lRes = conCus.Open2(guidEdi, param);
                                    break;
                                }
                            }
                            if (bDefaultOpen)
                            {
                                object param = conMgr.GetDefaultConnection().Parameters;
                                lRes = conCus.Open2(conMgr.GetDefaultConnection().guidEdi, param);
                            }
                        }
                        // Only a clean open lets the property access use the connection; any other
                        // DeviceOpenError skips the read and leaves bResult false.
                        if (lRes == DeviceOpenError.eDevNoError)
                        {
                            _ptrMemoryAccess.Connection = (IConnection)conCus;
                            if (!_ptrMemoryAccess.Equals(0))
                            {
                                // Read Device serial number 
                                object obj = _ptrMemoryAccess.Read(0, 11, EibPropertyDataType.PDT_GENERIC_06, 1, 1); 

                                for(int m=0;m<6;m++)
                                {
                                    // Each of the first six returned bytes becomes two uppercase
                                    // hex digits plus a dot; for example bytes 0, 1 and 10 give
                                    // "00.01.0A." so far. AddLeftZero pads single-digit values
                                    // such as "A".
                                    strHex = strHex +GlobalClass.AddLeftZero( ((byte[])obj)[m].ToString("X") ,2)+".";
                                }

                                // Drops the trailing dot, so six bytes give a 17-character string
                                // such as 00.01.0A.FF.10.20.
                                strHex = strHex.Substring(0, strHex.Length - 1);
                                bResult = true;
                               
                                // The connection is released here on success and nulled, so the
                                // cleanup block below does not release it a second time.
                                Marshal.ReleaseComObject(conCus);
                                conCus = null;
                                
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            // Runs after success and after failure. On failure strHex is still empty, so txtHex1
            // is cleared, and Convert.ToUInt64 of an empty string throws into the empty catch,
            // which leaves txtInt1 unchanged.
            try
            {
                //释放资源
                if (_ptrMemoryAccess != null)
                {
                    Marshal.ReleaseComObject(_ptrMemoryAccess);
                    _ptrMemoryAccess = null;
                }
                if (conCus != null)
                {
                    Marshal.ReleaseComObject(conCus);
                    conCus = null;
                }
                

                if (!bResult)
                {
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue("Public", "00005"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

               
                txtHex1.Text = strHex;

                string strInt = txtHex1.Text; //原始16进制
                
                strInt = strInt.Replace(".", "").Trim();
                // Base-16 parse of the twelve digits: 00.00.00.00.01.0A becomes "00000000010A",
                // which is 266.
                txtInt1.Text = Convert.ToUInt64(strInt, 16).ToString();
            }
            catch
            {
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Writes the serial number in txtHex2 to the device, logs it in the database, records it
        /// in the ini file and lbRecord, and then increments txtInt2 so the next click writes the
        /// following number.
        /// </summary>
        private void btnAuto_Click(object sender, EventArgs e)
        {
            // 检查格式
            if (!IsValidHex(txtHex2.Text))
            {
                MessageBox.Show(PublicVariable.iniOthers.ReadValue("Public", "00009"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                // IsValidHex allows only hex digits and dots; a space left by an unfilled mask
                // position fails the check and stops the write here.
                return;
            }

            //检查当前记录
           
            if (searchResult(txtInt2.Text))
            {
                //弹出消息框
                if (MessageBox.Show(PublicVariable.iniOthers.ReadValue("Public", "00008"), PublicVariable.StrInformation, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.OK)
                {
                    //删除该条记录
                    string querystring = "delete * from MACList where [MAC]=@MAC";
                    // Deleting requires the user to choose OK; the dialog defaults to Cancel
                    // (Button2), which returns without touching the device. The old row is removed
                    // before the device is contacted.
                    OleDbParameter op = new OleDbParameter("@MAC", Convert.ToDecimal( txtInt2.Text) );

                    OledbHelper.ExecuteNonQuery(querystring, OledbHelper.DbDataConnString, op);
                }
                else
                {
                    return;
                }
            }

            //设置
            bool bModify = false;
            Cursor.Current = Cursors.WaitCursor;

            IConnectionCustom conCus = null;
            DeviceOpenError lRes = DeviceOpenError.eDevNoError;
            IConnectionManager conMgr = new ConnectionManager();
          
            try
            {
                string strHex = ""; 
                string[] list=txtHex2.Text.Trim().Split('.');
                
                for(int i=0;i<list.Length;i++)
                {
                    // Converts each dotted pair to a space-separated decimal byte string for
                    // Write; for example 00.00.00.00.01.0A becomes "0 0 0 0 1 10 ".
                    strHex =strHex+ Convert.ToInt32( GlobalClass.AddLeftZero( list[i],2),16).ToString()+" ";
                }

                _ptrMemoryAccess = new PropertyAccess();
                if (_ptrMemoryAccess != null)
                {
                    conCus = CreateConnection();
                    // From here the device steps match btnRead_Click: connect, pick the interface,
                    // and go on only after an error-free open.
                    if (!conCus.Equals(0))
                    {
                        conCus.Mode = ConnectionMode.eModeDeviceConfig;

                        string address = nuAddress1.Value.ToString() + "." + nuAddress2.Value.ToString() + "." + nuAddress3.Value.ToString();

                        conCus.TargetAddress = address;

                        if (KnxFalconCommunicate.strInterface == null || KnxFalconCommunicate.strInterface == "")
                        {
                            object param = conMgr.GetDefaultConnection().Parameters;
                            lRes = conCus.Open2(conMgr.GetDefaultConnection().guidEdi, param);

                        }
                        else
                        {
                            bool bDefaultOpen = true;
                            for (int i = 0; i < conMgr.Count; i++)
                            {
                                if (KnxFalconCommunicate.strInterface == conMgr.Item(i).Name.ToString())
                                {
                                    bDefaultOpen = false;
                                    object param = conMgr.Item(i).Parameters;
                                    Guid guidEdi = conMgr.Item(i).guidEdi;
                                    lRes = conCus.Open2(guidEdi, param);
                                    break;
                                }
                            }
                            if (bDefaultOpen)
                            {
                                object param = conMgr.GetDefaultConnection().Parameters;
                                lRes = conCus.Open2(conMgr.GetDefaultConnection().guidEdi, param);
                            }
                        }
                        if (lRes == DeviceOpenError.eDevNoError)
                        {
                            _ptrMemoryAccess.Connection = (IConnection)conCus;
                            if (!_ptrMemoryAccess.Equals(0))
                            {
                                // Write device serial number
                              
                                _ptrMemoryAccess.Write(0, 11, EibPropertyDataType.PDT_GENERIC_06, 1, 1,strHex,false);
                                 
                                // Releasing and nulling the connection before the database work
                                // means the cleanup block skips it. An exception thrown by Write
                                // lands in the empty catch before this line, so bModify stays
                                // false and nothing is logged.
                                Marshal.ReleaseComObject(conCus);
                                conCus = null;
                                
                                //写入数据库
                                bModify = SaveToDB(txtHex2.Text.Trim(), txtInt2.Text.Trim());

                                //修改配置文件
                                PublicVariable.iniDefault.WriteValue("Serial", "Record",txtHex2.Text.Trim());
                                lbRecord.Text = txtHex2.Text.Trim();

                                //自动累加
                                UInt64 num = Convert.ToUInt64(txtInt2.Text);
                                // Raising txtInt2 fires txtInt2_TextChanged, which rewrites
                                // txtHex2 and the Int1/Hex1 ini entries; for example 266 becomes
                                // 267 and txtHex2 shows 00.00.00.00.01.0B.
                                num++;
                                txtInt2.Text = num.ToString();
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            // Runs on every path: releases whatever COM objects are still held, then shows 00007
            // on success or 00006 on failure.
            try
            {

                //释放资源
                if (_ptrMemoryAccess != null)
                {
                    Marshal.ReleaseComObject(_ptrMemoryAccess);
                    _ptrMemoryAccess = null;
                }
                if (conCus != null)
                {
                    Marshal.ReleaseComObject(conCus);
                    conCus = null;

                }

                if (!bModify)
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue("Public", "00006"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue("Public", "00007"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch
            {
            }
            Cursor.Current = Cursors.Default;
        }

        #region 保存记录为数据库
        /// <summary>
        /// Inserts one history row built from the given hex and decimal strings plus the current
        /// spinner address, time, remark and model. It returns false on any exception, including a
        /// non-numeric strMAC.
        /// </summary>
        private bool SaveToDB(string strHex,string strMAC)
        {
            try
            {
                //执行数据保存
                string sqlString = "insert into MACList(MAC,[Hex],[Address],[Time],[Remark],[Model]) values(@MAC,@Hex,@Address,@Time,@Remark,@Model)";

                // OleDb binds parameters by position, not by name, so this list must follow the
                // column order of the VALUES clause; the names are only labels.
                List<OleDbParameter> list = new List<OleDbParameter>();    


                OleDbParameter op = new OleDbParameter("@MAC", Convert.ToDecimal( strMAC)); 
                list.Add(op); 

                op = new OleDbParameter("@Hex", strHex); 
                list.Add(op);

                string strAddress = nuAddress1.Value.ToString()+"."+nuAddress2.Value.ToString()+"."+nuAddress3.Value.ToString();
                op = new OleDbParameter("@Address", strAddress); 
                list.Add(op);


                // The time string has no zero padding: a time of 9:05 is stored as "9:5" after the
                // date and two spaces.
                string strTime = DateTime.Now.Year.ToString() + "/" + DateTime.Now.Month.ToString() + "/" + DateTime.Now.Day.ToString()
                                 + "  " + DateTime.Now.Hour.ToString()+":"+ DateTime.Now.Minute.ToString();
                op = new OleDbParameter("@Time", strTime); 
                list.Add(op);

                op = new OleDbParameter("@Remark", txtRemark.Text.Trim().ToString()); 
                list.Add(op);

                op = new OleDbParameter("@txtModel", txtModel.Text.Trim().ToString()); 
                list.Add(op);
 
                OledbHelper.ExecuteNonQuery(sqlString, OledbHelper.DbDataConnString, list.ToArray());
                return true;
            }
            catch
            { 
                return false;
            }
        }
        #endregion

        #region 检查是否已经存在某个记录
        /// <summary>
        /// Returns true when a MACList row exists for the decimal value of strMAC. Any failure,
        /// including non-numeric text, counts as not found, so the caller goes on to write without
        /// asking.
        /// </summary>
        private bool searchResult(string strMAC)
        {
            bool bResult = false;

            try
            {
                //检查
                string queryString = "select * from MACList where MAC=@MAC";
                OleDbParameter op = new OleDbParameter("@MAC", Convert.ToDecimal(strMAC ) ); 

                object obj = OledbHelper.ExecuteScalar(queryString, OledbHelper.DbDataConnString, op);
                // A non-null first value from the query counts as a match.
                if (obj != null)
                {
                    bResult = true;
                }
            }
            catch
            {
            }

            return bResult;
        }
        #endregion
        #region 创建一个命名的连接
        /// <summary>
        /// Creates the Falcon connection COM object as an out-of-process server
        /// (CLSCTX_LOCAL_SERVER) through the license-aware class creator. It returns null if
        /// creation throws, and callers then fail at their Equals check inside their own try.
        /// </summary>
        private IConnectionCustom CreateConnection()
        {
            IConnectionCustom conCus;
            try
            {
                //创建一个连接
                string err = "Demo"; 
                ClassCreator cls = new ClassCreator();
                conCus =(IConnectionCustom)cls.CreateInstanceLic("Falcon.ConnectionObject", tagCLSCTX.CLSCTX_LOCAL_SERVER, "", err);
            }
            catch
            {
                return null;
            }
            return conCus;
        }
        #endregion

        #region 手动设置
        /// <summary>
        /// Same flow as btnAuto_Click but with txtHex3/txtInt3. It does not update lbRecord or the
        /// Record ini key and does not increment the number, so the same value can be written
        /// again.
        /// </summary>
        private void btnManually_Click(object sender, EventArgs e)
        {
            // 检查格式
            if (!IsValidHex(txtHex3.Text))
            {
                MessageBox.Show(PublicVariable.iniOthers.ReadValue("Public", "00009"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }

            //检查当前记录
            
            if (searchResult(txtInt3.Text))
            {
                //弹出消息框
                if (MessageBox.Show(PublicVariable.iniOthers.ReadValue("Public", "00008"), PublicVariable.StrInformation, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.OK)
                {
                    //删除该条记录
                    string querystring = "delete * from MACList where [MAC]=@MAC";
                    OleDbParameter op = new OleDbParameter("@MAC", Convert.ToDecimal(txtInt3.Text));

                    OledbHelper.ExecuteNonQuery(querystring, OledbHelper.DbDataConnString, op);
                }
                else
                {
                    return;
                }
            }

            //设置
            bool bModify=false;
            Cursor.Current = Cursors.WaitCursor;
 
            IConnectionCustom conCus = null;
            DeviceOpenError lRes = DeviceOpenError.eDevNoError;
             IConnectionManager conMgr = new ConnectionManager();
          
            try
            {
                string strHex = "";
                // Same dotted-hex to space-separated decimal conversion as in the auto path.
                string[] list = txtHex3.Text.Trim().Split('.');

                for (int i = 0; i < list.Length; i++)
                {
                    strHex = strHex + Convert.ToInt32(GlobalClass.AddLeftZero(list[i], 2), 16).ToString() + " ";
                }

                _ptrMemoryAccess = new PropertyAccess();
                if (_ptrMemoryAccess != null)
                {
                    conCus = CreateConnection();
                    if (!conCus.Equals(0))
                    {
                        conCus.Mode = ConnectionMode.eModeDeviceConfig;

                        string address = nuAddress1.Value.ToString() + "." + nuAddress2.Value.ToString() + "." + nuAddress3.Value.ToString();

                        conCus.TargetAddress = address;

                        if (KnxFalconCommunicate.strInterface == null || KnxFalconCommunicate.strInterface == "")
                        {
                            object param = conMgr.GetDefaultConnection().Parameters;
                            lRes = conCus.Open2(conMgr.GetDefaultConnection().guidEdi, param);

                        }
                        else
                        {
                            bool bDefaultOpen = true;
                            for (int i = 0; i < conMgr.Count; i++)
                            {
                                if (KnxFalconCommunicate.strInterface == conMgr.Item(i).Name.ToString())
                                {
                                    bDefaultOpen = false;
                                    object param = conMgr.Item(i).Parameters;
                                    Guid guidEdi = conMgr.Item(i).guidEdi;
                                    lRes = conCus.Open2(guidEdi, param);
                                    break;
                                }
                            }
                            if (bDefaultOpen)
                            {
                                object param = conMgr.GetDefaultConnection().Parameters;
                                lRes = conCus.Open2(conMgr.GetDefaultConnection().guidEdi, param);
                            }
                        }
                        if (lRes == DeviceOpenError.eDevNoError)
                        {
                            _ptrMemoryAccess.Connection = (IConnection)conCus;
                            if (!_ptrMemoryAccess.Equals(0))
                            {
                                // Write device serial number

                                _ptrMemoryAccess.Write(0, 11, EibPropertyDataType.PDT_GENERIC_06, 1, 1, strHex, false);

                                // As in the auto path, the connection is released early and nulled
                                // so cleanup skips it, and the insert result decides the message.
                                Marshal.ReleaseComObject(conCus);
                                conCus = null;

                                //写入数据库
                                bModify = SaveToDB(txtHex3.Text.Trim(), txtInt3.Text.Trim() );
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            try
            {
                //释放资源
                if (_ptrMemoryAccess != null)
                {
                    Marshal.ReleaseComObject(_ptrMemoryAccess);
                    _ptrMemoryAccess = null;
                }
                if (conCus != null)
                {
                    Marshal.ReleaseComObject(conCus);
                    conCus = null;
                }

                if (!bModify)
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue("Public", "00006"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue("Public", "00007"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch
            {

            }
            Cursor.Current = Cursors.Default;
        }
        #endregion

        // 查询历史记录
        private void btnList_Click(object sender, EventArgs e)
        {
            // Opens the history list modally; this form waits until it is closed.
            FrmMACList frm = new FrmMACList();
            frm.ShowDialog();
        }

        #region 实时显示

        /// <summary>
        /// Converts the decimal in txtInt2 to dotted hex in txtHex2 and saves both to the ini file.
        /// After this, it calls txtHex2_TextChanged directly so the value is parsed back from the
        /// masked text and txtInt2 matches what the mask can show.
        /// </summary>
        private void txtInt2_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // An early return here leaves isChange untouched, which is needed because the
                // handler that set isChange is still running and resets it itself.
                if (isChange) return;
                if (txtInt2.Text == null || txtInt2.Text == "") return;

                isChange = true;

                        string strInt = txtInt2.Text;


                        // Uppercase hex of the number, for example 266 gives "10A".
                        string strHex = Convert.ToUInt64(strInt).ToString("X2"); // 输出大写16进制格式

                        // Padded to twelve digits, "00000000010A", so the six two-character slices
                        // below always have text to take.
                        strHex = GlobalClass.AddLeftZero(strHex, 12); // 补齐12位


                        string strHexs = "";

                        strHexs = strHexs + strHex.Substring(0, 2) + ".";
                        strHexs = strHexs + strHex.Substring(2, 2) + ".";
                        strHexs = strHexs + strHex.Substring(4, 2) + ".";
                        strHexs = strHexs + strHex.Substring(6, 2) + ".";
                        strHexs = strHexs + strHex.Substring(8, 2) + ".";
                        strHexs = strHexs + strHex.Substring(10, 2);


                        // Setting txtHex2 fires txtHex2_TextChanged, which returns at once because
                        // isChange is true.
                        txtHex2.Text = strHexs;
                        


                        PublicVariable.iniDefault.WriteValue("Serial", "Int1", txtInt2.Text.ToString());
                        PublicVariable.iniDefault.WriteValue("Serial", "Hex1", txtHex2.Text.ToString());
                        isChange = false;
            }
            catch
            {
            }
            // Reset after the try so that a parse failure (non-numeric text or a value beyond
            // UInt64) does not leave the guard set and block later conversions.
            isChange = false;
            // The guard is clear at this point, so the hex handler runs fully and writes txtInt2
            // again. That nested txtInt2_TextChanged call returns early because the hex handler
            // has set isChange.
            txtHex2_TextChanged(null, null);
        }

        /// <summary>
        /// Decimal-to-hex converter for the manual row, with the same steps and guard as
        /// txtInt2_TextChanged. Unlike that handler, it does not call back into txtHex3_TextChanged
        /// afterwards.
        /// </summary>
        private void txtInt3_TextChanged(object sender, EventArgs e)
        {
           
            
            try
            {
                if (isChange) return;
                if (txtInt3.Text == null || txtInt3.Text == "") return;

                isChange = true;

                string strInt = txtInt3.Text;


                string strHex = Convert.ToUInt64(strInt).ToString("X2"); // 输出大写16进制格式


                strHex = GlobalClass.AddLeftZero(strHex, 12); // 补齐12位


                string strHexs = "";


                strHexs = strHexs + strHex.Substring(0, 2) + ".";
                strHexs = strHexs + strHex.Substring(2, 2) + ".";
                strHexs = strHexs + strHex.Substring(4, 2) + ".";
                strHexs = strHexs + strHex.Substring(6, 2) + ".";
                strHexs = strHexs + strHex.Substring(8, 2) + ".";
                strHexs = strHexs + strHex.Substring(10, 2);


                txtHex3.Text = strHexs;
                
                PublicVariable.iniDefault.WriteValue("Serial", "Int2", txtInt3.Text.ToString());
                PublicVariable.iniDefault.WriteValue("Serial", "Hex2", txtHex3.Text.ToString());
                isChange = false;
            }
            catch
            {
            }
            isChange = false; 
        }

        /// <summary>
        /// Shared KeyPress filter for txtInt2, txtInt3, txt1 and txt2: only digits and backspace
        /// (code 8) are let through, so typed keys cannot add signs, spaces or separators.
        /// </summary>
        private void txtInt2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsDigit(e.KeyChar) || e.KeyChar == 8) e.Handled = false;
            else e.Handled = true;
        }

        /// <summary>
        /// Shared by both masked hex boxes: backspace passes, and any other key outside 0-9, a-f
        /// and A-F is swallowed.
        /// </summary>
        private void txtHex2_KeyPress(object sender, KeyPressEventArgs e)
        {
            string ch = "abcdefABCDEF1234567890";
            if (e.KeyChar != 8)
            {
                if (ch.IndexOf(e.KeyChar.ToString()) < 0)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Parses the dotted hex in txtHex2 back into txtInt2 and saves both. Each part has its
        /// spaces removed and is padded to two digits, so "0 .1A" style fragments still give six
        /// two-digit pairs; an empty or invalid result throws into the catch and leaves txtInt2
        /// unchanged.
        /// </summary>
        private void txtHex2_TextChanged(object sender, EventArgs e)
        {

            try
            {
                if (isChange) return;
                isChange = true;
                

                    string strHex = txtHex2.Text;
                    string[] strList = strHex.Split('.');
                    
                    strHex = "";
                    for (int i = 0; i < strList.Length; i++)
                    {
                        string s = strList[i];
                        s = s.Replace(" ", "").Trim();
                        s = GlobalClass.AddLeftZero(s, 2);
                        strHex = strHex + s;
                    }


                    // Setting txtInt2 fires its handler, which stops at the isChange check; for
                    // example 00.00.00.00.01.0A gives 266.
                    txtInt2.Text = Convert.ToUInt64(strHex, 16).ToString();


                    PublicVariable.iniDefault.WriteValue("Serial", "Hex1", txtHex2.Text.ToString());
                    PublicVariable.iniDefault.WriteValue("Serial", "Int1", txtInt2.Text.ToString());
                    isChange = false;
            }
            catch
            {
            }
            isChange = false;
        }

        /// <summary>
        /// Hex-to-decimal converter for the manual row, working the same way as txtHex2_TextChanged
        /// and writing the Hex2/Int2 ini keys.
        /// </summary>
        private void txtHex3_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (isChange) return;
                isChange = true;

                string strHex = txtHex3.Text;
                string[] strList = strHex.Split('.');


                strHex = "";
                for (int i = 0; i < strList.Length; i++)
                {
                    string s = strList[i];
                    s = s.Replace(" ", "").Trim();
                    s = GlobalClass.AddLeftZero(s, 2);
                    strHex = strHex + s;
                }


                txtInt3.Text = Convert.ToUInt64(strHex, 16).ToString();


                PublicVariable.iniDefault.WriteValue("Serial", "Hex2", txtHex3.Text.ToString());
                PublicVariable.iniDefault.WriteValue("Serial", "Int2", txtInt3.Text.ToString());
                isChange = false;
            }
            catch
            {
            }
            isChange = false;
        
        }

        /// <summary>
        /// An emptied decimal box becomes "0" on leaving; that assignment fires the TextChanged
        /// handler, which then shows 00.00.00.00.00.00.
        /// </summary>
        private void txtInt2_Leave(object sender, EventArgs e)
        {
            if (txtInt2.Text == "") txtInt2.Text = "0";
        }

        private void txtInt3_Leave(object sender, EventArgs e)
        {
            if (txtInt3.Text == "") txtInt3.Text = "0"; 
        }
        /// <summary>
        /// True when every character is a hex digit or a dot. An empty string also returns true
        /// because the loop never runs, while a space makes it false.
        /// </summary>
        private  bool  IsValidHex(string strValue)
        {
            bool bResult = true;

            string str = "abcdefABCDEF1234567890.";
             
            for (int i = 0; i < strValue.Length; i++)
            {
                string s = strValue.Substring(i, 1).ToString(); 
                if(!str.Contains(s))
                {
                   bResult = false;
                   break;
                }
            }
          
            return bResult;
        }

        #endregion

        #region 范围设置

        /// <summary>
        /// Every edit of the lower bound is saved at once, so the Save range button does not need
        /// to write anything.
        /// </summary>
        private void txt1_TextChanged(object sender, EventArgs e)
        {
            PublicVariable.iniDefault.WriteValue("Serial", "Range1", txt1.Text.ToString()); 
        }

        private void txt2_TextChanged(object sender, EventArgs e)
        {
            PublicVariable.iniDefault.WriteValue("Serial", "Range2", txt2.Text.ToString());
        }

        /// <summary>
        /// The range boxes are disabled by default; this only unlocks them for editing.
        /// </summary>
        private void btnEnable_Click(object sender, EventArgs e)
        {
            txt1.Enabled = true;
            txt2.Enabled = true;
        }

        /// <summary>
        /// Keeps the upper bound at least as large as the lower bound: with txt1 at 500 and txt2 at
        /// 300, txt2 becomes 500. Text that fails to parse counts as 0, so an empty txt2 also
        /// becomes 500, and the caret is moved to the end.
        /// </summary>
        private void txt2_Leave(object sender, EventArgs e)
        {
            UInt64 num1;
            UInt64 num2;
            UInt64.TryParse(txt1.Text, out num1);
            UInt64.TryParse(txt2.Text, out num2);
            if (num2 < num1) txt2.Text = num1.ToString();
            txt2.SelectionStart = txt2.Text.Length;
        }

        /// <summary>
        /// A lower bound above the upper bound is reset to "0" rather than clamped; for example
        /// txt1 900 with txt2 500 gives txt1 0.
        /// </summary>
        private void txt1_Leave(object sender, EventArgs e)
        {
            UInt64 num1;
            UInt64 num2;
            UInt64.TryParse(txt1.Text, out num1);
            UInt64.TryParse(txt2.Text, out num2);
            if (num1 > num2) txt1.Text = "0";
            txt1.SelectionStart = txt1.Text.Length;
        }

        /// <summary>
        /// Locks the range boxes again; their values were already written to the ini by the
        /// TextChanged handlers.
        /// </summary>
        private void btnRange_Click(object sender, EventArgs e)
        {
            txt1.Enabled = false;
            txt2.Enabled = false;
        }

        #endregion
 
        /// <summary>
        /// Each spinner saves its own part of the address, which FrmSequence_Load restores only
        /// when the saved key holds text.
        /// </summary>
        private void nuAddress1_ValueChanged(object sender, EventArgs e)
        {
            PublicVariable.iniDefault.WriteValue("Serial", "Num1", nuAddress1.Value.ToString());
        }

        private void txtModel_TextChanged(object sender, EventArgs e)
        {
            PublicVariable.iniDefault.WriteValue("Serial", "Model", txtModel.Text.ToString());
        }

        private void txtRemark_TextChanged(object sender, EventArgs e)
        {
            PublicVariable.iniDefault.WriteValue("Serial", "Remark", txtRemark.Text.ToString());

        }

        private void nuAddress2_ValueChanged(object sender, EventArgs e)
        {
            PublicVariable.iniDefault.WriteValue("Serial", "Num2", nuAddress2.Value.ToString());
        }

        private void nuAddress3_ValueChanged(object sender, EventArgs e)
        {
            PublicVariable.iniDefault.WriteValue("Serial", "Num3", nuAddress3.Value.ToString());
        }
    }
}
