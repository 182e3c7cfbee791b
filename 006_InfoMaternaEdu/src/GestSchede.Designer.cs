namespace InfoMaterna_Edu
{
    partial class GestSchede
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GestSchede));
            this.schedeToolStrip = new System.Windows.Forms.ToolStrip();
            this.presenzeTSButton = new System.Windows.Forms.ToolStripButton();
            this.comunicazioniTSButton = new System.Windows.Forms.ToolStripButton();
            this.spunMatTSButton = new System.Windows.Forms.ToolStripButton();
            this.attivitaTSButton = new System.Windows.Forms.ToolStripButton();
            this.pranzoTSButton = new System.Windows.Forms.ToolStripButton();
            this.riposiTSButton = new System.Windows.Forms.ToolStripButton();
            this.spunPomTSButton = new System.Windows.Forms.ToolStripButton();
            this.scaricheTSButton = new System.Windows.Forms.ToolStripButton();
            this.cenaTSButton = new System.Windows.Forms.ToolStripButton();
            this.schedaPanel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.schedeToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // schedeToolStrip
            // 
            this.schedeToolStrip.AutoSize = false;
            this.schedeToolStrip.BackColor = System.Drawing.Color.WhiteSmoke;
            this.schedeToolStrip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("schedeToolStrip.BackgroundImage")));
            this.schedeToolStrip.Dock = System.Windows.Forms.DockStyle.Left;
            this.schedeToolStrip.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.schedeToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.schedeToolStrip.ImageScalingSize = new System.Drawing.Size(43, 43);
            this.schedeToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.presenzeTSButton,
            this.comunicazioniTSButton,
            this.spunMatTSButton,
            this.attivitaTSButton,
            this.pranzoTSButton,
            this.riposiTSButton,
            this.spunPomTSButton,
            this.scaricheTSButton,
            this.cenaTSButton});
            this.schedeToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.schedeToolStrip.Location = new System.Drawing.Point(0, 0);
            this.schedeToolStrip.Name = "schedeToolStrip";
            this.schedeToolStrip.Padding = new System.Windows.Forms.Padding(0);
            this.schedeToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.schedeToolStrip.ShowItemToolTips = false;
            this.schedeToolStrip.Size = new System.Drawing.Size(132, 641);
            this.schedeToolStrip.TabIndex = 1;
            this.schedeToolStrip.TabStop = true;
            this.schedeToolStrip.Text = "schedeToolStrip";
            this.schedeToolStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.schedeToolStrip_ItemClicked);
            this.schedeToolStrip.SizeChanged += new System.EventHandler(this.schedeToolStrip_SizeChanged);
            // 
            // presenzeTSButton
            // 
            this.presenzeTSButton.AutoSize = false;
            this.presenzeTSButton.Image = global::InfoMaterna_Edu.Properties.Resources.calendario_43x;
            this.presenzeTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.presenzeTSButton.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.presenzeTSButton.Name = "presenzeTSButton";
            this.presenzeTSButton.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.presenzeTSButton.Size = new System.Drawing.Size(124, 63);
            this.presenzeTSButton.Text = "Presenze";
            this.presenzeTSButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // comunicazioniTSButton
            // 
            this.comunicazioniTSButton.AutoSize = false;
            this.comunicazioniTSButton.Image = global::InfoMaterna_Edu.Properties.Resources.agenda_43x;
            this.comunicazioniTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.comunicazioniTSButton.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.comunicazioniTSButton.Name = "comunicazioniTSButton";
            this.comunicazioniTSButton.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.comunicazioniTSButton.Size = new System.Drawing.Size(124, 63);
            this.comunicazioniTSButton.Text = "Comunicazioni";
            this.comunicazioniTSButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // spunMatTSButton
            // 
            this.spunMatTSButton.AutoSize = false;
            this.spunMatTSButton.Image = global::InfoMaterna_Edu.Properties.Resources.cookie_43x;
            this.spunMatTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.spunMatTSButton.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.spunMatTSButton.Name = "spunMatTSButton";
            this.spunMatTSButton.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.spunMatTSButton.Size = new System.Drawing.Size(124, 63);
            this.spunMatTSButton.Text = "Spuntino mattino";
            this.spunMatTSButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // attivitaTSButton
            // 
            this.attivitaTSButton.AutoSize = false;
            this.attivitaTSButton.Image = global::InfoMaterna_Edu.Properties.Resources.games_43x;
            this.attivitaTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.attivitaTSButton.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.attivitaTSButton.Name = "attivitaTSButton";
            this.attivitaTSButton.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.attivitaTSButton.Size = new System.Drawing.Size(124, 63);
            this.attivitaTSButton.Text = "Attività";
            this.attivitaTSButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // pranzoTSButton
            // 
            this.pranzoTSButton.AutoSize = false;
            this.pranzoTSButton.Image = global::InfoMaterna_Edu.Properties.Resources.pane_43x;
            this.pranzoTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.pranzoTSButton.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.pranzoTSButton.Name = "pranzoTSButton";
            this.pranzoTSButton.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.pranzoTSButton.Size = new System.Drawing.Size(124, 63);
            this.pranzoTSButton.Text = "Pranzo";
            this.pranzoTSButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // riposiTSButton
            // 
            this.riposiTSButton.AutoSize = false;
            this.riposiTSButton.Image = global::InfoMaterna_Edu.Properties.Resources.z_43x;
            this.riposiTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.riposiTSButton.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.riposiTSButton.Name = "riposiTSButton";
            this.riposiTSButton.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.riposiTSButton.Size = new System.Drawing.Size(124, 63);
            this.riposiTSButton.Text = "Riposi";
            this.riposiTSButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // spunPomTSButton
            // 
            this.spunPomTSButton.AutoSize = false;
            this.spunPomTSButton.Image = global::InfoMaterna_Edu.Properties.Resources.cookie_43x;
            this.spunPomTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.spunPomTSButton.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.spunPomTSButton.Name = "spunPomTSButton";
            this.spunPomTSButton.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.spunPomTSButton.Size = new System.Drawing.Size(124, 63);
            this.spunPomTSButton.Text = "Spuntino pomeriggio";
            this.spunPomTSButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // scaricheTSButton
            // 
            this.scaricheTSButton.AutoSize = false;
            this.scaricheTSButton.Image = global::InfoMaterna_Edu.Properties.Resources.gabinetto_43x;
            this.scaricheTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.scaricheTSButton.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.scaricheTSButton.Name = "scaricheTSButton";
            this.scaricheTSButton.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.scaricheTSButton.Size = new System.Drawing.Size(124, 63);
            this.scaricheTSButton.Text = "Scariche";
            this.scaricheTSButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // cenaTSButton
            // 
            this.cenaTSButton.AutoSize = false;
            this.cenaTSButton.Image = global::InfoMaterna_Edu.Properties.Resources.pane_43x;
            this.cenaTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cenaTSButton.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.cenaTSButton.Name = "cenaTSButton";
            this.cenaTSButton.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.cenaTSButton.Size = new System.Drawing.Size(124, 63);
            this.cenaTSButton.Text = "Cena";
            this.cenaTSButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // schedaPanel
            // 
            this.schedaPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.schedaPanel.Location = new System.Drawing.Point(131, 1);
            this.schedaPanel.Name = "schedaPanel";
            this.schedaPanel.Size = new System.Drawing.Size(871, 640);
            this.schedaPanel.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(131, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(2, 641);
            this.label1.TabIndex = 3;
            this.label1.Text = "label1";
            // 
            // GestSchede
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.schedaPanel);
            this.Controls.Add(this.schedeToolStrip);
            this.Name = "GestSchede";
            this.Size = new System.Drawing.Size(1002, 641);
            this.schedeToolStrip.ResumeLayout(false);
            this.schedeToolStrip.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ToolStrip schedeToolStrip;
        private System.Windows.Forms.ToolStripButton presenzeTSButton;
        private System.Windows.Forms.ToolStripButton comunicazioniTSButton;
        private System.Windows.Forms.ToolStripButton spunMatTSButton;
        private System.Windows.Forms.ToolStripButton attivitaTSButton;
        private System.Windows.Forms.ToolStripButton pranzoTSButton;
        private System.Windows.Forms.ToolStripButton spunPomTSButton;
        private System.Windows.Forms.ToolStripButton cenaTSButton;
        private System.Windows.Forms.Panel schedaPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripButton riposiTSButton;
        private System.Windows.Forms.ToolStripButton scaricheTSButton;
    }
}
