/*
 * A WinForms control that lists active errors and shows details for the selected one. On Load it
 * subscribes to ErrorManager's Set and Cleared events and fills the list from GetActiveErrors.
 * Events may arrive on any thread and are posted with BeginInvoke to AddError or ClearError on the
 * UI thread. Each row's Tag holds its Error, which lets selection fill the detail labels and
 * buttons. The Continue, Retry and Stop buttons call Error.Clear with the matching option.
 * Info-severity errors are listed only while ShowInfoSeverity is true.
 */
namespace Ellalin.Metrology.ErrorHandling
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    public partial class ErrorListControl : UserControl
    {
        #region Member Fields

        /// <summary>
        /// Set under destroyLock once the window handle is being destroyed. The event handlers
        /// check it under the same lock, so no BeginInvoke is posted to a handle that is going
        /// away.
        /// </summary>
        private bool destroying;
        private readonly object destroyLock = new object();
        /// <summary>
        /// While false, AddError silently skips Info errors.
        /// </summary>
        private bool showInfoSeverity = false;

        #endregion

        #region Constructors

        public ErrorListControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        [DefaultValue(false)]
        public bool ShowInfoSeverity
        {
            get
            {
                return this.showInfoSeverity;
            }

            set
            {
                // Acts only on a real change, so setting the same value does not rescan or remove
                // rows.
                if (this.showInfoSeverity != value)
                {
                    this.showInfoSeverity = value;

                    if (this.showInfoSeverity)
                    {
                        this.ShowInfoItems();
                    }
                    else
                    {
                        this.HideInfoItems();
                    }
                }
            }
        }

        #endregion

        #region Methods

        private void ErrorListControl_Load(object sender, EventArgs e)
        {
            this.listView1.ShowItemToolTips = true;
            // Subscribing happens before seeding. An error set in between may arrive both ways,
            // but AddError skips any error whose row already exists.
            ErrorManager.Events.Set += this.Events_Set;
            ErrorManager.Events.Cleared += this.Events_Cleared;

            List<Error> errors = ErrorManager.GetActiveErrors();

            foreach (Error error in errors)
            {
                this.AddError(error);
            }

            // Selecting row 0 raises SelectedIndexChanged, which fills the detail area.
            if (this.listView1.Items.Count > 0)
            {
                this.listView1.Items[0].Selected = true;
            }
            else
            {
                // With no rows, the handler is called directly to blank the designer's placeholder
                // texts, such as the name, code and time labels.
                this.listView1_SelectedIndexChanged(this, new EventArgs());
            }
        }

        private void Events_Cleared(object sender, ErrorEventArgs errorEventArgs)
        {
            lock (this.destroyLock)
            {
                if (!this.destroying)
                {
                    // BeginInvoke posts asynchronously, so the raising thread is not blocked while
                    // the UI updates.
                    this.BeginInvoke(
                        new EventHandler<ErrorEventArgs>(this.ClearError), this, errorEventArgs);
                }
            }
        }

        private void ClearError(object sender, ErrorEventArgs errorEventArgs)
        {
            this.ClearError(errorEventArgs.Error);
        }

        /// <summary>
        /// Removes the row whose Tag is this exact Error instance. If that row was selected,
        /// selection moves to the row that slides into its place, or to the new last row. Example:
        /// with 3 rows and index 2 selected, after removal the count is 2, so index 1 is selected.
        /// Removing the only row leaves nothing selected.
        /// </summary>
        private void ClearError(Error error)
        {
            // See if the error is displayed,
            foreach (ListViewItem item in this.listView1.Items)
            {
                if (item.Tag == error)
                {
                    int prevIndex = item.Index;
                    bool selected = this.listView1.Items[prevIndex].Selected;
                    this.listView1.Items.Remove(item);
                    if (selected)
                    {
                        if (prevIndex < this.listView1.Items.Count)
                        {
                            this.listView1.Items[prevIndex].Selected = true;
                        }
                        else if (prevIndex > 0)
                        {
                            this.listView1.Items[prevIndex - 1].Selected = true;
                        }
                    }

                    // Stops at the first match; AddError never creates a second row for the same
                    // instance.
                    break;
                }
            }
        }

        private void AddError(Error error)
        {
            // See if the error is already displayed,
            foreach (ListViewItem item in this.listView1.Items)
            {
                // Matching is by reference, so a separate Error object with the same code still
                // gets its own row.
                if (item.Tag == error)
                {
                    return;
                }
            }

            // Dertermine the image index,
            int imageIndex;

            // The image indices follow the order of smallImages: 0 Info, 1 Warning, 2 Error, 3
            // Critical, 4 Fatal. Any other severity uses 2.
            switch (error.Severity)
            {
                case Severity.Info:
                    imageIndex = 0;
                    if (!this.showInfoSeverity)
                    {
                        return;
                    }

                    break;

                case Severity.Warning:
                    imageIndex = 1;
                    break;

                case Severity.Error:
                    imageIndex = 2;
                    break;

                case Severity.Critical:
                    imageIndex = 3;
                    break;

                case Severity.Fatal:
                    imageIndex = 4;
                    break;

                default:
                    imageIndex = 2;
                    break;
            }

            // Add a new item,
            ListViewItem newItem = new ListViewItem(error.Name, imageIndex);
            newItem.Tag = error;
            // The sub-items must stay in column order: Code as its integer value, Details, Time,
            // Severity. The first column comes from the item text.
            newItem.SubItems.Add(((int)error.Code).ToString());
            newItem.SubItems.Add(error.Message);
            newItem.SubItems.Add(error.Time.ToString("G"));
            newItem.SubItems.Add(error.Severity.ToString());
            // With MultiSelect off, this moves selection to the new row, which refreshes the
            // detail area.
            newItem.Selected = true;

            this.listView1.Items.Add(newItem);
        }

        private void Events_Set(object sender, ErrorEventArgs errorEventArgs)
        {
            lock (this.destroyLock)
            {
                if (!this.destroying)
                {
                    this.BeginInvoke(
                        new EventHandler<ErrorEventArgs>(this.SetError), this, errorEventArgs);
                }
            }
        }

        private void SetError(object sender, ErrorEventArgs errorEventArgs)
        {
            this.AddError(errorEventArgs.Error);
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The detail area is filled only when exactly one row is selected; zero selected rows
            // blank everything.
            if (this.listView1.SelectedItems.Count == 1)
            {
                Error error = this.listView1.SelectedItems[0].Tag as Error;
                this.errorNameLabel.Text = error.Name;
                this.errorSeverityIcon.ImageIndex = error.Severity == Severity.Warning ? 0 : 1;
                // A multiline TextBox breaks lines only on "\r\n", so bare line feeds are
                // expanded.
                this.messageText.Text = error.Message.Replace("\n", "\r\n");

                // Each button shows only if its flag is set in RecoveryOptions. For example,
                // Retry|Stop shows those two buttons and hides Continue.
                this.retryButton.Visible =
                    (error.RecoveryOptions & RecoveryOption.Retry) != RecoveryOption.None;

                this.stopButton.Visible =
                    (error.RecoveryOptions & RecoveryOption.Stop) != RecoveryOption.None;

                this.continueButton.Visible =
                    (error.RecoveryOptions & RecoveryOption.Continue) != RecoveryOption.None;

                this.retryButton.Text = error.RetryText;
                this.stopButton.Text = error.StopText;
                this.continueButton.Text = error.ContinueText;

                this.severity.Text = string.Format("Severity: {0}", error.Severity);
                this.time.Text = error.Time.ToLongTimeString();
                this.code.Text = string.Format("Code: {0}", (int)error.Code);

                // "More..." appears only when there is a source object or an exception to show.
                if (error.Source != null || error.Exception != null)
                {
                    this.moreButton.Show();
                }
                else
                {
                    this.moreButton.Hide();
                }
            }
            else
            {
                this.messageText.Text = string.Empty;
                this.errorNameLabel.Text = string.Empty;
                this.errorSeverityIcon.ImageIndex = -1;
                this.retryButton.Visible = false;
                this.stopButton.Visible = false;
                this.continueButton.Visible = false;

                this.severity.Text = string.Empty;
                this.time.Text = string.Empty;
                this.code.Text = string.Empty;

                this.moreButton.Hide();
            }
        }

        /// <summary>
        /// The button is visible only while exactly one row is selected, so SelectedItems[0]
        /// exists. The row is not removed here; only the Cleared event path or HideInfoItems
        /// removes rows, and a vetoed Clear leaves the row in place.
        /// </summary>
        private void continueButton_Click(object sender, EventArgs e)
        {
            Error error = this.listView1.SelectedItems[0].Tag as Error;
            error.Clear(RecoveryOption.Continue);
        }

        private void retryButton_Click(object sender, EventArgs e)
        {
            Error error = this.listView1.SelectedItems[0].Tag as Error;
            error.Clear(RecoveryOption.Retry);
        }

        private void stopButton_Click(object sender, EventArgs e)
        {
            Error error = this.listView1.SelectedItems[0].Tag as Error;
            error.Clear(RecoveryOption.Stop);
        }

        private void moreButton_Click(object sender, EventArgs e)
        {
            Error error = this.listView1.SelectedItems[0].Tag as Error;

            using (MoreInfoDialog moreInfoDialog = new MoreInfoDialog(error))
            {
                // Only a direct parent Form is checked. A topmost parent makes the dialog topmost
                // too, so it does not open behind the parent.
                Form parentForm = this.Parent as Form;
                if (parentForm != null && parentForm.TopMost)
                {
                    moreInfoDialog.TopMost = true;
                }
                
                moreInfoDialog.ShowDialog();
            }
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            lock (this.destroyLock)
            {
                // Taken under the same lock as Events_Set and Events_Cleared. A handler that is
                // already posting finishes first, and no handler posts after this.
                this.destroying = true;
            }

            // Unsubscribing stops ErrorManager's events from reaching this control after its
            // handle is gone.
            ErrorManager.Events.Set -= this.Events_Set;
            ErrorManager.Events.Cleared -= this.Events_Cleared;

            base.OnHandleDestroyed(e);
        }

        private void ShowInfoItems()
        {
            // When called off the UI thread, it re-posts itself and returns; ShowInfoItems does
            // the same.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new VoidDelegate(this.ShowInfoItems));
                return;
            }

            // Re-reads the active errors rather than the list. Rows that are already present are
            // skipped by AddError.
            List<Error> errors = ErrorManager.GetActiveErrors();

            foreach (Error error in errors)
            {
                if (error.Severity == Severity.Info)
                {
                    this.AddError(error);
                }
            }
        }

        private void HideInfoItems()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new VoidDelegate(this.HideInfoItems));
                return;
            }

            // Walks backwards because ClearError removes rows, so lower indices stay valid after
            // each removal.
            for (int i = this.listView1.Items.Count - 1; i >= 0; i--)
            {
                Error error = this.listView1.Items[i].Tag as Error;
                if (error != null && error.Severity == Severity.Info)
                {
                    this.ClearError(error);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// The parameterless delegate that ShowInfoItems and HideInfoItems pass to BeginInvoke.
        /// </summary>
        private delegate void VoidDelegate();

        #endregion
    }
}
