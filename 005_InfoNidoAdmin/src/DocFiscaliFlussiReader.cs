/*
 * Reads a bank return file of MAv payment orders, checks each order against the fiscal documents
 * in the database, and then records which documents were paid. The form is a three-step wizard
 * whose current step is kept in formState. apriButton_Click parses the chosen file into flussoMAv
 * and sets tipologia. avantiButton_Click then calls readFlussoMAv to fill the grid and moves to
 * the import step. A second click calls importFlussoMAv, which writes the paid flag and payment
 * date back to the database from the grid's hidden columns. setDatabase must be called before the
 * form is shown, because the Shown handler, the parser and every query use that connection.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

using MySql.Data.MySqlClient;

using InfoAsiloComponents;
using InfoNido;
using InfoNido_Admin.Documenti_Fiscali;

namespace InfoNido_Admin
{
	public partial class DocFiscaliFlussiReader : Form
	{
		/// <summary>
		/// Used as the caption of every MessageBox this form shows during validation and saving.
		/// </summary>
		private const String titoloForm = "Documenti fiscali";

		/// <summary>
		/// Set only through setDatabase and never created here.
		/// </summary>
		private       InfoNidoDB database;
		private       ToolTip tip = new ToolTip();
		private       ErrorProvider error;
			
		// Variabili determinanti il comportamento della finestra.
		private tipologieFlusso tipologia;
		/// <summary>
		/// Holds the last file that parsed without error. readFlussoMAv reads it only after
		/// avantiButton_Click has checked that tipologia is MAv.
		/// </summary>
		private FlussoDiRitornoMAv flussoMAv;

		/// <summary>
		/// The wizard steps in order: choose the file, review and import the orders, then show the
		/// outcome.
		/// </summary>
		enum Form_State { SelezioneFile, ImportaFlussoMAv, Esito};
		private Form_State formState;

		/// <summary>
		/// The designer turns AutoScroll on for flowLayoutPanel, but it is switched off here after
		/// InitializeComponent so the wizard panel does not scroll. The file dialog opens on the
		/// user's desktop.
		/// </summary>
		public DocFiscaliFlussiReader()
		{
			InitializeComponent();
			tip.IsBalloon = false;
			tip.ToolTipIcon = ToolTipIcon.None;
			
			tip.SetToolTip(apriButton, "Seleziona il file da importare");
			
			error = new ErrorProvider();
			error.BlinkStyle = ErrorBlinkStyle.NeverBlink;
			
			flowLayoutPanel.AutoScroll = false;
			
			openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
		}
		
		/// <summary>
		/// Must be called before the form is shown.
		/// </summary>
		public void setDatabase(InfoNidoDB db)
		{
			database = db;
		}
		
		/// <summary>
		/// formControl makes datiFlussoGBox visible, so the two lines after it must run afterwards.
		/// They replace the info box with the empty placeholder until apriButton_Click loads a
		/// file.
		/// </summary>
		public void setForm()
		{
			ActiveControl = avantiButton;
			
			formControl(Form_State.SelezioneFile);
			
			datiFlussoGBox.Visible = false;
			emptyGBox.Visible      = true;
		}
		
		/// <summary>
		/// Sets formState and shows only the group boxes of the requested step. It also relabels
		/// the two buttons and their tooltips, so indietroButton reads "Annulla", "Indietro" or
		/// "Chiudi" by step. The SelezioneFile case leaves emptyGBox alone, so going back from the
		/// import step shows the already loaded file info instead of the placeholder.
		/// </summary>
		private void formControl(Form_State state)
		{	
			switch(state)
			{
				case Form_State.SelezioneFile:
				
					formState = Form_State.SelezioneFile;
					
					selezioneFlussoGBox.Visible   = true;
					datiFlussoGBox.Visible        = true;
					listaMAvGBox.Visible          = false;
					esitoGBox.Visible             = false;
					
					indietroButton.Visible        = true;
					avantiButton.Visible          = true;
					
					AcceptButton             = avantiButton;
					
					indietroButton.Text      = "Annulla";
					tip.SetToolTip(indietroButton, "Annulla la procedura");
					
					avantiButton.Text        = "Avanti";
					tip.SetToolTip(avantiButton, "Continua con l'importazione");

				break;
				case Form_State.ImportaFlussoMAv:
				
					formState = Form_State.ImportaFlussoMAv;
					
					selezioneFlussoGBox.Visible   = false;
					datiFlussoGBox.Visible        = false;
					emptyGBox.Visible             = false;
					listaMAvGBox.Visible          = true;
					esitoGBox.Visible             = false;
					
					indietroButton.Visible        = true;
					avantiButton.Visible          = true;
					
					AcceptButton             = avantiButton;
								
					indietroButton.Text      = "Indietro";
					tip.SetToolTip(indietroButton, "Torna indietro");
					
					avantiButton.Text        = "Importa";
					tip.SetToolTip(avantiButton, "Importa i dati relativi ai MAv");
				break;

				case Form_State.Esito:
				
					formState = Form_State.Esito;
					
					selezioneFlussoGBox.Visible   = false;
					datiFlussoGBox.Visible        = false;
					emptyGBox.Visible             = false;
					listaMAvGBox.Visible          = false;
					esitoGBox.Visible             = true;
					
					indietroButton.Visible        = true;
					avantiButton.Visible          = false;
					
					// On the final step the Enter key goes to the close button, because
					// avantiButton is hidden.
					AcceptButton             = indietroButton;

					indietroButton.Text      = "Chiudi";
					tip.SetToolTip(indietroButton, "Chiudi");
				break;
			}
		}
		
		/// <summary>
		/// Builds one grid row per order in flussoMAv. Each row takes its text from the record
		/// segments, then looks up the fiscal document whose ID equals the order number and
		/// collects warnings into the hidden errori column. It also fills the hidden pagato and
		/// dataPagamento columns that importFlussoMAv later saves, so those values come from the
		/// file and not from the database.
		/// </summary>
		private void readFlussoMAv()
		{
			ActiveControl = avantiButton;
			
			// Visualizza messaggio di attesa
			Attesa wait = new Attesa();
			wait.Show();
			wait.Refresh();
			
			int countDisposizioni       = 0;
			int countDisposizioniErrori = 0;
			 
			// Clearing first means that reading the file again after going back does not duplicate
			// rows.
			dispMAvDGView.Rows.Clear();
			
			foreach(DisposizioneMAv dispMAv in flussoMAv.disposizioni)
			{
				String errore = "";
				
				int newRow = dispMAvDGView.Rows.Add();
				
				// Each row keeps a reference to its parsed order.
				dispMAvDGView.Rows[newRow].Tag = dispMAv;
				
				// The hidden ID column is how importFlussoMAv finds the document again. It is
				// blanked below when no document matches, and importFlussoMAv skips rows with a
				// blank ID.
				dispMAvDGView["ID", newRow].Value = dispMAv.r_51.numeroDisposizione_o_F.ToString();
				
				if((dispMAv.r_30.segmento2_f_F != null) && (dispMAv.r_30.segmento2_f_F.Length > 0))
				{
					// Holds the names taken from the file in brackets, for example "(Bianchi
					// Anna)". A matching document later puts the child's surname and name in front
					// of this text.
					dispMAvDGView["bambino", newRow].Value = "(" + dispMAv.r_30.segmento1_o_F + " " + dispMAv.r_30.segmento2_f_F + ")";
				}
				else
				{
					dispMAvDGView["bambino", newRow].Value = "(" + dispMAv.r_30.segmento1_o_F + ")";
				}
				
				// Pads the code with zeros to 12 digits, so 123 becomes "000000000123".
				dispMAvDGView["codiceMAv", newRow].Value = dispMAv.r_51.codiceIdentificativoUnivoco_f_F.ToString().PadLeft(12, '0');
				
				// Analizza esito e informazioni sul pagamento del MAv.
				String  esito     = "";
				Boolean isPagato = false;
				
				// Only causale 7000 and 7011 mark the order as paid. Any code not listed leaves
				// the outcome text empty and the order unpaid, so it is shown in red with pagato
				// "0" and no date.
				switch(dispMAv.r_14.causale_o_V)
				{
					case 7000:
						esito         = "Pagata";
						isPagato      = true;
					break;
					case 7006:
						esito         = "Resa al carico";
					break;
					case 7008:
						esito         = "Richiamata";
					break;
					case 7010:
						esito         = "Radiata";
					break;
					case 7011:
						esito         = "Pagata successivamente alla radiazione";
						isPagato      = true;
					break;
				}
				
				dispMAvDGView["esito", newRow].Value = esito;
				
				if(isPagato)
				{
					dispMAvDGView["esito", newRow].Style.ForeColor = System.Drawing.Color.Green;
					
					dispMAvDGView["pagato", newRow].Value          = "1";
					
					dispMAvDGView["dataPagamento", newRow].Value   = dispMAv.r_51.dataEffettivaPagamento_FDR_f_N.ToShortDateString();
				}
				else
				{
					dispMAvDGView["esito", newRow].Style.ForeColor = System.Drawing.Color.Red;
					
					dispMAvDGView["pagato", newRow].Value          = "0";
					
					dispMAvDGView["dataPagamento", newRow].Value   = "";
				}
				
				// Reperisci dati relativi alla disposizione e ai documenti.
				String importoMAVStr = dispMAv.r_14.importo_o_F.ToString("000");
				
				// The amount is treated as a whole number of cents, formatted to at least three
				// digits, with a comma put before the last two digits. For example, 12345 becomes
				// "123,45" and 5 becomes "005" and then "0,05". This text is parsed again below
				// for the comparison with the document total.
				dispMAvDGView["totale",     newRow].Value = importoMAVStr.Substring(0, importoMAVStr.Length-2) + "," + importoMAVStr.Substring(importoMAVStr.Length-2); ;
				
				
				// Verifica se è presente una disposizione originaria.
				MySqlCommand readCommand = new MySqlCommand(DocFiscaliUtils.selectDocFiscali +
					"WHERE f.ID=?docFiscaleID " +
					"GROUP BY f.ID");
				
				// The order number from record 51 is used as the docFiscali ID.
				readCommand.Parameters.AddWithValue("?docFiscaleID", dispMAv.r_51.numeroDisposizione_o_F);
			
				InfoNidoResult fiscaliResult = database.getResult(readCommand);
					
				// With no matching document the display columns get dash placeholders, and the row
				// can only be deleted or reported as a failure during import.
				if(fiscaliResult.dataTable.Rows.Count == 0)
				{
					dispMAvDGView["ID",     newRow].Value = "";
					dispMAvDGView["tipo",   newRow].Value = "–";
					dispMAvDGView["data",   newRow].Value = "––/––/––––";
					dispMAvDGView["numero", newRow].Value = "––";
					
					errore += "- Non è stata trovata alcuna corrispondenza col doc. fiscale originario: è possibile che questo sia stato cancellato.\r\n";
					countDisposizioniErrori++;
				}
				else
				{
					DataRow fiscalRow = fiscaliResult.dataTable.Rows[0];
				
					dispMAvDGView["tipo", newRow].Value     = fiscalRow["tipo"].ToString();
					dispMAvDGView["data", newRow].Value     = DateTime.Parse(fiscalRow["data"].ToString()).ToShortDateString();
					
					if(!fiscalRow.IsNull("numero"))
					{
						dispMAvDGView["numero", newRow].Value = fiscalRow["numero"].ToString();
					}
					else
					{
						dispMAvDGView["numero", newRow].Value = "";
					}

					// The result looks like "Rossi Luca (Bianchi Anna)", with the database names
					// first and the names from the file after them.
					dispMAvDGView["bambino", newRow].Value = fiscalRow["bimboCognome"].ToString()  + " " + fiscalRow["bimboNome"].ToString() + " " + dispMAvDGView["bambino", newRow].Value.ToString();
					
					// The document total includes VAT (totale plus totaleIva). It must equal the
					// MAv amount exactly, or a warning is added.
					Decimal totale    = Decimal.Parse(fiscalRow["totale"].ToString()) + Decimal.Parse(fiscalRow["totaleIva"].ToString());
					Decimal totaleMAv = Decimal.Parse(dispMAvDGView["totale", newRow].Value.ToString());
					
					if(totaleMAv.CompareTo(totale) != 0)
					{
						errore += "- L'importo del MAv non corrisponde con il totale del doc. fiscale (€" + totale.ToString("0.00") +").\r\n";
						countDisposizioniErrori++;
					}
					
					String clienteMAv = dispMAv.r_14.codiceClienteDebitore_f_F;
					
					// The debtor code is checked only when it starts with "A". The rest of the
					// code must equal the document's clienteID, so "A42" matches clienteID 42.
					// Codes that are empty or use any other prefix are not checked.
					if((clienteMAv != null) && (clienteMAv.Length > 0) && (clienteMAv.Substring(0, 1).CompareTo("A") == 0) && (fiscalRow["clienteID"].ToString().CompareTo(clienteMAv.Substring(1)) != 0))
					{
						errore += "- Il cliente debitore indicato nel MAv non corrisponde col primo cliente indicato nel doc.fiscale ("+fiscalRow["clienteCognome"].ToString()+" "+fiscalRow["clienteNome"].ToString()+").\r\n";
						countDisposizioniErrori++;
					}
					
					// A document already marked as paid is still imported, but the row gets a
					// warning that shows the stored payment date when there is one.
					if(fiscalRow["pagato"].ToString().CompareTo("1") == 0)
					{
						if(fiscalRow.IsNull("dataPagamento"))
						{
							errore += "- Il pagamento del doc. fiscale risulta già effettuato (nessuna data indicata).";
							countDisposizioniErrori++;
						}
						else
						{
							DateTime pagatoData = (DateTime)fiscalRow["dataPagamento"];
							errore += "- Il pagamento del doc. fiscale risulta già effettuato (in data " + pagatoData.ToShortDateString() + ").";
							countDisposizioniErrori++;
						}
					}
					
				}
				
				dispMAvDGView["errori", newRow].Value = errore;
				
				// countDisposizioni counts rows that have at least one warning, not single
				// warnings, and those rows get a light yellow background. Its value goes into
				// countErroriLabel, which dispMAvDGView_CellClick and
				// dispMAvDGView_SelectionChanged later read as a number.
				if(errore.Length > 0)
				{
					countDisposizioni++;
					dispMAvDGView.Rows[newRow].DefaultCellStyle.BackColor = System.Drawing.Color.LightYellow;
				}
			}
			
			dispMAvDGView.ClearSelection();
			
			// The total shown is the number of grid rows, which deleted rows will later reduce.
			countDispMAvLabel.Text = dispMAvDGView.Rows.Count.ToString();
			countErroriLabel.Text  = countDisposizioni.ToString();

			wait.Close();
			
			ActiveControl = avantiButton;
		}
		
		/// <summary>
		/// Saves the payment result of every row that is still in the grid. Each document's row is
		/// loaded again by ID and its pagato and dataPagamento are set from the hidden cells, then
		/// the row is saved through saveResult. If that save succeeds, the same values are written
		/// to intestatari. Failures do not stop the loop: each one shows a message box and adds a
		/// line to esitoErroriTBox, and the summary reports how many rows were saved out of the
		/// total.
		/// </summary>
		private void importFlussoMAv()
		{
			esitoErroriTBox.Text = "";
			
			int    countDisposizioni = 0;
			int    totDisposizioni   = 0 ;
			
			string codiceDisposizione;

			// Visualizza messaggio di attesa
			Attesa wait = new Attesa();
			wait.Show();
			wait.Refresh();
			
			foreach(DataGridViewRow dispMAv in dispMAvDGView.Rows)
			{
				totDisposizioni++;
				
				// A blank ID means readFlussoMAv found no document for this row.
				codiceDisposizione = dispMAv.Cells["ID"].Value.ToString();
				
				if(codiceDisposizione.Length > 0)
				{
					// Verifica se è presente una disposizione originaria.
					MySqlCommand readCommand = new MySqlCommand("SELECT f.* " +
						"FROM docFiscali AS f WHERE f.ID=?docFiscaleID");
					
					readCommand.Parameters.AddWithValue("?docFiscaleID", codiceDisposizione);
				
					InfoNidoResult fiscaliResult = database.getResult(readCommand);
						
					if(fiscaliResult.dataTable.Rows.Count == 1)
					{
						// Because the document is read again here, it may have been deleted since
						// the review step. In that case the count is not 1 and the else branch
						// reports the row as unmatched.
						fiscaliResult.dataTable.Rows[0]["pagato"] = dispMAv.Cells["pagato"].Value.ToString();
						
						if(dispMAv.Cells["dataPagamento"].Value.ToString().Length > 0)
						{
							fiscaliResult.dataTable.Rows[0]["dataPagamento"] = DateTime.Parse(dispMAv.Cells["dataPagamento"].Value.ToString());
						}
						else
						{
							fiscaliResult.dataTable.Rows[0]["dataPagamento"] = DBNull.Value;
						}
						
						// A concurrency or general error only skips this row. Any other status
						// counts the row as imported.
						InfoNidoDB.SaveResultStatus saveFiscaleStatus = database.saveResult(fiscaliResult);
						
						Boolean errore = false;
		
						if(saveFiscaleStatus == InfoNidoDB.SaveResultStatus.CONCURRENCY)
						{
							MessageBox.Show(Properties.Resources.databaseSaveResultConcurrency, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
							errore = true;
						}
						else if(saveFiscaleStatus == InfoNidoDB.SaveResultStatus.GENERAL_ERROR)
						{
							MessageBox.Show(Properties.Resources.databaseSaveResultError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
							errore = true;
						}
						
						// Builds a short description of the failed document from the visible
						// cells, adding "num." only when the document has a number.
						if(errore)
						{
							String datadocFiscale=dispMAv.Cells["data"].Value.ToString();
							String cognomeBimbo = dispMAv.Cells["bambino"].Value.ToString();
							
							String datiDanni = "";
							if(dispMAv.Cells["numero"].Value.ToString().Length > 0)
							{
								datiDanni = "num."+dispMAv.Cells["numero"].Value.ToString()+" ";
							}
							
							esitoErroriTBox.Text   += "- Non è stato possibile salvare i dati relativi al doc. fiscale "+datiDanni+"del "+datadocFiscale+", per "+cognomeBimbo+".\r\n";
						}
						else
						{
							// The intestatari update runs only after the document itself was saved
							// successfully, and its result does not change the count.
							countDisposizioni++;
							// The payment is read from the document's intestatari (the list, the check above), as Documenti fiscali writes it.
							MySqlCommand pagatoCommand = new MySqlCommand("UPDATE intestatari SET pagato=?pagato, dataPagamento=?dataPagamento WHERE docID=?docFiscaleID");
							pagatoCommand.Parameters.AddWithValue("?pagato", fiscaliResult.dataTable.Rows[0]["pagato"]);
							pagatoCommand.Parameters.AddWithValue("?dataPagamento", fiscaliResult.dataTable.Rows[0]["dataPagamento"]);
							pagatoCommand.Parameters.AddWithValue("?docFiscaleID", codiceDisposizione);
							database.update(pagatoCommand);
						}
					}
					else
					{
						String cognomeBimbo = dispMAv.Cells["bambino"].Value.ToString();
						
						esitoErroriTBox.Text   += "- Non è stato possibile salvare i dati relativi al pagamento per "+cognomeBimbo+", in quanto non è stata trovata alcune corrispondenza col documento fiscale originario.\r\n";
					}
				}
				else
				{
					String cognomeBimbo = dispMAv.Cells["bambino"].Value.ToString();
					
					esitoErroriTBox.Text   += "- Non è stato possibile salvare i dati relativi al pagamento per "+cognomeBimbo+", in quanto non è stata trovata alcune corrispondenza col documento fiscale originario.\r\n";
				}
				
			} // fine foreach
			
			// Visualizza messaggio di esito
			esitoTBox.Text  = "Operazione terminata.";
			
			esitoTBox.Text += "\r\n";
			// totDisposizioni counts every row, including unmatched ones, so the ratio shows how
			// many rows were saved out of all rows left in the grid.
			esitoTBox.Text += "\r\nSono stati importati i risultati di " + countDisposizioni.ToString() + "/" + totDisposizioni.ToString()+ " MAv.";
			
			if(esitoErroriTBox.Text.Length > 0)
			{
				esitoTBox.Text += "\r\n";
				esitoTBox.Text += "\r\nSi sono verificati degli errori durante l'importazione dei dati. Vedere il riquadro degli avvisi per ulteriori informazioni sui poblemi riscontrati.";
			}
			
			wait.Close();
			
			ActiveControl = indietroButton;
		}

		/// <summary>
		/// Runs when the form is shown, so database must already be set. Without the DocFiscali
		/// admin permission the form is hidden before the message appears and is then closed. The
		/// "$$$" in the message text is replaced with the window title.
		/// </summary>
		void DocFiscaliFlussiReader_Shown(object sender, EventArgs e)
		{
			// Permesso di apertura finestra.
			if(!LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.DocFiscali))
			{	
				// Nasconde apertura finestra.
				Visible = false;
				Refresh();
				
				MessageBox.Show(Properties.Resources.loginAccessDenied.Replace("$$$", this.Text), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				
				Close();
			}
		}
		
		/// <summary>
		/// Reads the whole chosen file into memory and passes it to the parser. A non-empty error
		/// from the parser sets tipologia to Nessuna and shows that error in place of the file
		/// details. A failed parse does not replace flussoMAv, but the tipologia check in
		/// avantiButton_Click stops it from being used.
		/// </summary>
		void apriButton_Click(object sender, EventArgs e)
		{
			DialogResult result = openFileDialog.ShowDialog();
			
			if(result == DialogResult.OK)
			{
				ActiveControl = avantiButton;
				
				// Visualizza messaggio di attesa
				Attesa wait = new Attesa();
				wait.Show();
				wait.Refresh();
				
				error.Clear();
				
				fileTBox.Text = openFileDialog.FileName;
				
				String contenutoFile = File.ReadAllText(openFileDialog.FileName);
				
				FlussoDiRitornoMAv flusso = MAvUtils.parseFlussoDiRitorno(contenutoFile, database);
				
				String erroreFlusso = flusso.error;
				
				if((erroreFlusso != null) && (erroreFlusso.Length > 0))
				{
					tipologia = tipologieFlusso.Nessuna;
					infoFlussoTBox.Text = erroreFlusso;
				}
				else
				{
					tipologia = tipologieFlusso.MAv;
					flussoMAv = flusso;
					
					infoFlussoTBox.Text = "";
					infoFlussoTBox.AppendText("Tipologia flusso: MAv");
					infoFlussoTBox.AppendText("\r\n\r\nData di creazione del flusso originario: " + flusso.r_IM.dataCreazione_o_F.ToShortDateString());
					infoFlussoTBox.AppendText("\r\nNum. disposizioni contenute nel flusso: " + flusso.disposizioni.Length.ToString());
					
					if((flusso.promemoriaContabile != null) && (flusso.promemoriaContabile.Length > 0))
					{
						infoFlussoTBox.AppendText("\r\n\r\n Promemoria contabile: Presente");
					}
					else
					{
						infoFlussoTBox.AppendText("\r\n\r\n Promemoria contabile: Non presente");
					}
				}
				
				// After any file is chosen, the placeholder box is swapped for the file details,
				// even when the file was not valid.
				datiFlussoGBox.Visible = true;
				emptyGBox.Visible      = false;
				
				wait.Close();
				
				if(fileTBox.Text.Length == 0)
				{
					error.SetIconAlignment(fileTBox, ErrorIconAlignment.MiddleRight);
					error.SetError(fileTBox, "Selezionare il file di un flusso di ritorno");
					return;
				}
				
				if(tipologia == tipologieFlusso.Nessuna)
				{
					error.SetIconAlignment(fileTBox, ErrorIconAlignment.MiddleRight);
					error.SetError(fileTBox, "Selezionare il file di un flusso di ritorno valido");
				}
			}
		}
		
		/// <summary>
		/// The first and last steps close the form. The import step goes back to file selection and
		/// keeps the loaded grid, which readFlussoMAv rebuilds on the next Avanti.
		/// </summary>
		void indietroButton_Click(object sender, EventArgs e)
		{	
			switch(formState)
			{
				case Form_State.SelezioneFile:
					Close();
				break;
				case Form_State.ImportaFlussoMAv:
					formControl(Form_State.SelezioneFile);
				break;
				case Form_State.Esito:
					Close();
				break;
			}
		}
		
		/// <summary>
		/// On the first step a missing or invalid file shows an error icon and a message and stays
		/// on that step. On the import step an empty grid blocks the import. Otherwise the import
		/// runs before the form moves to the outcome step.
		/// </summary>
		void avantiButton_Click(object sender, EventArgs e)
		{
			error.Clear();
			
			switch(formState)
			{
				case Form_State.SelezioneFile:
					if(fileTBox.Text.Length == 0)
					{
						error.SetIconAlignment(fileTBox, ErrorIconAlignment.MiddleRight);
						error.SetError(fileTBox, "Selezionare il file di un flusso di ritorno");
						
						MessageBox.Show(InfoNido_Admin.Documenti_Fiscali.ResourceDocFiscali.flussiReaSelezioneFileError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}
					else
					{
						if(tipologia == tipologieFlusso.Nessuna)
						{
							error.SetIconAlignment(fileTBox, ErrorIconAlignment.MiddleRight);
							error.SetError(fileTBox, "Selezionare il file di un flusso di ritorno valido");
							
							MessageBox.Show(InfoNido_Admin.Documenti_Fiscali.ResourceDocFiscali.flussiReaFileNonValidoError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
							return;
						}
					}

					// Only the MAv type moves on. Any other value falls through to the break
					// without changing step.
					if(tipologia == tipologieFlusso.MAv)
					{
						readFlussoMAv();
						formControl(Form_State.ImportaFlussoMAv);
						dispMAvDGView.ClearSelection();
						break;
					}
				break;
				case Form_State.ImportaFlussoMAv:
				
					if(dispMAvDGView.Rows.Count == 0)
					{
						MessageBox.Show(InfoNido_Admin.Documenti_Fiscali.ResourceDocFiscali.flussiReaMAvListaVuotaError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}
					
					importFlussoMAv();
					formControl(Form_State.Esito);
				break;
			}
		}

		/// <summary>
		/// For the delete column, the cell is painted normally and then the Clear_small image is
		/// drawn inside it with a 5-pixel margin on each side. Setting Handled stops the grid from
		/// painting its default button over the image.
		/// </summary>
		void dispMAvDGView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			if(dispMAvDGView.Columns[e.ColumnIndex].Name.CompareTo("eliminaButtonColumn") == 0 && e.RowIndex >= 0)
			{
				e.Paint(e.CellBounds, DataGridViewPaintParts.All);
				
				DataGridViewCell cell = dispMAvDGView[e.ColumnIndex, e.RowIndex];
			
				e.Graphics.DrawImage(global::InfoNido_Admin.Properties.Resources.Clear_small,
					e.CellBounds.Left + 5, e.CellBounds.Top +5,
					e.CellBounds.Width - 10, e.CellBounds.Height -10);
				
				e.Handled = true;
			}
		}
		/// <summary>
		/// Clicking the delete column removes that row only from the grid, so it is skipped by
		/// importFlussoMAv and the database is not changed. Header clicks and clicks on other
		/// columns only move the focus.
		/// </summary>
		void dispMAvDGView_CellClick(object sender, DataGridViewCellEventArgs e)
		{	
			// Setta il pulsante "Avanti" come pulsante di default.
			ActiveControl = avantiButton;
			
			// Gestione pulsante elimina.
			if(e.RowIndex < 0 || e.ColumnIndex != dispMAvDGView.Columns["eliminaButtonColumn"].Index)
			{
				return;
			}
			
			// Keeps countErroriLabel in step with the rows left, since it counts rows that have
			// warnings. For example, deleting one of 3 such rows shows 2.
			if(dispMAvDGView["errori", e.RowIndex].Value.ToString().Length > 0)
			{
				countErroriLabel.Text = (Int32.Parse(countErroriLabel.Text)-1).ToString();
			}
			
			dispMAvDGView.Rows.RemoveAt(e.RowIndex);
			
			dispMAvDGView.ClearSelection();
			
			countDispMAvLabel.Text = dispMAvDGView.Rows.Count.ToString();
		}
		
		/// <summary>
		/// Shows the warnings of the selected row in erroriTBox. When nothing is selected, as after
		/// each ClearSelection call, a hint appears only if countErroriLabel is not "0".
		/// </summary>
		void dispMAvDGView_SelectionChanged(object sender, EventArgs e)
		{			
			if(dispMAvDGView.SelectedRows.Count == 0)
			{
				if(countErroriLabel.Text.CompareTo("0") != 0)
				{
					erroriTBox.Text = "Selezionare una righa della tabella per visualizzare i relativi avvisi di errore.";
				}
				else
				{
					erroriTBox.Text = "";
				}
				
				return;
			}
			
			if(dispMAvDGView.SelectedRows[0].Cells["errori"].Value != null && dispMAvDGView.SelectedRows[0].Cells["errori"].Value.ToString().Length > 0)
			{
				erroriTBox.Text = dispMAvDGView.SelectedRows[0].Cells["errori"].Value.ToString();
			}
			else
			{
				erroriTBox.Text = "";
			}
		}
		
	}
}
