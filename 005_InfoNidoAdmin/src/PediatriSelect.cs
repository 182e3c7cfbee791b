/*
 * A dialog for picking a pediatrician record from an embedded search control, which hands the
 * choice to the caller through the selezionaId event. setDatabase is expected to be called before
 * the form loads, because the Load handler passes the stored database to the search control and
 * runs the first search. On Shown, the form closes itself with a message if the registry module is
 * off or the user lacks the pediatri permission. The Seleziona button and a double-click on a
 * result run the same selection handler.
 */
using System;
using System.Windows.Forms;
using InfoNido;

namespace InfoNido_Admin
{
    public class PediatriSelect : Form
    {
        private InfoNidoDB database;
        /// <summary>
        /// Raised from selezionaButton_Click with the search control's SelectEventArgs as its
        /// arguments.
        /// </summary>
        public event EventHandler selezionaId;

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel;
        private FlowLayoutPanel rightFlowLayoutPanel;
        private Button backButton;
        private Button selezionaButton;
        private FlowLayoutPanel flowLayoutPanel1;
        private Label searchLabel;
        private pediatriSearch pediatriSearch;

        public PediatriSelect()
        {
            InitializeComponent();
            ToolTip buttonsTip = new ToolTip();
            buttonsTip.IsBalloon = false;
            buttonsTip.ToolTipIcon = ToolTipIcon.None;
            buttonsTip.SetToolTip(this.selezionaButton, "Seleziona scheda corrente");
            buttonsTip.SetToolTip(this.backButton, "Indietro");
        }

        /// <summary>
        /// setDatabase - imposta il database
        /// </summary>
        public void setDatabase(InfoNidoDB db)
        {
            this.database = db;
        }

        private void backButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void pediatriSearch_Load(object sender, EventArgs e)
        {
            this.pediatriSearch.setDatabase(this.database);
            // A double-click on a result goes through the same validation as the Seleziona button.
            this.pediatriSearch.resultDoubleClick += new EventHandler(this.selezionaButton_Click);
            this.pediatriSearch.executeSearch();
        }

        private void PediatriSelect_Shown(object sender, EventArgs e)
        {
            if (!MainForm.moduliAttivi.anagrafiche || !LoginUtils.checkPermessoCurr(this.database, LoginUtils.PermessiAdmin.Pediatri))
            {
                // Hides and repaints first so the dialog is not left visible behind the message
                // box.
                this.Visible = false;
                this.Refresh();

                // When both checks fail, the module message is the one shown.
                if (!MainForm.moduliAttivi.anagrafiche)
                {
                    MessageBox.Show(Properties.Resources.attModuliAccessDenied.Replace("$$$", this.Text), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show(Properties.Resources.loginAccessDenied.Replace("$$$", this.Text), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

                this.Close();
            }
        }

        private void selezionaButton_Click(object sender, EventArgs e)
        {
            InfoAsiloComponents.SelectEventArgs args;
            this.pediatriSearch.getSelectEventArgs(false, this, out args);

            // A selection is rejected only when the single id is missing (null or the text "null")
            // and the id list is also null or empty. A non-empty ids list alone is enough to
            // proceed.
            if (args.id == null || args.id.CompareTo("null") == 0)
            {
                if (args.ids == null || args.ids.Length == 0)
                {
                    MessageBox.Show(Properties.Resources.selectionAdultiExtError, "Selezione Pediatra", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            
            this.selezionaId(sender, args);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a top strip with the label on the left and the buttons flowing right to left, and
        /// fills the rest with the search control. It also wires the Load and Shown handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PediatriSelect));
            this.tableLayoutPanel = new TableLayoutPanel();
            this.rightFlowLayoutPanel = new FlowLayoutPanel();
            this.backButton = new Button();
            this.selezionaButton = new Button();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.searchLabel = new Label();
            this.pediatriSearch = new pediatriSearch();
            this.tableLayoutPanel.SuspendLayout();
            this.rightFlowLayoutPanel.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel.Controls.Add(this.rightFlowLayoutPanel, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.tableLayoutPanel.Dock = DockStyle.Top;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(466, 40);
            this.tableLayoutPanel.TabIndex = 5;
            // 
            // rightFlowLayoutPanel
            // 
            this.rightFlowLayoutPanel.AutoSize = true;
            this.rightFlowLayoutPanel.Controls.Add(this.backButton);
            this.rightFlowLayoutPanel.Controls.Add(this.selezionaButton);
            this.rightFlowLayoutPanel.Dock = DockStyle.Fill;
            this.rightFlowLayoutPanel.FlowDirection = FlowDirection.RightToLeft;
            this.rightFlowLayoutPanel.Location = new System.Drawing.Point(200, 0);
            this.rightFlowLayoutPanel.Margin = new Padding(0);
            this.rightFlowLayoutPanel.Name = "rightFlowLayoutPanel";
            this.rightFlowLayoutPanel.Size = new System.Drawing.Size(266, 40);
            this.rightFlowLayoutPanel.TabIndex = 2;
            // 
            // backButton
            // 
            this.backButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.backButton.AutoSize = true;
            this.backButton.Image = Properties.Resources.Back_small;
            this.backButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.backButton.Location = new System.Drawing.Point(185, 3);
            this.backButton.Name = "backButton";
            this.backButton.Padding = new Padding(2);
            this.backButton.Size = new System.Drawing.Size(78, 34);
            this.backButton.TabIndex = 8;
            this.backButton.Text = "Indietro";
            this.backButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.backButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.backButton.UseVisualStyleBackColor = true;
            this.backButton.Click += new EventHandler(this.backButton_Click);
            // 
            // selezionaButton
            // 
            this.selezionaButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.selezionaButton.AutoSize = true;
            this.selezionaButton.Image = Properties.Resources.Conferma_small;
            this.selezionaButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.selezionaButton.Location = new System.Drawing.Point(90, 3);
            this.selezionaButton.Name = "selezionaButton";
            this.selezionaButton.Padding = new Padding(2);
            this.selezionaButton.Size = new System.Drawing.Size(89, 34);
            this.selezionaButton.TabIndex = 5;
            this.selezionaButton.Text = "Seleziona";
            this.selezionaButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.selezionaButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.selezionaButton.UseVisualStyleBackColor = true;
            this.selezionaButton.Click += new EventHandler(this.selezionaButton_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.searchLabel);
            this.flowLayoutPanel1.Dock = DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Margin = new Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(200, 40);
            this.flowLayoutPanel1.TabIndex = 1;
            // 
            // searchLabel
            // 
            this.searchLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.searchLabel.Image = Properties.Resources.Lente_Documento_small;
            this.searchLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.searchLabel.Location = new System.Drawing.Point(3, 0);
            this.searchLabel.Name = "searchLabel";
            this.searchLabel.Size = new System.Drawing.Size(132, 40);
            this.searchLabel.TabIndex = 2;
            this.searchLabel.Text = "Cerca scheda";
            this.searchLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pediatriSearch
            // 
            this.pediatriSearch.BackColor = System.Drawing.Color.Transparent;
            this.pediatriSearch.BorderStyle = BorderStyle.Fixed3D;
            this.pediatriSearch.Dock = DockStyle.Fill;
            this.pediatriSearch.Location = new System.Drawing.Point(0, 40);
            this.pediatriSearch.Margin = new Padding(0);
            this.pediatriSearch.Name = "pediatriSearch";
            this.pediatriSearch.Padding = new Padding(8);
            this.pediatriSearch.Size = new System.Drawing.Size(466, 441);
            this.pediatriSearch.TabIndex = 6;
            // 
            // PediatriSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(466, 481);
            this.Controls.Add(this.pediatriSearch);
            this.Controls.Add(this.tableLayoutPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(482, 519);
            this.Name = "PediatriSelect";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Selezione Pediatra";
            this.Load += new EventHandler(this.pediatriSearch_Load);
            this.Shown += new EventHandler(this.PediatriSelect_Shown);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.rightFlowLayoutPanel.ResumeLayout(false);
            this.rightFlowLayoutPanel.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
