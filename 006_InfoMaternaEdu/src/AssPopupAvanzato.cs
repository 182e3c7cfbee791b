/*
 * Shows a dialog for choosing which children get an assignment, either through a preset in a combo
 * box or by ticking boxes in a grid. impostazioni copies the caller's child rows into the grid and
 * fills the combo in this order: presets, subgroup names, then "Personalizzato". Choosing a preset
 * rewrites the ticks. Ticking a box moves the combo to the first preset whose selection equals the
 * current ticks. The shared modify flag stops those two handlers from re-triggering each other,
 * and saving writes one "assegna"/"ID" row per grid row into the caller's table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace InfoMaterna_Edu
{
    public class AssPopupAvanzato : Form
    {
        public AssPopupAvanzato()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Table supplied by impostazioni and filled by salvaButton_Click, so impostazioni must run
        /// before Salva is pressed.
        /// </summary>
        private DataTable assegnDT;
        private IContainer components;
        private attivita attivita;
        private Button salvaButton;
        private Button annullaButton;
        private DataGridView bambiniDGView;
        private ComboBox assAComboBox;
        private Label selLabel;
        private Label lineLabel;
        private DataGridViewCheckBoxColumn assegna;
        private DataGridViewImageColumn foto;
        private DataGridViewTextBoxColumn ID;
        private DataGridViewTextBoxColumn nomeCognome;
        private DataGridViewTextBoxColumn nome;
        private DataGridViewTextBoxColumn cognome;
        private DataGridViewTextBoxColumn infoAss;
        private DataGridViewImageColumn infoScheda;
        private DataGridViewImageColumn presenza;
        private DataGridViewTextBoxColumn sottoGruppo;
        /// <summary>
        /// True while code itself is changing ticks or the combo selection; CellContentClick
        /// returns at once while it is set. It starts true, so clicks are ignored until
        /// impostazioni has finished.
        /// </summary>
        bool modify = true;

        /// <summary>
        /// Passes the data through to the embedded attivita control, then selects that control's
        /// first row.
        /// </summary>
        public void setSchedaTipo(DataSet scheda, TipoEdit tipo, bool dragDropEnable)
        {
            attivita.setSchedaETipo(scheda, tipo, dragDropEnable);

            attivita.selRow(0);
        }

        /// <summary>
        /// A child counts as present when its "presenza" cell tooltip is exactly "Presente". With
        /// viewOnlyBimbiPres the presence column is hidden and only "Tutti" is offered, since every
        /// shown child is already present. Combo items are appended without clearing.
        /// </summary>
        public void impostazioni(DataGridViewRowCollection bambiniRows, DataTable assegnazioniDT, bool viewOnlyBimbiPres)
        {
            this.modify = true;
            this.assegnDT = assegnazioniDT;
            this.bambiniDGView.Columns["presenza"].Visible = !viewOnlyBimbiPres;
            if (viewOnlyBimbiPres)
                this.assAComboBox.Items.Add("Tutti");
            else
            {
                this.assAComboBox.Items.Add("Tutti i presenti");
                this.assAComboBox.Items.Add("Tutti");
            }
            int i, j;
            string sg;
            foreach (DataGridViewRow dgvR in bambiniRows)
            {
                i = this.bambiniDGView.Rows.Add();
                if (dgvR.Cells["presenza"].ToolTipText.CompareTo("Presente") == 0)
                    this.bambiniDGView["assegna", i].Value = true;
                else
                    this.bambiniDGView["assegna", i].Value = false;
                this.bambiniDGView["assegna", i].ReadOnly = false;

                // Source cell j lands in grid column j+1 because column 0 is the checkbox. The
                // source columns must therefore follow the order foto, ID, nomeCognome, nome,
                // cognome, infoAss, infoScheda, presenza, sottoGruppo. Rows hidden in the source
                // stay hidden here.
                for (j = 0; j < dgvR.Cells.Count; j++)
                {
                    this.bambiniDGView[j + 1, i].Value = dgvR.Cells[j].Value;
                    this.bambiniDGView[j + 1, i].ToolTipText = dgvR.Cells[j].ToolTipText;
                    this.bambiniDGView.Rows[i].Visible = dgvR.Visible;
                }
                sg = dgvR.Cells["sottogruppo"].Value.ToString();
                // Each non-empty subgroup is added once, in first-seen order. For example, rows in
                // groups "A", "", "B", "A" add only "A" and "B".
                if (sg.Length > 0 && !this.assAComboBox.Items.Contains(sg))
                    this.assAComboBox.Items.Add(sg);
            }
            this.assAComboBox.Items.Add("Personalizzato");
            // Changing SelectedIndex fires assAComboBox_SelectedIndexChanged, which applies the
            // first preset and overwrites the presence-based ticks set above.
            this.assAComboBox.SelectedIndex = 0;
            this.modify = false;
        }

        /// <summary>
        /// Every preset except "Personalizzato" rewrites the tick of every row, and hidden rows
        /// always end up unticked. Any item that is not a fixed label is treated as a subgroup name
        /// and matched against the "sottogruppo" cell text.
        /// </summary>
        private void assAComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.modify = true;
            switch (this.assAComboBox.SelectedItem.ToString())
            {
                case "Personalizzato":
                    break;
                case "Tutti":
                    foreach (DataGridViewRow dgvR in this.bambiniDGView.Rows)
                        if (dgvR.Visible)
                            dgvR.Cells["assegna"].Value = true;
                        else
                            dgvR.Cells["assegna"].Value = false;
                    break;
                case "Tutti i presenti":
                        foreach (DataGridViewRow dgvR in this.bambiniDGView.Rows)
                            if (dgvR.Visible && dgvR.Cells["presenza"].ToolTipText.CompareTo("Presente")==0)
                                dgvR.Cells["assegna"].Value = true;
                            else
                                dgvR.Cells["assegna"].Value = false;
                        break;
                default:
                    foreach (DataGridViewRow dgvR in this.bambiniDGView.Rows)
                        if (dgvR.Visible && dgvR.Cells["sottogruppo"].Value.ToString().CompareTo(this.assAComboBox.SelectedItem.ToString()) ==0)
                            dgvR.Cells["assegna"].Value = true;
                        else
                            dgvR.Cells["assegna"].Value = false;
                    break;
            }
            this.modify = false;
        }

        private void bambiniDGView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (this.modify)
                return;
            // Ending the edit first lets the box's new state be read before the combo selection is
            // recomputed.
            this.bambiniDGView.EndEdit();
            // Mono does not commit a clicked box, it only shows it changed: the shown state is stored.
            DataGridViewCheckBoxCell cella = (DataGridViewCheckBoxCell)this.bambiniDGView[0, e.RowIndex];
            if (cella.EditingCellValueChanged)
                cella.Value = cella.EditingCellFormattedValue;
            // Only a click on the checkbox column resets the combo to its last item,
            // "Personalizzato". The matching below may then replace it.
            if (e.ColumnIndex == 0)
                this.assAComboBox.SelectedIndex = this.assAComboBox.Items.Count - 1;
            // Presets are tried in order "Tutti", "Tutti i presenti", then each subgroup, and the
            // first whose selection equals the visible ticks wins. For example, visible rows X
            // (group "A", ticked) and Y (group "B", unticked) fail "Tutti" and then match "A".
            bool ok = true;
            foreach (DataGridViewRow dgvR in this.bambiniDGView.Rows)
                if (dgvR.Visible && dgvR.Cells["assegna"].Value.Equals(false))
                {
                    ok = false;
                }
            if (ok)
            {
                this.assAComboBox.SelectedItem = "Tutti";
                return;
            }
            ok = true;
            // Visible rows whose tooltip is neither "Presente" nor "Assente" do not affect this
            // match.
            foreach (DataGridViewRow dgvR in this.bambiniDGView.Rows)
                if (dgvR.Visible)
                {
                    if (dgvR.Cells["presenza"].ToolTipText.CompareTo("Presente") == 0 && dgvR.Cells["assegna"].Value.Equals(false))
                        ok = false;
                    if (dgvR.Cells["presenza"].ToolTipText.CompareTo("Assente") == 0 && dgvR.Cells["assegna"].Value.Equals(true))
                        ok = false;
                }
            if (ok)
            {
                this.assAComboBox.SelectedItem = "Tutti i presenti";
                return;
            }
            // The range starts after "Tutti" and stops before the last item, so it covers exactly
            // the subgroup names in both combo layouts.
            for (int i = this.assAComboBox.Items.IndexOf("Tutti") + 1; i < this.assAComboBox.Items.Count - 1; i++)
            {
                ok = true;
                foreach (DataGridViewRow dgvR in this.bambiniDGView.Rows)
                    if (dgvR.Visible)
                    {
                        if (dgvR.Cells["sottogruppo"].Value.ToString().CompareTo(this.assAComboBox.Items[i].ToString())==0 && dgvR.Cells["assegna"].Value.Equals(false))
                            ok = false;
                        if (dgvR.Cells["sottogruppo"].Value.ToString().CompareTo(this.assAComboBox.Items[i].ToString()) != 0 && dgvR.Cells["assegna"].Value.Equals(true))
                            ok = false;
                    }
                if (ok)
                {
                    this.assAComboBox.SelectedItem = this.assAComboBox.Items[i].ToString();
                    return;
                }
            }
        }

        /// <summary>
        /// Runs before the form closes, because the button's DialogResult is OK.
        /// </summary>
        private void salvaButton_Click(object sender, EventArgs e)
        {
            this.assegnDT.Columns.Add("assegna");
            this.assegnDT.Columns.Add("ID");
            DataRow dR;
            // Every row is written, hidden ones included. "assegna" gets the strings "true" or
            // "false" for the column's TrueValue and FalseValue.
            foreach (DataGridViewRow dgvR in this.bambiniDGView.Rows)
            {
                dR = this.assegnDT.NewRow();
                dR["assegna"] = dgvR.Cells["assegna"].Value.Equals(true) ? "true" : "false";
                dR["ID"] = dgvR.Cells["ID"].Value;
                this.assegnDT.Rows.Add(dR);
            }
        }

        /// <summary>
        /// Draws name and surname over the nomeCognome column, starting at x = 25 and clipped with
        /// an ellipsis to that column's width and 18 pixels of height. The text is white on the
        /// selected row so it stays readable on the highlight.
        /// </summary>
        private void bambiniDGView_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            string displayString = this.bambiniDGView["nome", e.RowIndex].Value.ToString() + " " + this.bambiniDGView["cognome", e.RowIndex].Value.ToString();

            StringFormat strFmt = new StringFormat();
            strFmt.Trimming = StringTrimming.EllipsisCharacter;

            System.Drawing.SolidBrush b = new SolidBrush(System.Drawing.Color.Black);
            if (this.bambiniDGView.SelectedRows.Count > 0 && this.bambiniDGView.SelectedRows[0].Index == e.RowIndex)
                b.Color = System.Drawing.Color.White;
            RectangleF rectF = new RectangleF(25, e.RowBounds.Y + 4,
                this.bambiniDGView.Columns["nomeCognome"].Width, 18);
            e.Graphics.DrawString(displayString, new
                System.Drawing.Font("Tahoma", 10, System.Drawing.FontStyle.Bold),
                    b, rectF, strFmt);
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
        /// The order of the columns added here fixes the indices that impostazioni (j+1) and
        /// CellContentClick (column 0) rely on.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AssPopupAvanzato));
            DataGridViewCellStyle alternatingStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle infoAssStyle = new DataGridViewCellStyle();
            this.salvaButton = new Button();
            this.annullaButton = new Button();
            this.bambiniDGView = new DataGridView();
            this.assegna = new DataGridViewCheckBoxColumn();
            this.foto = new DataGridViewImageColumn();
            this.ID = new DataGridViewTextBoxColumn();
            this.nomeCognome = new DataGridViewTextBoxColumn();
            this.nome = new DataGridViewTextBoxColumn();
            this.cognome = new DataGridViewTextBoxColumn();
            this.infoAss = new DataGridViewTextBoxColumn();
            this.infoScheda = new DataGridViewImageColumn();
            this.presenza = new DataGridViewImageColumn();
            this.sottoGruppo = new DataGridViewTextBoxColumn();
            this.assAComboBox = new ComboBox();
            this.selLabel = new Label();
            this.lineLabel = new Label();
            this.attivita = new attivita();
            ((ISupportInitialize)this.bambiniDGView).BeginInit();
            this.SuspendLayout();
            // 
            // salvaButton
            // 
            this.salvaButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.salvaButton.DialogResult = DialogResult.OK;
            this.salvaButton.Image = (Image)resources.GetObject("salvaButton.Image");
            this.salvaButton.Location = new Point(379, 427);
            this.salvaButton.Name = "salvaButton";
            this.salvaButton.Size = new Size(85, 30);
            this.salvaButton.TabIndex = 3;
            this.salvaButton.Text = "&Salva";
            this.salvaButton.TextAlign = ContentAlignment.MiddleRight;
            this.salvaButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.salvaButton.UseVisualStyleBackColor = true;
            this.salvaButton.Click += new EventHandler(this.salvaButton_Click);
            // 
            // annullaButton
            // 
            this.annullaButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.annullaButton.DialogResult = DialogResult.Cancel;
            this.annullaButton.Image = (Image)resources.GetObject("annullaButton.Image");
            this.annullaButton.Location = new Point(478, 427);
            this.annullaButton.Name = "annullaButton";
            this.annullaButton.Size = new Size(85, 30);
            this.annullaButton.TabIndex = 4;
            this.annullaButton.Text = "&Annulla";
            this.annullaButton.TextAlign = ContentAlignment.MiddleRight;
            this.annullaButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.annullaButton.UseVisualStyleBackColor = true;
            // 
            // bambiniDGView
            // 
            this.bambiniDGView.AllowDrop = true;
            this.bambiniDGView.AllowUserToAddRows = false;
            this.bambiniDGView.AllowUserToDeleteRows = false;
            this.bambiniDGView.AllowUserToResizeColumns = false;
            this.bambiniDGView.AllowUserToResizeRows = false;
            alternatingStyle.BackColor = Color.GhostWhite;
            this.bambiniDGView.AlternatingRowsDefaultCellStyle = alternatingStyle;
            this.bambiniDGView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.bambiniDGView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.bambiniDGView.BackgroundColor = SystemColors.Control;
            this.bambiniDGView.BorderStyle = BorderStyle.Fixed3D;
            this.bambiniDGView.CellBorderStyle = DataGridViewCellBorderStyle.RaisedHorizontal;
            this.bambiniDGView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.bambiniDGView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.bambiniDGView.ColumnHeadersVisible = false;
            this.bambiniDGView.Columns.AddRange(new DataGridViewColumn[] {
                this.assegna,
                this.foto,
                this.ID,
                this.nomeCognome,
                this.nome,
                this.cognome,
                this.infoAss,
                this.infoScheda,
                this.presenza,
                this.sottoGruppo});
            defaultStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultStyle.BackColor = SystemColors.Window;
            defaultStyle.Font = new Font("Tahoma", 8.25F);
            defaultStyle.ForeColor = SystemColors.ControlText;
            defaultStyle.SelectionBackColor = SystemColors.Highlight;
            defaultStyle.SelectionForeColor = SystemColors.HighlightText;
            defaultStyle.WrapMode = DataGridViewTriState.False;
            this.bambiniDGView.DefaultCellStyle = defaultStyle;
            this.bambiniDGView.EnableHeadersVisualStyles = false;
            this.bambiniDGView.Location = new Point(12, 39);
            this.bambiniDGView.MultiSelect = false;
            this.bambiniDGView.Name = "bambiniDGView";
            this.bambiniDGView.RowHeadersVisible = false;
            this.bambiniDGView.RowTemplate.Height = 24;
            this.bambiniDGView.RowTemplate.ReadOnly = true;
            this.bambiniDGView.ScrollBars = ScrollBars.Vertical;
            this.bambiniDGView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.bambiniDGView.Size = new Size(217, 418);
            this.bambiniDGView.TabIndex = 28;
            this.bambiniDGView.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.bambiniDGView_RowPostPaint);
            this.bambiniDGView.CellContentClick += new DataGridViewCellEventHandler(this.bambiniDGView_CellContentClick);
            // 
            // assegna
            // 
            this.assegna.FalseValue = false;
            this.assegna.FillWeight = 49.81175F;
            this.assegna.HeaderText = "Assegna";
            this.assegna.MinimumWidth = 24;
            this.assegna.Name = "assegna";
            this.assegna.Resizable = DataGridViewTriState.False;
            this.assegna.TrueValue = true;
            // 
            // foto
            // 
            this.foto.FillWeight = 48F;
            this.foto.HeaderText = "Foto";
            this.foto.ImageLayout = DataGridViewImageCellLayout.Zoom;
            this.foto.MinimumWidth = 48;
            this.foto.Name = "foto";
            this.foto.ReadOnly = true;
            this.foto.Resizable = DataGridViewTriState.False;
            this.foto.Visible = false;
            // 
            // ID
            // 
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.ID.Visible = false;
            // 
            // nomeCognome
            // 
            this.nomeCognome.FillWeight = 309.248F;
            this.nomeCognome.HeaderText = "Nome Cognome";
            this.nomeCognome.Name = "nomeCognome";
            this.nomeCognome.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // nome
            // 
            this.nome.HeaderText = "Nome";
            this.nome.Name = "nome";
            this.nome.Visible = false;
            // 
            // cognome
            // 
            this.cognome.HeaderText = "Cognome";
            this.cognome.Name = "cognome";
            this.cognome.Visible = false;
            // 
            // infoAss
            // 
            this.infoAss.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            infoAssStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            infoAssStyle.Font = new Font("Tahoma", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.infoAss.DefaultCellStyle = infoAssStyle;
            this.infoAss.FillWeight = 30F;
            this.infoAss.HeaderText = "infoAss";
            this.infoAss.MinimumWidth = 30;
            this.infoAss.Name = "infoAss";
            this.infoAss.ReadOnly = true;
            this.infoAss.Resizable = DataGridViewTriState.False;
            this.infoAss.Visible = false;
            this.infoAss.Width = 30;
            // 
            // infoScheda
            // 
            this.infoScheda.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.infoScheda.FillWeight = 18F;
            this.infoScheda.HeaderText = "infoScheda";
            this.infoScheda.MinimumWidth = 18;
            this.infoScheda.Name = "infoScheda";
            this.infoScheda.ReadOnly = true;
            this.infoScheda.Resizable = DataGridViewTriState.False;
            this.infoScheda.Visible = false;
            this.infoScheda.Width = 20;
            // 
            // presenza
            // 
            this.presenza.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.presenza.FillWeight = 24F;
            this.presenza.HeaderText = "Presenza";
            this.presenza.MinimumWidth = 24;
            this.presenza.Name = "presenza";
            this.presenza.ReadOnly = true;
            this.presenza.Resizable = DataGridViewTriState.False;
            this.presenza.Width = 24;
            // 
            // sottoGruppo
            // 
            this.sottoGruppo.HeaderText = "Sotto Gruppo";
            this.sottoGruppo.Name = "sottoGruppo";
            this.sottoGruppo.Visible = false;
            // 
            // assAComboBox
            // 
            this.assAComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.assAComboBox.FormattingEnabled = true;
            this.assAComboBox.Location = new Point(71, 12);
            this.assAComboBox.Name = "assAComboBox";
            this.assAComboBox.Size = new Size(158, 21);
            this.assAComboBox.TabIndex = 29;
            this.assAComboBox.SelectedIndexChanged += new EventHandler(this.assAComboBox_SelectedIndexChanged);
            // 
            // selLabel
            // 
            this.selLabel.AutoSize = true;
            this.selLabel.Location = new Point(12, 15);
            this.selLabel.Name = "selLabel";
            this.selLabel.Size = new Size(57, 13);
            this.selLabel.TabIndex = 30;
            this.selLabel.Text = "Assegna a";
            // 
            // lineLabel
            // 
            this.lineLabel.BorderStyle = BorderStyle.Fixed3D;
            this.lineLabel.Location = new Point(251, 8);
            this.lineLabel.Name = "lineLabel";
            this.lineLabel.Size = new Size(0, 0);
            this.lineLabel.TabIndex = 31;
            // 
            // attivita
            // 
            this.attivita.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.attivita.Location = new Point(249, 8);
            this.attivita.Name = "attivita";
            this.attivita.Size = new Size(426, 397);
            this.attivita.TabIndex = 0;
            // 
            // AssPopupAvanzato
            // 
            this.AcceptButton = this.salvaButton;
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(687, 469);
            this.Controls.Add(this.lineLabel);
            this.Controls.Add(this.selLabel);
            this.Controls.Add(this.assAComboBox);
            this.Controls.Add(this.salvaButton);
            this.Controls.Add(this.annullaButton);
            this.Controls.Add(this.attivita);
            this.Controls.Add(this.bambiniDGView);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(460, 326);
            this.Name = "AssPopupAvanzato";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Assegnazione multipla";
            ((ISupportInitialize)this.bambiniDGView).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Holds a single result flag, databaseOk, which is false until it is set.
    /// </summary>
    public class OpzioniResult
    {
        public bool databaseOk;

        public OpzioniResult()
        {
        }
    }
}
