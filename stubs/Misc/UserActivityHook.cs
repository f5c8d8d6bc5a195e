// Stand-in for UserActivityHook, an outside class that installs a global Win32 keyboard hook (SetWindowsHookEx).
// This replacement raises its key events from the application's own keyboard messages (Application.AddMessageFilter),
// which is what FrmGloableScene needs (holding Ctrl while it is active).
using System.Windows.Forms;

public class UserActivityHook : IMessageFilter
{
    private const int WM_KEYDOWN = 0x100, WM_KEYUP = 0x101, WM_CHAR = 0x102, WM_SYSKEYDOWN = 0x104, WM_SYSKEYUP = 0x105;
    private bool started;

    public event KeyEventHandler KeyDownEvent;
    public event KeyPressEventHandler KeyPressEvent;
    public event KeyEventHandler KeyUpEvent;

    public void Start()
    {
        if (!started)
            Application.AddMessageFilter(this);
        started = true;
    }

    public void Stop()
    {
        if (started)
            Application.RemoveMessageFilter(this);
        started = false;
    }

    // the message goes on to its control as usual
    public bool PreFilterMessage(ref Message m)
    {
        if ((m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN) && KeyDownEvent != null)
            KeyDownEvent(this, new KeyEventArgs((Keys)(m.WParam.ToInt64() & 0xFFFF) | Control.ModifierKeys));
        else if ((m.Msg == WM_KEYUP || m.Msg == WM_SYSKEYUP) && KeyUpEvent != null)
            KeyUpEvent(this, new KeyEventArgs((Keys)(m.WParam.ToInt64() & 0xFFFF) | Control.ModifierKeys));
        else if (m.Msg == WM_CHAR && KeyPressEvent != null)
            KeyPressEvent(this, new KeyPressEventArgs((char)m.WParam.ToInt64()));
        return false;
    }
}
