/*
 * Checks start-up jobs of the program: the ini reader and writer, adding, listing and deleting
 * devices in the database, FrmMain's language switch, and adding a device through FrmAddDevice.
 * Each test first sets Application.StartupPath to the test output folder, so the program finds its
 * ini and language files there. Devices get random addresses not yet in the database and are
 * deleted at the end. Grids come from NewDeviceGrid with six plain columns, which the program
 * fills by index.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using EvtaLia._5;
using Xunit;

namespace Tests.Part003
{
    // Part 003 start-up jobs: settings ini, device list from the database, language switch of FrmMain.
    public class StartTests
    {
        public StartTests()
        {
            ProgramFolder.Use();
        }

        [Fact]
        public void IniWriteThenRead()
        {
            // A unique temporary folder per run, deleted at the end.
            string dir = Path.Combine(Path.GetTempPath(), "h003ini" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            IniReaderWriter ini = new IniReaderWriter(dir + "\\Serial.ini");
            ini.WriteValue("Serial", "Range1", "1");
            ini.WriteValue("Language", "LanguageID", "1");
            // Writing the same key again replaces its value, and a new reader on the same file
            // sees the new value.
            ini.WriteValue("Serial", "Range1", "7");
            Assert.Equal("7", new IniReaderWriter(dir + "\\Serial.ini").ReadValue("Serial", "Range1"));
            Assert.Equal("1", ini.ReadValue("Language", "LanguageID"));
            // A missing key reads as an empty string, or as the default when one is given.
            Assert.Equal("", ini.ReadValue("Serial", "Range2"));
            Assert.Equal("x", ini.ReadValue("Serial", "Range2", "x"));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void DeviceListComesFromTheDatabase()
        {
            PublicVariable.isPelvevel = true;
            // Draws addresses 1.1.100 to 1.1.249 until a free one is found, so no existing device
            // is touched.
            string address = "1.1." + new Random().Next(100, 250);
            while (DeviceInfo.Exists(address))
                address = "1.1." + new Random().Next(100, 250);
            int id = DeviceInfo.Add(address, "M/IRAC.1(V1.0)", "hall");
            Assert.True(id > 0);
            Assert.True(DeviceInfo.Exists(address));
            // The IR model name maps to device type 4.
            Assert.Equal(4, DeviceInfo.GetDevieTypeIDFromNameForPelvevel("M/IRAC.1(V1.0)"));

            DataGridView dgv = NewDeviceGrid();
            // The program fills the grid: address in column 1, model in 2, name in 3, database ID
            // as text in 4.
            DeviceInfo.ReadDeviceListToDatagridViewForPelvevel(dgv);
            DataGridViewRow row = FindRow(dgv, address);
            Assert.NotNull(row);
            Assert.Equal("M/IRAC.1(V1.0)", row.Cells[2].Value);
            Assert.Equal("hall", row.Cells[3].Value);
            Assert.Equal(id.ToString(), row.Cells[4].Value);

            // Delete returns true on success, and a newly filled grid no longer lists the address.
            Assert.True(DeviceInfo.Delete(id));
            dgv = NewDeviceGrid();
            DeviceInfo.ReadDeviceListToDatagridViewForPelvevel(dgv);
            Assert.Null(FindRow(dgv, address));
        }

        [Fact]
        public void MainFormSwitchesLanguage()
        {
            string ini = Path.Combine(Application.StartupPath, "ConfigureInfo", "CommunicationMode.ini");
            // LanguageID 0 is written first so the form starts in English whatever an earlier run
            // left.
            new IniReaderWriter(ini).WriteValue("Language", "LanguageID", "0");
            using (FrmMain frm = new FrmMain())
            {
                frm.WindowState = FormWindowState.Normal;
                frm.Show();
                Application.DoEvents();
                ToolStripMenuItem add = Field<ToolStripMenuItem>(frm, "tsiAdd");
                Assert.Equal("Add device", add.Text);
                // The title is the pelvevel version and the program version joined by a space.
                Assert.Equal(PublicVariable.Pelvevel_Version + " " + PublicVariable.ProgramVersion, frm.Text);

                // The Chinese menu item relabels menus, grid headers and the shared information
                // string, and stores LanguageID 1 in the ini.
                Field<ToolStripMenuItem>(frm, "tsmiChinese").PerformClick();
                Assert.Equal("增加设备", add.Text);
                Assert.Equal("物理地址", Field<DataGridView>(frm, "dgvDeviceList").Columns[1].HeaderText);
                Assert.Equal("删除", Field<ToolStripMenuItem>(frm, "tsiCmsDelete").Text);
                Assert.Equal("信息", PublicVariable.StrInformation);
                Assert.Equal("1", new IniReaderWriter(ini).ReadValue("Language", "LanguageID"));

                // Switching back restores the English text and stores LanguageID 0.
                Field<ToolStripMenuItem>(frm, "tsmiEnglish").PerformClick();
                Assert.Equal("Add device", add.Text);
                Assert.Equal("0", new IniReaderWriter(ini).ReadValue("Language", "LanguageID"));
                frm.Close();
            }
        }

        [Fact]
        public void AddDeviceFormAddsTheDevice()
        {
            PublicVariable.isPelvevel = true;
            // The add form takes its message texts from the English language file.
            PublicVariable.iniOthers = new IniReaderWriter(Application.StartupPath + "\\Language\\Eng.ini");
            DataGridView dgv = NewDeviceGrid();
            // Next(1, 250) gives 1 to 249, drawn again until 2.2.address is free.
            int address = new Random().Next(1, 250);
            while (DeviceInfo.Exists("2.2." + address))
                address = new Random().Next(1, 250);
            using (FrmAddDevice frm = new FrmAddDevice(dgv))
            {
                frm.Show();
                // The type combo starts on the IR model.
                Assert.Equal("M/IRAC.1(V1.0)", Field<ComboBox>(frm, "cboDeviceType").Text);
                Field<NumericUpDown>(frm, "nuAddress1").Value = 2;
                Field<NumericUpDown>(frm, "nuAddress2").Value = 2;
                Field<NumericUpDown>(frm, "nuAddress3").Value = address;
                Field<TextBox>(frm, "txtRemark").Text = "kitchen";
                Field<Button>(frm, "btnAdd").PerformClick();
                frm.Close();
            }
            // The form adds one row to the grid it was given; the database ID in column 4 is then
            // used to delete the device.
            Assert.Equal(1, dgv.RowCount);
            Assert.Equal("2.2." + address, dgv[1, 0].Value);
            Assert.True(DeviceInfo.Exists("2.2." + address));
            Assert.True(DeviceInfo.Delete(Convert.ToInt32(dgv[4, 0].Value)));
        }

        static DataGridView NewDeviceGrid()
        {
            DataGridView dgv = new DataGridView();
            for (int i = 0; i < 6; i++)
                dgv.Columns.Add("c" + i, "c" + i);
            // With the new-row line turned off, RowCount counts only the added rows.
            dgv.AllowUserToAddRows = false;
            return dgv;
        }

        static DataGridViewRow FindRow(DataGridView dgv, string address)
        {
            // Returns the first row whose column 1 equals the address, or null when none does.
            foreach (DataGridViewRow r in dgv.Rows)
            {
                if ((string)r.Cells[1].Value == address)
                    return r;
            }
            return null;
        }

        static T Field<T>(object o, string name)
        {
            // Public fields are included as well as private ones.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o);
        }
    }
}
