namespace InfoAsiloComponents
{
  partial class SchedeView
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SchedeView));
      this.workPanel = new System.Windows.Forms.Panel();
      this.RtfBox = new System.Windows.Forms.RichTextBox();
      this.naviToolStrip = new System.Windows.Forms.ToolStrip();
      this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
      this.menoMeseTSButton = new System.Windows.Forms.ToolStripButton();
      this.menoSettTSButton = new System.Windows.Forms.ToolStripButton();
      this.menoGiornoTSButton = new System.Windows.Forms.ToolStripButton();
      this.dataTSTBox = new System.Windows.Forms.ToolStripTextBox();
      this.piuGiornoTSButton = new System.Windows.Forms.ToolStripButton();
      this.piùSettTSButton = new System.Windows.Forms.ToolStripButton();
      this.piùMeseTSButton = new System.Windows.Forms.ToolStripButton();
      this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
      this.oggiTSButton = new System.Windows.Forms.ToolStripButton();
      this.stampaButton = new System.Windows.Forms.Button();
      this.headerSchedeUC = new InfoAsiloComponents.HeaderSchedeUC();
      this.workPanel.SuspendLayout();
      this.naviToolStrip.SuspendLayout();
      this.SuspendLayout();
      // 
      // workPanel
      // 
      this.workPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.workPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.workPanel.Controls.Add(this.RtfBox);
      this.workPanel.Controls.Add(this.naviToolStrip);
      this.workPanel.Location = new System.Drawing.Point(12, 60);
      this.workPanel.Name = "workPanel";
      this.workPanel.Size = new System.Drawing.Size(633, 528);
      this.workPanel.TabIndex = 11;
      // 
      // RtfBox
      // 
      this.RtfBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.RtfBox.BackColor = System.Drawing.Color.White;
      this.RtfBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.RtfBox.Cursor = System.Windows.Forms.Cursors.Default;
      this.RtfBox.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.RtfBox.Location = new System.Drawing.Point(0, 40);
      this.RtfBox.Margin = new System.Windows.Forms.Padding(0);
      this.RtfBox.Name = "RtfBox";
      this.RtfBox.ReadOnly = true;
      this.RtfBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
      this.RtfBox.ShowSelectionMargin = true;
      this.RtfBox.Size = new System.Drawing.Size(629, 484);
      this.RtfBox.TabIndex = 11;
      this.RtfBox.Text = "";
      // 
      // naviToolStrip
      // 
      this.naviToolStrip.AutoSize = false;
      this.naviToolStrip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.naviToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.naviToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.menoMeseTSButton,
            this.menoSettTSButton,
            this.menoGiornoTSButton,
            this.dataTSTBox,
            this.piuGiornoTSButton,
            this.piùSettTSButton,
            this.piùMeseTSButton,
            this.toolStripLabel2,
            this.oggiTSButton});
      this.naviToolStrip.Location = new System.Drawing.Point(0, 0);
      this.naviToolStrip.Name = "naviToolStrip";
      this.naviToolStrip.Size = new System.Drawing.Size(629, 40);
      this.naviToolStrip.TabIndex = 10;
      this.naviToolStrip.Text = "toolStrip1";
      // 
      // toolStripLabel1
      // 
      this.toolStripLabel1.AutoSize = false;
      this.toolStripLabel1.Name = "toolStripLabel1";
      this.toolStripLabel1.Size = new System.Drawing.Size(48, 37);
      // 
      // menoMeseTSButton
      // 
      this.menoMeseTSButton.AutoToolTip = false;
      this.menoMeseTSButton.Font = new System.Drawing.Font("Tahoma", 8F);
      this.menoMeseTSButton.Image = InfoAsiloComponents.SchedeGiornaliere.SchedeViewResource._3leftarrow;
      this.menoMeseTSButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
      this.menoMeseTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.menoMeseTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.menoMeseTSButton.Name = "menoMeseTSButton";
      this.menoMeseTSButton.Size = new System.Drawing.Size(36, 37);
      this.menoMeseTSButton.Text = "Mese";
      this.menoMeseTSButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      this.menoMeseTSButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.menoMeseTSButton.ToolTipText = "Mese precedente";
      this.menoMeseTSButton.Click += new System.EventHandler(this.menoMeseTSButton_Click);
      // 
      // menoSettTSButton
      // 
      this.menoSettTSButton.AutoToolTip = false;
      this.menoSettTSButton.Font = new System.Drawing.Font("Tahoma", 8F);
      this.menoSettTSButton.Image = InfoAsiloComponents.SchedeGiornaliere.SchedeViewResource._2leftarrow;
      this.menoSettTSButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
      this.menoSettTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.menoSettTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.menoSettTSButton.Name = "menoSettTSButton";
      this.menoSettTSButton.Size = new System.Drawing.Size(59, 37);
      this.menoSettTSButton.Text = "Settimana";
      this.menoSettTSButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      this.menoSettTSButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.menoSettTSButton.ToolTipText = "Settimana precedente";
      this.menoSettTSButton.Click += new System.EventHandler(this.menoSettTSButton_Click);
      // 
      // menoGiornoTSButton
      // 
      this.menoGiornoTSButton.AutoToolTip = false;
      this.menoGiornoTSButton.Font = new System.Drawing.Font("Tahoma", 8F);
      this.menoGiornoTSButton.Image = InfoAsiloComponents.SchedeGiornaliere.SchedeViewResource._1leftarrow;
      this.menoGiornoTSButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
      this.menoGiornoTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.menoGiornoTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.menoGiornoTSButton.Name = "menoGiornoTSButton";
      this.menoGiornoTSButton.Size = new System.Drawing.Size(42, 37);
      this.menoGiornoTSButton.Text = "Giorno";
      this.menoGiornoTSButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      this.menoGiornoTSButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.menoGiornoTSButton.ToolTipText = "Giorno precedente";
      this.menoGiornoTSButton.Click += new System.EventHandler(this.menoGiornoTSButton_Click);
      // 
      // dataTSTBox
      // 
      this.dataTSTBox.AutoSize = false;
      this.dataTSTBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(250)))));
      this.dataTSTBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.dataTSTBox.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
      this.dataTSTBox.Name = "dataTSTBox";
      this.dataTSTBox.ReadOnly = true;
      this.dataTSTBox.Size = new System.Drawing.Size(250, 27);
      this.dataTSTBox.Text = "Lunedì 14 Aprile 2008";
      this.dataTSTBox.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // piuGiornoTSButton
      // 
      this.piuGiornoTSButton.AutoToolTip = false;
      this.piuGiornoTSButton.Font = new System.Drawing.Font("Tahoma", 8F);
      this.piuGiornoTSButton.Image = InfoAsiloComponents.SchedeGiornaliere.SchedeViewResource._1rightarrow;
      this.piuGiornoTSButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
      this.piuGiornoTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.piuGiornoTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.piuGiornoTSButton.Name = "piuGiornoTSButton";
      this.piuGiornoTSButton.Size = new System.Drawing.Size(42, 37);
      this.piuGiornoTSButton.Text = "Giorno";
      this.piuGiornoTSButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      this.piuGiornoTSButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.piuGiornoTSButton.ToolTipText = "Giorno successivo";
      this.piuGiornoTSButton.Click += new System.EventHandler(this.piuGiornoTSButton_Click);
      // 
      // piùSettTSButton
      // 
      this.piùSettTSButton.AutoToolTip = false;
      this.piùSettTSButton.Font = new System.Drawing.Font("Tahoma", 8F);
      this.piùSettTSButton.Image = InfoAsiloComponents.SchedeGiornaliere.SchedeViewResource._2rightarrow;
      this.piùSettTSButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
      this.piùSettTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.piùSettTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.piùSettTSButton.Name = "piùSettTSButton";
      this.piùSettTSButton.Size = new System.Drawing.Size(59, 37);
      this.piùSettTSButton.Text = "Settimana";
      this.piùSettTSButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      this.piùSettTSButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.piùSettTSButton.ToolTipText = "Settimana successiva";
      this.piùSettTSButton.Click += new System.EventHandler(this.piùSettTSButton_Click);
      // 
      // piùMeseTSButton
      // 
      this.piùMeseTSButton.AutoToolTip = false;
      this.piùMeseTSButton.Font = new System.Drawing.Font("Tahoma", 8F);
      this.piùMeseTSButton.Image = InfoAsiloComponents.SchedeGiornaliere.SchedeViewResource._3rightarrow;
      this.piùMeseTSButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
      this.piùMeseTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.piùMeseTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.piùMeseTSButton.Name = "piùMeseTSButton";
      this.piùMeseTSButton.Size = new System.Drawing.Size(36, 37);
      this.piùMeseTSButton.Text = "Mese";
      this.piùMeseTSButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      this.piùMeseTSButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.piùMeseTSButton.ToolTipText = "Mese successivo";
      this.piùMeseTSButton.Click += new System.EventHandler(this.piùMeseTSButton_Click);
      // 
      // toolStripLabel2
      // 
      this.toolStripLabel2.AutoSize = false;
      this.toolStripLabel2.Name = "toolStripLabel2";
      this.toolStripLabel2.Size = new System.Drawing.Size(16, 37);
      // 
      // oggiTSButton
      // 
      this.oggiTSButton.AutoToolTip = false;
      this.oggiTSButton.Font = new System.Drawing.Font("Tahoma", 8F);
      this.oggiTSButton.Image = InfoAsiloComponents.Properties.Resources.orologio_18x;
      this.oggiTSButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
      this.oggiTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.oggiTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.oggiTSButton.Name = "oggiTSButton";
      this.oggiTSButton.Size = new System.Drawing.Size(33, 37);
      this.oggiTSButton.Text = "Oggi";
      this.oggiTSButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      this.oggiTSButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.oggiTSButton.ToolTipText = "Mese successivo";
      this.oggiTSButton.Click += new System.EventHandler(this.oggiTSButton_Click);
      // 
      // stampaButton
      // 
      this.stampaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.stampaButton.AutoSize = true;
      this.stampaButton.Image = InfoAsiloComponents.SchedeGiornaliere.SchedeViewResource.Stampe_small;
      this.stampaButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.stampaButton.Location = new System.Drawing.Point(563, 5);
      this.stampaButton.Name = "stampaButton";
      this.stampaButton.Size = new System.Drawing.Size(80, 34);
      this.stampaButton.TabIndex = 27;
      this.stampaButton.Text = "Stampa";
      this.stampaButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.stampaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.stampaButton.UseVisualStyleBackColor = true;
      this.stampaButton.Click += new System.EventHandler(this.stampaButton_Click);
      // 
      // headerSchedeUC
      // 
      this.headerSchedeUC.Dock = System.Windows.Forms.DockStyle.Top;
      this.headerSchedeUC.Location = new System.Drawing.Point(0, 0);
      this.headerSchedeUC.Name = "headerSchedeUC";
      this.headerSchedeUC.Size = new System.Drawing.Size(657, 45);
      this.headerSchedeUC.TabIndex = 0;
      // 
      // SchedeView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.WhiteSmoke;
      this.ClientSize = new System.Drawing.Size(657, 600);
      this.Controls.Add(this.stampaButton);
      this.Controls.Add(this.workPanel);
      this.Controls.Add(this.headerSchedeUC);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MinimumSize = new System.Drawing.Size(665, 634);
      this.Name = "SchedeView";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Schede giornaliere [";
      this.workPanel.ResumeLayout(false);
      this.naviToolStrip.ResumeLayout(false);
      this.naviToolStrip.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private HeaderSchedeUC headerSchedeUC;
    private System.Windows.Forms.Panel workPanel;
    private System.Windows.Forms.RichTextBox RtfBox;
    private System.Windows.Forms.ToolStrip naviToolStrip;
    private System.Windows.Forms.ToolStripLabel toolStripLabel1;
    private System.Windows.Forms.ToolStripButton menoGiornoTSButton;
    private System.Windows.Forms.ToolStripButton menoMeseTSButton;
    private System.Windows.Forms.ToolStripButton menoSettTSButton;
    private System.Windows.Forms.ToolStripTextBox dataTSTBox;
    private System.Windows.Forms.ToolStripButton piùSettTSButton;
    private System.Windows.Forms.ToolStripButton piùMeseTSButton;
    private System.Windows.Forms.ToolStripButton piuGiornoTSButton;
    private System.Windows.Forms.Button stampaButton;
    private System.Windows.Forms.ToolStripLabel toolStripLabel2;
    private System.Windows.Forms.ToolStripButton oggiTSButton;
  }
}
