/*
 * Runs KNX jobs of the program on the Falcon interface and checks the telegrams it records in
 * FalconBus.log, plus the serial-number form and the timing helper. Each job's part of the log is
 * isolated by taking the log length before the job and reading only what was added after it.
 * Private fields and handlers of FrmSequence are reached by reflection, and message boxes that
 * jobs show are closed by a timer from CloseMessageBoxes while the job runs. Two tests rename or
 * alter database tables and undo that in finally.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using EvtaLia._5;
using KnxCommunication;
using Xunit;

namespace Tests.Part003
{
    /// <summary>KNX jobs of 003 run through the Falcon stand-in (stubs/Falcon, bus from FalconBus.txt, telegrams in FalconBus.log).</summary>
    [Collection("WinForms")]
    public class KnxJobsTests
    {
        // FalconBus.txt is read from, and FalconBus.log written to, the stand-in's folder (the test output folder)
        static readonly string Dir = Path.GetDirectoryName(typeof(EIBA.Interop.Falcon.ClassCreatorClass).Assembly.Location);

        public KnxJobsTests()
        {
            ProgramFolder.Use();
            PublicVariable.iniDefault = new IniReaderWriter(Application.StartupPath + "\\ConfigureInfo\\CommunicationMode.ini");
            PublicVariable.iniOthers = new IniReaderWriter(Application.StartupPath + "\\Language\\Eng.ini");
            KnxFalconCommunicate.strInterface = "Falcon-USB-Sim";
        }

        /// <summary>
        /// Polls up to the given milliseconds while pumping messages; unlike a pass/fail wait it
        /// returns nothing, so callers assert on the result afterwards.
        /// </summary>
        static void Pump(Func<bool> done, int ms = 8000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!done() && sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        static long LogLength()
        {
            string f = Path.Combine(Dir, "FalconBus.log");
            // A missing log counts as length 0, so a first run reads the log from its beginning.
            return File.Exists(f) ? new FileInfo(f).Length : 0;
        }

        static string LogSince(long pos)
        {
            // ReadWrite sharing lets the log be read while the writer may still hold it open.
            using (FileStream fs = new FileStream(Path.Combine(Dir, "FalconBus.log"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                fs.Seek(pos, SeekOrigin.Begin);
                return new StreamReader(fs, Encoding.UTF8).ReadToEnd();
            }
        }

        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        static void Call(object o, string name)
        {
            // Invokes a private click handler with a null sender and empty event args.
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, EventArgs.Empty });
        }

        // closes the message boxes a job shows when it ends (modal loops keep pumping this timer), handing their text to shown
        static System.Windows.Forms.Timer CloseMessageBoxes(Action<string> shown = null)
        {
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                // Matches every open form whose type name contains "MessageBox"; the text is read
                // before closing so the callback sees it.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name.Contains("MessageBox")).ToList())
                {
                    if (shown != null)
                        shown((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    f.Close();
                }
            };
            t.Start();
            return t;
        }

        [Fact]
        public void IrListDownloadsToTypeFourDevice()
        {
            KnxFalconCommunicate knx = new KnxFalconCommunicate();
            CompleteStatus? result = null;
            knx.ProgressChanged += e => { };
            knx.DownloadResult += e => result = e.Result;
            // Thirty bytes, 1 to 30, so the expected writes are two 12-byte chunks and a final
            // 6-byte chunk (12 + 12 + 6 = 30).
            byte[] data = Enumerable.Range(1, 30).Select(i => (byte)i).ToArray();
            long pos = LogLength();

            // Result arrives through the DownloadResult event, so the test pumps until it is set
            // or 15 seconds pass.
            knx.DownloadInfoToDevice(0, "1.1.10", data, "127.0.0.1", 0, 0x4000, 4, null);
            Pump(() => result != null, 15000);

            Assert.Equal(CompleteStatus.Success, result);
            string log = LogSince(pos);
            // A MemoryResponse from the device must appear in the log before the data is written.
            Assert.Matches(@"1\.1\.10 -> \S+ MemoryResponse @4C88 \(5\): 04 20 89 11", log);
            Assert.Contains("-> 1.1.10 MemoryWrite @4000 (12): 01 02 03 04 05 06 07 08 09 0A 0B 0C", log);
            Assert.Contains("-> 1.1.10 MemoryWrite @4000 (12): 0D 0E 0F 10 11 12 13 14 15 16 17 18", log);
            Assert.Contains("-> 1.1.10 MemoryWrite @4000 (6): 19 1A 1B 1C 1D 1E", log);
            // The reset must be logged after the last 6-byte chunk, not before it.
            Assert.True(log.IndexOf("-> 1.1.10 Reset") > log.IndexOf("(6): 19 1A 1B 1C 1D 1E"));
        }

        [Fact]
        public void SerialNumberIsReadWrittenAndReadBack()
        {
            using (FrmSequence frm = new FrmSequence())
            {
                frm.Show();
                Application.DoEvents();
                Field<NumericUpDown>(frm, "nuAddress1").Value = 1;
                Field<NumericUpDown>(frm, "nuAddress2").Value = 1;
                Field<NumericUpDown>(frm, "nuAddress3").Value = 10;
                Call(frm, "btnRead_Click");
                // First read must give six two-digit hex groups separated by dots.
                Assert.Matches("^[0-9A-F]{2}(\\.[0-9A-F]{2}){5}$", Field<TextBox>(frm, "txtHex1").Text);

                // Six hex digits get dots inserted at positions 2 and 5: "123456" becomes
                // "12.34.56", giving "00.AB.12.34.56.01".
                string serial = "00.AB." + new Random().Next(0x100000, 0xFFFFFF).ToString("X6").Insert(2, ".").Insert(5, ".") + ".01";
                Field<MaskedTextBox>(frm, "txtHex3").Text = serial;
                // The manual write shows message boxes when it ends; the timer closes them so the
                // call can return.
                System.Windows.Forms.Timer t = CloseMessageBoxes();
                Call(frm, "btnManually_Click");
                t.Stop();

                Call(frm, "btnRead_Click");
                // Reading back must give exactly the serial written.
                Assert.Equal(serial, Field<TextBox>(frm, "txtHex1").Text);
            }
        }

        // a serial number written to the device but not recorded in the history (the database refuses it) is reported as failed
        [Fact]
        public void SerialNumberWithoutItsHistoryRecordIsReportedFailed()
        {
            // With the history table renamed, recording the serial fails even though the device
            // write may succeed.
            FormsJobsTests.Db("ExecuteNonQuery", "alter table MACList rename to MACListAway");
            string shown = null;
            // Keeps only the last message text shown.
            System.Windows.Forms.Timer t = CloseMessageBoxes(text => shown = text);
            try
            {
                using (FrmSequence frm = new FrmSequence())
                {
                    frm.Show();
                    Field<NumericUpDown>(frm, "nuAddress1").Value = 1;
                    Field<NumericUpDown>(frm, "nuAddress2").Value = 1;
                    Field<NumericUpDown>(frm, "nuAddress3").Value = 10;
                    Field<MaskedTextBox>(frm, "txtHex3").Text = "00.AB.12.34.56.02";
                    Call(frm, "btnManually_Click");
                }
            }
            finally
            {
                t.Stop();
                // Restored in finally so later tests find the table under its usual name.
                FormsJobsTests.Db("ExecuteNonQuery", "alter table MACListAway rename to MACList");
            }
            // The reported message must be the language file's Public/00006 text.
            Assert.Equal(PublicVariable.iniOthers.ReadValue("Public", "00006"), shown);
        }

        // the resend and pause loops wait on PublicFunction.Compare: across midnight it still counts the time passed
        [Fact]
        public void WaitsCountTheTimeAcrossMidnight()
        {
            // One second after midnight against one second before it on the previous day gives 2
            // seconds, 2000 milliseconds, not a negative value.
            Assert.Equal(2000, PublicFunction.Compare(new DateTime(2026, 12, 13, 0, 0, 1), new DateTime(2026, 12, 12, 23, 59, 59)));
        }
    }
}
