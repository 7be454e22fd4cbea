/*
 * Shows a wait cursor on a Windows Forms control while work runs, and restores the control's
 * earlier cursor when the indicator is disposed. The static helpers run a delegate inside a using
 * block, so the cursor is reset before any success callback runs. Invoke reports every exception
 * through DisplayError, which logs it and shows a message box, while ApplyInvoke lets exceptions
 * reach its caller.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using SelraNia.Server.ConfigurationLibrary;

namespace SelraNia.Server.ConfigurationManager
{
    public class ProgressIndicator : IDisposable
    {
        private Control m_Parent;
        /// <summary>
        /// Cursor captured in Start so that Stop can put it back.
        /// </summary>
        private Cursor m_Cursor;

        #region Constructor

        /// <summary>
        /// Start runs right away, so ShowOn returns an indicator that already shows the wait
        /// cursor; callers must dispose it.
        /// </summary>
        private ProgressIndicator(Control parent)
        {
            m_Parent = parent;

            Start();
        }

        public static ProgressIndicator ShowOn(Control parent)
        {
            return new ProgressIndicator(parent);
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Stop();
        }

        public virtual void Start()
        {
            // Display a wait cursor
            m_Cursor = m_Parent.Cursor;
            m_Parent.Cursor = Cursors.WaitCursor;
        }

        public virtual void Stop()
        {
            m_Parent.Cursor = m_Cursor;
        }

        #endregion

        public static void Invoke(Control parent, MethodInvoker method)
        {
            Invoke(parent, method, null);
        }

        public static void Invoke(Control parent, MethodInvoker method, MethodInvoker onSuccess)
        {
            try
            {
                // Dispose resets the cursor even when method throws, so the error box appears with
                // the normal cursor.
                using (ProgressIndicator.ShowOn(parent))
                {
                    method.Invoke();
                }

                if (onSuccess != null)
                {
                    onSuccess.Invoke();
                }
            }
            catch (TargetInvocationException ex)
            {
                // The inner exception's message is shown, but the stack trace logged is the
                // wrapper's own.
                if (ex.InnerException != null)
                {
                    DisplayError(ex.InnerException.Message, ex.StackTrace);
                }
                else
                {
                    DisplayError(ex.Message, ex.StackTrace);
                }
            }
            catch (ConfigurationManagerException ex)
            {
                DisplayError(ex.Message, ex.StackTrace);
            }
            catch (Exception ex)
            {
                DisplayError(ex.Message, ex.StackTrace);
            }
        }


        public static ApplyResult ApplyInvoke(Control parent, ApplyMethodInvoker method, MethodInvoker onSuccess)
        {
            ApplyResult applyResult = null;
            // With no catch here, a throwing method still gets its cursor reset, then the
            // exception propagates and onSuccess is skipped.
            using (ProgressIndicator.ShowOn(parent))
            {
                applyResult = method.Invoke();
            }

            if (onSuccess != null)
            {
                onSuccess.Invoke();
            }
            return applyResult;
        }


        public static void DisplayError(string message, string stackTrace)
        {
            // The log entry gets the message and the stack trace joined by CRLF; the user sees
            // only the message.
            EventLog.WriteEntry("SelraNia Configuration Management",
                                message + "\r\n" + stackTrace,
                                EventLogEntryType.Error);

            MessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void DisplaySuccess()
        {
            MessageBox.Show("Test succeeded.", "Test", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
