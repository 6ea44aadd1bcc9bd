using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace GalraVex
{
    public class Win32Api
    {
        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern bool User32SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Brings the window to the front: through user32 on Windows, elsewhere (Mono) by
        /// activating the form that owns the handle.
        /// </summary>
        public static bool SetForegroundWindow(IntPtr hWnd)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                return User32SetForegroundWindow(hWnd);
            }
            Form form = Control.FromHandle(hWnd) as Form;
            if (form == null) return false;
            form.Activate();
            return true;
        }
    }
}
