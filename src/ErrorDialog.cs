/*
 * Shows the active errors in a top-most window and keeps it in step with ErrorManager. Once its
 * handle exists, it subscribes to the global Set and Cleared events. It beeps and re-activates on
 * each new error, and closes itself when the last error clears if CloseAutomatically is on. The
 * callbacks run on the thread that raised the error, so UI work is posted through BeginInvoke.
 * Whatever path closes the form, OnFormClosed removes both handlers.
 */
using System;
using System.Windows.Forms;
using System.Media;

namespace Ellalin.Metrology.ErrorHandling
{
    public partial class ErrorDialog : Form
    {
        private bool closeAutomatically;
        private bool showInfoSeverity;

        /// <summary>
        /// Hiding the Close button lets the list fill the whole client area. Showing it undocks the
        /// list, so the designer anchors leave room for the button below.
        /// </summary>
        public bool AllowOperatorToClose
        {
            get
            {
                return close.Visible;
            }
            set
            {
                close.Visible = value;
                if (value)
                {
                    errorListControl1.Dock = DockStyle.None;
                }
                else
                {
                    errorListControl1.Dock = DockStyle.Fill;
                }
            }
        }

        public bool CloseAutomatically
        {
            get
            {
                return closeAutomatically;
            }
            set
            {
                closeAutomatically = value;
            }
        }

        public bool ShowInfoSeverity
        {
            get
            {
                return showInfoSeverity;
            }
            set
            {
                showInfoSeverity = value;
                if (errorListControl1 != null) errorListControl1.ShowInfoSeverity = showInfoSeverity;
            }
        }

        public ErrorDialog()
        {
            InitializeComponent();
            if (DesignMode) return;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            // if there are no errors close the dialog
            if (ErrorManager.Count == 0 && closeAutomatically)
            {
                // Close is posted through BeginInvoke, so it runs from the message loop after
                // handle creation finishes. The event handlers are never attached on this path.
                this.BeginInvoke(new VoidDelegate(Close));
                return;
            }

            ErrorManager.Events.Cleared += new EventHandler<ErrorEventArgs>(Error_Cleared);
            ErrorManager.Events.Set += new EventHandler<ErrorEventArgs>(Events_Set);
            base.OnHandleCreated(e);
            SystemSounds.Hand.Play();
        }

        void Events_Set(object sender, ErrorEventArgs errorEventArgs)
        {
            // Called on the raising thread while ErrorManager.SetError holds its lock, so it only
            // posts SetError to the dialog's thread and returns.
            BeginInvoke(new EventHandler<ErrorEventArgs>(SetError), sender, errorEventArgs);
        }

        private void SetError(object sender, ErrorEventArgs errorEventArgs)
        {
            this.Activate();
            SystemSounds.Hand.Play();
        }

        void Error_Cleared(object sender, ErrorEventArgs errorEventArgs)
        {
            // Runs on the raising thread. Count re-enters the activeErrors lock that ClearError
            // already holds on this same thread, which Monitor allows.
            if (ErrorManager.Count == 0 && closeAutomatically)
            {
                ErrorManager.Events.Cleared -= new EventHandler<ErrorEventArgs>(Error_Cleared);
                ErrorManager.Events.Set -= new EventHandler<ErrorEventArgs>(Events_Set);
                this.BeginInvoke(new VoidDelegate(Close));
            }
        }

        /// <summary>
        /// Every close, from the Close button, Error_Cleared or ErrorManager.SurpressShowDialog,
        /// passes here, so the handlers are removed here.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            ErrorManager.Events.Cleared -= new EventHandler<ErrorEventArgs>(Error_Cleared);
            ErrorManager.Events.Set -= new EventHandler<ErrorEventArgs>(Events_Set);
            base.OnFormClosed(e);
        }

        private void close_Click(object sender, EventArgs e)
        {
            Close();
        }

        private delegate void VoidDelegate();
    }
}
