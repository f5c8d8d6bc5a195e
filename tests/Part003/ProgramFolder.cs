using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EvtaLia._5;

namespace Tests.Part003
{
    // EvtaLia.5 finds its files under Application.StartupPath, the folder of argv[0]. Under the test host that is the
    // host's folder, so a 003 test first "starts the program" from the test output folder, where its files are copied.
    public static class ProgramFolder
    {
        /// <summary>
        /// "__Internal" binds to the Mono runtime already loaded in the process.
        /// </summary>
        [DllImport("__Internal")]
        static extern int mono_runtime_set_main_args(int argc, string[] argv);

        public static void Use()
        {
            string exe = new Uri(typeof(FrmMain).Assembly.CodeBase).LocalPath;
            // argv is set only when it differs, so repeated calls do nothing.
            if (Application.ExecutablePath != exe)
                mono_runtime_set_main_args(1, new string[] { exe });
        }
    }
}
