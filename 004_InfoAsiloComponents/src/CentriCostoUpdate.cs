/*
 * Rebuilds the cost-centre links (cCostoIntestatari) of the payment holders belonging to one
 * service or module, inside a modal dialog. The caller must call setDatabase before setForm,
 * because setForm queries through the database field. The radio buttons choose which payments are
 * affected. avantiButton_Click combines that choice with the table type into one SQL condition. It
 * then deletes the existing links for the matching payments and re-inserts them from the type's
 * cost-centre table. On success it sets DialogResult to OK; the "change nothing" choice closes
 * without setting it.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

using InfoNido;

#endregion

namespace InfoAsiloComponents {
	public class CentriCostoUpdate : System.Windows.Forms.Form {

		#region Variabili
		InfoNidoDB database;
		string titoloForm = "Aggiornamento Centri di costo";
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelDataAgg;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox pictureBox;
		private System.Windows.Forms.Label operazioneLabel;
		private System.Windows.Forms.Label nomeModServLabel;
		private System.Windows.Forms.DateTimePicker dataDTPicker;
		private System.Windows.Forms.RadioButton dataRButton;
		private System.Windows.Forms.RadioButton auto2RButton;
		private System.Windows.Forms.RadioButton auto1RButton;
		private System.Windows.Forms.RadioButton nullRButton;
		private System.Windows.Forms.Button avantiButton;
		private System.Windows.Forms.Label label2;
		string modServID;
		CentriCostoUtils.TipoTabella modServTipo;
		#endregion

		#region Costruttori
		public CentriCostoUpdate() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Must run before setForm and before the dialog is shown, since database is null until
		/// then; the date picker starts at the database's current forced time rather than the local
		/// clock.
		/// </summary>
		public void setDatabase(InfoNidoDB db){
			this.database = db;
			dataDTPicker.Value = database.getCurrentForcedTime();
		}

		/// <summary>
		/// ID and type are stored for avantiButton_Click. Both service types read the name from
		/// servizi, and Modulo reads it from moduli. The label keeps its designer text unless
		/// exactly one row comes back.
		/// </summary>
		public void setForm(string ID, CentriCostoUtils.TipoTabella tipo){
			this.modServID = ID;
			this.modServTipo = tipo;
			MySqlCommand q = new MySqlCommand(tipo == CentriCostoUtils.TipoTabella.ServizioPB || tipo == CentriCostoUtils.TipoTabella.ServizioPS ? "SELECT nome FROM servizi WHERE ID=?ID" : "SELECT nome FROM moduli WHERE ID=?ID");
			q.Parameters.AddWithValue("?ID", modServID);
			InfoNidoResult r = database.getResult(q);
			if (r.dataTable.Rows.Count == 1){
				nomeModServLabel.Text = r.dataTable.Rows[0]["nome"].ToString();
			}
			if (tipo == CentriCostoUtils.TipoTabella.ServizioPS){
				nomeModServLabel.Text += " (Erogazioni)";
			}
		}
		#endregion

		#region Action
		private void avantiButton_Click(object sender, System.EventArgs e) {
			MySqlCommand q;
			string s1 = "";
			// An empty filter means every payment of the service or module is relinked, whatever
			// its dates.
			if (auto1RButton.Checked){
				s1 = "";
			}else if (auto2RButton.Checked){
				// A payment is in scope when its relevant date is today or later on the database
				// server: dataInizio for 'Anticipato' payments, dataFine for 'Posticipato'.
				// Payments with any other modalita never match.
				s1 = " AND ((p.modalita='Anticipato' AND DATE(p.dataInizio)>=CURRENT_DATE) OR (p.modalita='Posticipato' AND DATE(p.dataFine)>=CURRENT_DATE)) ";
			}else if (dataRButton.Checked){
				s1 = " AND ((p.modalita='Anticipato' AND DATE(p.dataInizio)>=DATE(?dataAgg)) OR (p.modalita='Posticipato' AND DATE(p.dataFine)>=DATE(?dataAgg))) ";
			}else if (nullRButton.Checked){
				// Answering No keeps the dialog open for another choice; Yes closes it without
				// touching any data.
				if (MessageBox.Show("Si desidera continuare senza applicare alcun aggiornamento ai pagamenti precedentemente pianificati?", this.titoloForm, MessageBoxButtons.YesNo) == DialogResult.No){
					return;
				}else{
					this.Close();
					return;
				}	
			}
			// strin1 names the cost-centre table, strin2 the payment column joined to its rifID,
			// and strin3 the base condition on payment type and ID. An unknown type returns with
			// no change.
			string strin1, strin2, strin3;
			if (modServTipo == CentriCostoUtils.TipoTabella.ServizioPB){
				strin1 = "cCostoServiziPB";
				strin2 = "servizioID";
				strin3 = " (p.tipo='PB' OR p.tipo='PR') AND p.servizioID=?modServID ";
			}else if (modServTipo == CentriCostoUtils.TipoTabella.ServizioPS){
				strin1 = "cCostoServiziPS";
				strin2 = "servizioID";
				strin3 = " p.tipo='PS' AND p.servizioID=?modServID ";
			}else if (modServTipo == CentriCostoUtils.TipoTabella.Modulo){
				strin1 = "cCostoModuli";
				strin2 = "moduloID";
				strin3 = " (p.tipo='PB' OR p.tipo='PR') AND p.moduloID=?modServID ";
			}else{
				return;
			}
			// The old links are deleted before the insert, so the result replaces them rather than
			// merging. For example, ServizioPS with "from today" removes links only for that
			// service's 'PS' payments whose relevant date is today or later.
			q = new MySqlCommand("DELETE FROM cCostoIntestatari WHERE cCostoIntestatari.rifID IN (SELECT i.ID FROM pagamenti AS p JOIN intestatari AS i ON p.ID=i.pagamentoID WHERE "+strin3+s1+")");
			q.Parameters.AddWithValue("?modServID", modServID);
			// ?dataAgg is always bound, even when the chosen filter does not reference it.
			q.Parameters.AddWithValue("?dataAgg", dataDTPicker.Value);
			database.delete(q);
			// A cost centre is linked only when it is also assigned to the payment's ragSocialeID
			// in ragSocialiCentriCosto; INSERT IGNORE skips rows that would duplicate an existing
			// key.
			q = new MySqlCommand("INSERT IGNORE INTO cCostoIntestatari (SELECT i.ID, cc.cCostoID FROM pagamenti AS p JOIN intestatari AS i ON p.ID=i.pagamentoID JOIN "+strin1+" AS cc ON p."+strin2+"=cc.rifID JOIN ragSocialiCentriCosto AS c ON (c.rifID=cc.cCostoID AND c.ragSocialeID=p.ragSocialeID) WHERE "+strin3+s1+")");
			q.Parameters.AddWithValue("?modServID", modServID);
			q.Parameters.AddWithValue("?dataAgg", dataDTPicker.Value);
			database.insert(q);
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
		#endregion

		/// <summary>
		/// Shared by all four radio buttons: it bolds the checked one and shows the date label and
		/// picker only while dataRButton is checked.
		/// </summary>
		private void radioButton_CheckedChanged(object sender, System.EventArgs e) {
			RadioButton rBtn = (RadioButton)sender;
			rBtn.Font = new Font(rBtn.Font, rBtn.Checked ? FontStyle.Bold  : FontStyle.Regular);
			if (rBtn.Equals(this.dataRButton)){
				this.labelDataAgg.Visible = this.dataRButton.Checked;
				this.dataDTPicker.Visible = this.dataRButton.Checked;
			}
		}

		#region Windows Form Designer generated code
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.labelDataAgg = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.pictureBox = new System.Windows.Forms.PictureBox();
			this.operazioneLabel = new System.Windows.Forms.Label();
			this.nomeModServLabel = new System.Windows.Forms.Label();
			this.dataDTPicker = new System.Windows.Forms.DateTimePicker();
			this.dataRButton = new System.Windows.Forms.RadioButton();
			this.auto2RButton = new System.Windows.Forms.RadioButton();
			this.auto1RButton = new System.Windows.Forms.RadioButton();
			this.nullRButton = new System.Windows.Forms.RadioButton();
			this.avantiButton = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// labelDataAgg
			// 
			this.labelDataAgg.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelDataAgg.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.labelDataAgg.Location = new System.Drawing.Point(465, 96);
			this.labelDataAgg.Name = "labelDataAgg";
			this.labelDataAgg.Size = new System.Drawing.Size(153, 16);
			this.labelDataAgg.TabIndex = 96;
			this.labelDataAgg.Text = "Data di inizio modifiche:";
			this.labelDataAgg.Visible = false;
			// 
			// label1
			// 
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.label1.BackColor = System.Drawing.Color.LightGray;
			this.label1.Location = new System.Drawing.Point(6, 65);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(622, 1);
			this.label1.TabIndex = 95;
			this.label1.Text = "label1";
			// 
			// pictureBox
			// 
			this.pictureBox.Image = Properties.Resources.CentriCosto_48x;
			this.pictureBox.Location = new System.Drawing.Point(13, 10);
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.Size = new System.Drawing.Size(48, 48);
			this.pictureBox.TabIndex = 93;
			this.pictureBox.TabStop = false;
			// 
			// operazioneLabel
			// 
			this.operazioneLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.operazioneLabel.AutoEllipsis = true;
			this.operazioneLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.operazioneLabel.Location = new System.Drawing.Point(78, 6);
			this.operazioneLabel.Name = "operazioneLabel";
			this.operazioneLabel.Size = new System.Drawing.Size(547, 27);
			this.operazioneLabel.TabIndex = 92;
			this.operazioneLabel.Text = "Aggiornamento Centri di costo";
			// 
			// nomeModServLabel
			// 
			this.nomeModServLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.nomeModServLabel.AutoEllipsis = true;
			this.nomeModServLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nomeModServLabel.Location = new System.Drawing.Point(78, 28);
			this.nomeModServLabel.Name = "nomeModServLabel";
			this.nomeModServLabel.Size = new System.Drawing.Size(547, 26);
			this.nomeModServLabel.TabIndex = 91;
			this.nomeModServLabel.Text = "Nome servizio/modulo";
			// 
			// dataDTPicker
			// 
			this.dataDTPicker.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dataDTPicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dataDTPicker.Location = new System.Drawing.Point(467, 115);
			this.dataDTPicker.Name = "dataDTPicker";
			this.dataDTPicker.Size = new System.Drawing.Size(150, 32);
			this.dataDTPicker.TabIndex = 90;
			this.dataDTPicker.Visible = false;
			// 
			// dataRButton
			// 
			this.dataRButton.AutoSize = true;
			this.dataRButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dataRButton.Location = new System.Drawing.Point(27, 135);
			this.dataRButton.Name = "dataRButton";
			this.dataRButton.Size = new System.Drawing.Size(264, 21);
			this.dataRButton.TabIndex = 89;
			this.dataRButton.Text = "Inserisci la data di inizio manualmente";
			this.dataRButton.UseVisualStyleBackColor = true;
			this.dataRButton.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// auto2RButton
			// 
			this.auto2RButton.AutoSize = true;
			this.auto2RButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.auto2RButton.Location = new System.Drawing.Point(27, 112);
			this.auto2RButton.Name = "auto2RButton";
			this.auto2RButton.Size = new System.Drawing.Size(191, 21);
			this.auto2RButton.TabIndex = 88;
			this.auto2RButton.Text = "Aggiorna a partire da oggi";
			this.auto2RButton.UseVisualStyleBackColor = true;
			this.auto2RButton.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// auto1RButton
			// 
			this.auto1RButton.AutoSize = true;
			this.auto1RButton.Checked = true;
			this.auto1RButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.auto1RButton.Location = new System.Drawing.Point(27, 89);
			this.auto1RButton.Name = "auto1RButton";
			this.auto1RButton.Size = new System.Drawing.Size(213, 21);
			this.auto1RButton.TabIndex = 87;
			this.auto1RButton.TabStop = true;
			this.auto1RButton.Text = "Aggiorna tutti i pagamenti";
			this.auto1RButton.UseVisualStyleBackColor = true;
			this.auto1RButton.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// nullRButton
			// 
			this.nullRButton.AutoSize = true;
			this.nullRButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nullRButton.Location = new System.Drawing.Point(27, 158);
			this.nullRButton.Name = "nullRButton";
			this.nullRButton.Size = new System.Drawing.Size(284, 21);
			this.nullRButton.TabIndex = 97;
			this.nullRButton.Text = "Non modificare i pagamenti già pianificati";
			this.nullRButton.UseVisualStyleBackColor = true;
			this.nullRButton.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// avantiButton
			// 
			this.avantiButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.avantiButton.Image = Properties.Resources.Conferma_small;
			this.avantiButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.avantiButton.Location = new System.Drawing.Point(534, 229);
			this.avantiButton.Name = "avantiButton";
			this.avantiButton.Padding = new System.Windows.Forms.Padding(2);
			this.avantiButton.Size = new System.Drawing.Size(88, 34);
			this.avantiButton.TabIndex = 98;
			this.avantiButton.Text = "Applica";
			this.avantiButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.avantiButton.UseVisualStyleBackColor = true;
			this.avantiButton.Click += new System.EventHandler(this.avantiButton_Click);
			// 
			// label2
			// 
			this.label2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.label2.BackColor = System.Drawing.Color.LightGray;
			this.label2.Location = new System.Drawing.Point(6, 205);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(622, 1);
			this.label2.TabIndex = 99;
			this.label2.Text = "label2";
			// 
			// CentriCostoUpdate
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(634, 275);
			this.ControlBox = false;
			this.Controls.Add(this.label2);
			this.Controls.Add(this.avantiButton);
			this.Controls.Add(this.labelDataAgg);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pictureBox);
			this.Controls.Add(this.operazioneLabel);
			this.Controls.Add(this.nomeModServLabel);
			this.Controls.Add(this.dataDTPicker);
			this.Controls.Add(this.dataRButton);
			this.Controls.Add(this.auto2RButton);
			this.Controls.Add(this.auto1RButton);
			this.Controls.Add(this.nullRButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CentriCostoUpdate";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Aggiornamento";
			this.TopMost = true;
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
