/*
 * A dialog for picking one or more adult records through the embedded search control, which hands
 * the choice back to the caller through the selezionaId event. Call setDatabase, and optionally
 * setFilter and setMultipleSelection, before showing the form: the Shown handler checks
 * permissions against the stored database. On Load, a double-click on a result is wired to the
 * select button's handler, the search is set up for the running build, and a first search runs. On
 * Shown, if the registry module is off or the user lacks permission, the form hides, explains why
 * and closes.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using InfoNido;
using InfoAsiloComponents;

namespace InfoNido_Admin
{
    public class AdultiSelect : Form
    {
        private InfoNidoDB database;
        /// <summary>
        /// Stays false unless setMultipleSelection is called, and nothing sets it back.
        /// </summary>
        private bool multipleSelection = false;

        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanel;
        private FlowLayoutPanel rightFlowLayoutPanel;
        private Button backButton;
        private Button selezionaButton;
        private FlowLayoutPanel flowLayoutPanel1;
        private Label searchLabel;
        private adultiSearch adultiSearch;

        /// <summary>
        /// Raised with a SelectEventArgs only when something is selected. The form stays open
        /// afterwards, so the subscriber decides whether to close it.
        /// </summary>
        public event EventHandler selezionaId;

        public AdultiSelect()
        {
            InitializeComponent();
            ToolTip EduSchedaattToolTip = new ToolTip();
            EduSchedaattToolTip.IsBalloon = false;
            EduSchedaattToolTip.ToolTipIcon = ToolTipIcon.None;
            EduSchedaattToolTip.SetToolTip(this.selezionaButton, "Seleziona scheda corrente");
            EduSchedaattToolTip.SetToolTip(this.backButton, "Indietro");
        }

        public void setDatabase(InfoNidoDB db)
        {
            database = db;
            // The search control gets the same connection, so it can query as soon as Load runs.
            adultiSearch.setDatabase(database);
        }

        public void setFilter(adultiSearch.filterType type, bool cancelSearchBox, bool blockFilter, bool refreshSearch)
        {
            adultiSearch.setFilter(type, cancelSearchBox, blockFilter, refreshSearch);
        }

        public void setMultipleSelection()
        {
            multipleSelection = true;
        }

        private void backButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void AdultiSelect_Load(object sender, EventArgs e)
        {
            // A double-click on a result goes through the same checks and event as the Seleziona
            // button.
            adultiSearch.resultDoubleClick += new EventHandler(selezionaButton_Click);
            // The label text and numeric argument passed to the search depend on which build is
            // running.
            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN)
            {
                adultiSearch.setEduIns("Educatori", 0);
            }
            else
            {
                adultiSearch.setEduIns("Insegnanti", 3);
            }
            adultiSearch.executeSearch();
        }

        private void AdultiSelect_Shown(object sender, EventArgs e)
        {
            if (!MainForm.moduliAttivi.anagrafiche || !LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Adulti))
            {
                // Hiding and repainting first keeps the empty form from showing behind the message
                // box.
                this.Visible = false;
                this.Refresh();
                // A disabled module takes priority, so its message wins even when permission is
                // also missing.
                if (!MainForm.moduliAttivi.anagrafiche)
                {
                    // The "$$$" placeholder in the resource text is replaced by the window title.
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
            SelectEventArgs ev;
            adultiSearch.getSelectEventArgs(multipleSelection, this, out ev);
            // Counts as no selection when id is null or the literal text "null" and ids is null or
            // empty. In that case the user sees a warning and no event is raised.
            if ((ev.id == null || ev.id.CompareTo("null") == 0) && (ev.ids == null || ev.ids.Length == 0))
            {
                MessageBox.Show(Properties.Resources.selectionAdultiExtError, "Selezione Adulto", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            selezionaId(sender, ev);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AdultiSelect));
            this.tableLayoutPanel = new TableLayoutPanel();
            this.rightFlowLayoutPanel = new FlowLayoutPanel();
            this.backButton = new Button();
            this.selezionaButton = new Button();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.searchLabel = new Label();
            this.adultiSearch = new adultiSearch();
            this.tableLayoutPanel.SuspendLayout();
            this.rightFlowLayoutPanel.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.BackColor = SystemColors.ControlLightLight;
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel.Controls.Add(this.rightFlowLayoutPanel, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.tableLayoutPanel.Dock = DockStyle.Top;
            this.tableLayoutPanel.Location = new Point(0, 0);
            this.tableLayoutPanel.Margin = new Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new Size(811, 40);
            this.tableLayoutPanel.TabIndex = 4;
            // 
            // rightFlowLayoutPanel
            // 
            this.rightFlowLayoutPanel.Controls.Add(this.backButton);
            this.rightFlowLayoutPanel.Controls.Add(this.selezionaButton);
            this.rightFlowLayoutPanel.Dock = DockStyle.Fill;
            this.rightFlowLayoutPanel.FlowDirection = FlowDirection.RightToLeft;
            this.rightFlowLayoutPanel.Location = new Point(200, 0);
            this.rightFlowLayoutPanel.Margin = new Padding(0);
            this.rightFlowLayoutPanel.Name = "rightFlowLayoutPanel";
            this.rightFlowLayoutPanel.Size = new Size(611, 40);
            this.rightFlowLayoutPanel.TabIndex = 2;
            // 
            // backButton
            // 
            this.backButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.backButton.AutoSize = true;
            this.backButton.Image = Properties.Resources.Back_small;
            this.backButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.backButton.Location = new Point(530, 3);
            this.backButton.Name = "backButton";
            this.backButton.Padding = new Padding(2);
            this.backButton.Size = new Size(78, 34);
            this.backButton.TabIndex = 8;
            this.backButton.Text = "Indietro";
            this.backButton.TextAlign = ContentAlignment.MiddleRight;
            this.backButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.backButton.UseVisualStyleBackColor = true;
            this.backButton.Click += new EventHandler(this.backButton_Click);
            // 
            // selezionaButton
            // 
            this.selezionaButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.selezionaButton.AutoSize = true;
            this.selezionaButton.Image = Properties.Resources.Conferma_small;
            this.selezionaButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.selezionaButton.Location = new Point(435, 3);
            this.selezionaButton.Name = "selezionaButton";
            this.selezionaButton.Padding = new Padding(2);
            this.selezionaButton.Size = new Size(89, 34);
            this.selezionaButton.TabIndex = 5;
            this.selezionaButton.Text = "Seleziona";
            this.selezionaButton.TextAlign = ContentAlignment.MiddleRight;
            this.selezionaButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.selezionaButton.UseVisualStyleBackColor = true;
            this.selezionaButton.Click += new EventHandler(this.selezionaButton_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.searchLabel);
            this.flowLayoutPanel1.Dock = DockStyle.Fill;
            this.flowLayoutPanel1.Location = new Point(0, 0);
            this.flowLayoutPanel1.Margin = new Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new Size(200, 40);
            this.flowLayoutPanel1.TabIndex = 1;
            // 
            // searchLabel
            // 
            this.searchLabel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.searchLabel.Image = Properties.Resources.Lente_Documento_small;
            this.searchLabel.ImageAlign = ContentAlignment.MiddleLeft;
            this.searchLabel.Location = new Point(3, 0);
            this.searchLabel.Name = "searchLabel";
            this.searchLabel.Size = new Size(132, 40);
            this.searchLabel.TabIndex = 2;
            this.searchLabel.Text = "Cerca scheda";
            this.searchLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // adultiSearch
            // 
            this.adultiSearch.BackColor = Color.Transparent;
            this.adultiSearch.BorderStyle = BorderStyle.Fixed3D;
            this.adultiSearch.Dock = DockStyle.Fill;
            this.adultiSearch.Location = new Point(0, 40);
            this.adultiSearch.Name = "adultiSearch";
            this.adultiSearch.Padding = new Padding(8);
            this.adultiSearch.Size = new Size(811, 452);
            this.adultiSearch.TabIndex = 5;
            // 
            // AdultiSelect
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(811, 492);
            this.Controls.Add(this.adultiSearch);
            this.Controls.Add(this.tableLayoutPanel);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(827, 530);
            this.Name = "AdultiSelect";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Selezione Adulto";
            this.Load += new EventHandler(this.AdultiSelect_Load);
            this.Shown += new EventHandler(this.AdultiSelect_Shown);
            this.tableLayoutPanel.ResumeLayout(false);
            this.rightFlowLayoutPanel.ResumeLayout(false);
            this.rightFlowLayoutPanel.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
