using System;
using InfoNido;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace InfoAsilo_Sync
{
	/// <summary>
	/// One pass that requests new update packages for each configured database. Packages are stored
	/// in infoasilo_update on the same host.
	/// </summary>
	class RichiestaAggiornamenti : ApplicationContext
	{
		/// <summary>
		/// Minimum minutes between update requests, passed to takeSyncInfo.
		/// </summary>
		private const int MIN_NEWRICHIESTA = 120;
		/// <summary>
		/// Key under which ownership of the update request is taken and released, used where a
		/// licence serial would go.
		/// </summary>
		public const string ID_RICHIESTA = "RICH_AGG";

		public RichiestaAggiornamenti()
		{
		}

		public void Start()
		{
			try
			{
				DoRoutine();
			}
			catch (Exception ex)
			{
				// Same budget as the sheets sync: only the first failures while the shared counter
				// is positive are logged and mailed.
				if (Program.countException-- > 0)
				{
					LogUtils.WriteExceptionLocal(ex);

					if (!(ex is InfoNidoDBMySqlConnectionException))
					{
						try
						{
							// INVIA UNA MAIL ALL'AMMINISTRATORE DI SISTEMA CON IL BUG SEGNALATO
							LogUtils.SendExceptionMail(ex);
						}
						catch (Exception)
						{
						}
					}
				}
			}

			ExitThread();
		}

		public void DoRoutine()
		{
			DataTable databaseList = DBUtils.getDatabaseList();
			InfoNidoDB dbDati = new InfoNidoDB();
			InfoNidoDB dbUpdate = new InfoNidoDB();
			string seriale = "";
			string IdUpdate = "";


			//
			// OGNI DATABASE VA ANALIZZATO
			//
			foreach (DataRow dsRICH in databaseList.Rows)
			{
				if (dbDati.Connect(dsRICH["host"].ToString(), dsRICH["user"].ToString(), dsRICH["pass"].ToString(), dsRICH["schema"].ToString())
					|| (dbDati.LastConnectResultStatus != InfoNidoDB.ConnectResultStatus.GENERAL_ERROR && dbDati.LastConnectResultStatus != InfoNidoDB.ConnectResultStatus.DBCLOSE))
				{
					// TROVIAMO SERIALE IN INFOASILO
					DataSet[] _licenze = CodLicenzeUtils.getDatabaseSerialList(dbDati);
					if (_licenze == null)
					{
						LogUtils.WriteLocal("RICHIESTA AGG: Errore nell'estrazione dell'elenco delle licenze dal database\r\nhost: " +
							dsRICH["host"].ToString() + "\r\nschema: " + dsRICH["schema"].ToString());
						continue;
					}
					else if (_licenze.Length == 0)
					{
						dbDati.Disconnect();
						continue;
					}

					bool _isDemo = true;
					// The database counts as non-demo if any licence is non-demo. A demo licence
					// also counts if it is unblocked ("blocco" equals "0") and its customer code
					// is not XX002. Only the first "codici" row of each set is checked.
					foreach (DataSet ds in _licenze)
						if (!CodLicenzeUtils.checkSerialeDemo(ds.Tables["codici"].Rows[0]["seriale"].ToString())
							|| (CodLicenzeUtils.checkSerialeDemo(ds.Tables["codici"].Rows[0]["seriale"].ToString())
							&& ds.Tables["stato"].Rows[0]["blocco"].ToString().CompareTo("0") == 0
							&& CodLicenzeUtils.getCodCliente(ds.Tables["codici"].Rows[0]["seriale"].ToString()).CompareTo("XX002") != 0))
							_isDemo = false;

					// SE CI SONO SOLO DEMO BLOCCATE, NON SI RICEVONO AGGIORNAMENTI
					if (_isDemo)
					{
						LogUtils.WriteLocal("RICHIESTA AGG: Il database contiene esclusivamente licenze demo bloccate o licenze con codice cliente DEMO\r\nhost: " +
							dsRICH["host"].ToString() + "\r\nschema: " + dsRICH["schema"].ToString());
						dbDati.Disconnect();
						continue;
					}

					// SE C'È UN DB ANCORA NON AGGIORNATO, SI RIPETERà PIÙ AVANTI
					Version _dbCompatibility = SoftwareUtils.getDbVersion(dbDati);
					// A null version means the database has not been updated yet; it is retried on
					// a later run.
					if (_dbCompatibility == null)
					{
						dbDati.Disconnect();
						continue;
					}

					// COMPATIBILITà INFOASILO 1.2
					if (_dbCompatibility.CompareTo(new Version("1.2.0.0")) >= 0)
					{
						// PORTIAMO L'INFORMAZIONE DI POSSESSO RICHESTE AGGIORNAMENTI
						SyncUtils.TakeSyncInfoResult result = SyncUtils.takeSyncInfo(dbDati, ID_RICHIESTA, false, MIN_NEWRICHIESTA, null, false);
						if (result != SyncUtils.TakeSyncInfoResult.OK)
						{
							dbDati.Disconnect();
							continue;
						}
					}

					// PRENDO IL CODICE COMMERCIALISTA
					seriale = _licenze[0].Tables["codici"].Rows[0]["seriale"].ToString().Substring(1, 3) +
							_licenze[0].Tables["codici"].Rows[0]["seriale"].ToString().Substring(5, 2);

					// PRENDO IL SERIALE PRINCIPALE INFOASILO
					string serialeBase = "";
					// The last serial whose characters 7-8 are "NA" or "MA" wins. It stays empty
					// if none match, and every serial needs at least 9 characters.
					foreach (DataSet ds in _licenze)
						foreach (DataRow dr in ds.Tables["codici"].Rows)
							if (dr["seriale"].ToString().Substring(7, 2).CompareTo("NA") == 0
								|| dr["seriale"].ToString().Substring(7, 2).CompareTo("MA") == 0)
								serialeBase = dr["seriale"].ToString();

					// SE NON SI RIUSCISSE A CREARE UNA CONNESSIONE PER LEGGERE O SCRIVERE 
					// L'INFORMAZIONE DI ULTIMO AGGIORNAMENTO, LA RICHIESTA DEVE ESSERE
					// RIPETUTA PIÙ AVANTI, QUINDI IL POSSESSO DELLA RICHIESTA DEVE ESSERE 
					// RILASCIATO DANDO IL PAREMTRO STATUS A FALSO
					if (!dbUpdate.Connect(dsRICH["host"].ToString(), dsRICH["user"].ToString(), dsRICH["pass"].ToString(), "infoasilo_update"))
					{
						if (dbUpdate.LastConnectResultStatus == InfoNidoDB.ConnectResultStatus.GENERAL_ERROR ||
								dbUpdate.LastConnectResultStatus == InfoNidoDB.ConnectResultStatus.DBCLOSE)
						{
							// RILASCIAMO IL POSSESSO DELLA RICHIESTA SENZA SALVARVI SOPRA L'ULTIMO AGGIORNAMENTO ARRIVATO
							SyncUtils.releaseSyncInfo(dbDati, ID_RICHIESTA, false);

							dbDati.Disconnect();
							continue;
						}
					}

					// PRENDO L'ULTIMO AGGIORNAMENTO IN DOWNLOAD DEL PACCHETTO PRINCIPALE DI INFOASILO
					MySqlCommand cmdDati = new MySqlCommand("SELECT MAX(id) AS id FROM aggiornamenti");
					InfoNidoResult result2 = dbUpdate.getResult(cmdDati);

					// "0" applies only when no row comes back. MAX over an empty table returns one
					// NULL row, which gives an empty string.
					IdUpdate = "0";
					if (result2.dataTable.Rows.Count > 0)
						IdUpdate = result2.dataTable.Rows[0]["id"].ToString();

					// CONTATTO IL SERVIZIO ON-LINE
					string[] _responseData = HTTPUtils.richiestaAggSync(seriale, IdUpdate, serialeBase);
					// "Ux01" means no new update, so ownership is released with true. Null or
					// other codes release with false so the request is retried.
					if (_responseData == null || _responseData[0].CompareTo("OK") != 0)
					{
						if (_responseData == null)
						{
							LogUtils.WriteLocal("RICHIESTA AGG: Errore nella risposta da parte del servizio on-line - ulteriori informazioni non disponibili");
							// ERRORE DI TRASMISSIONE OPPURE ERRORE INTERNO AL WEB SERVICE, SI RIPETERà PIÙ AVANTI
							SyncUtils.releaseSyncInfo(dbDati, ID_RICHIESTA, false);
						}
						if (_responseData != null && _responseData[0].CompareTo("Ux01") != 0)
						{
							LogUtils.WriteLocal("RICHIESTA AGG: Errore nella risposta da parte del servizio on-line\r\nCodice di errore: " +
								_responseData[0] + "\r\nMessaggio di errore: " + _responseData[1]);
							// ERRORE DI TRASMISSIONE OPPURE ERRORE INTERNO AL WEB SERVICE, SI RIPETERà PIÙ AVANTI
							SyncUtils.releaseSyncInfo(dbDati, ID_RICHIESTA, false);
						}
						if (_responseData != null && _responseData[0].CompareTo("Ux01") == 0)
						{
							LogUtils.WriteLocal("RICHIESTA AGG: Nessun nuovo aggiornamento disponibile.");
							SyncUtils.releaseSyncInfo(dbDati, ID_RICHIESTA, true);
						}
						dbUpdate.Disconnect();
						dbDati.Disconnect();
						continue;
					}

					// SALVO IN DATABASE L'AGGIORNAMENTO NÈ PIÙ NÈ MENO COME MI È STATO FORNITO DAL SERVIZIO ON-LINE
					cmdDati = new MySqlCommand("INSERT INTO aggiornamenti VALUES(?id, ?infoAggXML)");
					cmdDati.Parameters.AddWithValue("?id", _responseData[2]);
					cmdDati.Parameters.AddWithValue("?infoAggXML", _responseData[3]);

					// A failed insert releases with false, so the same update is requested again
					// later.
					if (!dbUpdate.insert(cmdDati))
					{
						LogUtils.WriteLocal("RICHIESTA AGG: Errore durante il salvataggio in database dell'aggiornamento " + _responseData[2]);

						// ERRORE, MA SI PUÒ RITENTARE PER INSERIRE QUELL'AGGIORNAMENTO	
						SyncUtils.releaseSyncInfo(dbDati, ID_RICHIESTA, false);

						dbUpdate.Disconnect();
						dbDati.Disconnect();
					}
					else
					{
						LogUtils.WriteLocal("RICHIESTA AGG: Aggiunto un nuovo aggiornamento con id = " + _responseData[2]);
						SyncUtils.releaseSyncInfo(dbDati, ID_RICHIESTA, true);

						dbUpdate.Disconnect();
						dbDati.Disconnect();
					}
				}
			}
		}
	}
}
