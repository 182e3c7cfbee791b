namespace InfoNido_Admin {
	partial class StampEdit {
		private System.ComponentModel.IContainer components=null;

		protected override void Dispose(bool disposing) {
			if(disposing && (components!=null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources=new System.ComponentModel.ComponentResourceManager(typeof(StampEdit));
			this.tableLayoutPanel=new System.Windows.Forms.TableLayoutPanel();
			this.rightFlowLayoutPanel=new System.Windows.Forms.FlowLayoutPanel();
			this.editButton=new System.Windows.Forms.Button();
			this.newButton=new System.Windows.Forms.Button();
			this.backButton=new System.Windows.Forms.Button();
			this.delButton=new System.Windows.Forms.Button();
			this.saveButton=new System.Windows.Forms.Button();
			this.stampButton=new System.Windows.Forms.Button();
			this.flowLayoutPanel1=new System.Windows.Forms.FlowLayoutPanel();
			this.stampSplit=new System.Windows.Forms.SplitContainer();
			this.stampList=new stampList();
			this.stampEditor=new stampEditor();
			this.tableLayoutPanel.SuspendLayout();
			this.rightFlowLayoutPanel.SuspendLayout();
			this.stampSplit.Panel1.SuspendLayout();
			this.stampSplit.Panel2.SuspendLayout();
			this.stampSplit.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.BackColor=System.Drawing.SystemColors.ControlLightLight;
			this.tableLayoutPanel.ColumnCount=2;
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel.Controls.Add(this.rightFlowLayoutPanel,0,0);
			this.tableLayoutPanel.Controls.Add(this.flowLayoutPanel1,0,0);
			this.tableLayoutPanel.Dock=System.Windows.Forms.DockStyle.Top;
			this.tableLayoutPanel.Location=new System.Drawing.Point(0,0);
			this.tableLayoutPanel.Margin=new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel.Name="tableLayoutPanel";
			this.tableLayoutPanel.RowCount=1;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent,100F));
			this.tableLayoutPanel.Size=new System.Drawing.Size(792,40);
			this.tableLayoutPanel.TabIndex=4;
			// 
			// rightFlowLayoutPanel
			// 
			this.rightFlowLayoutPanel.Anchor=((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Bottom)
				|System.Windows.Forms.AnchorStyles.Left)
				|System.Windows.Forms.AnchorStyles.Right)));
			this.rightFlowLayoutPanel.Controls.Add(this.editButton);
			this.rightFlowLayoutPanel.Controls.Add(this.newButton);
			this.rightFlowLayoutPanel.Controls.Add(this.backButton);
			this.rightFlowLayoutPanel.Controls.Add(this.delButton);
			this.rightFlowLayoutPanel.Controls.Add(this.saveButton);
			this.rightFlowLayoutPanel.Controls.Add(this.stampButton);
			this.rightFlowLayoutPanel.FlowDirection=System.Windows.Forms.FlowDirection.RightToLeft;
			this.rightFlowLayoutPanel.Location=new System.Drawing.Point(200,0);
			this.rightFlowLayoutPanel.Margin=new System.Windows.Forms.Padding(0);
			this.rightFlowLayoutPanel.Name="rightFlowLayoutPanel";
			this.rightFlowLayoutPanel.Size=new System.Drawing.Size(592,40);
			this.rightFlowLayoutPanel.TabIndex=2;
			// 
			// editButton
			// 
			this.editButton.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Right)));
			this.editButton.AutoSize=true;
			this.editButton.Image=global::InfoNido_Admin.Properties.Resources.Edit_small;
			this.editButton.ImageAlign=System.Drawing.ContentAlignment.MiddleLeft;
			this.editButton.Location=new System.Drawing.Point(507,3);
			this.editButton.Name="editButton";
			this.editButton.Padding=new System.Windows.Forms.Padding(2);
			this.editButton.Size=new System.Drawing.Size(82,34);
			this.editButton.TabIndex=6;
			this.editButton.Text="Modifica";
			this.editButton.TextAlign=System.Drawing.ContentAlignment.MiddleRight;
			this.editButton.TextImageRelation=System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.editButton.UseVisualStyleBackColor=true;
			this.editButton.Click+=new System.EventHandler(this.editButton_Click);
			// 
			// newButton
			// 
			this.newButton.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Right)));
			this.newButton.AutoSize=true;
			this.newButton.Image=global::InfoNido_Admin.Properties.Resources.New_small;
			this.newButton.ImageAlign=System.Drawing.ContentAlignment.MiddleLeft;
			this.newButton.Location=new System.Drawing.Point(424,3);
			this.newButton.Name="newButton";
			this.newButton.Padding=new System.Windows.Forms.Padding(2);
			this.newButton.Size=new System.Drawing.Size(77,34);
			this.newButton.TabIndex=5;
			this.newButton.Text="Inserisci";
			this.newButton.TextAlign=System.Drawing.ContentAlignment.MiddleRight;
			this.newButton.TextImageRelation=System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.newButton.UseVisualStyleBackColor=true;
			this.newButton.Click+=new System.EventHandler(this.newButton_Click);
			// 
			// backButton
			// 
			this.backButton.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Right)));
			this.backButton.AutoSize=true;
			this.backButton.Image=global::InfoNido_Admin.Properties.Resources.Back_small;
			this.backButton.ImageAlign=System.Drawing.ContentAlignment.MiddleLeft;
			this.backButton.Location=new System.Drawing.Point(340,3);
			this.backButton.Name="backButton";
			this.backButton.Padding=new System.Windows.Forms.Padding(2);
			this.backButton.Size=new System.Drawing.Size(78,34);
			this.backButton.TabIndex=4;
			this.backButton.Text="Indietro";
			this.backButton.TextAlign=System.Drawing.ContentAlignment.MiddleRight;
			this.backButton.TextImageRelation=System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.backButton.UseVisualStyleBackColor=true;
			this.backButton.Click+=new System.EventHandler(this.backButton_Click);
			// 
			// delButton
			// 
			this.delButton.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Right)));
			this.delButton.AutoSize=true;
			this.delButton.Image=((System.Drawing.Image)(resources.GetObject("delButton.Image")));
			this.delButton.ImageAlign=System.Drawing.ContentAlignment.MiddleLeft;
			this.delButton.Location=new System.Drawing.Point(263,3);
			this.delButton.Name="delButton";
			this.delButton.Padding=new System.Windows.Forms.Padding(2);
			this.delButton.Size=new System.Drawing.Size(71,34);
			this.delButton.TabIndex=3;
			this.delButton.Text="Elimina";
			this.delButton.TextAlign=System.Drawing.ContentAlignment.MiddleRight;
			this.delButton.TextImageRelation=System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.delButton.UseVisualStyleBackColor=true;
			this.delButton.Click+=new System.EventHandler(this.delButton_Click);
			// 
			// saveButton
			// 
			this.saveButton.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Right)));
			this.saveButton.AutoSize=true;
			this.saveButton.Image=global::InfoNido_Admin.Properties.Resources.Floppy_small;
			this.saveButton.ImageAlign=System.Drawing.ContentAlignment.MiddleLeft;
			this.saveButton.Location=new System.Drawing.Point(187,3);
			this.saveButton.Name="saveButton";
			this.saveButton.Padding=new System.Windows.Forms.Padding(2);
			this.saveButton.Size=new System.Drawing.Size(70,34);
			this.saveButton.TabIndex=2;
			this.saveButton.Text="Salva";
			this.saveButton.TextAlign=System.Drawing.ContentAlignment.MiddleRight;
			this.saveButton.TextImageRelation=System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.saveButton.UseVisualStyleBackColor=true;
			this.saveButton.Click+=new System.EventHandler(this.saveButton_Click);
			// 
			// stampButton
			// 
			this.stampButton.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Right)));
			this.stampButton.AutoSize=true;
			this.stampButton.Image=global::InfoNido_Admin.Properties.Resources.Stampe_small;
			this.stampButton.ImageAlign=System.Drawing.ContentAlignment.MiddleLeft;
			this.stampButton.Location=new System.Drawing.Point(93,3);
			this.stampButton.Name="stampButton";
			this.stampButton.Padding=new System.Windows.Forms.Padding(2);
			this.stampButton.Size=new System.Drawing.Size(88,34);
			this.stampButton.TabIndex=1;
			this.stampButton.Text="Stampa...";
			this.stampButton.TextAlign=System.Drawing.ContentAlignment.MiddleRight;
			this.stampButton.TextImageRelation=System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.stampButton.UseVisualStyleBackColor=true;
			this.stampButton.Click+=new System.EventHandler(this.stampButton_Click);
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Dock=System.Windows.Forms.DockStyle.Fill;
			this.flowLayoutPanel1.Location=new System.Drawing.Point(0,0);
			this.flowLayoutPanel1.Margin=new System.Windows.Forms.Padding(0);
			this.flowLayoutPanel1.Name="flowLayoutPanel1";
			this.flowLayoutPanel1.Size=new System.Drawing.Size(200,40);
			this.flowLayoutPanel1.TabIndex=1;
			// 
			// stampSplit
			// 
			this.stampSplit.Dock=System.Windows.Forms.DockStyle.Fill;
			this.stampSplit.Location=new System.Drawing.Point(0,40);
			this.stampSplit.Name="stampSplit";
			// 
			// stampSplit.Panel1
			// 
			this.stampSplit.Panel1.Controls.Add(this.stampList);
			// 
			// stampSplit.Panel2
			// 
			this.stampSplit.Panel2.Controls.Add(this.stampEditor);
			this.stampSplit.Size=new System.Drawing.Size(792,526);
			this.stampSplit.SplitterDistance=556;
			this.stampSplit.TabIndex=6;
			// 
			// stampList
			// 
			this.stampList.BorderStyle=System.Windows.Forms.BorderStyle.Fixed3D;
			this.stampList.Location=new System.Drawing.Point(12,18);
			this.stampList.Name="stampList";
			this.stampList.Padding=new System.Windows.Forms.Padding(6);
			this.stampList.Size=new System.Drawing.Size(621,337);
			this.stampList.TabIndex=0;
			// 
			// stampEditor
			// 
			this.stampEditor.BorderStyle=System.Windows.Forms.BorderStyle.Fixed3D;
			this.stampEditor.Location=new System.Drawing.Point(-43,18);
			this.stampEditor.Name="stampEditor";
			this.stampEditor.Padding=new System.Windows.Forms.Padding(6);
			this.stampEditor.Size=new System.Drawing.Size(665,559);
			this.stampEditor.TabIndex=0;
			// 
			// StampEdit
			// 
			this.AutoScaleDimensions=new System.Drawing.SizeF(6F,13F);
			this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize=new System.Drawing.Size(792,566);
			this.Controls.Add(this.stampSplit);
			this.Controls.Add(this.tableLayoutPanel);
			this.Icon=((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize=new System.Drawing.Size(808,604);
			this.Name="StampEdit";
			this.Text=titoloForm;
			this.FormClosing+=new System.Windows.Forms.FormClosingEventHandler(this.StampEdit_FormClosing);
			this.Load+=new System.EventHandler(this.StampEdit_Load);
			this.Shown+=new System.EventHandler(this.StampEdit_Shown);
			this.tableLayoutPanel.ResumeLayout(false);
			this.rightFlowLayoutPanel.ResumeLayout(false);
			this.rightFlowLayoutPanel.PerformLayout();
			this.stampSplit.Panel1.ResumeLayout(false);
			this.stampSplit.Panel2.ResumeLayout(false);
			this.stampSplit.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
		private System.Windows.Forms.FlowLayoutPanel rightFlowLayoutPanel;
		private System.Windows.Forms.Button editButton;
		private System.Windows.Forms.Button newButton;
		private System.Windows.Forms.Button backButton;
		private System.Windows.Forms.Button delButton;
		private System.Windows.Forms.Button saveButton;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.SplitContainer stampSplit;
		private stampList stampList;
		private stampEditor stampEditor;
		private System.Windows.Forms.Button stampButton;
	}
}
