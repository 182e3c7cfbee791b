/*
 * Hosts a presenzeDipendentiSearchInsert control and forwards database, search, date and
 * print-option calls to it. On Load it gives the control the database and sets up its date and day
 * block; on Shown it checks module activation and permissions, closing the form when access is
 * denied, then runs the search. The ordinary-hours button recomputes each listed employee's
 * ordinary hours for every day of the selected month up to that employee's end date. It then
 * updates or inserts the fogliPresenzeDipendenti row whose XML holds a totOrdinarie table.
 * setDatabase must run before Load, because Load passes the field on.
 */
using System;
using System.Data;
using System.Windows.Forms;
using InfoAsiloStamp;
using InfoNido_Admin.Properties;
using InfoNido;
using InfoAsiloComponents;
using MySql.Data.MySqlClient;

namespace InfoNido_Admin
{
    public partial class PresenzeDipendenti : Form
    {
        /// <summary>
        /// Null until setDatabase is called; Load hands it to the child control, and Shown and the
        /// calculation handler query it directly.
        /// </summary>
        InfoNidoDB database;

        #region init form
            public PresenzeDipendenti()
            {
                InitializeComponent();
            }

            public void setDatabase(InfoNidoDB db)
            {
                database = db;
            }

            public void executeSearch()
            {
                presenzeDipendentiSearchInsert.executeSearch();
            }

            public StampOption getStampOption()
            {
                // Starts from null options with the FoglioPresenze stamp and the "PresDipendenti"
                // key, then lets the child control fill in its current selection.
                StampOption stampOptionSel = new StampOption(null, null, Stamp.FoglioPresenze, "PresDipendenti");
                stampOptionSel = presenzeDipendentiSearchInsert.getStampOption(stampOptionSel);
                return stampOptionSel;
            }

            public StampOption getStampOption_StampaRiepilogativa()
            {
                StampOption stampOptionSel = new StampOption(null, null, Stamp.FoglioPresenze, "PresDipendenti");
                stampOptionSel = presenzeDipendentiSearchInsert.getStampOption_StampaRiepilogativa(stampOptionSel);
                return stampOptionSel;
            }

            public object[] getFoglioPresDipParam()
            {
                return presenzeDipendentiSearchInsert.getFoglioPresDipParam();
            }

            public DateTime getCurrDate()
            {
                return presenzeDipendentiSearchInsert.getCurrDate();
            }

        private void PresenzeDipendenti_Load(object sender, EventArgs e)
        {
            presenzeDipendentiSearchInsert.setDatabase(database);
            presenzeDipendentiSearchInsert.setInitDate();
            presenzeDipendentiSearchInsert.dayBlockRefresh();
        }

        private void PresenzeDipendenti_Shown(object sender, EventArgs e)
        {
            // Rejects the form if the presence module is inactive or the user lacks PresDip; the
            // module test runs first, so its message wins when both fail.
            if (!MainForm.moduliAttivi.presenze || !LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.PresDip))
            {
                // Hiding and repainting first keeps the form from being drawn behind the modal
                // message box.
                Visible = false;
                Refresh();
                if (!MainForm.moduliAttivi.presenze)
                {
                    // "$$$" in the resource text is replaced with the form title.
                    MessageBox.Show(Resources.attModuliAccessDenied.Replace("$$$", Text), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(Resources.loginAccessDenied.Replace("$$$", Text), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                Close();
                // Returning after Close skips the remaining permission and search setup.
                return;
            }

            // The secondary PresDipS permission only hides the calculation button; the rest of the
            // form stays usable.
            if(!LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdminSec.PresDipS)){
                calcoloOrdinarieButton.Visible = false;
            }

            printButton.Enabled = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Stampa);

            presenzeDipendentiSearchInsert.executeSearch();
        }
        #endregion

        #region form events
        private void printButton_Click(object sender, EventArgs e)
        {
            ((MainForm)MdiParent).avviaSelezioneStampa(getStampOption());
        }
        #endregion

        public void calcoloOrdinarieButton_Click(object sender, EventArgs e)
        {
            DialogResult dlgReply = MessageBox.Show(Resources.presenzeDipendentiCalcOrdinarieAuto, "Presenze dipendenti", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            if (dlgReply == DialogResult.No)
            {
                return;
            }

            object[] foglioPresDipParamArray = getFoglioPresDipParam();
            // A null parameter array ends the handler before the wait dialog is created.
            if (foglioPresDipParamArray == null)
            {
                return;
            }

            Attesa attesa = new Attesa();
            attesa.Show();
            // Refresh paints the wait dialog before the synchronous loop below blocks the UI
            // thread.
            attesa.Refresh();
            MySqlCommand insertPresOrdinarieCmd;
            MySqlCommand selectPresDipCmd;
            InfoNidoResult selectPresDipReply;
            string currAdultoID;
            DateTime currDataFine;
            TimeSpan oreOrdinarie;
            DataSet dataSet;
            // Failures are collected so every day of every employee is still attempted, with one
            // message at the end.
            bool atLeastOneSaveError = false;

            foreach (object foglioPresDipParamEl in foglioPresDipParamArray)
            {
                currAdultoID = ((FoglioPresDipParam)foglioPresDipParamEl).adultoID;
                currDataFine = ((FoglioPresDipParam)foglioPresDipParamEl).dataFine;

                // Runs from day 1 to dataFine's day, using dataFine's year and month; an end date
                // of March 15 gives 15 iterations.
                for (int iDay = 1; iDay <= currDataFine.Day; iDay++)
                {
                    oreOrdinarie = FogliPresenzeDipendentiUtils.oreOrdinarieCalc(database, currAdultoID, new DateTime(currDataFine.Year, currDataFine.Month, iDay));

                    selectPresDipCmd = new MySqlCommand("SELECT * FROM fogliPresenzeDipendenti WHERE adultoID = ?aid AND data = ?data");
                    selectPresDipCmd.Parameters.AddWithValue("?aid", currAdultoID);
                    // The date is built by hand as yyyy-MM-dd: year 2024, month 3, day 5 gives
                    // "2024-03-05".
                    selectPresDipCmd.Parameters.AddWithValue("?data", currDataFine.Year.ToString("0000") + "-" + currDataFine.Month.ToString("00") + "-" + iDay.ToString("00"));
                    selectPresDipReply = database.getResult(selectPresDipCmd);
                    if (selectPresDipReply.dataTable.Rows.Count > 0)
                    {
                        // An existing row's XML is parsed back into a DataSet and only its
                        // totOrdinarie table is touched.
                        dataSet = FogliPresenzeDipendentiUtils.fogliPresenzeToDataSet(selectPresDipReply.dataTable.Rows[0]["contenutoXML"].ToString());
                        if (dataSet.Tables["totOrdinarie"].Rows.Count > 0)
                        {
                            // Only the TimeSpan's Hours and Minutes are written; 7 h 30 min
                            // becomes "07:30".
                            dataSet.Tables["totOrdinarie"].Rows[0]["tot"] = oreOrdinarie.Hours.ToString("00") + ":" + oreOrdinarie.Minutes.ToString("00");
                        }
                        else
                        {
                            dataSet.Tables["totOrdinarie"].Rows.Add(new object[] { oreOrdinarie.Hours.ToString("00") + ":" + oreOrdinarie.Minutes.ToString("00") });
                        }
                        selectPresDipReply.dataTable.Rows[0]["contenutoXML"] = FogliPresenzeDipendentiUtils.moduleToFogliPresenze(dataSet);
                        // EndEdit commits the changed XML into the row before saveResult writes
                        // the table back.
                        selectPresDipReply.dataTable.Rows[0].EndEdit();
                        if (database.saveResult(selectPresDipReply) != InfoNidoDB.SaveResultStatus.OK)
                        {
                            atLeastOneSaveError = true;
                        }
                    }
                    else
                    {
                        // With no existing row, a new document is built holding only a
                        // totOrdinarie table with a single tot column.
                        dataSet = new DataSet("fogliPresenzeDipendenti");
                        dataSet.Tables.Add("totOrdinarie");
                        dataSet.Tables["totOrdinarie"].Columns.Add("tot");
                        dataSet.Tables["totOrdinarie"].Rows.Add(new object[] { oreOrdinarie.Hours.ToString("00") + ":" + oreOrdinarie.Minutes.ToString("00") });
                        // The INSERT lists no columns, so it depends on the table's column order
                        // being adultoID, data, contenutoXML.
                        insertPresOrdinarieCmd = new MySqlCommand("INSERT INTO fogliPresenzeDipendenti VALUES(?adultoID, ?data, ?contenutoXML)");
                        insertPresOrdinarieCmd.Parameters.AddWithValue("?adultoID", currAdultoID);
                        insertPresOrdinarieCmd.Parameters.AddWithValue("?data", currDataFine.Year.ToString("0000") + "-" + currDataFine.Month.ToString("00") + "-" + iDay.ToString("00"));
                        insertPresOrdinarieCmd.Parameters.AddWithValue("?contenutoXML", FogliPresenzeDipendentiUtils.moduleToFogliPresenze(dataSet));
                        if (!database.insert(insertPresOrdinarieCmd))
                        {
                            atLeastOneSaveError = true;
                        }
                    }
                }
            }

            // Refreshes the child control's day display after all writes and before the wait
            // dialog closes.
            presenzeDipendentiSearchInsert.dayBlockContRefresh(31);
            attesa.Close();

            // One message reports that at least one save or insert failed, without saying which
            // day.
            if (atLeastOneSaveError)
            {
                MessageBox.Show(Resources.presenzeDipendentiCalcOrdinarieAutoError, "Presenze dipendenti", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
