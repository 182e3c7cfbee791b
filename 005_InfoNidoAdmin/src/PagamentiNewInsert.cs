/*
 * Shows a modal dialog where the user picks the module or service that a new payment is for, and
 * writes the choice into an item object supplied by the caller. setParam must run before the form
 * is shown. It clears that item's module and service IDs, loads the current modules and services
 * from the database into the combo box, and selects the first entry. Seleziona copies the chosen
 * entry's fields into the same item, which the caller reads once the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using InfoNido;

namespace InfoNido_Admin
{
    public class PagamentiNewInsert : Form
    {
        private string titoloForm = "Pagamenti";

        public PagamentiNewInsert()
        {
            this.InitializeComponent();
        }
		
        /// <summary>
        /// Because the caller's item starts with both IDs null, a cancel, or a choice without IDs,
        /// leaves it with no module and no service.
        /// </summary>
        public void setParam(objTipoPagItem tipoNuovoPag, InfoNidoDB database)
        {
            this.tipoPag = tipoNuovoPag;
            this.tipoPag.moduloID = null;
            this.tipoPag.servizioID = null;		    
            tipoCoBox.Items.Clear();
			// Both queries filter on this value through ?asilo. It is "Nido" only when the version
			// check matches the admin version.
			String askAsilo = "Materna";
			if( SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN )
			{
				askAsilo = "Nido";
			}
            // Index 0 is a placeholder with both IDs null, so selezionaButton_Click treats it as
            // no selection.
            int index=	tipoCoBox.Items.Add(new objTipoPagItem(
									"--- Seleziona una nuova voce ---",
									null,
									null,
									"",
									"",
									""
							));
            ((objTipoPagItem)tipoCoBox.Items[index]).nuovaVoce = true;
            // Modules that are obsolete or rechargeable are excluded. Each remaining module
            // becomes a "PS" entry whose ID goes in the moduloID slot and carries its tipo.
            MySqlCommand command = new MySqlCommand(
									  "SELECT DISTINCT m.nome, m.ID, m.tipo AS tipoModulo" +
									   " FROM moduli AS m " +
          								SediUtils.queryJoin(SediBoxUtils.TipoTabella.Moduli, "m.ID") +
									   "WHERE m.obsoleto='0' AND m.ricarica='0' AND m.asilo=?asilo" +
          							    SediUtils.queryCondition(true, false)
            						);
			command.Parameters.AddWithValue("?asilo", askAsilo);
			DataRowCollection dRows = database.getResult(command).dataTable.Rows;
			foreach(DataRow dr in dRows)
			{
				int index2 = tipoCoBox.Items.Add(new objTipoPagItem(
					          dr["nome"].ToString(),
					          null,
					          dr["ID"].ToString(),
					          "PS",
					          dr["tipoModulo"].ToString(),
							  ""
						    ));
            	((objTipoPagItem)tipoCoBox.Items[index2]).nuovaVoce = true;
			}
			            
            // Services fill the servizioID slot. Rechargeable ones are kept here, unlike modules.
            command = new MySqlCommand(
						  "SELECT DISTINCT s.nome, s.ID, s.ricarica FROM servizi AS s " +
							 SediUtils.queryJoin(SediBoxUtils.TipoTabella.Servizi, "s.ID") +
							 "WHERE s.obsoleto='0' AND s.asilo=?asilo" +
										                    SediUtils.queryCondition(true, false)
            						);
            command.Parameters.AddWithValue("?asilo", askAsilo);
			dRows = database.getResult(command).dataTable.Rows;
			foreach(DataRow dr in dRows)
			{
				// A service with ricarica "0" is listed twice under the same name, once as "PB"
				// and once as "PS". A rechargeable service is listed only as "PS".
				if(dr["ricarica"].ToString() == "0")
				{
					int index2 = tipoCoBox.Items.Add(new objTipoPagItem(
					          dr["nome"].ToString(),
					          dr["ID"].ToString(),
					          null,
					          "PB",
					          "",
							  ""
						    ));
            		((objTipoPagItem)tipoCoBox.Items[index2]).nuovaVoce = true;
            		index2 = tipoCoBox.Items.Add(new objTipoPagItem(
					          dr["nome"].ToString(),
					          dr["ID"].ToString(),
					          null,
					          "PS",
					          "",
							  ""
						    ));
            		((objTipoPagItem)tipoCoBox.Items[index2]).nuovaVoce = true;
				}
				else
				{
	            	index=tipoCoBox.Items.Add(new objTipoPagItem(
										  dr["nome"].ToString(),
										  dr["ID"].ToString(),
										  null,
										  "PS",
										  "",
										  ""
										 ));
            		((objTipoPagItem)tipoCoBox.Items[index]).nuovaVoce = true;					
				}
			}
            // A count of 1 means only the placeholder was added. It is swapped for a "none
            // available" entry that also has null IDs.
            if (tipoCoBox.Items.Count == 1)
            {
                tipoCoBox.Items.Clear(); 
				index=	tipoCoBox.Items.Add(new objTipoPagItem(
										"Nessun servizio/modulo",
										null,
										null,
										"",
										"",
										""
							 		));
                ((objTipoPagItem) tipoCoBox.Items[index]).nuovaVoce = true;
            }
            // The list always holds at least one item here, so index 0 exists.
            tipoCoBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Both buttons have DialogResult.Cancel, so the modal dialog closes after this handler
        /// returns.
        /// </summary>
        private void selezionaButton_Click(object sender, EventArgs e)
        {
            objTipoPagItem t = (objTipoPagItem)tipoCoBox.SelectedItem;
            if (t.servizioID == null && t.moduloID == null)
            {
                MessageBox.Show("Non è stato selezionato alcun modulo/servizio.\n\nLa procedura di inserimento è stata annullata.", this.titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                base.Close();
            }
            // Every entry added in setParam has nuovaVoce set, so any selection is copied.
            if (t.nuovaVoce)
            {
                this.tipoPag.moduloID = t.moduloID;
                this.tipoPag.servizioID = t.servizioID;
                this.tipoPag.nome = t.nome;
				this.tipoPag.tID = t.tID;
                this.tipoPag.tipo = t.tipo;
				this.tipoPag.tipoModulo = t.tipoModulo;
                this.tipoPag.um = t.um;
            }

        }

        private void annullaButton_Click(object sender, EventArgs e)
        {
            base.Close();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.annullaButton = new Button();
            this.selezionaButton = new Button();
            this.tipoCoBox = new ComboBox();
            this.label2 = new Label();
            base.SuspendLayout();
            this.annullaButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.annullaButton.DialogResult = DialogResult.Cancel;
            this.annullaButton.Image = InfoNido_Admin.Properties.Resources.Back_small;
            this.annullaButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.annullaButton.Location = new System.Drawing.Point(0x59, 0x4e);
            this.annullaButton.Name = "annullaButton";
            this.annullaButton.Padding = new Padding(2);
            this.annullaButton.Size = new System.Drawing.Size(0x58, 0x22);
            this.annullaButton.TabIndex = 0x54;
            this.annullaButton.Text = "Annulla";
            this.annullaButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.annullaButton.UseVisualStyleBackColor = true;
            this.annullaButton.Click += new EventHandler(this.annullaButton_Click);
            this.selezionaButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.selezionaButton.DialogResult = DialogResult.Cancel;
            this.selezionaButton.Image = InfoNido_Admin.Properties.Resources.Conferma_small;
            this.selezionaButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.selezionaButton.Location = new System.Drawing.Point(0xb7, 0x4e);
            this.selezionaButton.Name = "selezionaButton";
            this.selezionaButton.Padding = new Padding(2);
            this.selezionaButton.Size = new System.Drawing.Size(93, 0x22);
            this.selezionaButton.TabIndex = 0x52;
            this.selezionaButton.Text = "Seleziona";
            this.selezionaButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.selezionaButton.UseVisualStyleBackColor = true;
            this.selezionaButton.Click += new EventHandler(this.selezionaButton_Click);
            this.tipoCoBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.tipoCoBox.FormattingEnabled = true;
            this.tipoCoBox.Location = new System.Drawing.Point(0x75, 0x18);
            this.tipoCoBox.Name = "tipoCoBox";
            this.tipoCoBox.Size = new System.Drawing.Size(220, 0x15);
            this.tipoCoBox.TabIndex = 0x6c;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(0x1a, 0x1b);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0x57, 13);
            this.label2.TabIndex = 0x6b;
            this.label2.Text = "Modulo/Servizio:";
            base.AcceptButton = this.selezionaButton;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.annullaButton;
            base.ClientSize = new System.Drawing.Size(0x16d, 0x7c);
            base.Controls.Add(this.tipoCoBox);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.annullaButton);
            base.Controls.Add(this.selezionaButton);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Name = "PagamentiNewInsert";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Inserisci un nuovo pagamento";
            base.TopMost = true;
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private IContainer components; 
        private Button annullaButton;
        private Button selezionaButton;
        private ComboBox tipoCoBox;
        private Label label2;

        /// <summary>
        /// The caller's object, and the only channel through which the dialog returns its result.
        /// </summary>
        private objTipoPagItem tipoPag;
    }


}
