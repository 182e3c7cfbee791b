/*
 * Runs a modal dialog that previews how the payments of a service or hourly module change when a
 * contract item is updated or removed, and records the start date the user picks. The caller must
 * call setDatabase first, then setForUpdate or setForRemove with a paramPreviewUpdateRemove. Those
 * methods set the titles, store candidate start dates in the Tag of the radio buttons and check
 * the first option. Each radio button handler moves the date picker or bypasses it, and
 * dataDTPicker_ValueChanged rebuilds the preview from PagamentiUtils results through
 * viewAnteprima. Applica writes the chosen date and esito back into the shared parameter object;
 * Annulla closes through its Cancel DialogResult without touching esito.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace InfoNido_Admin
{
    public class ContrattiPreviewUpdate : Form
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Read-only preview grid; its columns are rebuilt from scratch on every preview, and
        /// selection is cleared as soon as it changes.
        /// </summary>
        private DataGridView anteprimaDGView;
        /// <summary>
        /// The Tag of auto1RButton and auto2RButton holds the DateTime that the option selects; the
        /// CheckedChanged handlers cast it, so it must be set before either button is checked.
        /// </summary>
        private RadioButton auto1RButton;
        private RadioButton auto2RButton;
        private RadioButton dataRButton;
        /// <summary>
        /// Its Value is the start date used for the preview and returned on Applica; the user can
        /// edit it only while dataRButton is checked, but the other options set it in code.
        /// </summary>
        private DateTimePicker dataDTPicker;
        private Label nomeModServLabel;
        private Label operazioneLabel;
        private Button avantiButton;
        private Button annullaButton;
        private Label descLabel;
        private PictureBox pictureBox;
        /// <summary>
        /// Small overlay on the item icon, made visible only in removal mode.
        /// </summary>
        private PictureBox pictureBoxDelete;
        /// <summary>
        /// Used as a 1-pixel-high horizontal separator line under the header.
        /// </summary>
        private Label label1;
        private Label label2;
        /// <summary>
        /// label2 to label5 are 10x10 colour swatches for the legend, matching the colours in
        /// backColorArray and backColorArrayNuoviPag.
        /// </summary>
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label labelDataAgg;
        private RadioButton nullRButton;

        /// <summary>
        /// Disposes the designer container only when disposing is true and it exists, then lets the
        /// base Form release the controls.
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContrattiPreviewUpdate));
            this.anteprimaDGView = new System.Windows.Forms.DataGridView();
            this.auto1RButton = new System.Windows.Forms.RadioButton();
            this.auto2RButton = new System.Windows.Forms.RadioButton();
            this.dataRButton = new System.Windows.Forms.RadioButton();
            this.dataDTPicker = new System.Windows.Forms.DateTimePicker();
            this.nomeModServLabel = new System.Windows.Forms.Label();
            this.operazioneLabel = new System.Windows.Forms.Label();
            this.avantiButton = new System.Windows.Forms.Button();
            this.annullaButton = new System.Windows.Forms.Button();
            this.descLabel = new System.Windows.Forms.Label();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.pictureBoxDelete = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.labelDataAgg = new System.Windows.Forms.Label();
            this.nullRButton = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.anteprimaDGView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDelete)).BeginInit();
            this.SuspendLayout();
            // 
            // anteprimaDGView
            // 
            this.anteprimaDGView.AllowUserToAddRows = false;
            this.anteprimaDGView.AllowUserToDeleteRows = false;
            this.anteprimaDGView.AllowUserToResizeRows = false;
            this.anteprimaDGView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.anteprimaDGView.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.anteprimaDGView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.anteprimaDGView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.anteprimaDGView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.anteprimaDGView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.anteprimaDGView.Location = new System.Drawing.Point(13, 179);
            this.anteprimaDGView.MultiSelect = false;
            this.anteprimaDGView.Name = "anteprimaDGView";
            this.anteprimaDGView.ReadOnly = true;
            this.anteprimaDGView.RowHeadersVisible = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            this.anteprimaDGView.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.anteprimaDGView.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.White;
            this.anteprimaDGView.Size = new System.Drawing.Size(759, 315);
            this.anteprimaDGView.TabIndex = 0;
            this.anteprimaDGView.SelectionChanged += new System.EventHandler(this.anteprimaDGView_SelectionChanged);
            // 
            // auto1RButton
            // 
            this.auto1RButton.AutoSize = true;
            this.auto1RButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.auto1RButton.Location = new System.Drawing.Point(30, 80);
            this.auto1RButton.Name = "auto1RButton";
            this.auto1RButton.Size = new System.Drawing.Size(299, 21);
            this.auto1RButton.TabIndex = 1;
            this.auto1RButton.TabStop = true;
            this.auto1RButton.Text = "Aggiorna a partire dal prossimo pagamento";
            this.auto1RButton.UseVisualStyleBackColor = true;
            this.auto1RButton.CheckedChanged += new System.EventHandler(this.auto1RButton_CheckedChanged);
            // 
            // auto2RButton
            // 
            this.auto2RButton.AutoSize = true;
            this.auto2RButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.auto2RButton.Location = new System.Drawing.Point(30, 103);
            this.auto2RButton.Name = "auto2RButton";
            this.auto2RButton.Size = new System.Drawing.Size(369, 21);
            this.auto2RButton.TabIndex = 2;
            this.auto2RButton.TabStop = true;
            this.auto2RButton.Text = "Aggiorna a partire dal primo pagamento non incassato";
            this.auto2RButton.UseVisualStyleBackColor = true;
            this.auto2RButton.CheckedChanged += new System.EventHandler(this.auto2RButton_CheckedChanged);
            // 
            // dataRButton
            // 
            this.dataRButton.AutoSize = true;
            this.dataRButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataRButton.Location = new System.Drawing.Point(30, 126);
            this.dataRButton.Name = "dataRButton";
            this.dataRButton.Size = new System.Drawing.Size(264, 21);
            this.dataRButton.TabIndex = 3;
            this.dataRButton.TabStop = true;
            this.dataRButton.Text = "Inserisci la data di inizio manualmente";
            this.dataRButton.UseVisualStyleBackColor = true;
            this.dataRButton.CheckedChanged += new System.EventHandler(this.dataRButton_CheckedChanged);
            // 
            // dataDTPicker
            // 
            this.dataDTPicker.Enabled = false;
            this.dataDTPicker.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataDTPicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dataDTPicker.Location = new System.Drawing.Point(607, 106);
            this.dataDTPicker.Name = "dataDTPicker";
            this.dataDTPicker.Size = new System.Drawing.Size(150, 32);
            this.dataDTPicker.TabIndex = 4;
            this.dataDTPicker.ValueChanged += new System.EventHandler(this.dataDTPicker_ValueChanged);
            // 
            // nomeModServLabel
            // 
            this.nomeModServLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nomeModServLabel.AutoEllipsis = true;
            this.nomeModServLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nomeModServLabel.Location = new System.Drawing.Point(81, 31);
            this.nomeModServLabel.Name = "nomeModServLabel";
            this.nomeModServLabel.Size = new System.Drawing.Size(691, 26);
            this.nomeModServLabel.TabIndex = 5;
            this.nomeModServLabel.Text = "Nome servizio/modulo";
            // 
            // operazioneLabel
            // 
            this.operazioneLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.operazioneLabel.AutoEllipsis = true;
            this.operazioneLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.operazioneLabel.Location = new System.Drawing.Point(81, 9);
            this.operazioneLabel.Name = "operazioneLabel";
            this.operazioneLabel.Size = new System.Drawing.Size(691, 27);
            this.operazioneLabel.TabIndex = 6;
            this.operazioneLabel.Text = "Aggiornamento/Eliminazione";
            // 
            // avantiButton
            // 
            this.avantiButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.avantiButton.Image = global::InfoNido_Admin.Properties.Resources.Conferma_small;
            this.avantiButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.avantiButton.Location = new System.Drawing.Point(684, 516);
            this.avantiButton.Name = "avantiButton";
            this.avantiButton.Padding = new System.Windows.Forms.Padding(2);
            this.avantiButton.Size = new System.Drawing.Size(88, 34);
            this.avantiButton.TabIndex = 73;
            this.avantiButton.Text = "Applica";
            this.avantiButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.avantiButton.UseVisualStyleBackColor = true;
            this.avantiButton.Click += new System.EventHandler(this.avantiButton_Click);
            // 
            // annullaButton
            // 
            this.annullaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.annullaButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.annullaButton.Image = global::InfoNido_Admin.Properties.Resources.Back_small;
            this.annullaButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.annullaButton.Location = new System.Drawing.Point(590, 516);
            this.annullaButton.Name = "annullaButton";
            this.annullaButton.Padding = new System.Windows.Forms.Padding(2);
            this.annullaButton.Size = new System.Drawing.Size(88, 34);
            this.annullaButton.TabIndex = 74;
            this.annullaButton.Text = "Annulla";
            this.annullaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.annullaButton.UseVisualStyleBackColor = true;
            // 
            // descLabel
            // 
            this.descLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.descLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.descLabel.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.descLabel.Location = new System.Drawing.Point(13, 497);
            this.descLabel.Name = "descLabel";
            this.descLabel.Size = new System.Drawing.Size(515, 15);
            this.descLabel.TabIndex = 75;
            this.descLabel.Text = "In tabella viene mostrata la situazione dei pagamenti in seguito all\'aggiornamento" +
                "";
            // 
            // pictureBox
            // 
            this.pictureBox.Image = global::InfoNido_Admin.Properties.Resources.Moduli_small;
            this.pictureBox.Location = new System.Drawing.Point(16, 15);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(32, 32);
            this.pictureBox.TabIndex = 76;
            this.pictureBox.TabStop = false;
            // 
            // pictureBoxDelete
            // 
            this.pictureBoxDelete.Image = global::InfoNido_Admin.Properties.Resources.X_15x;
            this.pictureBoxDelete.Location = new System.Drawing.Point(43, 40);
            this.pictureBoxDelete.Name = "pictureBoxDelete";
            this.pictureBoxDelete.Size = new System.Drawing.Size(15, 15);
            this.pictureBoxDelete.TabIndex = 77;
            this.pictureBoxDelete.TabStop = false;
            this.pictureBoxDelete.Visible = false;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BackColor = System.Drawing.Color.LightGray;
            this.label1.Location = new System.Drawing.Point(9, 68);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(766, 1);
            this.label1.TabIndex = 78;
            this.label1.Text = "label1";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.BackColor = System.Drawing.Color.LightGreen;
            this.label2.Location = new System.Drawing.Point(15, 536);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(10, 10);
            this.label2.TabIndex = 79;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.label3.Location = new System.Drawing.Point(25, 536);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(10, 10);
            this.label3.TabIndex = 80;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.BackColor = System.Drawing.Color.Silver;
            this.label4.Location = new System.Drawing.Point(25, 518);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(10, 10);
            this.label4.TabIndex = 82;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label5.BackColor = System.Drawing.Color.Gainsboro;
            this.label5.Location = new System.Drawing.Point(15, 518);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(10, 10);
            this.label5.TabIndex = 81;
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label6.Location = new System.Drawing.Point(43, 517);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(132, 15);
            this.label6.TabIndex = 83;
            this.label6.Text = "Pagamenti invariati";
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label7.Location = new System.Drawing.Point(43, 535);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(132, 15);
            this.label7.TabIndex = 84;
            this.label7.Text = "Nuovi pagamenti";
            // 
            // labelDataAgg
            // 
            this.labelDataAgg.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDataAgg.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelDataAgg.Location = new System.Drawing.Point(605, 87);
            this.labelDataAgg.Name = "labelDataAgg";
            this.labelDataAgg.Size = new System.Drawing.Size(153, 16);
            this.labelDataAgg.TabIndex = 85;
            this.labelDataAgg.Text = "Data di inizio modifiche:";
            // 
            // nullRButton
            // 
            this.nullRButton.AutoSize = true;
            this.nullRButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nullRButton.Location = new System.Drawing.Point(30, 149);
            this.nullRButton.Name = "nullRButton";
            this.nullRButton.Size = new System.Drawing.Size(198, 21);
            this.nullRButton.TabIndex = 86;
            this.nullRButton.TabStop = true;
            this.nullRButton.Text = "Non modificare i pagamenti";
            this.nullRButton.UseVisualStyleBackColor = true;
            this.nullRButton.CheckedChanged += new System.EventHandler(this.nullRButton_CheckedChanged);
            // 
            // ContrattiPreviewUpdate
            // 
            this.AcceptButton = this.avantiButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.annullaButton;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.labelDataAgg);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.descLabel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBoxDelete);
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.avantiButton);
            this.Controls.Add(this.annullaButton);
            this.Controls.Add(this.anteprimaDGView);
            this.Controls.Add(this.operazioneLabel);
            this.Controls.Add(this.nomeModServLabel);
            this.Controls.Add(this.dataDTPicker);
            this.Controls.Add(this.dataRButton);
            this.Controls.Add(this.auto2RButton);
            this.Controls.Add(this.auto1RButton);
            this.Controls.Add(this.nullRButton);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "ContrattiPreviewUpdate";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Aggiornamento/Eliminazione servizio/modulo";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.anteprimaDGView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDelete)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Must be assigned through setDatabase before setForUpdate or setForRemove, because
        /// setTitoli and every preview query through it.
        /// </summary>
        private InfoNido.InfoNidoDB database;
        /// <summary>
        /// Shared with the caller: avantiButton_Click writes dataSelezionata and esito into this
        /// same object, so the caller reads the outcome from it after the dialog closes.
        /// </summary>
        private paramPreviewUpdateRemove param;
        /// <summary>
        /// Caches mapping an ID string to display text, filled lazily by getNomeAdulto and
        /// getNomeCliente and kept for the whole life of the form, so repeated previews do not
        /// query the same person again.
        /// </summary>
        private Dictionary<string, string> nomiAdulti;
        private Dictionary<string, string> nomiClienti;
        /// <summary>
        /// Alternating backgrounds for row groups whose ID is missing, empty or starts with "E";
        /// they match the "Pagamenti invariati" legend swatches.
        /// </summary>
        private Color[] backColorArray = { Color.Gainsboro, Color.Silver };
        /// <summary>
        /// Alternating backgrounds for all other row groups; they match the "Nuovi pagamenti"
        /// legend swatches.
        /// </summary>
        private Color[] backColorArrayNuoviPag = { Color.LightGreen, Color.DarkSeaGreen };

        public ContrattiPreviewUpdate()
        {
            InitializeComponent();
            nomiAdulti = new Dictionary<string, string>();
            nomiClienti = new Dictionary<string, string>();
        }
        
        /// <summary>
        /// Call this before setForUpdate or setForRemove.
        /// </summary>
        public void setDatabase(InfoNido.InfoNidoDB db)
        {
            database = db;
        }

        /// <summary>
        /// Configures the dialog for removal. auto1 gets the date from getDataPerEliminazione, and
        /// auto2 gets the next payment date. When no next payment is found (DateTime.MinValue),
        /// auto2 falls back to the earlier of the contract start and the billing start day. For
        /// example, a contract starting on the 10th with billing from the 1st of that month falls
        /// back to the 1st.
        /// </summary>
        public void setForRemove(paramPreviewUpdateRemove parameters)
        {
            param = parameters;
            setTitoli();
            pictureBoxDelete.Visible = true;
            
            auto1RButton.Text = "Elimina tutti i pagamenti non ricevuti";
            auto1RButton.Tag = InfoNido.PagamentiUtils.getDataPerEliminazione(param.datiPagPrec);

            auto2RButton.Text = "Elimina a partire dal prossimo pagamento";
            DateTime dataProssimoPagamento = InfoNido.PagamentiUtils.getDataProssimoPagamento(param.datiPagPrec, param.datiPagPrec, database);
            
            if (dataProssimoPagamento == DateTime.MinValue)
                dataProssimoPagamento = param.datiPagPrec.dataInizioContratto <= param.datiPagPrec.giornoInizioAddebito ? param.datiPagPrec.dataInizioContratto : param.datiPagPrec.giornoInizioAddebito;
            
            auto2RButton.Tag = dataProssimoPagamento;

            dataRButton.Text = "Inserisci la data di inizio manualmente";
            
            // Setting Checked raises CheckedChanged only when the value actually changes. If auto1
            // is already checked, as on a reused dialog, the handler is called directly so that
            // the preview is rebuilt with the new parameters.
            if (!auto1RButton.Checked)
                auto1RButton.Checked = true;
            else
                auto1RButton_CheckedChanged(auto1RButton, null);
        }

        /// <summary>
        /// Configures the dialog for an update. When both the old and the new periodicity are
        /// one-off, only auto1 and nullRButton remain: they move up into the slots of auto2 and
        /// dataRButton, and the picker and its label are hidden. Otherwise auto1 and auto2 receive
        /// the next-payment date and the update date computed by PagamentiUtils.
        /// </summary>
        public void setForUpdate(paramPreviewUpdateRemove parameters)
        {
            param = parameters;
            setTitoli();
            pictureBoxDelete.Visible = false;

            if (param.datiPagPrec.periodicita == InfoNido.PeriodicitaUtils.periodicitaUnaTantum() && param.datiPag.periodicita == InfoNido.PeriodicitaUtils.periodicitaUnaTantum())
            {
                auto1RButton.Text = "Aggiorna pagamento";
                auto1RButton.Tag = InfoNido.PagamentiUtils.getDataProssimoPagamento(param.datiPag, param.datiPagPrec, database);
                auto1RButton.Location = auto2RButton.Location;
                nullRButton.Location = dataRButton.Location;
                auto2RButton.Visible = false;
                dataRButton.Visible = false;
                dataDTPicker.Visible = false;
                labelDataAgg.Visible = false;
            }
            else
            {
                auto1RButton.Text = "Aggiorna a partire dal prossimo pagamento";
                auto1RButton.Tag = InfoNido.PagamentiUtils.getDataProssimoPagamento(param.datiPag, param.datiPagPrec, database);
                auto2RButton.Text = "Aggiorna a partire dal primo pagamento non incassato";
                auto2RButton.Tag = InfoNido.PagamentiUtils.getDataPerAggiornamento(param.datiPag, param.datiPagPrec, database);
                dataRButton.Text = "Inserisci la data di inizio manualmente";
            }

            if (!auto1RButton.Checked)
                auto1RButton.Checked = true;
            else
                auto1RButton_CheckedChanged(auto1RButton, null);

            // This runs after auto1 has built the preview. For a one-off item whose preview has at
            // least two rows, "don't modify" becomes the default; checking it fires
            // nullRButton_CheckedChanged, which rebuilds the preview.
            if (param.datiPagPrec.periodicita == InfoNido.PeriodicitaUtils.periodicitaUnaTantum() && param.datiPag.periodicita == InfoNido.PeriodicitaUtils.periodicitaUnaTantum() && anteprimaDGView.Rows.Count >= 2)
            {
                nullRButton.Checked = true;
            }
        }
        
        /// <summary>
        /// Sets the window title from the aggiornamento flag and shows the item kind and name. Both
        /// branches overwrite operazioneString, so operazioneLabel shows "Servizio" or "Modulo
        /// orario". The name stays empty unless the lookup returns exactly one row.
        /// </summary>
        private void setTitoli()
        {
            string modServNome = "";
            string operazioneString = param.aggiornamento ? "Aggiornamento " : "Eliminazione ";
            string titoloString = param.aggiornamento ? "Aggiornamento pagamenti" : "Eliminazione pagamenti";

            if (param.datiPag.modServ == InfoNido.PagamentiUtils.TipoPagamento.Servizio)
            {
                pictureBox.Image = InfoNido_Admin.Properties.Resources.Servizi_small;
                operazioneString = "Servizio";
                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("SELECT nome FROM servizi WHERE ID=?ID");
                cmd.Parameters.AddWithValue("?ID", param.datiPag.servizioID);
                InfoNido.InfoNidoResult res = database.getResult(cmd);
                if (res.dataTable.Rows.Count == 1)
                    modServNome = res.dataTable.Rows[0]["nome"].ToString();
            }
            else
            {
                pictureBox.Image = InfoNido_Admin.Properties.Resources.Moduli_small;
                operazioneString = "Modulo orario";
                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("SELECT nome, tipo FROM moduli WHERE ID=?ID");
                cmd.Parameters.AddWithValue("?ID", param.datiPag.moduloID);
                InfoNido.InfoNidoResult res = database.getResult(cmd);
                if (res.dataTable.Rows.Count == 1)
                    modServNome = res.dataTable.Rows[0]["nome"].ToString() + " (" + res.dataTable.Rows[0]["tipo"].ToString() + ")";
            }

            Text = titoloString + " - " + modServNome;
            operazioneLabel.Text = operazioneString;
            nomeModServLabel.Text = modServNome;
        }

        /// <summary>
        /// Turns the PagamentiUtils result table into the preview. It formats discounts and prices
        /// in the table, copies the rows into freshly built grid columns, hides the technical
        /// columns, groups consecutive rows that share an ID, colours each group, and reveals
        /// hidden columns only where some row differs from the first row. It then converts the
        /// visible raw values into display text, including the combined holder names.
        /// </summary>
        private void viewAnteprima(System.Data.DataTable dtAnteprima)
        {
            decimal prezzo;
            bool scontoPresente = false;
            foreach (DataRow r in dtAnteprima.Rows)
            {
                // decimal.Parse throws if scontoFisso or scontoPerc are not numeric text. A fixed
                // discount takes precedence in the combined column: scontoFisso 0 with scontoPerc
                // 10 gives "10%".
                scontoPresente |= decimal.Parse(r["scontoFisso"].ToString()) != 0 || decimal.Parse(r["scontoPerc"].ToString()) != 0;
                r["scontoPercFisso"] = decimal.Parse(r["scontoFisso"].ToString()) != 0 ? InfoNido.PagamentiUtils.getPrezzoString(decimal.Parse(r["scontoFisso"].ToString()), true, false, false, false) :
                    decimal.Parse(r["scontoPerc"].ToString()).ToString("0") + "%";
                // Prices that fail to parse keep their original text.
                if (decimal.TryParse(r["prezzo"].ToString(), out prezzo))
                    r["prezzo"] = InfoNido.PagamentiUtils.getPrezzoString(prezzo, true, false, false, false);
            }
            
            anteprimaDGView.Rows.Clear();
            anteprimaDGView.Columns.Clear();
            
            foreach (DataColumn c in dtAnteprima.Columns)
                anteprimaDGView.Columns.Add(c.ColumnName, c.ColumnName);

            foreach (DataRow r in dtAnteprima.Rows)
            {
                // Rows.Add() returns the new index; each grid row keeps its source DataRow in Tag.
                DataGridViewRow row = anteprimaDGView.Rows[anteprimaDGView.Rows.Add()];
                foreach (DataColumn c in dtAnteprima.Columns)
                    row.Cells[c.ColumnName].Value = r[c.ColumnName];
                row.Tag = r;
            }
            
            // Every column named here must exist in the table returned by PagamentiUtils, or the
            // indexer returns null and the property access throws.
            anteprimaDGView.Columns["ID"].Visible = false;
            anteprimaDGView.Columns["quantita"].Visible = false;
            anteprimaDGView.Columns["scontoPerc"].Visible = false;
            anteprimaDGView.Columns["scontoFisso"].Visible = false;
            anteprimaDGView.Columns["scontoPercFisso"].Visible = scontoPresente;
            anteprimaDGView.Columns["iva"].Visible = false;
            anteprimaDGView.Columns["adulto2ID"].Visible = false;
            anteprimaDGView.Columns["clienteID"].Visible = false;
            anteprimaDGView.Columns["perc"].Visible = false;
            anteprimaDGView.Columns["fisso"].Visible = false;
            anteprimaDGView.Columns["ragSocialeID"].Visible = false;
            anteprimaDGView.Columns["docID"].Visible = false;
            anteprimaDGView.Columns["pagato"].Visible = false;

            anteprimaDGView.Columns["dataInizio"].HeaderText = "Periodo";
            anteprimaDGView.Columns["dataInizio"].Width = 80;
            anteprimaDGView.Columns["dataInizio"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            anteprimaDGView.Columns["dataFine"].HeaderText = "Data fine";
            anteprimaDGView.Columns["dataFine"].Width = 80;
            anteprimaDGView.Columns["dataFine"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            anteprimaDGView.Columns["prezzo"].HeaderText = "Prezzo";
            anteprimaDGView.Columns["prezzo"].Width = 80;
            anteprimaDGView.Columns["prezzo"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            anteprimaDGView.Columns["scontoPercFisso"].HeaderText = "Sconto";
            anteprimaDGView.Columns["scontoPercFisso"].Width = 55;
            anteprimaDGView.Columns["scontoPercFisso"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            anteprimaDGView.Columns["iva"].HeaderText = "Iva";
            anteprimaDGView.Columns["iva"].Width = 50;
            anteprimaDGView.Columns["iva"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            anteprimaDGView.Columns["adulto1ID"].HeaderText = "Intestatari";
            anteprimaDGView.Columns["adulto1ID"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            anteprimaDGView.Columns["metodoPag"].HeaderText = "Metodo pag.";
            anteprimaDGView.Columns["metodoPag"].Width = 130;

            anteprimaDGView.Columns["contoID"].HeaderText = "Conto";
            anteprimaDGView.Columns["contoID"].Width = 130;

            anteprimaDGView.Columns["docID"].HeaderText = "Doc.";
            anteprimaDGView.Columns["docID"].ToolTipText = "Presenza di un documento fiscale";
            anteprimaDGView.Columns["docID"].Width = 40;
            anteprimaDGView.Columns["docID"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            anteprimaDGView.Columns["pagato"].HeaderText = "Pag.";
            anteprimaDGView.Columns["pagato"].ToolTipText = "Pagato/Non pagato";
            anteprimaDGView.Columns["pagato"].Width = 40;
            anteprimaDGView.Columns["pagato"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Returns on an empty preview, because the grouping below reads the first row.
            if (anteprimaDGView.Rows.Count == 0)
                return;

            DataGridViewRow firstRow = anteprimaDGView.Rows[0];
            // Seeds the group key with the first row's start and end dates. If that text differs
            // from the first row's ID, the first row opens a group and flips the colour index from
            // 0 to 1.
            string futureID = firstRow.Cells["dataInizio"].Value.ToString() + firstRow.Cells["dataFine"].Value.ToString();
            int backColorArrayIndex = 0;

            foreach (DataGridViewRow row in anteprimaDGView.Rows)
            {
                // A row opens a new group when its ID is null or differs from the previous group's
                // ID, and the colour alternates (0, 1, 0, ...). A consecutive row with the same ID
                // is a continuation: its period, price and discount cells are blanked so that the
                // shared values appear only once.
                if (row.Cells["ID"].Value == null || futureID != row.Cells["ID"].Value.ToString())
                {
                    futureID = row.Cells["ID"].Value == null ? null : row.Cells["ID"].Value.ToString();
                    backColorArrayIndex = (backColorArrayIndex + 1) % 2;
                }
                else if (row.Index != firstRow.Index)
                {
                    row.Cells["dataInizio"].Value = "";
                    row.Cells["dataFine"].Value = "";
                    row.Cells["prezzo"].Value = "";
                    row.Cells["scontoPercFisso"].Value = "";
                }

                // The ID prefix picks the palette: a null, empty or "E…" ID takes the grey pair,
                // any other ID takes the green pair, both indexed by the current group colour.
                if (row.Cells["ID"].Value == null || row.Cells["ID"].Value.ToString().Length < 1 || row.Cells["ID"].Value.ToString().Substring(0, 1) == "E")
                    row.DefaultCellStyle.BackColor = backColorArray[backColorArrayIndex];
                else
                    row.DefaultCellStyle.BackColor = backColorArrayNuoviPag[backColorArrayIndex];

                // Columns hidden above become visible only when their value varies across rows,
                // compared with the first row. Differences in the second adult, the client or the
                // perc and fisso shares all reveal the adulto1ID column, because that column later
                // shows the combined holders.
                if (row.Cells["scontoPercFisso"].Value.ToString() != "" && row.Cells["scontoPercFisso"].Value.ToString() != firstRow.Cells["scontoPercFisso"].Value.ToString())
                    anteprimaDGView.Columns["scontoPercFisso"].Visible = true;
                if (row.Cells["iva"].Value.ToString() != firstRow.Cells["iva"].Value.ToString())
                    anteprimaDGView.Columns["iva"].Visible = true;
                if ((row.Cells["adulto1ID"].Value == null ^ firstRow.Cells["adulto1ID"].Value == null) || (row.Cells["adulto1ID"].Value != null && firstRow.Cells["adulto1ID"].Value != null && row.Cells["adulto1ID"].Value.ToString() != firstRow.Cells["adulto1ID"].Value.ToString()))
                    anteprimaDGView.Columns["adulto1ID"].Visible = true;
                if ((row.Cells["adulto2ID"].Value == null ^ firstRow.Cells["adulto2ID"].Value == null) || (row.Cells["adulto2ID"].Value != null && firstRow.Cells["adulto2ID"].Value != null && row.Cells["adulto2ID"].Value.ToString() != firstRow.Cells["adulto2ID"].Value.ToString()))
                    anteprimaDGView.Columns["adulto1ID"].Visible = true;
                if ((row.Cells["clienteID"].Value == null ^ firstRow.Cells["clienteID"].Value == null) || (row.Cells["clienteID"].Value != null && firstRow.Cells["clienteID"].Value != null && row.Cells["clienteID"].Value.ToString() != firstRow.Cells["clienteID"].Value.ToString()))
                    anteprimaDGView.Columns["adulto1ID"].Visible = true;
                if (row.Cells["perc"].Value.ToString() != firstRow.Cells["perc"].Value.ToString())
                    anteprimaDGView.Columns["adulto1ID"].Visible = true;
                if (row.Cells["fisso"].Value.ToString() != firstRow.Cells["fisso"].Value.ToString())
                    anteprimaDGView.Columns["adulto1ID"].Visible = true;
                if (row.Cells["metodoPag"].Value.ToString() != firstRow.Cells["metodoPag"].Value.ToString())
                    anteprimaDGView.Columns["metodoPag"].Visible = true;
                if ((row.Cells["contoID"].Value == null ^ firstRow.Cells["contoID"].Value == null) || (row.Cells["contoID"].Value != null && firstRow.Cells["contoID"].Value != null && row.Cells["contoID"].Value.ToString() != firstRow.Cells["contoID"].Value.ToString()))
                    anteprimaDGView.Columns["contoID"].Visible = true;
                if ((row.Cells["docID"].Value == null ^ firstRow.Cells["docID"].Value == null) || (row.Cells["docID"].Value != null && firstRow.Cells["docID"].Value != null && row.Cells["docID"].Value.ToString() != firstRow.Cells["docID"].Value.ToString()))
                    anteprimaDGView.Columns["docID"].Visible = true;
                if (row.Cells["pagato"].Value.ToString() != firstRow.Cells["pagato"].Value.ToString())
                    anteprimaDGView.Columns["pagato"].Visible = true;
            }

            // The account list is loaded once, and only when the conto column is shown, so the
            // per-row name lookup below reuses it.
            InfoNido.ContiUtils._conti tuttiConti = new InfoNido.ContiUtils._conti();
            if (anteprimaDGView.Columns["contoID"].Visible)
                tuttiConti = InfoNido.ContiUtils.setListeConti(new ComboBox[0], null, database);

            // This pass converts raw values to display text, but only in visible columns: iva gets
            // a "%" suffix, metodoPag its label, contoID an account name or the default text,
            // docID "D" when a document is present, and pagato "P" when the raw value is "1".
            foreach (DataGridViewRow row in anteprimaDGView.Rows)
            {
                if (anteprimaDGView.Columns["iva"].Visible)
                    row.Cells["iva"].Value = row.Cells["iva"].Value.ToString() + "%";
                if (anteprimaDGView.Columns["metodoPag"].Visible)
                    row.Cells["metodoPag"].Value = InfoNido.MetodiPagUtils.DBValueToString(row.Cells["metodoPag"].Value.ToString());
                if (anteprimaDGView.Columns["contoID"].Visible)
                    row.Cells["contoID"].Value = (row.Cells["contoID"].Value == null || row.Cells["contoID"].Value.ToString().Length == 0 ? InfoNido.ContiUtils.defaultStringValue() : InfoNido.ContiUtils.getContoNome(row.Cells["contoID"].Value.ToString(), tuttiConti));
                if (anteprimaDGView.Columns["docID"].Visible)
                {
                    row.Cells["docID"].Value = row.Cells["docID"].Value != null && row.Cells["docID"].Value.ToString().Length > 0 ? "D" : "";
                    row.Cells["docID"].ToolTipText = row.Cells["docID"].Value != null && row.Cells["docID"].Value.ToString().Length > 0 ? "Pagamento inserito in un documento fiscale" : "";
                }
                if (anteprimaDGView.Columns["pagato"].Visible)
                {
                    if (row.Cells["pagato"].Value.ToString() == "1")
                    {
                        row.Cells["pagato"].Value = "P";
                        row.Cells["pagato"].ToolTipText = "Pagato";
                    }
                    else
                    {
                        row.Cells["pagato"].Value = "";
                        row.Cells["pagato"].ToolTipText = "Non pagato";
                    }
                }
                // Builds the holder text from the first adult, the second adult after ", ", then
                // the client name, each only when its ID is non-empty. A client gets "(€ fisso)"
                // when fisso is above 0, otherwise "(perc%)". For adults, perc is appended only
                // when it is not 100: perc 50 gives "name (50%)", and perc 100 adds nothing.
                string nomiIntestatario = (row.Cells["adulto1ID"].Value != null && row.Cells["adulto1ID"].Value.ToString().Length > 0 ? getNomeAdulto(row.Cells["adulto1ID"].Value.ToString()) : "");
                nomiIntestatario += (row.Cells["adulto2ID"].Value != null && row.Cells["adulto2ID"].Value.ToString().Length > 0 ? ", " + getNomeAdulto(row.Cells["adulto2ID"].Value.ToString()) : "");
                nomiIntestatario += (row.Cells["clienteID"].Value != null && row.Cells["clienteID"].Value.ToString().Length > 0 ? getNomeCliente(row.Cells["clienteID"].Value.ToString()) : "");
                if (row.Cells["clienteID"].Value != null && row.Cells["clienteID"].Value.ToString().Length > 0)
                    nomiIntestatario += decimal.Parse(row.Cells["fisso"].Value.ToString()) > 0 ? " (€ " + row.Cells["fisso"].Value.ToString() + ")" : " (" + row.Cells["perc"].Value.ToString() + "%)";
                else
                    nomiIntestatario += int.Parse(row.Cells["perc"].Value.ToString()) != 100 ? " (" + row.Cells["perc"].Value.ToString() + "%)" : "";
                
                row.Cells["adulto1ID"].Value = nomiIntestatario;
            }
        }

        /// <summary>
        /// Returns the adult as "cognome nome", using the cache when possible. Only a lookup that
        /// returns exactly one row is cached; otherwise the method returns "" and the query runs
        /// again on the next call.
        /// </summary>
        private string getNomeAdulto(string ID)
        {
            string nomeCognome = "";
            if (nomiAdulti.ContainsKey(ID) && nomiAdulti.TryGetValue(ID, out nomeCognome))
                return nomeCognome;

            MySql.Data.MySqlClient.MySqlCommand mySqlCommand = new MySql.Data.MySqlClient.MySqlCommand("SELECT nome, cognome FROM adulti WHERE ID=?ID");
            mySqlCommand.Parameters.AddWithValue("?ID", ID);
            InfoNido.InfoNidoResult adultoResult = database.getResult(mySqlCommand);
            if (adultoResult.dataTable.Rows.Count == 1)
            {
                DataRow adultoRow = adultoResult.dataTable.Rows[0];
                nomeCognome = adultoRow["cognome"].ToString() + " " + adultoRow["nome"].ToString();
                nomiAdulti.Add(ID, nomeCognome);
            }
            return nomeCognome;
        }

        /// <summary>
        /// Same caching rules as getNomeAdulto. A non-null, non-empty ragioneSociale is preferred
        /// over "cognome nome".
        /// </summary>
        private string getNomeCliente(string ID)
        {
            string nomeCognome = "";
            if (nomiClienti.ContainsKey(ID) && nomiClienti.TryGetValue(ID, out nomeCognome))
                return nomeCognome;

            MySql.Data.MySqlClient.MySqlCommand mySqlCommand = new MySql.Data.MySqlClient.MySqlCommand("SELECT nome, cognome, ragioneSociale FROM clientiFornitori WHERE ID=?ID");
            mySqlCommand.Parameters.AddWithValue("?ID", ID);
            InfoNido.InfoNidoResult clienteResult = database.getResult(mySqlCommand);
            if (clienteResult.dataTable.Rows.Count == 1)
            {
                DataRow clienteRow = clienteResult.dataTable.Rows[0];
                nomeCognome = !clienteRow.IsNull("ragioneSociale") && clienteRow["ragioneSociale"].ToString().Length > 0 ? clienteRow["ragioneSociale"].ToString() : clienteRow["cognome"].ToString() + " " + clienteRow["nome"].ToString();
                nomiClienti.Add(ID, nomeCognome);
            }
            return nomeCognome;
        }

        /// <summary>
        /// Radio buttons raise CheckedChanged both when they are checked and when they are
        /// unchecked, so the bold style follows the state and only the checked button continues.
        /// </summary>
        private void auto1RButton_CheckedChanged(object sender, EventArgs e)
        {
            auto1RButton.Font = new Font(auto1RButton.Font, auto1RButton.Checked ? FontStyle.Bold : FontStyle.Regular);
            
            if (!auto1RButton.Checked)
                return;

            DateTime dataDaSelezionare = (DateTime)auto1RButton.Tag;
            // The tag date is clamped into the picker's MinDate..MaxDate range, because
            // DateTimePicker rejects values outside it. When the picker already holds that date,
            // no ValueChanged event would fire, so the preview handler is called directly.
            if (dataDTPicker.Value != dataDaSelezionare)
                dataDTPicker.Value = dataDTPicker.MinDate > dataDaSelezionare ? dataDTPicker.MinDate : dataDTPicker.MaxDate < dataDaSelezionare ? dataDTPicker.MaxDate : dataDaSelezionare;
            else
                dataDTPicker_ValueChanged(null, null);
        }

        /// <summary>
        /// Works like auto1RButton_CheckedChanged, but clamps the tag date only against MinDate.
        /// </summary>
        private void auto2RButton_CheckedChanged(object sender, EventArgs e)
        {
            auto2RButton.Font = new Font(auto2RButton.Font, auto2RButton.Checked ? FontStyle.Bold : FontStyle.Regular);
            
            if (!auto2RButton.Checked)
                return;

            DateTime dataDaSelezionare = (DateTime)auto2RButton.Tag;
            if (dataDTPicker.Value != dataDaSelezionare)
                dataDTPicker.Value = dataDTPicker.MinDate > dataDaSelezionare ? dataDTPicker.MinDate : dataDaSelezionare;
            else
                dataDTPicker_ValueChanged(null, null);
        }

        /// <summary>
        /// Every option ends here to rebuild the preview. "Don't modify" previews eliminaPagamenti
        /// with DateTime.MaxValue and skips generation. Otherwise the preview takes the rows
        /// eliminaPagamenti returns for the picker date and, on update, appends the payments
        /// generated from the same date.
        /// </summary>
        private void dataDTPicker_ValueChanged(object sender, EventArgs e)
        {
            if (nullRButton.Checked)
            {
                viewAnteprima(InfoNido.PagamentiUtils.eliminaPagamenti(param.datiPagPrec, DateTime.MaxValue, false, database));
                return;
            }

            DataTable dtAnteprima = InfoNido.PagamentiUtils.eliminaPagamenti(param.datiPagPrec, dataDTPicker.Value, false, database);
            if (param.aggiornamento)
            {
                DataTable dtNew = InfoNido.PagamentiUtils.generaPagamenti(param.datiPag, dataDTPicker.Value, false, database);
                foreach (DataRow rowNew in dtNew.Rows)
                    dtAnteprima.Rows.Add(rowNew.ItemArray);
            }
            viewAnteprima(dtAnteprima);
        }

        /// <summary>
        /// The picker is editable only while the manual option is checked; checking that option
        /// rebuilds the preview with the picker's current value.
        /// </summary>
        private void dataRButton_CheckedChanged(object sender, EventArgs e)
        {
            dataRButton.Font = new Font(dataRButton.Font, dataRButton.Checked ? FontStyle.Bold : FontStyle.Regular);
            dataDTPicker.Enabled = dataRButton.Checked;

            if (!dataRButton.Checked)
                return;

            dataDTPicker_ValueChanged(null, null);
        }
        
        private void nullRButton_CheckedChanged(object sender, EventArgs e)
        {
            nullRButton.Font = new Font(nullRButton.Font, nullRButton.Checked ? FontStyle.Bold : FontStyle.Regular);
            // The picker and its label stay hidden while "don't modify" is checked, and always for
            // a one-off-to-one-off update.
            dataDTPicker.Visible = !nullRButton.Checked && !(param.datiPagPrec.periodicita == InfoNido.PeriodicitaUtils.periodicitaUnaTantum() && param.datiPag.periodicita == InfoNido.PeriodicitaUtils.periodicitaUnaTantum());
            labelDataAgg.Visible = !nullRButton.Checked && !(param.datiPagPrec.periodicita == InfoNido.PeriodicitaUtils.periodicitaUnaTantum() && param.datiPag.periodicita == InfoNido.PeriodicitaUtils.periodicitaUnaTantum());

            if (!nullRButton.Checked)
                return;

            dataDTPicker_ValueChanged(null, null);
        }

        /// <summary>
        /// DateTime.MaxValue marks "don't modify the payments", the same value used to build that
        /// option's preview. The dialog is the form's AcceptButton, so Enter also confirms; the
        /// outcome is reported through param.esito rather than DialogResult.
        /// </summary>
        private void avantiButton_Click(object sender, EventArgs e)
        {
            param.dataSelezionata = nullRButton.Checked ? DateTime.MaxValue : dataDTPicker.Value;
            param.esito = true;
            Close();
        }

        /// <summary>
        /// Clears any selection straight away, so the grid acts as a display only and the group
        /// colours are never covered by the selection highlight.
        /// </summary>
        private void anteprimaDGView_SelectionChanged(object sender, EventArgs e)
        {
            anteprimaDGView.ClearSelection();
        }
    }
}
