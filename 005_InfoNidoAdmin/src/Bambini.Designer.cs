using InfoAsiloComponents;
namespace InfoNido_Admin
{
	partial class Bambini
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
		private System.Windows.Forms.FlowLayoutPanel rightFlowLayoutPanel;
		private System.Windows.Forms.Button editButton;
		private System.Windows.Forms.Button newButton;
		private System.Windows.Forms.Button backButton;
		private System.Windows.Forms.Button delButton;
		private System.Windows.Forms.Button saveButton;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.SplitContainer bambiniSplit;
		private bambiniSearch bambiniSearch;
		private bambiniInsert bambiniInsert;
		private System.Windows.Forms.Button printButton;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Bambini));
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.rightFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.editButton = new System.Windows.Forms.Button();
			this.newButton = new System.Windows.Forms.Button();
			this.backButton = new System.Windows.Forms.Button();
			this.delButton = new System.Windows.Forms.Button();
			this.saveButton = new System.Windows.Forms.Button();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.bambiniSplit = new System.Windows.Forms.SplitContainer();
			this.bambiniSearch = new bambiniSearch();
			this.bambiniInsert = new bambiniInsert();
			this.printButton = new System.Windows.Forms.Button();
			this.tableLayoutPanel.SuspendLayout();
			this.rightFlowLayoutPanel.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.bambiniSplit.Panel1.SuspendLayout();
			this.bambiniSplit.Panel2.SuspendLayout();
			this.bambiniSplit.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.tableLayoutPanel.ColumnCount = 2;
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel.Controls.Add(this.rightFlowLayoutPanel, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.flowLayoutPanel1, 0, 0);
			this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 1;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.Size = new System.Drawing.Size(886, 40);
			this.tableLayoutPanel.TabIndex = 4;
			// 
			// rightFlowLayoutPanel
			// 
			this.rightFlowLayoutPanel.AutoSize = true;
			this.rightFlowLayoutPanel.Controls.Add(this.editButton);
			this.rightFlowLayoutPanel.Controls.Add(this.newButton);
			this.rightFlowLayoutPanel.Controls.Add(this.backButton);
			this.rightFlowLayoutPanel.Controls.Add(this.delButton);
			this.rightFlowLayoutPanel.Controls.Add(this.saveButton);
			this.rightFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rightFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			this.rightFlowLayoutPanel.Location = new System.Drawing.Point(200, 0);
			this.rightFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this.rightFlowLayoutPanel.Name = "rightFlowLayoutPanel";
			this.rightFlowLayoutPanel.Size = new System.Drawing.Size(686, 40);
			this.rightFlowLayoutPanel.TabIndex = 2;
			// 
			// editButton
			// 
			this.editButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.editButton.AutoSize = true;
			this.editButton.Image = global::InfoNido_Admin.Properties.Resources.Edit_small;
			this.editButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.editButton.Location = new System.Drawing.Point(601, 3);
			this.editButton.Name = "editButton";
			this.editButton.Padding = new System.Windows.Forms.Padding(2);
			this.editButton.Size = new System.Drawing.Size(82, 34);
			this.editButton.TabIndex = 5;
			this.editButton.Text = "Modifica";
			this.editButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.editButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.editButton.UseVisualStyleBackColor = true;
			this.editButton.Click += new System.EventHandler(this.editButton_Click);
			// 
			// newButton
			// 
			this.newButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.newButton.AutoSize = true;
			this.newButton.Image = global::InfoNido_Admin.Properties.Resources.New_small;
			this.newButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.newButton.Location = new System.Drawing.Point(518, 3);
			this.newButton.Name = "newButton";
			this.newButton.Padding = new System.Windows.Forms.Padding(2);
			this.newButton.Size = new System.Drawing.Size(77, 34);
			this.newButton.TabIndex = 4;
			this.newButton.Text = "Inserisci";
			this.newButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.newButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.newButton.UseVisualStyleBackColor = true;
			this.newButton.Click += new System.EventHandler(this.newButton_Click);
			// 
			// backButton
			// 
			this.backButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.backButton.AutoSize = true;
			this.backButton.Image = global::InfoNido_Admin.Properties.Resources.Back_small;
			this.backButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.backButton.Location = new System.Drawing.Point(434, 3);
			this.backButton.Name = "backButton";
			this.backButton.Padding = new System.Windows.Forms.Padding(2);
			this.backButton.Size = new System.Drawing.Size(78, 34);
			this.backButton.TabIndex = 8;
			this.backButton.Text = "Indietro";
			this.backButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.backButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.backButton.UseVisualStyleBackColor = true;
			this.backButton.Click += new System.EventHandler(this.backButton_Click);
			// 
			// delButton
			// 
			this.delButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.delButton.AutoSize = true;
			this.delButton.Image = ((System.Drawing.Image)(resources.GetObject("delButton.Image")));
			this.delButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.delButton.Location = new System.Drawing.Point(357, 3);
			this.delButton.Name = "delButton";
			this.delButton.Padding = new System.Windows.Forms.Padding(2);
			this.delButton.Size = new System.Drawing.Size(71, 34);
			this.delButton.TabIndex = 7;
			this.delButton.Text = "Elimina";
			this.delButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.delButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.delButton.UseVisualStyleBackColor = true;
			this.delButton.Click += new System.EventHandler(this.delButton_Click);
			// 
			// saveButton
			// 
			this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.saveButton.AutoSize = true;
			this.saveButton.Image = global::InfoNido_Admin.Properties.Resources.Floppy_small;
			this.saveButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.saveButton.Location = new System.Drawing.Point(281, 3);
			this.saveButton.Name = "saveButton";
			this.saveButton.Padding = new System.Windows.Forms.Padding(2);
			this.saveButton.Size = new System.Drawing.Size(70, 34);
			this.saveButton.TabIndex = 6;
			this.saveButton.Text = "Salva";
			this.saveButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.saveButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.saveButton.UseVisualStyleBackColor = true;
			this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Controls.Add(this.printButton);
			this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(200, 40);
			this.flowLayoutPanel1.TabIndex = 1;
			// 
			// bambiniSplit
			// 
			this.bambiniSplit.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.bambiniSplit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bambiniSplit.Location = new System.Drawing.Point(0, 40);
			this.bambiniSplit.Name = "bambiniSplit";
			this.bambiniSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// bambiniSplit.Panel1
			// 
			this.bambiniSplit.Panel1.Controls.Add(this.bambiniSearch);
			// 
			// bambiniSplit.Panel2
			// 
			this.bambiniSplit.Panel2.Controls.Add(this.bambiniInsert);
			this.bambiniSplit.Panel2.Padding = new System.Windows.Forms.Padding(8);
			this.bambiniSplit.Panel2Collapsed = true;
			this.bambiniSplit.Size = new System.Drawing.Size(886, 506);
			this.bambiniSplit.SplitterDistance = 324;
			this.bambiniSplit.TabIndex = 5;
			// 
			// bambiniSearch
			// 
			this.bambiniSearch.BackColor = System.Drawing.Color.Transparent;
			this.bambiniSearch.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bambiniSearch.Location = new System.Drawing.Point(0, 0);
			this.bambiniSearch.Name = "bambiniSearch";
			this.bambiniSearch.Padding = new System.Windows.Forms.Padding(8);
			this.bambiniSearch.Size = new System.Drawing.Size(882, 502);
			this.bambiniSearch.TabIndex = 0;
			// 
			// bambiniInsert
			// 
			this.bambiniInsert.BackColor = System.Drawing.Color.Transparent;
			this.bambiniInsert.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bambiniInsert.Location = new System.Drawing.Point(8, 8);
			this.bambiniInsert.Name = "bambiniInsert";
			this.bambiniInsert.Size = new System.Drawing.Size(130, 26);
			this.bambiniInsert.TabIndex = 0;
			// 
			// printButton
			// 
			this.printButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.printButton.AutoSize = true;
			this.printButton.Image = global::InfoNido_Admin.Properties.Resources.Stampe_small;
			this.printButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.printButton.Location = new System.Drawing.Point(3, 3);
			this.printButton.Name = "printButton";
			this.printButton.Padding = new System.Windows.Forms.Padding(2);
			this.printButton.Size = new System.Drawing.Size(88, 34);
			this.printButton.TabIndex = 3;
			this.printButton.Text = "Stampa...";
			this.printButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.printButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.printButton.UseVisualStyleBackColor = true;
			this.printButton.Click += new System.EventHandler(this.printButton_Click);
			// 
			// Bambini
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(886, 546);
			this.Controls.Add(this.bambiniSplit);
			this.Controls.Add(this.tableLayoutPanel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(902, 584);
			this.Name = "Bambini";
			this.Text = "Bambini";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Bambini_FormClosing);
			this.Load += new System.EventHandler(this.Bambini_Load);
			this.Shown += new System.EventHandler(this.Bambini_Shown);
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			this.rightFlowLayoutPanel.ResumeLayout(false);
			this.rightFlowLayoutPanel.PerformLayout();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.bambiniSplit.Panel1.ResumeLayout(false);
			this.bambiniSplit.Panel2.ResumeLayout(false);
			this.bambiniSplit.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
