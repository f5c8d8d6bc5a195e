/*
 * Shows a growing list of device addresses taken from PublicVariable.OnBootModeDeviceList. Load
 * starts a myConnectionlessClass listener with isCheckUpgrad set, and Shown enables a one-second
 * timer. Each tick runs backgroundWorker1_DoWork on the UI thread, which appends entries not yet
 * in the read-only text box. Closing the form stops the timer and then the listener, which Load
 * created.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Linq;
using Microsoft.Win32;

namespace EvtaLia._5
{
    public partial class FrmCheckAddress : System.Windows.Forms.Form
    {
        public FrmCheckAddress()
        {
            InitializeComponent();
        }

        #region Fields (3) 

        //报文类型
        private byte bytType = new byte();

        /// <summary>
        /// The parameterless constructor leaves bytType at 0.
        /// </summary>
        public FrmCheckAddress(byte byttype)
        {
            InitializeComponent();
            this.bytType = byttype;
        }

        //监听(主要用于Tunneling)
        private myConnectionlessClass myListentemp;

        //正在处理
        private bool isDeal = false;

        #endregion Fields 

        #region Methods (5) 

        // Private Methods (5) 

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // isDeal skips a pass while another is running; the count check skips the scan
                // once the box has at least as many lines as the list has entries.
                if (!isDeal)
                {
                    //处理设备列表地址
                    if (PublicVariable.OnBootModeDeviceList.Count > 0 && txtList.Lines.Length < PublicVariable.OnBootModeDeviceList.Count)
                    {
                        isDeal = true;
                        for (int i = 0; i < PublicVariable.OnBootModeDeviceList.Count; i++)
                        {
                            string str = PublicVariable.OnBootModeDeviceList[i];
                            // The text is split again for each entry, so an address appended
                            // earlier in the same pass counts as present, and duplicates in the
                            // list appear once.
                            string[] sArray = txtList.Text.Split('\n');
                            if (!sArray.Contains(str))
                            {
                                // Timer ticks arrive on the UI thread and take the direct append;
                                // FlushClient with Invoke is used only for calls from another
                                // thread.
                                if (txtList.InvokeRequired)
                                {
                                    FlushClient fc = new FlushClient(ThreadFunction);
                                    Invoke(fc, new object[] { str });
                                }
                                else
                                {
                                    txtList.AppendText(str + "\n");
                                }
                            }
                        }
                        isDeal = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
            }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        private delegate void FlushClient(string str);

        private void FrmCheckAddress_FormClosed(object sender, FormClosedEventArgs e)
        {
            //停止取地址定时器
            this.timer1.Enabled = false;
            //监听停止
            myListentemp.stopReceive();
        }

        private void FrmCheckAddress_Load(object sender, EventArgs e)
        {
            Localization.ReadLanguage(this);
            myListentemp = new myConnectionlessClass();
            myListentemp.isCheckUpgrad = true;
            myListentemp.Run();
        }

        //显示
        private void FrmCheckAddress_Shown(object sender, EventArgs e)
        {
            this.timer1.Enabled = true;
        }

        private void ThreadFunction(string str)
        {
            this.txtList.AppendText(str + "\n");
        }

        //定时器 
        private void timer1_Tick(object sender, EventArgs e)
        {
            backgroundWorker1_DoWork(null, null);
        }

        #endregion Methods 
    }
}
