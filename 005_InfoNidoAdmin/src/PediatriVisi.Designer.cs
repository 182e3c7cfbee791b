namespace InfoNido_Admin {
	partial class PediatriVisi {
		private System.ComponentModel.IContainer components=null;

		protected override void Dispose(bool disposing) {
			if(disposing && (components!=null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources=new System.ComponentModel.ComponentResourceManager(typeof(PediatriVisi));
			this.pediatriSearch=new pediatriSearch();
			this.chiudiButton=new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// pediatriSearch
			// 
			this.pediatriSearch.BackColor=System.Drawing.Color.Transparent;
			this.pediatriSearch.Location=new System.Drawing.Point(0,0);
			this.pediatriSearch.Margin=new System.Windows.Forms.Padding(0);
			this.pediatriSearch.Name="pediatriSearch";
			this.pediatriSearch.Padding=new System.Windows.Forms.Padding(8);
			this.pediatriSearch.Size=new System.Drawing.Size(463,170);
			this.pediatriSearch.TabIndex=0;
			// 
			// chiudiButton
			// 
			this.chiudiButton.Image=global::InfoNido_Admin.Properties.Resources.Back_small;
			this.chiudiButton.ImageAlign=System.Drawing.ContentAlignment.MiddleRight;
			this.chiudiButton.Location=new System.Drawing.Point(374,131);
			this.chiudiButton.Name="chiudiButton";
			this.chiudiButton.Size=new System.Drawing.Size(81,32);
			this.chiudiButton.TabIndex=1;
			this.chiudiButton.Text="Chiudi";
			this.chiudiButton.TextAlign=System.Drawing.ContentAlignment.MiddleLeft;
			this.chiudiButton.TextImageRelation=System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.chiudiButton.UseVisualStyleBackColor=true;
			this.chiudiButton.Click+=new System.EventHandler(this.chiudiButton_Click);
			// 
			// PediatriVisi
			// 
			this.ClientSize=new System.Drawing.Size(463,171);
			this.Controls.Add(this.chiudiButton);
			this.Controls.Add(this.pediatriSearch);
			this.FormBorderStyle=System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon=((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox=false;
			this.MinimizeBox=false;
			this.Name="PediatriVisi";
			this.StartPosition=System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text="Visualizza Pediatra";
			this.Load+=new System.EventHandler(this.PediatriVisi_Load);
			this.Shown+=new System.EventHandler(this.PediatriVisi_Shown);
			this.ResumeLayout(false);
		}
		#endregion

		private pediatriSearch pediatriSearch;
		private System.Windows.Forms.Button chiudiButton;
	}
}
