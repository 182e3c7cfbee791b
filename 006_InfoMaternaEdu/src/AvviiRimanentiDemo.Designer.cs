namespace InfoMaterna_Edu
{
    partial class AvviiRimanentiDemo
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AvviiRimanentiDemo));
            this.message = new System.Windows.Forms.Label();
            this.title = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.rinnovaButton = new System.Windows.Forms.Button();
            this.ignoraButton = new System.Windows.Forms.Button();
            this.numAvviiLabel = new System.Windows.Forms.Label();
            this.buyButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // message
            // 
            this.message.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.message.Location = new System.Drawing.Point(12, 73);
            this.message.Name = "message";
            this.message.Size = new System.Drawing.Size(542, 73);
            this.message.TabIndex = 5;
            this.message.Text = resources.GetString("message.Text");
            this.message.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // title
            // 
            this.title.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.title.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.title.ForeColor = System.Drawing.Color.FromArgb(26, 80, 123);
            this.title.Location = new System.Drawing.Point(12, 20);
            this.title.Name = "title";
            this.title.Size = new System.Drawing.Size(542, 20);
            this.title.TabIndex = 4;
            this.title.Text = "Versione di valutazione DEMO";
            this.title.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label18
            // 
            this.label18.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.label18.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label18.Location = new System.Drawing.Point(12, 48);
            this.label18.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(542, 2);
            this.label18.TabIndex = 52;
            // 
            // rinnovaButton
            // 
            this.rinnovaButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.rinnovaButton.AutoSize = true;
            this.rinnovaButton.Image = Properties.Resources.RegistrazioneSoftware_small;
            this.rinnovaButton.Location = new System.Drawing.Point(294, 212);
            this.rinnovaButton.Name = "rinnovaButton";
            this.rinnovaButton.Size = new System.Drawing.Size(126, 40);
            this.rinnovaButton.TabIndex = 54;
            this.rinnovaButton.Text = "Attiva licenza\r\ncompleta";
            this.rinnovaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rinnovaButton.UseVisualStyleBackColor = true;
            this.rinnovaButton.Click += new System.EventHandler(this.rinnovaButton_Click);
            // 
            // ignoraButton
            // 
            this.ignoraButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.ignoraButton.AutoSize = true;
            this.ignoraButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ignoraButton.Image = Properties.Resources.Back_small;
            this.ignoraButton.Location = new System.Drawing.Point(475, 212);
            this.ignoraButton.Name = "ignoraButton";
            this.ignoraButton.Size = new System.Drawing.Size(74, 40);
            this.ignoraButton.TabIndex = 55;
            this.ignoraButton.Text = "Chiudi";
            this.ignoraButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ignoraButton.UseVisualStyleBackColor = true;
            this.ignoraButton.Click += new System.EventHandler(this.ignoraButton_Click);
            // 
            // numAvviiLabel
            // 
            this.numAvviiLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.numAvviiLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numAvviiLabel.Location = new System.Drawing.Point(12, 156);
            this.numAvviiLabel.Name = "numAvviiLabel";
            this.numAvviiLabel.Size = new System.Drawing.Size(542, 23);
            this.numAvviiLabel.TabIndex = 56;
            this.numAvviiLabel.Text = "Numero di avvii rimanenti:";
            this.numAvviiLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // buyButton
            // 
            this.buyButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.buyButton.AutoSize = true;
            this.buyButton.Image = Properties.Resources.Carrello_small;
            this.buyButton.Location = new System.Drawing.Point(146, 212);
            this.buyButton.Name = "buyButton";
            this.buyButton.Size = new System.Drawing.Size(142, 40);
            this.buyButton.TabIndex = 58;
            this.buyButton.Text = "Acquista una\r\nlicenza completa";
            this.buyButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buyButton.UseVisualStyleBackColor = true;
            this.buyButton.Click += new System.EventHandler(this.buyButton_Click);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(12, 190);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(542, 2);
            this.label1.TabIndex = 59;
            // 
            // AvviiRimanentiDemo
            // 
            this.AcceptButton = this.rinnovaButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.CancelButton = this.ignoraButton;
            this.ClientSize = new System.Drawing.Size(566, 269);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buyButton);
            this.Controls.Add(this.numAvviiLabel);
            this.Controls.Add(this.ignoraButton);
            this.Controls.Add(this.rinnovaButton);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.message);
            this.Controls.Add(this.title);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AvviiRimanentiDemo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Versione DEMO";
            this.Shown += new System.EventHandler(this.AvviiRimanentiDemo_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AvviiRimanentiDemo_FormClosing);
            this.Load += new System.EventHandler(this.AvviiRimanentiDemo_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label message;
        private System.Windows.Forms.Label title;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Button rinnovaButton;
        private System.Windows.Forms.Button ignoraButton;
        private System.Windows.Forms.Label numAvviiLabel;
        private System.Windows.Forms.Button buyButton;
        private System.Windows.Forms.Label label1;
    }
}
