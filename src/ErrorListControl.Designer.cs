namespace Ellalin.Metrology.ErrorHandling
{
    partial class ErrorListControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorListControl));
            this.listView1 = new System.Windows.Forms.ListView();
            this.errorNameColumn = new System.Windows.Forms.ColumnHeader();
            this.errorCodeColumn = new System.Windows.Forms.ColumnHeader();
            this.ErrorMessageColumn = new System.Windows.Forms.ColumnHeader();
            this.timeColumn = new System.Windows.Forms.ColumnHeader();
            this.severityColumn = new System.Windows.Forms.ColumnHeader();
            this.smallImages = new System.Windows.Forms.ImageList(this.components);
            this.messageText = new System.Windows.Forms.TextBox();
            this.errorNameLabel = new System.Windows.Forms.Label();
            this.errorSeverityIcon = new System.Windows.Forms.Label();
            this.largeImages = new System.Windows.Forms.ImageList(this.components);
            this.stopButton = new System.Windows.Forms.Button();
            this.buttonImages = new System.Windows.Forms.ImageList(this.components);
            this.continueButton = new System.Windows.Forms.Button();
            this.retryButton = new System.Windows.Forms.Button();
            this.moreButton = new System.Windows.Forms.Button();
            this.code = new System.Windows.Forms.Label();
            this.time = new System.Windows.Forms.Label();
            this.severity = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.errorNameColumn,
            this.errorCodeColumn,
            this.ErrorMessageColumn,
            this.timeColumn,
            this.severityColumn});
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(0, 207);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(697, 124);
            this.listView1.SmallImageList = this.smallImages;
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // errorNameColumn
            // 
            this.errorNameColumn.Text = "Error";
            this.errorNameColumn.Width = 174;
            // 
            // errorCodeColumn
            // 
            this.errorCodeColumn.Text = "Code";
            this.errorCodeColumn.Width = 41;
            // 
            // ErrorMessageColumn
            // 
            this.ErrorMessageColumn.Text = "Details";
            this.ErrorMessageColumn.Width = 264;
            // 
            // timeColumn
            // 
            this.timeColumn.Text = "Time";
            this.timeColumn.Width = 145;
            // 
            // severityColumn
            // 
            this.severityColumn.Text = "Severity";
            this.severityColumn.Width = 63;
            // 
            // smallImages
            // 
            this.smallImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("smallImages.ImageStream")));
            this.smallImages.TransparentColor = System.Drawing.Color.White;
            this.smallImages.Images.SetKeyName(0, "Information - 16.bmp");
            this.smallImages.Images.SetKeyName(1, "Warning - 16.bmp");
            this.smallImages.Images.SetKeyName(2, "Error - 16.bmp");
            this.smallImages.Images.SetKeyName(3, "Critical Error - 16.bmp");
            this.smallImages.Images.SetKeyName(4, "Fatal Error - 16.bmp");
            // 
            // messageText
            // 
            this.messageText.Location = new System.Drawing.Point(51, 41);
            this.messageText.Multiline = true;
            this.messageText.Name = "messageText";
            this.messageText.ReadOnly = true;
            this.messageText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.messageText.Size = new System.Drawing.Size(383, 73);
            this.messageText.TabIndex = 4;
            this.messageText.Text = "Situation Normal, all fouled up.\r\nLine 2\r\nLine 3\r\nLine 4\r\nLine 5";
            // 
            // errorNameLabel
            // 
            this.errorNameLabel.AutoSize = true;
            this.errorNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.errorNameLabel.ImageList = this.smallImages;
            this.errorNameLabel.Location = new System.Drawing.Point(46, 10);
            this.errorNameLabel.Margin = new System.Windows.Forms.Padding(3, 0, 3, 2);
            this.errorNameLabel.Name = "errorNameLabel";
            this.errorNameLabel.Size = new System.Drawing.Size(74, 26);
            this.errorNameLabel.TabIndex = 8;
            this.errorNameLabel.Text = "Snafu";
            // 
            // errorSeverityIcon
            // 
            this.errorSeverityIcon.AutoSize = true;
            this.errorSeverityIcon.ImageIndex = 1;
            this.errorSeverityIcon.ImageList = this.largeImages;
            this.errorSeverityIcon.Location = new System.Drawing.Point(8, 10);
            this.errorSeverityIcon.MinimumSize = new System.Drawing.Size(32, 32);
            this.errorSeverityIcon.Name = "errorSeverityIcon";
            this.errorSeverityIcon.Size = new System.Drawing.Size(32, 32);
            this.errorSeverityIcon.TabIndex = 9;
            this.errorSeverityIcon.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // largeImages
            // 
            this.largeImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("largeImages.ImageStream")));
            this.largeImages.TransparentColor = System.Drawing.Color.White;
            this.largeImages.Images.SetKeyName(0, "Information - 32.bmp");
            this.largeImages.Images.SetKeyName(1, "Warning - 32.bmp");
            this.largeImages.Images.SetKeyName(2, "Error - 32.bmp");
            this.largeImages.Images.SetKeyName(3, "Critical Error - 32.bmp");
            this.largeImages.Images.SetKeyName(4, "Fatal Error - 32.bmp");
            // 
            // stopButton
            // 
            this.stopButton.AutoSize = true;
            this.stopButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.stopButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.stopButton.ImageIndex = 2;
            this.stopButton.ImageList = this.buttonImages;
            this.stopButton.Location = new System.Drawing.Point(73, 178);
            this.stopButton.Name = "stopButton";
            this.stopButton.Size = new System.Drawing.Size(54, 23);
            this.stopButton.TabIndex = 5;
            this.stopButton.Text = "Stop";
            this.stopButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.stopButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.stopButton.UseVisualStyleBackColor = true;
            this.stopButton.Visible = false;
            this.stopButton.Click += new System.EventHandler(this.stopButton_Click);
            // 
            // buttonImages
            // 
            this.buttonImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("buttonImages.ImageStream")));
            this.buttonImages.TransparentColor = System.Drawing.Color.White;
            this.buttonImages.Images.SetKeyName(0, "check2.bmp");
            this.buttonImages.Images.SetKeyName(1, "retry2.bmp");
            this.buttonImages.Images.SetKeyName(2, "x mark2.bmp");
            // 
            // continueButton
            // 
            this.continueButton.AutoSize = true;
            this.continueButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.continueButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.continueButton.ImageIndex = 0;
            this.continueButton.ImageList = this.buttonImages;
            this.continueButton.Location = new System.Drawing.Point(73, 120);
            this.continueButton.Name = "continueButton";
            this.continueButton.Size = new System.Drawing.Size(74, 23);
            this.continueButton.TabIndex = 7;
            this.continueButton.Text = "Continue";
            this.continueButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.continueButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.continueButton.UseVisualStyleBackColor = true;
            this.continueButton.Visible = false;
            this.continueButton.Click += new System.EventHandler(this.continueButton_Click);
            // 
            // retryButton
            // 
            this.retryButton.AutoSize = true;
            this.retryButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.retryButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.retryButton.ImageIndex = 1;
            this.retryButton.ImageList = this.buttonImages;
            this.retryButton.Location = new System.Drawing.Point(73, 149);
            this.retryButton.Name = "retryButton";
            this.retryButton.Size = new System.Drawing.Size(57, 23);
            this.retryButton.TabIndex = 6;
            this.retryButton.Text = "Retry";
            this.retryButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.retryButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.retryButton.UseVisualStyleBackColor = true;
            this.retryButton.Visible = false;
            this.retryButton.Click += new System.EventHandler(this.retryButton_Click);
            // 
            // moreButton
            // 
            this.moreButton.AutoSize = true;
            this.moreButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.moreButton.FlatAppearance.BorderSize = 0;
            this.moreButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.moreButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.moreButton.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.moreButton.Location = new System.Drawing.Point(440, 89);
            this.moreButton.Name = "moreButton";
            this.moreButton.Size = new System.Drawing.Size(50, 23);
            this.moreButton.TabIndex = 10;
            this.moreButton.Text = "More...";
            this.moreButton.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.moreButton.UseVisualStyleBackColor = true;
            this.moreButton.Click += new System.EventHandler(this.moreButton_Click);
            // 
            // code
            // 
            this.code.AutoSize = true;
            this.code.Location = new System.Drawing.Point(443, 71);
            this.code.Margin = new System.Windows.Forms.Padding(3, 0, 3, 2);
            this.code.Name = "code";
            this.code.Size = new System.Drawing.Size(62, 13);
            this.code.TabIndex = 11;
            this.code.Text = "Code: 9278";
            // 
            // time
            // 
            this.time.AutoSize = true;
            this.time.Location = new System.Drawing.Point(443, 56);
            this.time.Margin = new System.Windows.Forms.Padding(3, 0, 3, 2);
            this.time.Name = "time";
            this.time.Size = new System.Drawing.Size(62, 13);
            this.time.TabIndex = 12;
            this.time.Text = "8:29:30 AM";
            // 
            // severity
            // 
            this.severity.AutoSize = true;
            this.severity.Location = new System.Drawing.Point(443, 41);
            this.severity.Margin = new System.Windows.Forms.Padding(3, 0, 3, 2);
            this.severity.Name = "severity";
            this.severity.Size = new System.Drawing.Size(73, 13);
            this.severity.TabIndex = 13;
            this.severity.Text = "Severity: Error";
            // 
            // ErrorListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.severity);
            this.Controls.Add(this.time);
            this.Controls.Add(this.code);
            this.Controls.Add(this.moreButton);
            this.Controls.Add(this.errorSeverityIcon);
            this.Controls.Add(this.errorNameLabel);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.stopButton);
            this.Controls.Add(this.messageText);
            this.Controls.Add(this.continueButton);
            this.Controls.Add(this.retryButton);
            this.MinimumSize = new System.Drawing.Size(520, 270);
            this.Name = "ErrorListControl";
            this.Size = new System.Drawing.Size(697, 331);
            this.Load += new System.EventHandler(this.ErrorListControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.Button retryButton;
        private System.Windows.Forms.TextBox messageText;
        private System.Windows.Forms.Button continueButton;
        private System.Windows.Forms.Button stopButton;
        private System.Windows.Forms.ColumnHeader severityColumn;
        private System.Windows.Forms.ColumnHeader timeColumn;
        private System.Windows.Forms.ColumnHeader errorCodeColumn;
        private System.Windows.Forms.ColumnHeader errorNameColumn;
        private System.Windows.Forms.ColumnHeader ErrorMessageColumn;
        private System.Windows.Forms.Label errorNameLabel;
        private System.Windows.Forms.ImageList smallImages;
        private System.Windows.Forms.Label errorSeverityIcon;
        private System.Windows.Forms.ImageList largeImages;
        private System.Windows.Forms.ImageList buttonImages;
        private System.Windows.Forms.Button moreButton;
        private System.Windows.Forms.Label code;
        private System.Windows.Forms.Label time;
        private System.Windows.Forms.Label severity;
    }
}
