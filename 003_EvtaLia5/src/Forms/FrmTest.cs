/*
 * Monitors bus telegrams. Start creates a myConnectionlessClass listener and enables a timer that
 * empties PublicVariable.myBusTelegramClass into the list box as time, source address and data.
 * The same button stops monitoring while a listener exists, and closing the form also calls
 * StopMonitor, so the timer and listener are shut down with the window. The queue is cleared
 * before each start so telegrams from an earlier session are not shown.
 */
using System;
using System.Windows.Forms;
using EIBA.Interop.Falcon;

namespace EvtaLia._5
{
    /// <summary>
    /// 测试：总线监控，显示收到的报文（PublicVariable.myBusTelegramClass）
    /// </summary>
    public partial class FrmTest : Form
    {
        private string strSection = "FrmTest";
        private myConnectionlessClass myListentemp;     //监听

        public FrmTest()
        {
            InitializeComponent();
        }

        private void FrmTest_Load(object sender, EventArgs e)
        {
            try
            {
                Localization.ReadLanguage(this);
            }
            catch
            {
            }
        }

        //开始/停止监控
        private void btnStart_Click(object sender, EventArgs e)
        {
            try
            {
                // A null listener means not monitoring; the field doubles as the on/off state of
                // the button.
                if (myListentemp == null)
                {
                    PublicVariable.myBusTelegramClass.Clear();
                    myListentemp = new myConnectionlessClass();
                    if (!myListentemp.Run())
                    {
                        // Reset on a failed Run so the next click tries to start again instead of
                        // stopping.
                        myListentemp = null;
                        MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00000"), PublicVariable.StrError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    timerShow.Enabled = true;
                    btnStart.Text = PublicVariable.iniOthers.ReadValue(strSection, "00002");
                }
                else
                {
                    StopMonitor();
                }
            }
            catch
            {
            }
        }

        private void StopMonitor()
        {
            timerShow.Enabled = false;
            if (myListentemp != null)
                myListentemp.stopReceive();
            myListentemp = null;
            btnStart.Text = PublicVariable.iniOthers.ReadValue(strSection, "00001");
        }

        //显示收到的报文：时间 源地址 数据
        private void timerShow_Tick(object sender, EventArgs e)
        {
            try
            {
                // Drains everything queued since the last tick, not just one telegram.
                while (PublicVariable.myBusTelegramClass.Count > 0)
                {
                    IBusTelegram telegram = PublicVariable.myBusTelegramClass.Dequeue();
                    int intSA = Convert.ToInt32(telegram.SourceAddress);
                    // Splits the 16-bit source address into area.line.device: the top 4 bits, the
                    // next 4 and the low 8. For example, 0x1203 gives 1.2.3.
                    string strSA = ((intSA >> 12) & 0x0f).ToString() + "." + ((intSA >> 8) & 0x0f).ToString() + "." + (intSA & 0xff).ToString();
                    lstTelegram.Items.Add(DateTime.Now.ToString("HH:mm:ss.fff") + "  " + strSA + "  " + telegram.Data);
                    // Keeps the newest line visible.
                    lstTelegram.TopIndex = lstTelegram.Items.Count - 1;
                }
            }
            catch
            {
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            lstTelegram.Items.Clear();
        }

        private void FrmTest_FormClosed(object sender, FormClosedEventArgs e)
        {
            StopMonitor();
        }
    }
}
