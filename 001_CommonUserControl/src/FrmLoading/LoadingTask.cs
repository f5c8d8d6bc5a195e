using System;
using System.Threading;
using CommonUserControl;

namespace FrmLoading
{
    /// <summary>
    /// 任務完成通知：percentFinished 為 100 表示成功，0 表示任務出錯
    /// </summary>
    public delegate void LoadingFinishedHandler(int percentFinished, string guid, byte SubnetID, byte DeviceID, string UpgradeVersion);

    /// <summary>
    /// 在後台線程執行按鈕的任務，完成後觸發 Finished（在後台線程上觸發）
    /// </summary>
    public class LoadingTask
    {
        public event LoadingFinishedHandler Finished;
        public event ControlCommonCscont.TaskDelegate TaskEventWithoutParam;
        public event ControlCommonCscont.TaskDelegateWithobject TaskEventWithObject;

        public string Guid { get; private set; }

        public LoadingTask()
        {
            Guid = System.Guid.NewGuid().ToString();
        }

        public void Start()
        {
            // The thread is a background thread, so a task still running does not keep the process
            // alive at exit.
            Thread thread = new Thread(Run);
            thread.IsBackground = true;
            thread.Start();
        }

        private void Run()
        {
            // The result stays 100 unless a handler throws. An exception in the first handler also
            // skips the second. The exception is only traced, so callers learn of it only through
            // the 0.
            int percent = 100;
            try
            {
                if (TaskEventWithoutParam != null) TaskEventWithoutParam();
                if (TaskEventWithObject != null) TaskEventWithObject(this);
            }
            catch (Exception ex)
            {
                percent = 0;
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
            // Subnet, device and version are always sent as 0, 0 and an empty string from here.
            if (Finished != null) Finished(percent, Guid, 0, 0, "");
        }
    }
}
