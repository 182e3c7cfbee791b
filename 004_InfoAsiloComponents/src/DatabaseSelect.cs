/*
 * Lets the user keep a list of database sites, each with a name, host, database, username and
 * password, shown in a grid with an editing panel above it. loadDatabaseList fills the grid's
 * DataTable from an XML string read from the options, and getDatabaseList writes the grid back out
 * as XML with the same DataSet and table names. The text boxes and the grid share that table:
 * selecting a row copies its values into the boxes, and editing a box writes back into the
 * selected row through each box's Tag. getSelectedSite returns the selected row's connection
 * values after paramsCheck has checked every row for empty fields.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Data;
using InfoNido;

namespace InfoAsiloComponents
{
	/// <summary>
	/// Descrizione di riepilogo per DatabaseSelect.
	/// </summary>
	public class DatabaseSelect : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Variabile di progettazione necessaria.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox dettagliGroupBox;
		private System.Windows.Forms.TextBox host;
		private System.Windows.Forms.TextBox nome;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox password;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox username;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox database;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DataGridView databaseList;
		private System.Windows.Forms.Button cancellaDatabase;
		private System.Windows.Forms.Button aggiungiDatabase;
		private System.Windows.Forms.Button configAutoButton;
		private System.Windows.Forms.Button editDatabase;
		private System.Windows.Forms.SplitContainer split;

		/// <summary>
		/// Pulire le risorse in uso.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Codice generato da Progettazione componenti
		/// <summary>
		/// Metodo necessario per il supporto della finestra di progettazione.
		/// Non modificare il contenuto del metodo con l'editor di codice.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatabaseSelect));
			this.dettagliGroupBox = new System.Windows.Forms.GroupBox();
			this.configAutoButton = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.password = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.username = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.database = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.host = new System.Windows.Forms.TextBox();
			this.nome = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.databaseList = new System.Windows.Forms.DataGridView();
			this.cancellaDatabase = new System.Windows.Forms.Button();
			this.aggiungiDatabase = new System.Windows.Forms.Button();
			this.editDatabase = new System.Windows.Forms.Button();
			this.split = new System.Windows.Forms.SplitContainer();
			this.dettagliGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.databaseList)).BeginInit();
			this.split.Panel1.SuspendLayout();
			this.split.Panel2.SuspendLayout();
			this.split.SuspendLayout();
			this.SuspendLayout();
			// 
			// dettagliGroupBox
			// 
			this.dettagliGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.dettagliGroupBox.Controls.Add(this.configAutoButton);
			this.dettagliGroupBox.Controls.Add(this.label4);
			this.dettagliGroupBox.Controls.Add(this.password);
			this.dettagliGroupBox.Controls.Add(this.label5);
			this.dettagliGroupBox.Controls.Add(this.username);
			this.dettagliGroupBox.Controls.Add(this.label3);
			this.dettagliGroupBox.Controls.Add(this.database);
			this.dettagliGroupBox.Controls.Add(this.label2);
			this.dettagliGroupBox.Controls.Add(this.host);
			this.dettagliGroupBox.Controls.Add(this.nome);
			this.dettagliGroupBox.Controls.Add(this.label1);
			this.dettagliGroupBox.Location = new System.Drawing.Point(3, 3);
			this.dettagliGroupBox.Name = "dettagliGroupBox";
			this.dettagliGroupBox.Size = new System.Drawing.Size(425, 116);
			this.dettagliGroupBox.TabIndex = 0;
			this.dettagliGroupBox.TabStop = false;
			this.dettagliGroupBox.Text = " Dettagli connessione ";
			// 
			// configAutoButton
			// 
			this.configAutoButton.AutoSize = true;
			this.configAutoButton.Image = global::InfoAsiloComponents.Properties.Resources.Conferma_smallp;
			this.configAutoButton.Location = new System.Drawing.Point(390, 54);
			this.configAutoButton.Name = "configAutoButton";
			this.configAutoButton.Size = new System.Drawing.Size(22, 22);
			this.configAutoButton.TabIndex = 74;
			this.configAutoButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.configAutoButton.UseVisualStyleBackColor = true;
			this.configAutoButton.Click += new System.EventHandler(this.configAutoButton_Click);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(209, 83);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(56, 13);
			this.label4.TabIndex = 9;
			this.label4.Text = "Password:";
			// 
			// password
			// 
			this.password.Location = new System.Drawing.Point(271, 80);
			this.password.MaxLength = 100;
			this.password.Name = "password";
			this.password.Size = new System.Drawing.Size(113, 20);
			this.password.TabIndex = 8;
			this.password.Tag = "Password";
			this.password.UseSystemPasswordChar = true;
			this.password.TextChanged += new System.EventHandler(this.boxes_TextChanged);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(207, 57);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(58, 13);
			this.label5.TabIndex = 7;
			this.label5.Text = "Username:";
			// 
			// username
			// 
			this.username.Location = new System.Drawing.Point(271, 54);
			this.username.MaxLength = 100;
			this.username.Name = "username";
			this.username.Size = new System.Drawing.Size(113, 20);
			this.username.TabIndex = 6;
			this.username.Tag = "Username";
			this.username.TextChanged += new System.EventHandler(this.boxes_TextChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(10, 83);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(56, 13);
			this.label3.TabIndex = 5;
			this.label3.Text = "Database:";
			// 
			// database
			// 
			this.database.Location = new System.Drawing.Point(72, 80);
			this.database.MaxLength = 100;
			this.database.Name = "database";
			this.database.Size = new System.Drawing.Size(113, 20);
			this.database.TabIndex = 4;
			this.database.Tag = "Database";
			this.database.TextChanged += new System.EventHandler(this.boxes_TextChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(34, 57);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(32, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "Host:";
			// 
			// host
			// 
			this.host.Location = new System.Drawing.Point(72, 54);
			this.host.MaxLength = 100;
			this.host.Name = "host";
			this.host.Size = new System.Drawing.Size(113, 20);
			this.host.TabIndex = 2;
			this.host.Tag = "Host";
			this.host.TextChanged += new System.EventHandler(this.boxes_TextChanged);
			// 
			// nome
			// 
			this.nome.Location = new System.Drawing.Point(72, 28);
			this.nome.MaxLength = 100;
			this.nome.Name = "nome";
			this.nome.Size = new System.Drawing.Size(312, 20);
			this.nome.TabIndex = 1;
			this.nome.Tag = "Nome";
			this.nome.TextChanged += new System.EventHandler(this.boxes_TextChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(28, 31);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(38, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Nome:";
			// 
			// databaseList
			// 
			this.databaseList.AllowUserToAddRows = false;
			this.databaseList.AllowUserToDeleteRows = false;
			this.databaseList.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.databaseList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.databaseList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.databaseList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.databaseList.BackgroundColor = System.Drawing.SystemColors.ControlLight;
			this.databaseList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.databaseList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
			this.databaseList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			this.databaseList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.databaseList.Location = new System.Drawing.Point(3, 3);
			this.databaseList.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
			this.databaseList.MultiSelect = false;
			this.databaseList.Name = "databaseList";
			this.databaseList.ReadOnly = true;
			this.databaseList.RowHeadersVisible = false;
			this.databaseList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.databaseList.Size = new System.Drawing.Size(397, 118);
			this.databaseList.TabIndex = 24;
			this.databaseList.SelectionChanged += new System.EventHandler(this.databaseList_SelectionChanged);
			// 
			// cancellaDatabase
			// 
			this.cancellaDatabase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cancellaDatabase.AutoSize = true;
			this.cancellaDatabase.Image = ((global::System.Drawing.Image)(resources.GetObject("cancellaDatabase.Image")));
			this.cancellaDatabase.Location = new System.Drawing.Point(406, 31);
			this.cancellaDatabase.Name = "cancellaDatabase";
			this.cancellaDatabase.Size = new System.Drawing.Size(22, 22);
			this.cancellaDatabase.TabIndex = 73;
			this.cancellaDatabase.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.cancellaDatabase.UseVisualStyleBackColor = true;
			this.cancellaDatabase.Click += new System.EventHandler(this.cancellaDatabase_Click);
			// 
			// aggiungiDatabase
			// 
			this.aggiungiDatabase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.aggiungiDatabase.AutoSize = true;
			this.aggiungiDatabase.Image = ((global::System.Drawing.Image)(resources.GetObject("aggiungiDatabase.Image")));
			this.aggiungiDatabase.Location = new System.Drawing.Point(406, 3);
			this.aggiungiDatabase.Name = "aggiungiDatabase";
			this.aggiungiDatabase.Size = new System.Drawing.Size(22, 22);
			this.aggiungiDatabase.TabIndex = 72;
			this.aggiungiDatabase.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.aggiungiDatabase.UseVisualStyleBackColor = true;
			this.aggiungiDatabase.Click += new System.EventHandler(this.aggiungiDatabase_Click);
			// 
			// editDatabase
			// 
			this.editDatabase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.editDatabase.AutoSize = true;
			this.editDatabase.Image = global::InfoAsiloComponents.Properties.Resources.Giustificazioni_smallp;
			this.editDatabase.Location = new System.Drawing.Point(406, 59);
			this.editDatabase.Name = "editDatabase";
			this.editDatabase.Size = new System.Drawing.Size(22, 22);
			this.editDatabase.TabIndex = 74;
			this.editDatabase.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.editDatabase.UseVisualStyleBackColor = true;
			this.editDatabase.Click += new System.EventHandler(this.editDatabase_Click);
			// 
			// split
			// 
			this.split.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.split.IsSplitterFixed = true;
			this.split.Location = new System.Drawing.Point(0, 0);
			this.split.Name = "split";
			this.split.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// split.Panel1
			// 
			this.split.Panel1.Controls.Add(this.dettagliGroupBox);
			this.split.Panel1MinSize = 125;
			// 
			// split.Panel2
			// 
			this.split.Panel2.Controls.Add(this.databaseList);
			this.split.Panel2.Controls.Add(this.editDatabase);
			this.split.Panel2.Controls.Add(this.aggiungiDatabase);
			this.split.Panel2.Controls.Add(this.cancellaDatabase);
			this.split.Size = new System.Drawing.Size(431, 256);
			this.split.SplitterDistance = 125;
			this.split.TabIndex = 75;
			// 
			// DatabaseSelect
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.Controls.Add(this.split);
			this.Name = "DatabaseSelect";
			this.Size = new System.Drawing.Size(431, 256);
			this.Load += new System.EventHandler(this.DatabaseSelect_Load);
			this.dettagliGroupBox.ResumeLayout(false);
			this.dettagliGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.databaseList)).EndInit();
			this.split.Panel1.ResumeLayout(false);
			this.split.Panel2.ResumeLayout(false);
			this.split.Panel2.PerformLayout();
			this.split.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public DatabaseSelect()
		{
			InitializeComponent();
			ToolTip tip = new ToolTip();
			tip.IsBalloon = false;
			tip.ToolTipIcon = ToolTipIcon.None;
			tip.SetToolTip(configAutoButton, "Configurazione automatica database");
			tip.SetToolTip(aggiungiDatabase, "Aggiungi sede");
			tip.SetToolTip(cancellaDatabase, "Cancella sede selezionata");
			tip.SetToolTip(editDatabase, "Modifica sede selezionata");
		}

		#region public methods

		public void loadDatabaseList()
		{
			DataSet dts = new DataSet();
			string listData = OpzioniUtils.getValue("database", "selectList");
			// When the stored value is null or empty, the DataSet starts with no tables, and the
			// steps below build an empty "list" table.
			if(listData != null && listData.Length > 0)
			{
				StringReader reader = new StringReader(listData);
				dts.ReadXml(reader, XmlReadMode.InferSchema);
				reader.Close();
			}

			dts.DataSetName = "databaseList";
			// The table and all five columns are added if the stored XML lacks them, so the grid
			// and every later lookup of a cell by column name find them.
			if(!dts.Tables.Contains("list"))
				dts.Tables.Add("list");
			if(!dts.Tables["list"].Columns.Contains("Nome"))
				dts.Tables["list"].Columns.Add("Nome");
			if(!dts.Tables["list"].Columns.Contains("Host"))
				dts.Tables["list"].Columns.Add("Host");
			if(!dts.Tables["list"].Columns.Contains("Database"))
				dts.Tables["list"].Columns.Add("Database");
			if(!dts.Tables["list"].Columns.Contains("Username"))
				dts.Tables["list"].Columns.Add("Username");
			if(!dts.Tables["list"].Columns.Contains("Password"))
				dts.Tables["list"].Columns.Add("Password");

			databaseList.DataSource = dts.Tables["list"];
			// Nome and Host stay visible, while Database, Username and Password are hidden and
			// edited only through the text boxes.
			databaseList.Columns["Database"].Visible = false;
			databaseList.Columns["Username"].Visible = false;
			databaseList.Columns["Password"].Visible = false;
		}

		/// <summary>
		/// Checks every grid row, not only the selected one. A value read from XML as DBNull turns
		/// into an empty string through ToString, so it fails the check as well. The first
		/// incomplete row becomes the only selected row before the message is shown, which also
		/// fills the boxes with its values.
		/// </summary>
		private bool paramsCheck()
		{
			foreach(DataGridViewRow row in databaseList.Rows)
			{
				if(row.Cells["Nome"].Value.ToString().Length <= 0
					|| row.Cells["Host"].Value.ToString().Length <= 0
					|| row.Cells["Database"].Value.ToString().Length <= 0
					|| row.Cells["Username"].Value.ToString().Length <= 0
					|| row.Cells["Password"].Value.ToString().Length <= 0)
				{
					databaseList.ClearSelection();
					row.Selected = true;
					MessageBox.Show(InfoAsiloComponents.Properties.Resources.databaseSelectDataEmpty, "Selezione sito", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return false;
				}
			}
			return true;
		}

		public string getDatabaseList()
		{
			if(!paramsCheck())
				return null;
			// Builds a new DataSet with exactly the five columns in a fixed order, so any other
			// columns inferred when loading are not written out.
			DataSet dts = new DataSet();
			dts.DataSetName = "databaseList";
			dts.Tables.Add("list");
			dts.Tables["list"].Columns.Add("Nome");
			dts.Tables["list"].Columns.Add("Host");
			dts.Tables["list"].Columns.Add("Database");
			dts.Tables["list"].Columns.Add("Username");
			dts.Tables["list"].Columns.Add("Password");
			foreach(DataGridViewRow row in databaseList.Rows)
			{
				dts.Tables["list"].Rows.Add(new string[5]{row.Cells["Nome"].Value.ToString(), row.Cells["Host"].Value.ToString(), row.Cells["Database"].Value.ToString(), row.Cells["Username"].Value.ToString(), row.Cells["Password"].Value.ToString()});
			}
			using(StringWriter writer = new StringWriter())
			{
				dts.WriteXml(writer);
				string returnValue = writer.ToString();
				writer.Close();
				return returnValue;
			}
		}

		/// <summary>
		/// Ritorna le impostazioni del sito selezionato.
		/// </summary>
		/// <returns>Un array di 4 elementi: host, database name, username e password. Null se nessun sito è selezionato; un array di un solo elemento null se i dati di qualche sito sono incompleti.</returns>
		public string[] getSelectedSite()
		{
			if(databaseList.SelectedRows.Count <= 0)
				return null;
			// paramsCheck can move the selection to an incomplete row before this returns.
			if(!paramsCheck())
				return new string[1];
			return new string[4]{databaseList.SelectedRows[0].Cells["Host"].Value.ToString(), databaseList.SelectedRows[0].Cells["Database"].Value.ToString(), databaseList.SelectedRows[0].Cells["Username"].Value.ToString(), databaseList.SelectedRows[0].Cells["Password"].Value.ToString()};
		}

		#endregion

		private void aggiungiDatabase_Click(object sender, System.EventArgs e)
		{
			split.Panel1Collapsed = false;
			((DataTable)databaseList.DataSource).Rows.Add(new string[5]{"", "", "", "", ""});
			databaseList.ClearSelection();
			// The new row is taken to be the last grid row. Selecting it raises SelectionChanged,
			// which fills the boxes from the empty row.
			databaseList.Rows[databaseList.Rows.Count - 1].Selected = true;
			this.ActiveControl = nome;
			// Clears the box that SelectionChanged has just filled, and through boxes_TextChanged
			// also writes an empty Password into the new row.
			password.Text = "";
		}

		private void databaseList_SelectionChanged(object sender, System.EventArgs e)
		{
			if(databaseList.SelectedRows.Count <= 0)
				return;
			nome.Text = databaseList.SelectedRows[0].Cells["Nome"].Value.ToString();
			host.Text = databaseList.SelectedRows[0].Cells["Host"].Value.ToString();
			database.Text = databaseList.SelectedRows[0].Cells["Database"].Value.ToString();
			username.Text = databaseList.SelectedRows[0].Cells["Username"].Value.ToString();
			// The handler is detached so that the fixed text shown in the password box is not
			// copied into the row's Password cell, which keeps its real value.
			password.TextChanged -= new System.EventHandler(this.boxes_TextChanged);
			password.Text = "00000";
			password.TextChanged += new System.EventHandler(this.boxes_TextChanged);
		}

		/// <summary>
		/// Each box's Tag holds its column name, so this single handler writes any box into the
		/// matching cell of the selected row. For example, typing in host writes the "Host" cell.
		/// </summary>
		private void boxes_TextChanged(object sender, System.EventArgs e)
		{
			if(databaseList.SelectedRows.Count <= 0)
				return;
			databaseList.SelectedRows[0].Cells[((TextBox)sender).Tag.ToString()].Value = ((TextBox)sender).Text;
		}

		private void DatabaseSelect_Load(object sender, System.EventArgs e)
		{
			split.Panel1Collapsed = true;
		}

		private void editDatabase_Click(object sender, System.EventArgs e)
		{
			// With no row selected the panel is forced closed. Otherwise each click toggles it.
			if(databaseList.SelectedRows.Count <= 0)
			{
				split.Panel1Collapsed = true;
				return;
			}
			split.Panel1Collapsed = !split.Panel1Collapsed;
		}

		private void configAutoButton_Click(object sender, System.EventArgs e)
		{
			if(databaseList.SelectedRows.Count <= 0)
				return;
			AutoConfigDB item = new AutoConfigDB();
			item.paramsEvent += new System.EventHandler(this.form_paramsEvent);
			item.CallEvent = true;
			item.ShowDialog();
		}

		private void form_paramsEvent(object sender, EventArgs e)
		{
			// Each box assignment below goes through boxes_TextChanged into the selected row. The
			// Password cell is set last, after the box's fixed text has been written, so it ends
			// up holding the real password.
			AutoConfigDBEventArgs item = (AutoConfigDBEventArgs)e;
			host.Text = item.host;
			database.Text = item.database;
			username.Text = item.username;
			password.Text = "00000";
			databaseList.SelectedRows[0].Cells["Password"].Value = item.password;
		}

		private void cancellaDatabase_Click(object sender, EventArgs e)
		{
			if(databaseList.SelectedRows.Count <= 0)
				return;
			DialogResult dtr = MessageBox.Show(InfoAsiloComponents.Properties.Resources.databaseSelectCancellaSedeConfirm, "Selezione sito", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if(dtr == DialogResult.Yes)
				databaseList.Rows.Remove(databaseList.SelectedRows[0]);
		}
	}
}
