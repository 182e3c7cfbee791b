namespace InfoNido_Admin
{
	partial class BambiniRecapitoSelect
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.annullaButton = new System.Windows.Forms.Button();
			this.recapitiDGView = new System.Windows.Forms.DataGridView();
			this.selezionaButton = new System.Windows.Forms.Button();
			this.message = new System.Windows.Forms.Label();
			this.titoloLabel = new System.Windows.Forms.Label();
			this.adultoID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tipo = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Riferimento = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Recapito = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.recapitiDGView)).BeginInit();
			this.SuspendLayout();
			// 
			// annullaButton
			// 
			this.annullaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.annullaButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.annullaButton.Image = global::InfoNido_Admin.Properties.Resources.Back_small;
			this.annullaButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.annullaButton.Location = new System.Drawing.Point(176, 420);
			this.annullaButton.Name = "annullaButton";
			this.annullaButton.Padding = new System.Windows.Forms.Padding(2);
			this.annullaButton.Size = new System.Drawing.Size(88, 34);
			this.annullaButton.TabIndex = 84;
			this.annullaButton.Text = "Annulla";
			this.annullaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.annullaButton.UseVisualStyleBackColor = true;
			this.annullaButton.Click += new System.EventHandler(this.annullaButton_Click);
			// 
			// recapitiDGView
			// 
			this.recapitiDGView.AllowUserToAddRows = false;
			this.recapitiDGView.AllowUserToDeleteRows = false;
			this.recapitiDGView.AllowUserToResizeRows = false;
			this.recapitiDGView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
									| System.Windows.Forms.AnchorStyles.Left) 
									| System.Windows.Forms.AnchorStyles.Right)));
			this.recapitiDGView.BackgroundColor = System.Drawing.Color.White;
			this.recapitiDGView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.recapitiDGView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.recapitiDGView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
									this.adultoID,
									this.tipo,
									this.Riferimento,
									this.Recapito});
			this.recapitiDGView.Location = new System.Drawing.Point(16, 76);
			this.recapitiDGView.Name = "recapitiDGView";
			this.recapitiDGView.ReadOnly = true;
			this.recapitiDGView.RowHeadersVisible = false;
			this.recapitiDGView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.recapitiDGView.Size = new System.Drawing.Size(344, 319);
			this.recapitiDGView.TabIndex = 83;
			this.recapitiDGView.SelectionChanged += new System.EventHandler(this.recapitiDGView_SelectionChanged);
			this.recapitiDGView.DoubleClick += new System.EventHandler(this.selezionaButton_Click);
			// 
			// selezionaButton
			// 
			this.selezionaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.selezionaButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.selezionaButton.Image = global::InfoNido_Admin.Properties.Resources.Conferma_small;
			this.selezionaButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.selezionaButton.Location = new System.Drawing.Point(270, 420);
			this.selezionaButton.Name = "selezionaButton";
			this.selezionaButton.Padding = new System.Windows.Forms.Padding(2);
			this.selezionaButton.Size = new System.Drawing.Size(93, 34);
			this.selezionaButton.TabIndex = 82;
			this.selezionaButton.Text = "Seleziona";
			this.selezionaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.selezionaButton.UseVisualStyleBackColor = true;
			this.selezionaButton.Click += new System.EventHandler(this.selezionaButton_Click);
			// 
			// message
			// 
			this.message.Location = new System.Drawing.Point(12, 42);
			this.message.Name = "message";
			this.message.Size = new System.Drawing.Size(350, 39);
			this.message.TabIndex = 81;
			this.message.Text = "Selezionare uno o più recapiti da aggiungere alla lista del bambino";
			// 
			// titoloLabel
			// 
			this.titoloLabel.AutoSize = true;
			this.titoloLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.titoloLabel.Location = new System.Drawing.Point(12, 9);
			this.titoloLabel.Name = "titoloLabel";
			this.titoloLabel.Size = new System.Drawing.Size(152, 20);
			this.titoloLabel.TabIndex = 80;
			this.titoloLabel.Text = "Selezione recapiti";
			// 
			// adultoID
			// 
			this.adultoID.HeaderText = "adultoID";
			this.adultoID.Name = "adultoID";
			this.adultoID.ReadOnly = true;
			this.adultoID.Visible = false;
			// 
			// tipo
			// 
			this.tipo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.tipo.HeaderText = "tipo";
			this.tipo.MinimumWidth = 100;
			this.tipo.Name = "tipo";
			this.tipo.ReadOnly = true;
			this.tipo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.tipo.Visible = false;
			// 
			// Riferimento
			// 
			this.Riferimento.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.Riferimento.HeaderText = "Riferimento";
			this.Riferimento.Name = "Riferimento";
			this.Riferimento.ReadOnly = true;
			this.Riferimento.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// Recapito
			// 
			this.Recapito.HeaderText = "Recapito";
			this.Recapito.Name = "Recapito";
			this.Recapito.ReadOnly = true;
			// 
			// BambiniRecapitoSelect
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(375, 466);
			this.Controls.Add(this.annullaButton);
			this.Controls.Add(this.recapitiDGView);
			this.Controls.Add(this.selezionaButton);
			this.Controls.Add(this.message);
			this.Controls.Add(this.titoloLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BambiniRecapitoSelect";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.recapitiDGView)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		private System.Windows.Forms.Button annullaButton;
		private System.Windows.Forms.DataGridView recapitiDGView;
		private System.Windows.Forms.Button selezionaButton;
		private System.Windows.Forms.Label message;
		private System.Windows.Forms.Label titoloLabel;
		private System.Windows.Forms.DataGridViewTextBoxColumn adultoID;
		private System.Windows.Forms.DataGridViewTextBoxColumn tipo;
		private System.Windows.Forms.DataGridViewTextBoxColumn Riferimento;
		private System.Windows.Forms.DataGridViewTextBoxColumn Recapito;
	}
}
