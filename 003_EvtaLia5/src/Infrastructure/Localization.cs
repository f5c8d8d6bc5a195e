/*
 * Applies translated texts to a form. It picks Chn.ini or Eng.ini in the program folder, uses the
 * form's Name as the section, and walks every control recursively, looking each one up by its
 * Name. Tool strip items, context menu items and grid column headers are included.
 */
using System.Windows.Forms;

namespace EvtaLia._5
{
    /// <summary>
    /// 调整界面语言：遍历窗体中所有控件，按 [窗体名] 控件名=文字 设置 Text 属性
    /// 语言文件按 PublicVariable.ProgramLanguage 选择（切换语言时它先于 iniOthers 改变）
    /// </summary>
    public static class Localization
    {
        public static void ReadLanguage(Control form)
        {
            // Any language other than the Chinese constant uses the English file.
            string file = PublicVariable.ProgramLanguage == PublicVariable.constChanese ? "\\Language\\Chn.ini" : "\\Language\\Eng.ini";
            IniReaderWriter ini = new IniReaderWriter(Application.StartupPath + file);
            string section = form.Name;
            SetText(ini, section, form);
        }

        private static void SetText(IniReaderWriter ini, string section, Control ctl)
        {
            string text = ini.ReadValue(section, ctl.Name);
            // Unnamed controls and missing keys keep their designer text.
            if (ctl.Name != "" && text != "")
                ctl.Text = text;
            if (ctl is ToolStrip)
                SetItems(ini, section, ((ToolStrip)ctl).Items);
            if (ctl.ContextMenuStrip != null)
                SetItems(ini, section, ctl.ContextMenuStrip.Items);
            if (ctl is DataGridView)
            {
                foreach (DataGridViewColumn col in ((DataGridView)ctl).Columns)
                {
                    text = ini.ReadValue(section, col.Name);
                    if (col.Name != "" && text != "")
                        col.HeaderText = text;
                }
            }
            // Recursion reaches nested containers, and each lookup reads the INI file again.
            foreach (Control child in ctl.Controls)
                SetText(ini, section, child);
        }

        private static void SetItems(IniReaderWriter ini, string section, ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                string text = ini.ReadValue(section, item.Name);
                if (item.Name != "" && text != "")
                    item.Text = text;
                // Drop-down items recurse into their sub-items, so nested menus are translated at
                // any depth.
                if (item is ToolStripDropDownItem)
                    SetItems(ini, section, ((ToolStripDropDownItem)item).DropDownItems);
            }
        }
    }
}
