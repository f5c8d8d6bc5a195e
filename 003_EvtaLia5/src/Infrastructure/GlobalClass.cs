/*
 * Static helpers shared by forms. The hex conversions pass straight through to PublicFunction, a
 * routine empties a panel, and two handlers keep a TextBox to digits: KeyPress blocks typed
 * characters and KeyUp cleans pasted text.
 */
using System.Windows.Forms;

namespace EvtaLia._5
{
    /// <summary>
    /// 公共辅助方法（十六进制转换与 PublicFunction 相同）
    /// </summary>
    public static class GlobalClass
    {
        //下载是否已结束（停止下载时置位）
        public static bool IsDownloadReturn = false;

        public static string AddLeftZero(string data, int length)
        {
            return PublicFunction.AddLeftZero(data, length);
        }

        public static string ByteToHex(byte[] data)
        {
            return PublicFunction.ByteToHex(data);
        }

        public static string ByteToHex(byte[] data, int startIndex, int length)
        {
            return PublicFunction.ByteToHex(data, startIndex, length);
        }

        public static byte[] HexToByte(string hexStr)
        {
            return PublicFunction.HexToByte(hexStr);
        }

        //释放面板中所有动态控件
        public static void DisposePanel(Panel pnl)
        {
            // Takes the first child each time and removes it before disposing it, so the loop ends
            // when the collection is empty and no disposed child stays attached.
            while (pnl.Controls.Count > 0)
            {
                Control c = pnl.Controls[0];
                pnl.Controls.RemoveAt(0);
                c.Dispose();
            }
        }

        //文本框只允许输入数字
        public static void txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters such as backspace still pass. char.IsDigit also accepts non-ASCII
            // digits, which KeyUp then removes with its [^0-9] pattern.
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
                e.Handled = true;
        }

        //去掉粘贴进来的非数字字符
        public static void txt_KeyUp(object sender, KeyEventArgs e)
        {
            TextBox txt = sender as TextBox;
            if (txt == null)
                return;
            string digits = System.Text.RegularExpressions.Regex.Replace(txt.Text, "[^0-9]", "");
            if (digits != txt.Text)
            {
                // Puts the caret at the end, because assigning Text moves it.
                txt.Text = digits;
                txt.SelectionStart = txt.TextLength;
            }
        }
    }
}
