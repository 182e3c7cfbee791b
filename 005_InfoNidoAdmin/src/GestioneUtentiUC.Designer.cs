namespace InfoNido_Admin {
    partial class GestioneUtentiUC {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing) {
            if( disposing && (components != null) ) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione componenti

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GestioneUtentiUC));
            this.users = new System.Windows.Forms.ListView();
            this.userImageList = new System.Windows.Forms.ImageList(this.components);
            this.message = new System.Windows.Forms.Label();
            this.passwordM = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tipo = new System.Windows.Forms.ComboBox();
            this.passwordV = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.password = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.username = new System.Windows.Forms.TextBox();
            this.unselAllButton = new System.Windows.Forms.Button();
            this.selAllButton = new System.Windows.Forms.Button();
            this.delButton = new System.Windows.Forms.Button();
            this.addButton = new System.Windows.Forms.Button();
            this.adulto = new System.Windows.Forms.Button();
            this.aggiungiAdulto = new System.Windows.Forms.Button();
            this.cancellaAdulto = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.generalePanel = new System.Windows.Forms.Panel();
            this.permessiPanel = new System.Windows.Forms.Panel();
            this.permessi = new InfoAsiloComponents.MixedCheckBoxesTreeView();
            this.generalePanel.SuspendLayout();
            this.permessiPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // users
            // 
            this.users.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.users.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.users.FullRowSelect = true;
            this.users.HideSelection = false;
            this.users.LargeImageList = this.userImageList;
            this.users.Location = new System.Drawing.Point(11, 11);
            this.users.MultiSelect = false;
            this.users.Name = "users";
            this.users.Size = new System.Drawing.Size(189, 245);
            this.users.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.users.TabIndex = 1;
            this.users.UseCompatibleStateImageBehavior = false;
            this.users.Click += new System.EventHandler(this.users_Click);
            this.users.KeyUp += new System.Windows.Forms.KeyEventHandler(this.users_KeyUp);
            // 
            // userImageList
            // 
            this.userImageList.ImageSize = new System.Drawing.Size(32, 32);
            this.userImageList.Images.AddRange(new System.Drawing.Image[] {
            global::InfoNido_Admin.Properties.Resources.GestioneUtenti,
            global::InfoNido_Admin.Properties.Resources.Login});
            this.userImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.userImageList.Images.SetKeyName(0, "LoginAdmin");
            this.userImageList.Images.SetKeyName(1, "LoginUser");
            // 
            // message
            // 
            this.message.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.message.AutoSize = true;
            this.message.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.message.ForeColor = System.Drawing.Color.DimGray;
            this.message.Location = new System.Drawing.Point(206, 11);
            this.message.Name = "message";
            this.message.Size = new System.Drawing.Size(119, 20);
            this.message.TabIndex = 1;
            this.message.Text = "Utente Admin";
            // 
            // passwordM
            // 
            this.passwordM.AutoSize = true;
            this.passwordM.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.passwordM.Location = new System.Drawing.Point(124, 83);
            this.passwordM.Name = "passwordM";
            this.passwordM.Size = new System.Drawing.Size(114, 17);
            this.passwordM.TabIndex = 7;
            this.passwordM.TabStop = false;
            this.passwordM.Text = "Modifica password";
            this.passwordM.UseVisualStyleBackColor = true;
            this.passwordM.CheckedChanged += new System.EventHandler(this.passwordM_CheckedChanged);
            this.passwordM.Click += new System.EventHandler(this.passwordM_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 131);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(55, 26);
            this.label5.TabIndex = 20;
            this.label5.Text = "Conferma \r\npassword:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tipo
            // 
            this.tipo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tipo.FormattingEnabled = true;
            this.tipo.ItemHeight = 13;
            this.tipo.Items.AddRange(new object[] {
            "Amministratore",
            "Utente"});
            this.tipo.Location = new System.Drawing.Point(70, 22);
            this.tipo.Name = "tipo";
            this.tipo.Size = new System.Drawing.Size(168, 21);
            this.tipo.TabIndex = 3;
            this.tipo.SelectionChangeCommitted += new System.EventHandler(this.tipo_SelectionChangeCommitted);
            // 
            // passwordV
            // 
            this.passwordV.Location = new System.Drawing.Point(70, 135);
            this.passwordV.MaxLength = 32;
            this.passwordV.Name = "passwordV";
            this.passwordV.Size = new System.Drawing.Size(168, 20);
            this.passwordV.TabIndex = 9;
            this.passwordV.UseSystemPasswordChar = true;
            this.passwordV.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 109);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 13);
            this.label4.TabIndex = 19;
            this.label4.Text = "Password:";
            // 
            // password
            // 
            this.password.Location = new System.Drawing.Point(70, 106);
            this.password.MaxLength = 32;
            this.password.Name = "password";
            this.password.Size = new System.Drawing.Size(168, 20);
            this.password.TabIndex = 8;
            this.password.UseSystemPasswordChar = true;
            this.password.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 15;
            this.label2.Text = "Tipologia:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 52);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 13);
            this.label3.TabIndex = 14;
            this.label3.Text = "Username:";
            // 
            // username
            // 
            this.username.Location = new System.Drawing.Point(70, 49);
            this.username.MaxLength = 100;
            this.username.Name = "username";
            this.username.Size = new System.Drawing.Size(168, 20);
            this.username.TabIndex = 6;
            this.username.KeyUp += new System.Windows.Forms.KeyEventHandler(this.username_KeyUp);
            this.username.Leave += new System.EventHandler(this.username_Leave);
            // 
            // unselAllButton
            // 
            this.unselAllButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.unselAllButton.AutoSize = true;
            this.unselAllButton.Image = global::InfoNido_Admin.Properties.Resources.Meno_smallp;
            this.unselAllButton.Location = new System.Drawing.Point(209, 3);
            this.unselAllButton.Name = "unselAllButton";
            this.unselAllButton.Size = new System.Drawing.Size(22, 22);
            this.unselAllButton.TabIndex = 16;
            this.unselAllButton.TabStop = false;
            this.unselAllButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.unselAllButton.UseVisualStyleBackColor = true;
            this.unselAllButton.Click += new System.EventHandler(this.unselAllButton_Click);
            // 
            // selAllButton
            // 
            this.selAllButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.selAllButton.AutoSize = true;
            this.selAllButton.Image = global::InfoNido_Admin.Properties.Resources.Conferma_smallp;
            this.selAllButton.Location = new System.Drawing.Point(181, 3);
            this.selAllButton.Name = "selAllButton";
            this.selAllButton.Size = new System.Drawing.Size(22, 22);
            this.selAllButton.TabIndex = 15;
            this.selAllButton.TabStop = false;
            this.selAllButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.selAllButton.UseVisualStyleBackColor = true;
            this.selAllButton.Click += new System.EventHandler(this.selAllButton_Click);
            // 
            // delButton
            // 
            this.delButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.delButton.Image = global::InfoNido_Admin.Properties.Resources.Meno_smallp;
            this.delButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.delButton.Location = new System.Drawing.Point(11, 291);
            this.delButton.Name = "delButton";
            this.delButton.Padding = new System.Windows.Forms.Padding(2);
            this.delButton.Size = new System.Drawing.Size(189, 25);
            this.delButton.TabIndex = 3;
            this.delButton.TabStop = false;
            this.delButton.Text = " Elimina utente";
            this.delButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.delButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.delButton.UseVisualStyleBackColor = true;
            this.delButton.Click += new System.EventHandler(this.delButton_Click);
            // 
            // addButton
            // 
            this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.addButton.Image = global::InfoNido_Admin.Properties.Resources.Piu_smallp;
            this.addButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.addButton.Location = new System.Drawing.Point(11, 263);
            this.addButton.Name = "addButton";
            this.addButton.Padding = new System.Windows.Forms.Padding(2);
            this.addButton.Size = new System.Drawing.Size(189, 25);
            this.addButton.TabIndex = 2;
            this.addButton.TabStop = false;
            this.addButton.Text = "Aggiungi nuovo utente";
            this.addButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.addButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // adulto
            // 
            this.adulto.AutoEllipsis = true;
            this.adulto.Enabled = false;
            this.adulto.Location = new System.Drawing.Point(70, 195);
            this.adulto.Name = "adulto";
            this.adulto.Size = new System.Drawing.Size(115, 22);
            this.adulto.TabIndex = 10;
            this.adulto.TabStop = false;
            this.adulto.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.adulto.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.adulto.UseVisualStyleBackColor = true;
            this.adulto.Click += new System.EventHandler(this.adulto_Click);
            // 
            // aggiungiAdulto
            // 
            this.aggiungiAdulto.AutoSize = true;
            this.aggiungiAdulto.Image = ((System.Drawing.Image)(resources.GetObject("aggiungiAdulto.Image")));
            this.aggiungiAdulto.Location = new System.Drawing.Point(191, 195);
            this.aggiungiAdulto.Name = "aggiungiAdulto";
            this.aggiungiAdulto.Size = new System.Drawing.Size(22, 22);
            this.aggiungiAdulto.TabIndex = 11;
            this.aggiungiAdulto.TabStop = false;
            this.aggiungiAdulto.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aggiungiAdulto.UseVisualStyleBackColor = true;
            this.aggiungiAdulto.Click += new System.EventHandler(this.aggiungiAdultoButton_Click);
            // 
            // cancellaAdulto
            // 
            this.cancellaAdulto.AutoSize = true;
            this.cancellaAdulto.Image = ((System.Drawing.Image)(resources.GetObject("cancellaAdulto.Image")));
            this.cancellaAdulto.Location = new System.Drawing.Point(216, 195);
            this.cancellaAdulto.Name = "cancellaAdulto";
            this.cancellaAdulto.Size = new System.Drawing.Size(22, 22);
            this.cancellaAdulto.TabIndex = 12;
            this.cancellaAdulto.TabStop = false;
            this.cancellaAdulto.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cancellaAdulto.UseVisualStyleBackColor = true;
            this.cancellaAdulto.Click += new System.EventHandler(this.cancellaAdultoButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 200);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 21;
            this.label1.Text = "Adulto:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 12);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(52, 13);
            this.label6.TabIndex = 22;
            this.label6.Text = "Permessi:";
            // 
            // generalePanel
            // 
            this.generalePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.generalePanel.Controls.Add(this.label1);
            this.generalePanel.Controls.Add(this.tipo);
            this.generalePanel.Controls.Add(this.passwordM);
            this.generalePanel.Controls.Add(this.username);
            this.generalePanel.Controls.Add(this.adulto);
            this.generalePanel.Controls.Add(this.label3);
            this.generalePanel.Controls.Add(this.label5);
            this.generalePanel.Controls.Add(this.label2);
            this.generalePanel.Controls.Add(this.aggiungiAdulto);
            this.generalePanel.Controls.Add(this.password);
            this.generalePanel.Controls.Add(this.label4);
            this.generalePanel.Controls.Add(this.passwordV);
            this.generalePanel.Controls.Add(this.cancellaAdulto);
            this.generalePanel.Location = new System.Drawing.Point(204, 34);
            this.generalePanel.Name = "generalePanel";
            this.generalePanel.Size = new System.Drawing.Size(255, 292);
            this.generalePanel.TabIndex = 4;
            // 
            // permessiPanel
            // 
            this.permessiPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.permessiPanel.Controls.Add(this.permessi);
            this.permessiPanel.Controls.Add(this.label6);
            this.permessiPanel.Controls.Add(this.unselAllButton);
            this.permessiPanel.Controls.Add(this.selAllButton);
            this.permessiPanel.Location = new System.Drawing.Point(458, 27);
            this.permessiPanel.Name = "permessiPanel";
            this.permessiPanel.Size = new System.Drawing.Size(242, 299);
            this.permessiPanel.TabIndex = 13;
            // 
            // permessi
            // 
            this.permessi.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.permessi.CheckBoxes = true;
            this.permessi.Location = new System.Drawing.Point(7, 29);
            this.permessi.Name = "permessi";
            this.permessi.Size = new System.Drawing.Size(224, 252);
            this.permessi.TabIndex = 14;
            this.permessi.TabStop = false;
            this.permessi.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.permessi_BeforeCheck);
            this.permessi.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.permessi_AfterCheck);
            // 
            // GestioneUtentiUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.delButton);
            this.Controls.Add(this.message);
            this.Controls.Add(this.users);
            this.Controls.Add(this.generalePanel);
            this.Controls.Add(this.permessiPanel);
            this.Name = "GestioneUtentiUC";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.Size = new System.Drawing.Size(700, 326);
            this.generalePanel.ResumeLayout(false);
            this.generalePanel.PerformLayout();
            this.permessiPanel.ResumeLayout(false);
            this.permessiPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListView users;
        private System.Windows.Forms.ImageList userImageList;
        private System.Windows.Forms.Label message;
        private System.Windows.Forms.ComboBox tipo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox username;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox password;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox passwordV;
        private System.Windows.Forms.Button delButton;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.CheckBox passwordM;
        private System.Windows.Forms.Button selAllButton;
        private System.Windows.Forms.Button unselAllButton;
        private System.Windows.Forms.Button adulto;
        private System.Windows.Forms.Button aggiungiAdulto;
        private System.Windows.Forms.Button cancellaAdulto;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel generalePanel;
        private System.Windows.Forms.Panel permessiPanel;
        private InfoAsiloComponents.MixedCheckBoxesTreeView permessi;
    }
}
