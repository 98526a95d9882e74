#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace Ellalin.Metrology.ErrorHandling {
	partial class MoreInfoDialog : System.Windows.Forms.Form {

		// form designer variable

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TextBox stackTrace;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label severity;
		private System.Windows.Forms.Label time;
		private System.Windows.Forms.Label code;
		private System.Windows.Forms.TextBox errorMessage;
		private System.Windows.Forms.Label errorName;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage basicPage;
		private System.Windows.Forms.TabPage exceptionPage;
		private System.Windows.Forms.TabPage sourcePage;
		private System.Windows.Forms.Label sourceType;
		private System.Windows.Forms.TextBox sourceString;

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.stackTrace = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.severity = new System.Windows.Forms.Label();
			this.time = new System.Windows.Forms.Label();
			this.code = new System.Windows.Forms.Label();
			this.errorMessage = new System.Windows.Forms.TextBox();
			this.errorName = new System.Windows.Forms.Label();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.basicPage = new System.Windows.Forms.TabPage();
			this.exceptionPage = new System.Windows.Forms.TabPage();
			this.sourcePage = new System.Windows.Forms.TabPage();
			this.sourceString = new System.Windows.Forms.TextBox();
			this.sourceType = new System.Windows.Forms.Label();
			this.tabControl.SuspendLayout();
			this.basicPage.SuspendLayout();
			this.exceptionPage.SuspendLayout();
			this.sourcePage.SuspendLayout();
			this.SuspendLayout();
			//
			// stackTrace
			//
			this.stackTrace.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.stackTrace.Location = new System.Drawing.Point(6, 6);
			this.stackTrace.Multiline = true;
			this.stackTrace.Name = "stackTrace";
			this.stackTrace.ReadOnly = true;
			this.stackTrace.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.stackTrace.Size = new System.Drawing.Size(325, 308);
			this.stackTrace.TabIndex = 0;
			//
			// button1
			//
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button1.Location = new System.Drawing.Point(282, 376);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 1;
			this.button1.Text = "OK";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			//
			// severity
			//
			this.severity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.severity.AutoSize = true;
			this.severity.Location = new System.Drawing.Point(241, 14);
			this.severity.Margin = new System.Windows.Forms.Padding(3, 0, 3, 2);
			this.severity.Name = "severity";
			this.severity.Size = new System.Drawing.Size(73, 13);
			this.severity.TabIndex = 16;
			this.severity.Text = "Severity: Error";
			//
			// time
			//
			this.time.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.time.AutoSize = true;
			this.time.Location = new System.Drawing.Point(241, 29);
			this.time.Margin = new System.Windows.Forms.Padding(3, 0, 3, 2);
			this.time.Name = "time";
			this.time.Size = new System.Drawing.Size(62, 13);
			this.time.TabIndex = 15;
			this.time.Text = "8:29:30 AM";
			//
			// code
			//
			this.code.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.code.AutoSize = true;
			this.code.Location = new System.Drawing.Point(241, 44);
			this.code.Margin = new System.Windows.Forms.Padding(3, 0, 3, 2);
			this.code.Name = "code";
			this.code.Size = new System.Drawing.Size(62, 13);
			this.code.TabIndex = 14;
			this.code.Text = "Code: 9278";
			//
			// errorMessage
			//
			this.errorMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.errorMessage.Location = new System.Drawing.Point(9, 62);
			this.errorMessage.Multiline = true;
			this.errorMessage.Name = "errorMessage";
			this.errorMessage.ReadOnly = true;
			this.errorMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.errorMessage.Size = new System.Drawing.Size(322, 252);
			this.errorMessage.TabIndex = 17;
			//
			// errorName
			//
			this.errorName.AutoSize = true;
			this.errorName.Location = new System.Drawing.Point(6, 14);
			this.errorName.Name = "errorName";
			this.errorName.Size = new System.Drawing.Size(91, 13);
			this.errorName.TabIndex = 18;
			this.errorName.Text = "System Exception";
			//
			// tabControl
			//
			this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Top) | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.tabControl.Controls.Add(this.basicPage);
			this.tabControl.Controls.Add(this.exceptionPage);
			this.tabControl.Controls.Add(this.sourcePage);
			this.tabControl.Location = new System.Drawing.Point(12, 12);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(345, 346);
			this.tabControl.TabIndex = 19;
			//
			// basicPage
			//
			this.basicPage.Controls.Add(this.time);
			this.basicPage.Controls.Add(this.errorName);
			this.basicPage.Controls.Add(this.code);
			this.basicPage.Controls.Add(this.errorMessage);
			this.basicPage.Controls.Add(this.severity);
			this.basicPage.Location = new System.Drawing.Point(4, 22);
			this.basicPage.Name = "basicPage";
			this.basicPage.Padding = new System.Windows.Forms.Padding(3);
			this.basicPage.Size = new System.Drawing.Size(337, 320);
			this.basicPage.TabIndex = 0;
			this.basicPage.Text = "Basic";
			this.basicPage.UseVisualStyleBackColor = true;
			//
			// exceptionPage
			//
			this.exceptionPage.Controls.Add(this.stackTrace);
			this.exceptionPage.Location = new System.Drawing.Point(4, 22);
			this.exceptionPage.Name = "exceptionPage";
			this.exceptionPage.Padding = new System.Windows.Forms.Padding(3);
			this.exceptionPage.Size = new System.Drawing.Size(337, 320);
			this.exceptionPage.TabIndex = 1;
			this.exceptionPage.Text = "Exception";
			this.exceptionPage.UseVisualStyleBackColor = true;
			//
			// sourcePage
			//
			this.sourcePage.Controls.Add(this.sourceString);
			this.sourcePage.Controls.Add(this.sourceType);
			this.sourcePage.Location = new System.Drawing.Point(4, 22);
			this.sourcePage.Name = "sourcePage";
			this.sourcePage.Padding = new System.Windows.Forms.Padding(3);
			this.sourcePage.Size = new System.Drawing.Size(337, 320);
			this.sourcePage.TabIndex = 2;
			this.sourcePage.Text = "Source";
			this.sourcePage.UseVisualStyleBackColor = true;
			//
			// sourceString
			//
			this.sourceString.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.sourceString.Location = new System.Drawing.Point(6, 23);
			this.sourceString.Multiline = true;
			this.sourceString.Name = "sourceString";
			this.sourceString.ReadOnly = true;
			this.sourceString.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.sourceString.Size = new System.Drawing.Size(325, 291);
			this.sourceString.TabIndex = 1;
			//
			// sourceType
			//
			this.sourceType.AutoSize = true;
			this.sourceType.Location = new System.Drawing.Point(6, 7);
			this.sourceType.Name = "sourceType";
			this.sourceType.Size = new System.Drawing.Size(159, 13);
			this.sourceType.TabIndex = 0;
			this.sourceType.Text = "Ellalin.Metrology.Motion.Can.Axis";
			//
			// MoreInfoDialog
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(370, 411);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.button1);
			this.MinimumSize = new System.Drawing.Size(325, 250);
			this.Name = "MoreInfoDialog";
			this.ShowIcon = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "System Exception";
			this.tabControl.ResumeLayout(false);
			this.basicPage.ResumeLayout(false);
			this.basicPage.PerformLayout();
			this.exceptionPage.ResumeLayout(false);
			this.exceptionPage.PerformLayout();
			this.sourcePage.ResumeLayout(false);
			this.sourcePage.PerformLayout();
			this.ResumeLayout(false);

		}

	}
}
