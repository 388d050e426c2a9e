using System;
using System.Drawing;
using System.Windows.Forms;

namespace Calranex.Utility
{
    /// <summary>
    /// Small modal form shown while a worker runs; the worker closes it through Close, which gives
    /// DialogResult.OK. Closed by the user (Alt+F4) it gives DialogResult.Cancel.
    /// </summary>
    public class FrmSplashScreen : Form
    {
        #region Private Variables
        private readonly Label _splashLabel = new Label();
        private readonly object _closeLock = new object();
        private bool _closeRequested;
        #endregion

        public string SplashLabelText
        {
            get { return _splashLabel.Text; }
            set { _splashLabel.Text = value; }
        }

        //constructor
        public FrmSplashScreen()
        {
            _splashLabel.Dock = DockStyle.Fill;
            _splashLabel.TextAlign = ContentAlignment.MiddleCenter;
            _splashLabel.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            _splashLabel.Text = "Please wait...";
            Controls.Add(_splashLabel);

            ClientSize = new Size(260, 80);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            Text = "";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// False while the form has no window, so a worker that finishes before the form is shown
        /// calls Close directly instead of invoking on a missing window.
        /// </summary>
        public new bool InvokeRequired
        {
            get { return IsHandleCreated && base.InvokeRequired; }
        }

        /// <summary>
        /// Before the form is shown this only marks the close; the form then closes as soon as it
        /// is shown.
        /// </summary>
        public new void Close()
        {
            lock (_closeLock)
            {
                _closeRequested = true;
                if (!IsHandleCreated || !Visible)
                {
                    return;
                }
            }
            if (base.InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(CloseIfShown));
                return;
            }
            base.Close();
        }

        private void CloseIfShown()
        {
            if (Visible)
            {
                base.Close();
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            lock (_closeLock)
            {
                if (Visible && _closeRequested)
                {
                    BeginInvoke(new MethodInvoker(CloseIfShown));
                }
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            lock (_closeLock)
            {
                DialogResult = _closeRequested ? DialogResult.OK : DialogResult.Cancel;
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            lock (_closeLock)
            {
                _closeRequested = false;
            }
        }
    }
}
