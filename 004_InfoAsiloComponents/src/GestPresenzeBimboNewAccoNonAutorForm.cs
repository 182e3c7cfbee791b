/*
 * Small dialog that asks for the name or description of an unauthorised companion. On confirm it
 * rejects empty text, then raises Inserisci and closes; Annulla just closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace InfoAsiloComponents
{
	/// <summary>
	/// Descrizione di riepilogo per GestPresenzeBimboNewAccoNonAutorForm.
	/// </summary>
	public class GestPresenzeBimboNewAccoNonAutorForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Raised with the typed text as sender and null event data, so subscribers read the name
		/// by casting sender to string.
		/// </summary>
		public event EventHandler Inserisci;

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox nome;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button chiudiButton;
		private System.Windows.Forms.Button salvaButton;

		public GestPresenzeBimboNewAccoNonAutorForm()
		{
			// Necessario per il recupero della finestra di progettazione
			InitializeComponent();

		}

		private void chiudiButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void salvaButton_Click(object sender, System.EventArgs e)
		{
			// An empty name shows a message and leaves the dialog open.
			if(nome.Text.Length <= 0)
			{
				MessageBox.Show(InfoAsiloComponents.Presenze.GestPresenzeBimboResource.regNewAccoNonAuthNomeEmpty, "Presenze Bambini", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			// Raised before Close, so subscribers receive the name while the form still exists.
			Inserisci(nome.Text, null);
			this.Close();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GestPresenzeBimboNewAccoNonAutorForm));
			this.label1 = new System.Windows.Forms.Label();
			this.nome = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.chiudiButton = new System.Windows.Forms.Button();
			this.salvaButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(12, 54);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(116, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Nome e/o Descrizione:";
			// 
			// nome
			// 
			this.nome.Location = new System.Drawing.Point(134, 51);
			this.nome.MaxLength = 95;
			this.nome.Name = "nome";
			this.nome.Size = new System.Drawing.Size(221, 20);
			this.nome.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.ForeColor = System.Drawing.Color.DimGray;
			this.label2.Location = new System.Drawing.Point(12, 9);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(343, 33);
			this.label2.TabIndex = 2;
			this.label2.Text = "Nel seguente campo oltre al nome e al cognome dell\'accompagnatore è possibile, se " +
				"necessario, inserire un riferimento al numero di delega";

			// 
			// chiudiButton
			// 
			this.chiudiButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.chiudiButton.AutoSize = true;
			this.chiudiButton.Image = ((global::System.Drawing.Image)(resources.GetObject("chiudiButton.Image")));
			this.chiudiButton.Location = new System.Drawing.Point(280, 89);
			this.chiudiButton.Name = "chiudiButton";
			this.chiudiButton.Size = new System.Drawing.Size(75, 30);
			this.chiudiButton.TabIndex = 72;
			this.chiudiButton.Text = "Annulla";
			this.chiudiButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chiudiButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.chiudiButton.UseVisualStyleBackColor = true;
			this.chiudiButton.Click += new System.EventHandler(this.chiudiButton_Click);
			// 
			// salvaButton
			// 
			this.salvaButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.salvaButton.AutoSize = true;
			this.salvaButton.Image = global::InfoAsiloComponents.Properties.Resources.Conferma_small;
			this.salvaButton.Location = new System.Drawing.Point(197, 89);
			this.salvaButton.Name = "salvaButton";
			this.salvaButton.Size = new System.Drawing.Size(77, 30);
			this.salvaButton.TabIndex = 71;
			this.salvaButton.Text = "Inserisci";
			this.salvaButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.salvaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.salvaButton.UseVisualStyleBackColor = true;
			this.salvaButton.Click += new System.EventHandler(this.salvaButton_Click);
			// 
			// GestPresenzeBimboNewAccoNonAutorForm
			// 

			this.AcceptButton = this.salvaButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(367, 131);
			this.Controls.Add(this.chiudiButton);
			this.Controls.Add(this.salvaButton);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.nome);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GestPresenzeBimboNewAccoNonAutorForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Nuovo accompagnatore non autorizzato...";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
