namespace InfoAsilo_View {
    partial class MainForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.wBrowser = new System.Windows.Forms.WebBrowser();
            this.rfidConnTimer = new System.Windows.Forms.Timer(this.components);
            this.rfidTempDisableTimer = new System.Windows.Forms.Timer(this.components);
            this.browserFocusCheckStartPageTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // wBrowser
            // 
            this.wBrowser.AllowWebBrowserDrop = false;
            this.wBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wBrowser.IsWebBrowserContextMenuEnabled = false;
            this.wBrowser.Location = new System.Drawing.Point(0, 0);
            this.wBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.wBrowser.Name = "wBrowser";
            this.wBrowser.ScriptErrorsSuppressed = true;
            this.wBrowser.ScrollBarsEnabled = false;
            this.wBrowser.Size = new System.Drawing.Size(884, 612);
            this.wBrowser.TabIndex = 0;
            this.wBrowser.Url = new System.Uri("", System.UriKind.Relative);
            this.wBrowser.WebBrowserShortcutsEnabled = false;
            // 
            // rfidConnTimer
            // 
            this.rfidConnTimer.Interval = 5000;
            this.rfidConnTimer.Tick += new System.EventHandler(this.rfidConnTimer_Tick);
            // 
            // rfidTempDisableTimer
            // 
            this.rfidTempDisableTimer.Interval = 4000;
            this.rfidTempDisableTimer.Tick += new System.EventHandler(this.rfidTempDisableTimer_Tick);
            // 
            // browserFocusCheckStartPageTimer
            // 
            this.browserFocusCheckStartPageTimer.Interval = 5000;
            this.browserFocusCheckStartPageTimer.Tick += new System.EventHandler(this.browserFocusCheckStartPageTimer_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 612);
            this.Controls.Add(this.wBrowser);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "InfoAsilo View";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.WebBrowser wBrowser;
        private System.Windows.Forms.Timer rfidConnTimer;
        private System.Windows.Forms.Timer rfidTempDisableTimer;
        private System.Windows.Forms.Timer browserFocusCheckStartPageTimer;

    }
}
