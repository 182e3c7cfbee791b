/*
 * Hosts the day's record pages for one section. A vertical tool strip of nine buttons on the left
 * picks a page, and the panel on the right shows either the attendance control or a single shared
 * editing control that is retyped for every other page. Switching goes through selScheda: it first
 * lets closeScheda save the shared control's edits for the page being left and store the new page
 * in currentPage, then resets the button checks and loads the new page's data. The database field
 * stays null until setDatabase is called, and every data load here passes it on. setDate and
 * loadOpzioni reload whatever page is current, and loadOpzioni also shows or hides buttons from
 * the "schede" options, while a size handler shrinks icons so the shown buttons fit the strip's
 * height.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using InfoNido;

namespace InfoMaterna_Edu
{
    public partial class GestSchede : UserControl
    {

        private InfoNidoDB database;
        /// <summary>
        /// The member order here differs from the tool strip's button order; pages are matched by
        /// button Name in schedeToolStrip_ItemClicked, never by position.
        /// </summary>
        public enum Page { Presenze, Comunicazioni, Attivita, SpunMat, Pranzo, SpunPom,
            Cena, Riposi, Scariche };

        /// <summary>
        /// Starts as Presenze, the enum's default value, before any page has been selected. Because
        /// of that, a click on the Presenze button does nothing until selScheda has been called
        /// from outside.
        /// </summary>
        Page currentPage;
        PresenzeUC presenzeUC;
        assTipiUC assTipiUC;
        public GestSchede()
        {
            InitializeComponent();
            
            // Both child controls are created once and docked to fill schedaPanel, starting
            // hidden; selScheda decides which one is visible.
            presenzeUC = new PresenzeUC();
            presenzeUC.Visible = false;
            schedaPanel.Controls.Add(presenzeUC);
            presenzeUC.Dock = System.Windows.Forms.DockStyle.Fill;
            presenzeUC.Name = "presenzeUControl";
            presenzeUC.Size = new System.Drawing.Size(871, 590);
            presenzeUC.TabIndex = 0;

            // This single instance serves all eight non-attendance pages; setTipo in selScheda
            // switches what it edits.
            this.assTipiUC = new assTipiUC();
            this.assTipiUC.Visible = false;
            schedaPanel.Controls.Add(this.assTipiUC);
            this.assTipiUC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.assTipiUC.Name = "attivitaUControl";
            this.assTipiUC.Size = new System.Drawing.Size(871, 590);
            this.assTipiUC.TabIndex = 0;

        }

        public void setDatabase(InfoNidoDB db)
        {
            database = db;
            // A failed connection is only reported. Both child controls still receive the same
            // database object afterwards.
            if (!database.isConnect())
            {
                MessageBox.Show(Properties.Resources.databaseConnectionError, "Database", 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            assTipiUC.setDatabase(database);
            presenzeUC.setDatabase(database);
        }

        public void setDate()
        {
            // Refresh forces the wait window to paint now, because the loading below runs on the
            // same thread and would otherwise hold up its first paint.
            InfoAsiloComponents.Attesa attesa =  new InfoAsiloComponents.Attesa();
            attesa.Show();
            attesa.Refresh();

            assTipiUC.autoCompleteUC_update();
            
            // Reloads only the current page. Comunicazioni is the only page that passes true to
            // aggListaBambiniESchede; every other non-attendance page passes false.
            switch(currentPage)
            {
                case (GestSchede.Page.Presenze):
                    // The child list is rebuilt from the section, school and date kept on
                    // MainForm, so those must already hold the new values when this runs.
                    presenzeUC.setBimbiTable(DBUtils.BimbiOfSezGruppo(MainForm.sezID, MainForm.asiloString, MainForm.date, database));
                    presenzeUC.updatePresenze();
                    break;
                case (GestSchede.Page.Comunicazioni):
                    assTipiUC.aggListaBambiniESchede(true);
                    break;
                case (GestSchede.Page.SpunMat):
                    assTipiUC.aggListaBambiniESchede(false);
                    break;
                case (GestSchede.Page.Attivita):
                    assTipiUC.aggListaBambiniESchede(false);
                    break;
                case (GestSchede.Page.Pranzo):
                    assTipiUC.aggListaBambiniESchede(false);
                    break;
                case (GestSchede.Page.SpunPom):
                    assTipiUC.aggListaBambiniESchede(false);
                    break;
                case (GestSchede.Page.Cena):
                    assTipiUC.aggListaBambiniESchede(false);
                    break;
                case (GestSchede.Page.Riposi):
                    assTipiUC.aggListaBambiniESchede(false);
                    break;
                case (GestSchede.Page.Scariche):
                    assTipiUC.aggListaBambiniESchede(false);
                    break;

            }
            attesa.Close();
        }

        /// <summary>Bambino selezionato nella pagina corrente (Presenze o lista delle schede).</summary>
        public string getBimboSelID()
        {
            return currentPage == Page.Presenze ? presenzeUC.getBimboSelID() : listaBimbi.bimboSelID;
        }

        /// <summary>
        /// Options are loaded into both children first, so the reload of the current page that
        /// follows already uses them.
        /// </summary>
        public void loadOpzioni()
        {
            presenzeUC.loadOpzioni();
            assTipiUC.loadOpzioni();

            if (currentPage == Page.Comunicazioni)
                assTipiUC.aggListaBambiniESchede(true);
            else if (currentPage == Page.Presenze)
                presenzeUC.updatePresenze();
            else
                assTipiUC.aggListaBambiniESchede(false);


            // comunicazioni
            string str = OpzioniUtils.getValue("schede", "comunicazioni");
            // Each button defaults to shown unless the "schede" section holds a value for it. A
            // stored value goes through Convert.ToBoolean, so text other than "true" or "false" in
            // any letter case throws FormatException.
            comunicazioniTSButton.Visible = true;
            if (str != null)
                comunicazioniTSButton.Visible = Convert.ToBoolean(str);

            // attivita
            attivitaTSButton.Visible = true;
            str = OpzioniUtils.getValue("schede", "attivita");
            if (str != null)
                attivitaTSButton.Visible = Convert.ToBoolean(str);

            // spunMat
            spunMatTSButton.Visible = true;
            str = OpzioniUtils.getValue("schede", "spunMattino");
            if (str != null)
                spunMatTSButton.Visible = Convert.ToBoolean(str);

            // pranzo
            pranzoTSButton.Visible = true;
            str = OpzioniUtils.getValue("schede", "pranzo");
            if (str != null)
                pranzoTSButton.Visible = Convert.ToBoolean(str);

            // spunPom
            spunPomTSButton.Visible = true;
            str = OpzioniUtils.getValue("schede", "spunPomeriggio");
            if (str != null)
                spunPomTSButton.Visible = Convert.ToBoolean(str);

            // cena
            cenaTSButton.Visible = false;
            // Unlike the other pages, Cena stays hidden unless its option is present and true.
            str = OpzioniUtils.getValue("schede", "cena");
            if (str != null)
                cenaTSButton.Visible = Convert.ToBoolean(str);

            // riposi
            riposiTSButton.Visible = true;
            str = OpzioniUtils.getValue("schede", "riposi");
            if (str != null)
                riposiTSButton.Visible = Convert.ToBoolean(str);

            // scariche
            if (MainForm.tipoAsilo == TipoAsilo.Nido)
                scaricheTSButton.Visible = true;
            else scaricheTSButton.Visible = false;

            // A stored "scariche" option overrides the school-type default set just above, in
            // either direction.
            str = OpzioniUtils.getValue("schede", "scariche");
            if (str != null)
                scaricheTSButton.Visible = Convert.ToBoolean(str);

            // If the checked page's button has just been hidden, the view falls back to Presenze,
            // whose button this method never hides. The cast is valid because all nine strip items
            // are ToolStripButtons, and selScheda changes only check states, not the Items
            // collection being enumerated.
            foreach (ToolStripButton button in schedeToolStrip.Items)
            {
                if (button.Checked)
                    if (!button.Visible)
                        selScheda(Page.Presenze);

            }
        }

        /// <summary>
        /// Presenze holds nothing to save here; every other page flushes the shared editing
        /// control.
        /// </summary>
        public void saveModify()
        {
            switch(currentPage)
            {
                case (Page.Presenze):
                    // non fare niente
                    break;
                case (Page.Comunicazioni):
                    assTipiUC.saveModify();
                    break;
                case (Page.SpunMat):
                    assTipiUC.saveModify();
                    break;
                case (Page.Attivita):
                    assTipiUC.saveModify();
                    break;
                case (Page.Pranzo):
                    assTipiUC.saveModify();
                    break;
                case (Page.SpunPom):
                    assTipiUC.saveModify();
                    break;
                case (Page.Cena):
                    assTipiUC.saveModify();
                    break;
                case (Page.Riposi):
                    assTipiUC.saveModify();
                    break;
                case (Page.Scariche):
                    assTipiUC.saveModify();
                    break;

            }
        }

        /// <summary>
        /// closeScheda must run before setTipo below: it saves the shared control's edits while
        /// that control still has the old page's type, then records the new page as current.
        /// </summary>
        public void selScheda(Page page)
        {
            closeScheda(page);

            InfoAsiloComponents.Attesa attesa =  new InfoAsiloComponents.Attesa();
            attesa.Show();
            attesa.Refresh();

            // All buttons are unchecked first so exactly one ends up checked. That lets
            // loadOpzioni treat the checked button as the current page.
            presenzeTSButton.CheckState = CheckState.Unchecked;
            comunicazioniTSButton.CheckState = CheckState.Unchecked;
            attivitaTSButton.CheckState = CheckState.Unchecked;
            spunMatTSButton.CheckState = CheckState.Unchecked;
            pranzoTSButton.CheckState = CheckState.Unchecked;
            spunPomTSButton.CheckState = CheckState.Unchecked;
            cenaTSButton.CheckState = CheckState.Unchecked;
            riposiTSButton.CheckState = CheckState.Unchecked;
            scaricheTSButton.CheckState = CheckState.Unchecked;
            presenzeUC.Visible = false;

            switch (page)
            {
                case (Page.Presenze):

                    // assTipiUC is hidden only in this branch; presenzeUC was already hidden above
                    // for every page.
                    presenzeTSButton.CheckState = CheckState.Checked;
                    assTipiUC.Visible = false;
                    presenzeUC.setSezID(MainForm.sezID);
                    presenzeUC.Visible = true;

                    presenzeUC.setBimbiTable(DBUtils.BimbiOfSezGruppo(MainForm.sezID, MainForm.asiloString, MainForm.date, database));
                    presenzeUC.updatePresenze();

                    break;
                case (Page.Comunicazioni):
                        comunicazioniTSButton.CheckState = CheckState.Checked;
                        // Comunicazioni skips deSelTipiEMenu and passes true, matching the other
                        // reloads of this page in setDate and loadOpzioni.
                        assTipiUC.setTipo(TipoEdit.Comunicazioni);

                        assTipiUC.Visible = true;
                        assTipiUC.aggListaBambiniESchede(true);

                    break;
                case (Page.Attivita):
                        attivitaTSButton.CheckState = CheckState.Checked;
                        assTipiUC.setTipo(TipoEdit.Attivita);

                        assTipiUC.Visible = true;
                        assTipiUC.deSelTipiEMenu();
                        assTipiUC.aggListaBambiniESchede();

                    break;
                case (Page.SpunMat):
                        spunMatTSButton.CheckState = CheckState.Checked;
                        assTipiUC.setTipo(TipoEdit.SpunMat);

                        assTipiUC.Visible = true;
                        assTipiUC.deSelTipiEMenu();
                        assTipiUC.aggListaBambiniESchede();

                    break;
                case (Page.Pranzo):
                        pranzoTSButton.CheckState = CheckState.Checked;
                        assTipiUC.setTipo(TipoEdit.Pranzo);

                        assTipiUC.Visible = true;
                        assTipiUC.deSelTipiEMenu();
                        assTipiUC.aggListaBambiniESchede();

                    break;
                case (Page.SpunPom):
                        spunPomTSButton.CheckState = CheckState.Checked;
                        assTipiUC.setTipo(TipoEdit.SpunPom);

                        assTipiUC.Visible = true;
                        assTipiUC.deSelTipiEMenu();
                        assTipiUC.aggListaBambiniESchede();

                    break;
                case (Page.Cena):
                        cenaTSButton.CheckState = CheckState.Checked;
                        assTipiUC.setTipo(TipoEdit.Cena);

                        assTipiUC.Visible = true;
                        assTipiUC.deSelTipiEMenu();
                        assTipiUC.aggListaBambiniESchede();

                    break;
                case (Page.Riposi):
                        // Riposi, like Comunicazioni, does not call deSelTipiEMenu before
                        // reloading the list.
                        riposiTSButton.CheckState = CheckState.Checked;
                        assTipiUC.setTipo(TipoEdit.Riposi);

                        assTipiUC.Visible = true;
                        assTipiUC.aggListaBambiniESchede();

                    break;
                case (Page.Scariche):
                        scaricheTSButton.CheckState = CheckState.Checked;
                        assTipiUC.setTipo(TipoEdit.Scariche);

                        assTipiUC.Visible = true;
                        assTipiUC.deSelTipiEMenu();
                        assTipiUC.aggListaBambiniESchede();

                    break;
            }
            attesa.Close();
        }

        public void closeScheda()
        {
            closeScheda(currentPage);
        }

        /// <summary>
        /// The switch tests the stored currentPage, not the argument, so it saves the page being
        /// left; the argument only becomes the new currentPage at the end. The public overload
        /// passes currentPage, which saves without changing page.
        /// </summary>
        private void closeScheda(Page page)
        {
            switch(currentPage)
            {
                case (Page.Presenze):
                    //nulla
                    break;
                case (Page.Comunicazioni):
                        assTipiUC.saveModify();
                    break;
                case (Page.SpunMat):
                        assTipiUC.saveModify();
                    break;
                case (Page.Attivita):
                        assTipiUC.saveModify();
                    break;
                case (Page.Pranzo):
                        assTipiUC.saveModify();
                    break;
                case (Page.SpunPom):
                        assTipiUC.saveModify();
                    break;
                case (Page.Cena):
                        assTipiUC.saveModify();
                    break;
                case (Page.Riposi):
                        assTipiUC.saveModify();
                    break;
                case (Page.Scariche):
                        assTipiUC.saveModify();
                    break;
            }
            currentPage = page;
        }

        private void schedeToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // An item whose Name matches no case maps to Presenze.
            Page page = Page.Presenze;
            switch(e.ClickedItem.Name)
            {
                case "presenzeTSButton":
                    page = Page.Presenze;
                    break;
                case "comunicazioniTSButton":
                    page = Page.Comunicazioni;
                    break;
                case "spunMatTSButton":
                    page = Page.SpunMat;
                    break;
                case "attivitaTSButton":
                    page = Page.Attivita;
                    break;
                case "pranzoTSButton":
                    page = Page.Pranzo;
                    break;
                case "spunPomTSButton":
                    page = Page.SpunPom;
                    break;
                case "cenaTSButton":
                    page = Page.Cena;
                    break;
                case "riposiTSButton":
                    page = Page.Riposi;
                    break;
                case "scaricheTSButton":
                    page = Page.Scariche;
                    break;
            }
            // Clicking the button of the page already shown does nothing, so no save or reload
            // happens.
            if (page != currentPage)
                selScheda(page);
        }

        private void schedeToolStrip_SizeChanged(object sender, EventArgs e)
        {
            // The count uses Available, so buttons hidden through loadOpzioni get no share of the
            // height.
            int count = 0;
            foreach (ToolStripButton button in schedeToolStrip.Items)
            {
                if (button.Available)
                    ++count;

            }
            // Buttons shown by loadOpzioni count even while the strip itself is not on screen yet
            // (Visible is false then for every button). Each shown
            // button keeps 24 px for its text and spacing, and the rest of the height is shared
            // out as the icon size. Example: height 641 with 9 buttons gives (641 - 216) / 9 = 47,
            // which is capped at 43, so buttons are 63 px tall. Height 400 with 9 buttons gives
            // 184 / 9 = 20, so buttons are 40 px tall.
            int size = (schedeToolStrip.Height - count*24) /(count);
            if (size > 43)
                size = 43;

            // ImageScalingSize scales every button image on the strip, including the 43x43
            // resources set in the designer, to this square size.
            schedeToolStrip.ImageScalingSize = new Size(size, size);

            foreach (ToolStripButton button in schedeToolStrip.Items)
            {
                // Only the height changes: icon size plus 20, while each button keeps its width.
                button.Size = new Size(button.Width, size + 20);
            }

        }
    }
}
