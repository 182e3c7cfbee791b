using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using InfoNido;

namespace InfoAsiloComponents
{
	/// <summary>
	/// Descrizione di riepilogo per FasceView.
	/// </summary>
	public class FasceView : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private moduliViewInsert fasceViewInsert;

		public FasceView()
		{
			// Necessario per il recupero della finestra di progettazione
			InitializeComponent();
		}


		/// <summary>
		/// Passes the time-band XML with its module type, then the VAT rate, to the docked view;
		/// setVisi is called last, after both are set.
		/// </summary>
		public void setFasce(string fasceXML, string tipoM, decimal iva)
		{
			fasceViewInsert.setFasce(fasceXML, tipoM);
			fasceViewInsert.setIva(iva);
			fasceViewInsert.setVisi();
		}

		/// <summary>
		/// Pulire le risorse in uso.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Codice generato da Progettazione Windows Form
		/// <summary>
		/// Metodo necessario per il supporto della finestra di progettazione. Non modificare
		/// il contenuto del metodo con l'editor di codice.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FasceView));
			this.fasceViewInsert = new InfoAsiloComponents.moduliViewInsert();
			this.SuspendLayout();
			// 
			// fasceViewInsert
			// 
			this.fasceViewInsert.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fasceViewInsert.Location = new System.Drawing.Point(8, 8);
			this.fasceViewInsert.Name = "fasceViewInsert";
			this.fasceViewInsert.Size = new System.Drawing.Size(778, 391);
			this.fasceViewInsert.TabIndex = 0;
			// 
			// FasceView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(794, 407);
			this.Controls.Add(this.fasceViewInsert);
			this.Icon = ((global::System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(671, 441);
			this.Name = "FasceView";
			this.Padding = new System.Windows.Forms.Padding(8);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Visualizza fasce orarie";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
