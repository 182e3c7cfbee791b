/*
 * Shows an update dialog. The first panel lists the change log of one update, read as XML from the
 * update database. For DB and PROGR_DB updates, a second panel holds the stop notice and the real
 * install button. The caller must call SetFormType, SetAgg and setParent before showing the form,
 * because Load reads the mode, the kind and the id. Install sets installOk in the result object
 * shared through Result and closes the form. In forced mode, closing without installing asks for
 * confirmation and, if given, flags the program to exit and closes the parent.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

using MySql.Data.MySqlClient;

using InfoNido;

namespace InfoMaterna_Edu
{
	public class AggiornamentoView : System.Windows.Forms.Form
	{
		/// <summary>
		/// NON_FORZATO is the default of an unset field. FORZATO relabels the close buttons, shows
		/// a notice on load and asks before closing without installing.
		/// </summary>
		public enum FormType { NON_FORZATO, FORZATO };
		/// <summary>
		/// Chooses which change log sections Load shows, and whether Avanti installs at once
		/// (PROGR) or opens the second panel.
		/// </summary>
		public enum AggType { PROGR, DB, PROGR_DB };

		FormType formType;
		AggType aggType;
		/// <summary>
		/// Shared with the caller through Result; installOk stays false unless installaButton_Click
		/// runs.
		/// </summary>
		AggiornamentoViewResult formInstallOk;
		/// <summary>
		/// Used only when a forced dialog is closed without installing, so setParent must be called
		/// before that can happen.
		/// </summary>
		Form parent;
		/// <summary>
		/// Key of the aggiornamenti row whose XML holds the change logs; it is also written into
		/// every log line.
		/// </summary>
		int aggId;

		private System.Windows.Forms.Label message;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.SplitContainer splitContainer;
		private System.Windows.Forms.Button avantiButton;
		private System.Windows.Forms.Button chiudiButton1;
		private System.Windows.Forms.RichTextBox changeLog;
		private System.Windows.Forms.Label label2;

		private System.Windows.Forms.Button installaButton;
		private System.Windows.Forms.Button chiudiButton2;
		private System.Windows.Forms.Button indietroButton;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label label4;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public AggiornamentoView()
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();

			//esito finale
			this.formInstallOk = new AggiornamentoViewResult();
			// Starting false means Chiudi, Esci or the close box all report that nothing is to be
			// installed.
			this.formInstallOk.installOk = false;
		}

		/// <summary>
		/// Returns the same object each time, so the caller can read installOk after the dialog has
		/// closed.
		/// </summary>
		public AggiornamentoViewResult Result
		{
			get { return this.formInstallOk; }
		}

		public void setParent(Form window)
		{
			this.parent = window;
		}

		public void SetFormType(FormType tipo)
		{
			this.formType = tipo;

			if (this.formType == FormType.FORZATO)
			{
				this.chiudiButton1.Text = "Esci";
				this.chiudiButton2.Text = "Esci";
			}
			else
			{
				this.chiudiButton1.Text = "Chiudi";
				this.chiudiButton2.Text = "Chiudi";
			}
		}

		/// <summary>
		/// Call this before showing the form, since Load uses both values; the label set here
		/// matches what avantiButton_Click will do.
		/// </summary>
		public void SetAgg(AggType tipo, int id)
		{
			this.aggType = tipo;
			this.aggId = id;

			if (aggType == AggType.PROGR)
				this.avantiButton.Text = "Installa";
			else
				this.avantiButton.Text = "Avanti";
		}


		#region Gestione GUI

		/// <summary>
		/// Shared by both close buttons; the forced-mode check lives in FormClosing, so it also
		/// covers the window close box.
		/// </summary>
		private void chiudiButtons_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void AggiornamentoView_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// installaButton_Click sets installOk before calling Close, so an install never
			// reaches this prompt.
			if (this.formType == FormType.FORZATO && !this.formInstallOk.installOk)
			{
				DialogResult res = MessageBox.Show(Properties.Resources.aggiornamentiInstallObbligatorioExit, "Aggiornamento del sistema", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

				if (res == DialogResult.No)
				{
					e.Cancel = true;
				}
				else
				{
					// Flags the program to stop and closes the parent window, which needs
					// setParent to have been called.
					Program.exitRun = true;
					this.parent.Close();
				}
			}
		}

		private void avantiButton_Click(object sender, System.EventArgs e)
		{
			// For PROGR the second panel is skipped and Avanti acts as Installa; for DB and
			// PROGR_DB it switches to the panel with the stop notice and installaButton.
			if (aggType == AggType.PROGR)
			{
				installaButton_Click(null, null);
			}
			else
			{
				this.splitContainer.Panel1Collapsed = true;
				this.splitContainer.Panel2Collapsed = false;
			}
		}

		private void indietroButton_Click(object sender, System.EventArgs e)
		{
			this.splitContainer.Panel1Collapsed = false;
			this.splitContainer.Panel2Collapsed = true;
		}

		#endregion


		private void AggiornamentoView_Load(object sender, System.EventArgs e)
		{
			this.splitContainer.Panel1Collapsed = false;
			this.splitContainer.Panel2Collapsed = true;

			//Avviso se forzato
			if (this.formType == FormType.FORZATO)
			{
				// A 200 ms timer lets Load return before the forced-update notice appears.
				System.Windows.Forms.Timer timerAvviso = new System.Windows.Forms.Timer();
				timerAvviso.Interval = 200; //millisecondi
				timerAvviso.Tick += new System.EventHandler(this.timerAvviso_Tick);
				timerAvviso.Enabled = true;
			}


			//Recupero l'XML
			InfoNidoDB db = new InfoNidoDB();
			// Credentials come from the options file; if any is missing, no connection is tried
			// and the change log shows a fallback text.
			String host = OpzioniUtils.getValue("database", "host");
			String user = OpzioniUtils.getValue("database", "user");
			String pass = OpzioniUtils.getValue("database", "pass");
			if (host == null || user == null || pass == null)
			{
				this.changeLog.Text = "Informazioni non disponibili";
				LogUtils.WriteLocal("START ROUTINE: Errore durante il recupero dei ChangeLog relativi all'aggiornamento " + this.aggId + ". Recupero delle credenziali di accesso al database dal file di opzioni non riuscito.");
				return;
			}


			//Connessione al database
			if (!db.Connect(host, user, pass, "infoasilo_update"))
			{
				// Only GENERAL_ERROR stops here; a failed connect with any other status goes on to
				// the query.
				if (db.LastConnectResultStatus == InfoNidoDB.ConnectResultStatus.GENERAL_ERROR)
				{
					//Errore durante la connessione
					this.changeLog.Text = "Informazioni non disponibili";
					LogUtils.WriteLocal("START ROUTINE: Errore durante il recupero dei ChangeLog relativi all'aggiornamento " + this.aggId + ". Errore durante la connessione al database degli aggiornamenti.");
					return;
				}
			}


			//Creo il comando SQL
			MySqlCommand cmd = new MySqlCommand("SELECT infoAggXML FROM aggiornamenti WHERE id=?id");
			cmd.Parameters.AddWithValue("?id", this.aggId);
			InfoNidoResult res = db.getResult(cmd);

			// The connection is closed before the result is checked, so every early return below
			// leaves it closed.
			db.Disconnect();

			// Zero rows (an unknown id) and more than one row both count as failure.
			if (res.dataTable.Rows.Count != 1)
			{
				//Errore durante il recupero delle informazioni
				this.changeLog.Text = "Informazioni non disponibili";
				LogUtils.WriteLocal("START ROUTINE: Errore durante il recupero dei ChangeLog relativi all'aggiornamento " + this.aggId + ". Estrazione dei dati relativi all'aggiornamento non riuscita.");
				return;
			}


			//Creo il DataSet
			DataSet data = new DataSet();
			StringReader strReader = new StringReader(res.dataTable.Rows[0]["infoAggXML"].ToString());
			XmlReaderSettings xmlSettings = new XmlReaderSettings();
			// DTDs are skipped and no resolver is set, so reading the XML fetches no external
			// resources.
			xmlSettings.DtdProcessing = DtdProcessing.Ignore;
			xmlSettings.XmlResolver = null;
			try
			{
				// InferSchema builds tables from element names; the code below expects a table
				// named software with nome and changelog columns. Malformed XML ends in the catch.
				data.ReadXml(XmlReader.Create(strReader, xmlSettings), XmlReadMode.InferSchema);
			}
			catch (Exception)
			{
				//Errore durante il recupero delle informazioni
				this.changeLog.Text = "Informazioni non disponibili";
				LogUtils.WriteLocal("START ROUTINE: Errore durante il recupero dei ChangeLog relativi all'aggiornamento " + this.aggId + ". Estrazione dei dati relativi all'aggiornamento non riuscita. Errore nel recupero del DataSet.");
				return;
			}


			this.changeLog.Text = "";
			Boolean ok = false;

			//Estraggo il changelog per il software
			if (this.aggType == AggType.PROGR || this.aggType == AggType.PROGR_DB)
			{
				ok = false;

				// Every row whose nome equals the SoftwareUtils name-and-version string is
				// appended, so duplicate rows give duplicate text; an empty changelog gets the
				// placeholder instead.
				foreach (DataRow dr in data.Tables["software"].Rows)
				{
					if (dr["nome"].ToString().CompareTo(SoftwareUtils.getNameVersion()) == 0)
					{
						ok = true; //dato trovato

						if (dr["changelog"].ToString().Length > 0)
						{
							this.changeLog.Text += dr["changelog"].ToString();
						}
						else
						{
							this.changeLog.Text +=
								"------------------------------------------------------------------------------------------------------------\n" +
								"Informazioni sull'aggiornamento del programma non diponibili\n" +
								"------------------------------------------------------------------------------------------------------------";
						}
					}
				}

				// With no matching row, the placeholder is shown and logged, and the database
				// section still runs.
				if (!ok)
				{
					//Se non ho trovato il dato
					this.changeLog.Text +=
								"------------------------------------------------------------------------------------------------------------\n" +
								"Informazioni sull'aggiornamento del programma non diponibili\n" +
								"------------------------------------------------------------------------------------------------------------";
					LogUtils.WriteLocal("START ROUTINE: Errore durante il recupero dei ChangeLog relativi all'aggiornamento " + this.aggId + ". Estrazione dei dati relativi all'aggiornamento di programma non riuscita. Nessuna riga con nome valido trovata.");
				}
			}


			//Aggiungo separatori
			if (this.aggType == AggType.PROGR_DB)
			{
				// The three line breaks separate program text from database text, and appear only
				// when both sections are shown.
				this.changeLog.Text += "\n\n\n";
			}


			//Estraggo il changelog per il database
			if (this.aggType == AggType.DB || this.aggType == AggType.PROGR_DB)
			{
				ok = false;

				foreach (DataRow dr in data.Tables["software"].Rows)
				{
					// Same scan as above, but the database entry is the row whose nome is the
					// literal Database.
					if (dr["nome"].ToString().CompareTo("Database") == 0)
					{
						ok = true; //dato trovato

						if (dr["changelog"].ToString().Length > 0)
						{
							this.changeLog.Text += dr["changelog"].ToString();
						}
						else
						{
							this.changeLog.Text +=
								"------------------------------------------------------------------------------------------------------------\n" +
								"Informazioni sull'aggiornamento del database di sistema non diponibili\n" +
								"------------------------------------------------------------------------------------------------------------";
						}
					}
				}

				if (!ok)
				{
					//Se non ho trovato il dato
					this.changeLog.Text +=
								"------------------------------------------------------------------------------------------------------------\n" +
								"Informazioni sull'aggiornamento del database di sistema non diponibili\n" +
								"------------------------------------------------------------------------------------------------------------";
					LogUtils.WriteLocal("START ROUTINE: Errore durante il recupero dei ChangeLog relativi all'aggiornamento " + this.aggId + ". Estrazione dei dati relativi all'aggiornamento del database non riuscita. Nessuna riga con nome valido trovata.");
				}
			}

		}

		/// <summary>
		/// Disabling the timer first makes the notice appear once; otherwise ticks would keep
		/// opening new message boxes every 200 ms.
		/// </summary>
		private void timerAvviso_Tick(object sender, EventArgs e)
		{
			((Timer)sender).Enabled = false;

			MessageBox.Show(Properties.Resources.aggiornamentiAvvisoForzato, "Aggiornamento del programma", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Setting installOk before Close lets FormClosing skip the forced-mode prompt;
		/// avantiButton_Click calls this with null arguments for PROGR updates.
		/// </summary>
		private void installaButton_Click(object sender, System.EventArgs e)
		{
			this.formInstallOk.installOk = true;
			this.Close();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AggiornamentoView));
			this.message = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.avantiButton = new System.Windows.Forms.Button();
			this.chiudiButton1 = new System.Windows.Forms.Button();
			this.changeLog = new System.Windows.Forms.RichTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.indietroButton = new System.Windows.Forms.Button();
			this.installaButton = new System.Windows.Forms.Button();
			this.chiudiButton2 = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.SuspendLayout();
			// 
			// message
			// 
			this.message.Location = new System.Drawing.Point(96, 45);
			this.message.Name = "message";
			this.message.Size = new System.Drawing.Size(345, 48);
			this.message.TabIndex = 5;
			this.message.Text = "E\' stato rilevato un nuovo aggiornamento per il sistema.\r\nGli aggiornamenti software consentono di risolvere problemi di funzionamento dei programmi e di aggiungere nuove funzionalità.";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::InfoMaterna_Edu.Properties.Resources.aggiornamento;
			this.pictureBox1.Location = new System.Drawing.Point(12, 12);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(77, 72);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox1.TabIndex = 3;
			this.pictureBox1.TabStop = false;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(95, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(274, 20);
			this.label1.TabIndex = 4;
			this.label1.Text = "Nuovo aggiornamento disponibile";
			// 
			// splitContainer
			// 
			this.splitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.splitContainer.Location = new System.Drawing.Point(12, 96);
			this.splitContainer.Name = "splitContainer";
			// 
			// splitContainer.Panel1
			// 
			this.splitContainer.Panel1.Controls.Add(this.avantiButton);
			this.splitContainer.Panel1.Controls.Add(this.chiudiButton1);
			this.splitContainer.Panel1.Controls.Add(this.changeLog);
			this.splitContainer.Panel1.Controls.Add(this.label2);
			// 
			// splitContainer.Panel2
			// 
			this.splitContainer.Panel2.Controls.Add(this.label4);
			this.splitContainer.Panel2.Controls.Add(this.label3);
			this.splitContainer.Panel2.Controls.Add(this.pictureBox2);
			this.splitContainer.Panel2.Controls.Add(this.indietroButton);
			this.splitContainer.Panel2.Controls.Add(this.installaButton);
			this.splitContainer.Panel2.Controls.Add(this.chiudiButton2);
			this.splitContainer.Panel2Collapsed = true;
			this.splitContainer.Size = new System.Drawing.Size(432, 379);
			this.splitContainer.SplitterDistance = 140;
			this.splitContainer.TabIndex = 6;
			// 
			// avantiButton
			// 
			this.avantiButton.Image = global::InfoMaterna_Edu.Properties.Resources.Conferma_small;
			this.avantiButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.avantiButton.Location = new System.Drawing.Point(344, 342);
			this.avantiButton.Name = "avantiButton";
			this.avantiButton.Padding = new System.Windows.Forms.Padding(2);
			this.avantiButton.Size = new System.Drawing.Size(82, 34);
			this.avantiButton.TabIndex = 70;
			this.avantiButton.Text = "Avanti";
			this.avantiButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.avantiButton.UseVisualStyleBackColor = true;
			this.avantiButton.Click += new System.EventHandler(this.avantiButton_Click);
			// 
			// chiudiButton1
			// 
			this.chiudiButton1.Image = global::InfoMaterna_Edu.Properties.Resources.Clear2_small;
			this.chiudiButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chiudiButton1.Location = new System.Drawing.Point(3, 342);
			this.chiudiButton1.Name = "chiudiButton1";
			this.chiudiButton1.Padding = new System.Windows.Forms.Padding(2);
			this.chiudiButton1.Size = new System.Drawing.Size(74, 34);
			this.chiudiButton1.TabIndex = 69;
			this.chiudiButton1.Text = "Chiudi";
			this.chiudiButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.chiudiButton1.UseVisualStyleBackColor = true;
			this.chiudiButton1.Click += new System.EventHandler(this.chiudiButtons_Click);
			// 
			// changeLog
			// 
			this.changeLog.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.changeLog.Location = new System.Drawing.Point(6, 29);
			this.changeLog.Name = "changeLog";
			this.changeLog.ReadOnly = true;
			this.changeLog.Size = new System.Drawing.Size(420, 292);
			this.changeLog.TabIndex = 65;
			this.changeLog.Text = "";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(3, 10);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(416, 16);
			this.label2.TabIndex = 64;
			this.label2.Text = "Ecco la lista dei cambiamenti inclusi nel pacchetto di aggiornamento:";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(12, 180);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(409, 138);
			this.label4.TabIndex = 73;
			this.label4.Text = resources.GetString("label4.Text");
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
			this.label3.Location = new System.Drawing.Point(119, 122);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(195, 40);
			this.label3.TabIndex = 71;
			this.label3.Text = "Arrestare i sistemi\r\nInfoNido e InfoMaterna";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = global::InfoMaterna_Edu.Properties.Resources.power_off;
			this.pictureBox2.Location = new System.Drawing.Point(170, 21);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(93, 94);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox2.TabIndex = 70;
			this.pictureBox2.TabStop = false;
			// 
			// indietroButton
			// 
			this.indietroButton.Image = global::InfoMaterna_Edu.Properties.Resources.Back_small;
			this.indietroButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.indietroButton.Location = new System.Drawing.Point(259, 342);
			this.indietroButton.Name = "indietroButton";
			this.indietroButton.Padding = new System.Windows.Forms.Padding(2);
			this.indietroButton.Size = new System.Drawing.Size(82, 34);
			this.indietroButton.TabIndex = 69;
			this.indietroButton.Text = "Indietro";
			this.indietroButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.indietroButton.UseVisualStyleBackColor = true;
			this.indietroButton.Click += new System.EventHandler(this.indietroButton_Click);
			// 
			// installaButton
			// 
			this.installaButton.Image = global::InfoMaterna_Edu.Properties.Resources.Conferma_small;
			this.installaButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.installaButton.Location = new System.Drawing.Point(347, 342);
			this.installaButton.Name = "installaButton";
			this.installaButton.Padding = new System.Windows.Forms.Padding(2);
			this.installaButton.Size = new System.Drawing.Size(82, 34);
			this.installaButton.TabIndex = 68;
			this.installaButton.Text = "Installa";
			this.installaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.installaButton.UseVisualStyleBackColor = true;
			this.installaButton.Click += new System.EventHandler(this.installaButton_Click);
			// 
			// chiudiButton2
			// 
			this.chiudiButton2.Image = global::InfoMaterna_Edu.Properties.Resources.Clear2_small;
			this.chiudiButton2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chiudiButton2.Location = new System.Drawing.Point(3, 342);
			this.chiudiButton2.Name = "chiudiButton2";
			this.chiudiButton2.Padding = new System.Windows.Forms.Padding(2);
			this.chiudiButton2.Size = new System.Drawing.Size(74, 34);
			this.chiudiButton2.TabIndex = 67;
			this.chiudiButton2.Text = "Chiudi";
			this.chiudiButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.chiudiButton2.UseVisualStyleBackColor = true;
			this.chiudiButton2.Click += new System.EventHandler(this.chiudiButtons_Click);
			// 
			// AggiornamentoView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.ClientSize = new System.Drawing.Size(456, 487);
			this.Controls.Add(this.splitContainer);
			this.Controls.Add(this.message);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AggiornamentoView";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Aggiornamento del programma";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AggiornamentoView_FormClosing);
			this.Load += new System.EventHandler(this.AggiornamentoView_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel1.PerformLayout();
			this.splitContainer.Panel2.ResumeLayout(false);
			this.splitContainer.Panel2.PerformLayout();
			this.splitContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
