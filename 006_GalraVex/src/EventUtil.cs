using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace GalraVex
{
    /// <summary>
    /// Raises an event's delegate; a null delegate (no handler) does nothing. With a receiving
    /// control that has a window, the call is marshalled to the control's thread: FireEvent posts it
    /// (BeginInvoke), FireEventSync waits for it (Invoke). Without one it runs on the caller's thread.
    /// </summary>
    public class EventUtil
    {
        public static void FireEvent(Delegate d, params object[] args)
        {
            FireEvent(null, d, args);
        }

        public static void FireEvent(Control receiver, Delegate d, params object[] args)
        {
            if (d == null) return;
            if (receiver != null && receiver.IsHandleCreated && receiver.InvokeRequired)
            {
                receiver.BeginInvoke(d, args);
                return;
            }
            Invoke(d, args);
        }

        public static void FireEventSync(Delegate d, params object[] args)
        {
            FireEventSync(null, d, args);
        }

        public static void FireEventSync(Control receiver, Delegate d, params object[] args)
        {
            if (d == null) return;
            if (receiver != null && receiver.IsHandleCreated && receiver.InvokeRequired)
            {
                receiver.Invoke(d, args);
                return;
            }
            Invoke(d, args);
        }

        private static void Invoke(Delegate d, object[] args)
        {
            try
            {
                d.DynamicInvoke(args);
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
        }
    }
}
