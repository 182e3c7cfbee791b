/*
 * Reconnects to the database after the connection has been lost. Retry uses the stored parameters.
 * A Ctrl+click on the image reveals fields for host, schema and user, which can also be filled by
 * AutoConfigDB. Each attempt in connessione creates a new InfoNidoDB and stores it, with the
 * success flag, in the public result for the caller to read once the dialog closes. The password
 * is held only in connectionParams, since passBox shows a fixed mask and is never read back.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MySql;
using MySql.Data.MySqlClient;

using InfoNido;

#endregion

namespace InfoAsiloComponents {
	public class DatabaseDisconnection : System.Windows.Forms.Form {
		public struct ConnectionParams {
			public string host;
			public string schema;
			public string username;
			public string password;
		}

		#region Campi
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox datiGroupBox;
		private System.Windows.Forms.TextBox hostBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox dbBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox passBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox userBox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button confAutoDBButton;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label message;
		private System.Windows.Forms.PictureBox imgBox;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button confermaButton;
		private System.Windows.Forms.Button esciButton;
		/// <summary>
		/// Filled by setConnectionParams; connessione connects with these values, not directly with
		/// the text boxes.
		/// </summary>
		public DatabaseDisconnection.ConnectionParams connectionParams;
		/// <summary>
		/// Created in the constructor, so it is never null. It stays at its default when the user
		/// exits without connecting.
		/// </summary>
		public InfoAsiloComponents.DatabaseDisconnectionResult result;
		#endregion

		#region Costruttori
		public DatabaseDisconnection() {
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
			// Opens compact, with the access-data group box hidden; imgBox_Click switches between
			// this height and 365.
			this.Size = new System.Drawing.Size(458, 210);
			this.result = new DatabaseDisconnectionResult();
		}
		#endregion

		#region Actions
		/// <summary>
		/// Exiting asks for confirmation and leaves result untouched.
		/// </summary>
		private void esciButton_Click(object sender, System.EventArgs e) {
			if (MessageBox.Show(Properties.Resources.databaseDisconnectionExit, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No){
				return;
			}
			this.Close();
		}

		/// <summary>
		/// Updates both the struct and the visible boxes. Anything typed into passBox is ignored,
		/// because connessione passes the stored password back in.
		/// </summary>
		public void setConnectionParams(string host, string schema, string username, string password){
			this.connectionParams = new DatabaseDisconnection.ConnectionParams();
			this.connectionParams.host = host;
			this.connectionParams.schema = schema;
			this.connectionParams.username = username;
			this.connectionParams.password = password;
			this.hostBox.Text = host;
			this.dbBox.Text = schema;
			this.userBox.Text = username;
			this.passBox.Text = "*****";
		}

		/// <summary>
		/// With CallEvent set, AutoConfigDB reports the parameters it finds through paramsEvent,
		/// which fills this form.
		/// </summary>
		private void confAutoDBButton_Click(object sender, System.EventArgs e) {
			AutoConfigDB confAuto = new AutoConfigDB();
			confAuto.CallEvent = true;
			confAuto.paramsEvent += new EventHandler(confAuto_paramsEvent);
			confAuto.ShowDialog();
		}

		/// <summary>
		/// The cast assumes the event always carries AutoConfigDBEventArgs.
		/// </summary>
		private void confAuto_paramsEvent(object sender, EventArgs e){
			AutoConfigDBEventArgs args = (AutoConfigDBEventArgs)e;
			this.setConnectionParams(args.host, args.database, args.username, args.password);
		}

		/// <summary>
		/// On success the dialog closes with result.result true. A VERSIONMIN or VERSIONMAX status
		/// closes it too, but with result.result false. Any other failure keeps it open for another
		/// try.
		/// </summary>
		private void confermaButton_Click(object sender, System.EventArgs e) {
			this.connessione();
			if (this.result.result){
				this.Close();
			}else{
				// se c'č un errore di connessione provare ad identificare la natura del problema
				if (this.result.connection.LastConnectResultStatus == InfoNidoDB.ConnectResultStatus.VERSIONMIN || this.result.connection.LastConnectResultStatus == InfoNidoDB.ConnectResultStatus.VERSIONMAX){
					MessageBox.Show(Properties.Resources.databaseDisconnectionConnVersionErr, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
					this.Close();
				}else{
					MessageBox.Show(Properties.Resources.databaseDisconnectionConnErr, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}

		private void connessione(){
			// setta prima tutti i nuovi valori
			this.setConnectionParams(this.hostBox.Text, this.dbBox.Text, this.userBox.Text, this.connectionParams.password);
			// lancia una finestra d'attesa
			Attesa l = new Attesa();
			// Refresh paints the waiting window before Connect blocks the UI thread.
			l.Show();
			l.Refresh();
			// A new InfoNidoDB per attempt, so result.connection always reflects the latest try.
			this.result.connection = new InfoNidoDB();
			this.result.result = this.result.connection.Connect(this.connectionParams.host, this.connectionParams.username, this.connectionParams.password, this.connectionParams.schema);
			l.Close();
		}

		private void imgBox_Click(object sender, System.EventArgs e) {
			// Only a Ctrl+click toggles the hidden access-data panel; a plain click does nothing.
			if (Control.ModifierKeys == Keys.Control){
				this.Size = datiGroupBox.Visible ? new System.Drawing.Size(458, 210) : new System.Drawing.Size(458, 365);
				this.datiGroupBox.Visible = !datiGroupBox.Visible;
			}
		}
		#endregion

		#region Windows Form Designer generated code
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.datiGroupBox = new System.Windows.Forms.GroupBox();
			this.confAutoDBButton = new System.Windows.Forms.Button();
			this.hostBox = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.dbBox = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.passBox = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.userBox = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.message = new System.Windows.Forms.Label();
			this.imgBox = new System.Windows.Forms.PictureBox();
			this.label5 = new System.Windows.Forms.Label();
			this.confermaButton = new System.Windows.Forms.Button();
			this.esciButton = new System.Windows.Forms.Button();
			this.datiGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imgBox)).BeginInit();
			this.SuspendLayout();
			// 
			// datiGroupBox
			// 
			this.datiGroupBox.Controls.Add(this.confAutoDBButton);
			this.datiGroupBox.Controls.Add(this.hostBox);
			this.datiGroupBox.Controls.Add(this.label7);
			this.datiGroupBox.Controls.Add(this.label1);
			this.datiGroupBox.Controls.Add(this.dbBox);
			this.datiGroupBox.Controls.Add(this.label2);
			this.datiGroupBox.Controls.Add(this.passBox);
			this.datiGroupBox.Controls.Add(this.label3);
			this.datiGroupBox.Controls.Add(this.userBox);
			this.datiGroupBox.Controls.Add(this.label4);
			this.datiGroupBox.Location = new System.Drawing.Point(12, 109);
			this.datiGroupBox.Name = "datiGroupBox";
			this.datiGroupBox.Size = new System.Drawing.Size(428, 171);
			this.datiGroupBox.TabIndex = 10;
			this.datiGroupBox.TabStop = false;
			this.datiGroupBox.Text = " Dati di accesso ";
			this.datiGroupBox.Visible = false;
			// 
			// confAutoDBButton
			// 
			this.confAutoDBButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.confAutoDBButton.AutoSize = true;
			this.confAutoDBButton.Image = Properties.Resources.DatabaseAuto_small;
			this.confAutoDBButton.Location = new System.Drawing.Point(132, 130);
			this.confAutoDBButton.Name = "confAutoDBButton";
			this.confAutoDBButton.Size = new System.Drawing.Size(164, 30);
			this.confAutoDBButton.TabIndex = 12;
			this.confAutoDBButton.Text = "Configurazione automatica";
			this.confAutoDBButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.confAutoDBButton.UseVisualStyleBackColor = true;
			this.confAutoDBButton.Click += new System.EventHandler(this.confAutoDBButton_Click);
			// 
			// hostBox
			// 
			this.hostBox.Location = new System.Drawing.Point(81, 25);
			this.hostBox.Name = "hostBox";
			this.hostBox.Size = new System.Drawing.Size(119, 20);
			this.hostBox.TabIndex = 4;
			// 
			// label7
			// 
			this.label7.ForeColor = System.Drawing.Color.DimGray;
			this.label7.Location = new System.Drawing.Point(12, 92);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(403, 26);
			this.label7.TabIndex = 11;
			this.label7.Text = "Per fare in modo che il programma recuperi in automatico i parametri di connessione al database premere questo pulsante:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(43, 28);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(32, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Host:";
			// 
			// dbBox
			// 
			this.dbBox.Location = new System.Drawing.Point(81, 51);
			this.dbBox.Name = "dbBox";
			this.dbBox.Size = new System.Drawing.Size(119, 20);
			this.dbBox.TabIndex = 7;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(223, 28);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(58, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "Username:";
			// 
			// passBox
			// 
			this.passBox.Location = new System.Drawing.Point(287, 51);
			this.passBox.Name = "passBox";
			this.passBox.Size = new System.Drawing.Size(119, 20);
			this.passBox.TabIndex = 6;
			this.passBox.UseSystemPasswordChar = true;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(225, 54);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(56, 13);
			this.label3.TabIndex = 2;
			this.label3.Text = "Password:";
			// 
			// userBox
			// 
			this.userBox.Location = new System.Drawing.Point(287, 25);
			this.userBox.Name = "userBox";
			this.userBox.Size = new System.Drawing.Size(119, 20);
			this.userBox.TabIndex = 5;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(19, 54);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(56, 13);
			this.label4.TabIndex = 3;
			this.label4.Text = "Database:";
			// 
			// message
			// 
			this.message.Location = new System.Drawing.Point(96, 45);
			this.message.Name = "message";
			this.message.Size = new System.Drawing.Size(344, 61);
			this.message.TabIndex = 15;
			this.message.Text = "Il problema potrebbe essere dovuto ad un disservizio temporaneo della rete LAN o della rete senza fili.\r\nSi consiglia di attendere qualche istante e tentare una nuova connessione.";
			// 
			// imgBox
			// 
			this.imgBox.Image = Properties.Resources.DatabaseError;
			this.imgBox.Location = new System.Drawing.Point(12, 19);
			this.imgBox.Name = "imgBox";
			this.imgBox.Size = new System.Drawing.Size(77, 72);
			this.imgBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.imgBox.TabIndex = 13;
			this.imgBox.TabStop = false;
			this.imgBox.Click += new System.EventHandler(this.imgBox_Click);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label5.Location = new System.Drawing.Point(95, 12);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(307, 20);
			this.label5.TabIndex = 14;
			this.label5.Text = "Connessione con il database perduta";
			// 
			// confermaButton
			// 
			this.confermaButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.confermaButton.AutoSize = true;
			this.confermaButton.Image = Properties.Resources.Conferma_small;
			this.confermaButton.Location = new System.Drawing.Point(356, 295);
			this.confermaButton.Name = "confermaButton";
			this.confermaButton.Size = new System.Drawing.Size(84, 30);
			this.confermaButton.TabIndex = 16;
			this.confermaButton.Text = "Connetti";
			this.confermaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.confermaButton.UseVisualStyleBackColor = true;
			this.confermaButton.Click += new System.EventHandler(this.confermaButton_Click);
			// 
			// esciButton
			// 
			this.esciButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.esciButton.AutoSize = true;
			this.esciButton.Image = Properties.Resources.Back_small;
			this.esciButton.Location = new System.Drawing.Point(284, 295);
			this.esciButton.Name = "esciButton";
			this.esciButton.Size = new System.Drawing.Size(66, 30);
			this.esciButton.TabIndex = 17;
			this.esciButton.Text = "Esci";
			this.esciButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.esciButton.UseVisualStyleBackColor = true;
			this.esciButton.Click += new System.EventHandler(this.esciButton_Click);
			// 
			// DatabaseDisconnection
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(452, 337);
			this.Controls.Add(this.esciButton);
			this.Controls.Add(this.confermaButton);
			this.Controls.Add(this.message);
			this.Controls.Add(this.imgBox);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.datiGroupBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DatabaseDisconnection";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Connessione con il database perduta";
			this.TopMost = true;
			this.datiGroupBox.ResumeLayout(false);
			this.datiGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.imgBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
