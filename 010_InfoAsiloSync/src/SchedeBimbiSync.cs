/*
 * For each database in the configured list, uploads every active web licence's anagrafiche file
 * and schede file to the online service, claiming sync ownership per licence around the upload.
 * Start runs DoRoutine once, logs and mails a bounded number of exceptions through the shared
 * Program.countException budget, then ends this application context. DoRoutine reuses one
 * InfoNidoDB object across database rows and writes two temporary files per licence. Which files
 * it sends depends on which ones were built, and it releases ownership with success or failure
 * according to the service reply.
 */
using System;
using System.Data;
using InfoNido;
using System.Windows.Forms;
using System.IO;

namespace InfoAsilo_Sync
{
	class SchedeBimbiSync : ApplicationContext
	{
		/// <summary>
		/// Passed as the fourth argument of every takeSyncInfo call here; RichiestaAggiornamenti
		/// passes 120 in the same position.
		/// </summary>
		private const int MIN_NEWRICHIESTA = 20;

		public SchedeBimbiSync()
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
				// Post-decrement on the shared static counter, which starts at 5: at 5 the test
				// passes and it becomes 4, and so on. Once it reaches 0 the test fails and nothing
				// more is logged or mailed.
				if (Program.countException-- > 0)
				{
					LogUtils.WriteExceptionLocal(ex);

					// Connection exceptions are only logged locally. A failing mail is swallowed
					// so that ExitThread below is still reached.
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

			// Reached whether or not DoRoutine threw, so the context's message loop always ends
			// after one pass.
			ExitThread();
		}

		public void DoRoutine()
		{
			DataTable databaseList = DBUtils.getDatabaseList();
			InfoNidoDB db = new InfoNidoDB();

			//
			// OGNI DATABASE VA ANALIZZATO
			//
			foreach (DataRow dsRICH in databaseList.Rows)
			{
				// The block is entered when Connect succeeds or when the status is anything but
				// GENERAL_ERROR or DBCLOSE. That is why the version statuses must be filtered out
				// just below.
				if (db.Connect(dsRICH["host"].ToString(), dsRICH["user"].ToString(), dsRICH["pass"].ToString(), dsRICH["schema"].ToString())
					|| (db.LastConnectResultStatus != InfoNidoDB.ConnectResultStatus.GENERAL_ERROR && db.LastConnectResultStatus != InfoNidoDB.ConnectResultStatus.DBCLOSE))
				{
					if (db.LastConnectResultStatus == InfoNidoDB.ConnectResultStatus.VERSIONMAX
						|| db.LastConnectResultStatus == InfoNidoDB.ConnectResultStatus.VERSIONMIN)
					{
						LogUtils.WriteLocal("SYNC SCHEDE: sincronizzazione schede annullata per errore compatibilità versione di programma\r\nhost: " +
							dsRICH["host"].ToString() + "\r\nschema: " + dsRICH["schema"].ToString());
						db.Disconnect();
						continue;
					}

					// SE È PROGRAMMATO UN ORARIO DI SINCRONIZZAZIONE, SI ATTENDE CHE SIA RAGGIUNTO
					string orarioProgrammato = PreferenzeUtils.getValoreText("SyncReqSchedeProgrammatic", "ND", db);
					if (orarioProgrammato != null && orarioProgrammato.Length > 0)
					{
						DateTime oraCorrente = db.getCurrentForcedTime();
						DateTime oraProgrammata = DateTime.Now;
						// If the stored value does not parse, the time check is skipped and sync
						// goes ahead. Only hour and minute are compared: with 14:30 scheduled, a
						// current time of 14:10 skips the database, while 14:30 or 15:05 proceeds.
						if (DateTime.TryParse(orarioProgrammato, out oraProgrammata))
						{
							if (oraCorrente.Hour < oraProgrammata.Hour
								|| (oraCorrente.Hour == oraProgrammata.Hour && oraCorrente.Minute < oraProgrammata.Minute))
							{
								db.Disconnect();
								continue;
							}
						}
					}

					// TROVIAMO TUTTI I CODICI WEB ATTIVI E SINCRONIZZIAMO SOLO GLI ASILI DICHIARATI CHE STIANO FACENDO SYNC SCHEDE
					DataTable _codiciClienti = CodLicenzeUtils.getDatabaseWebSerialList(db, CodLicenzeUtils.WebSerialType.SYNC_ASILI_SCHEDEBIMBI, true);
					// Null means the lookup failed and an empty table means no licences. Both
					// close the connection and move on to the next database row.
					if (_codiciClienti == null)
					{
						LogUtils.WriteLocal("SYNC SCHEDE: errore durante il recupero dell'elenco seriali Web dal seguente database\r\nhost: " +
							dsRICH["host"].ToString() + "\r\nschema: " + dsRICH["schema"].ToString());
						db.Disconnect();
						continue;
					}
					else if (_codiciClienti.Rows.Count <= 0)
					{
						LogUtils.WriteLocal("SYNC SCHEDE: nessuna licenza Web con sync schede attiva nel seguente database\r\nhost: " +
							dsRICH["host"].ToString() + "\r\nschema: " + dsRICH["schema"].ToString());
						db.Disconnect();
						continue;
					}

					foreach (DataRow dsCLI in _codiciClienti.Rows)
					{
						bool error1 = false;
						bool error2 = false;
						string keyLicenza = dsCLI["seriale"].ToString();
						FileStream fileAnagrafiche;
						StreamWriter filewriterAnagrafiche;
						string tempFileAnagrafiche = TempFilesUtils.getTempFile("fileAnagrafiche", "iad");
						// Built outside the try below, so an exception here propagates to Start
						// and ends the whole routine.
						string strAnagrafiche = BambiniUtils.parenteleToString(db, true, keyLicenza);
						string md5 = null;
						try
						{
							fileAnagrafiche = new FileStream(tempFileAnagrafiche, FileMode.Create);
							filewriterAnagrafiche = new StreamWriter(fileAnagrafiche);
							filewriterAnagrafiche.Write(strAnagrafiche);
							filewriterAnagrafiche.Close();
							fileAnagrafiche.Close();

							fileAnagrafiche = new FileStream(tempFileAnagrafiche, FileMode.Open);
							// The file is read back so the MD5 covers the bytes exactly as the
							// StreamWriter encoded them, not the in-memory string.
							byte[] buffer = new byte[fileAnagrafiche.Length];
							fileAnagrafiche.Read(buffer, 0, buffer.Length);
							fileAnagrafiche.Close();

							md5 = CodLicenzeUtils.getMD5(buffer);
							// A missing hash or one shorter than 32 characters marks the
							// anagrafiche upload as unusable.
							if (md5 == null || md5.Length < 32)
							{
								error1 = true;
							}
						}
						catch (Exception)
						{
							error1 = true;
						}

						string tempFileSchede = TempFilesUtils.getTempFile("fileSchede", "iad");
						InfoNidoResult[] schedePresBimbiList = SchedeUtils.getSchedePresBimbiWebList(db, keyLicenza);
						// No schede to send when the list is null or its first three result tables
						// are all empty.
						if (schedePresBimbiList == null
							|| (schedePresBimbiList[0].dataTable.Rows.Count == 0 && schedePresBimbiList[1].dataTable.Rows.Count == 0 && schedePresBimbiList[2].dataTable.Rows.Count == 0))
						{
							error2 = true;
						}
						else
						{
							string strSchede = SchedeUtils.schedaBimbiWebSync(db, schedePresBimbiList, keyLicenza);
							try
							{
								fileAnagrafiche = new FileStream(tempFileSchede, FileMode.Create);
								filewriterAnagrafiche = new StreamWriter(fileAnagrafiche);
								filewriterAnagrafiche.Write(strSchede);
								filewriterAnagrafiche.Close();
								fileAnagrafiche.Close();
							}
							catch (Exception)
							{
								error2 = true;
							}
						}
						
						// With nothing to upload, the licence is skipped without taking ownership.
						// The connection stays open for the next licences; it is closed after the loop.
						if (error1 && error2)
						{
							continue;
						}

						SyncUtils.TakeSyncInfoResult takeSyncInfoResult = SyncUtils.TakeSyncInfoResult.NO;
						// With only anagrafiche, the hash is passed with a true final flag. With
						// only schede, a null hash is passed. With both, the hash is passed with
						// false.
						if (error2)
						{
							// NON CI SONO SCHEDE, MA SI AGGIORNA LA TABELLA ANAGRAFICA
							takeSyncInfoResult = SyncUtils.takeSyncInfo(db, keyLicenza, false, MIN_NEWRICHIESTA, md5, true);
						}
						else if (error1)
						{
							// NESSUNA ANAGRAFICA, MA SI RIPETE AGGIORNAMENTO
							takeSyncInfoResult = SyncUtils.takeSyncInfo(db, keyLicenza, false, MIN_NEWRICHIESTA, null, false);
						}
						else
						{
							// ANAGRAFICHE E SCHEDE, TUTTO NORMALE
							takeSyncInfoResult = SyncUtils.takeSyncInfo(db, keyLicenza, false, MIN_NEWRICHIESTA, md5, false);
						}
						if (takeSyncInfoResult == SyncUtils.TakeSyncInfoResult.OK
							|| takeSyncInfoResult == SyncUtils.TakeSyncInfoResult.OK_NOFILE)
						{
							string[] result = null;
							// OK_NOFILE is treated like a missing anagrafiche file, so only the
							// schede path is sent.
							if (error1 || takeSyncInfoResult == SyncUtils.TakeSyncInfoResult.OK_NOFILE)
							{
								result = HTTPUtils.schedeBimbiSync(keyLicenza, null, tempFileSchede);
							}
							else if (error2)
							{
								result = HTTPUtils.schedeBimbiSync(keyLicenza, tempFileAnagrafiche, null);
							}
							else
							{
								result = HTTPUtils.schedeBimbiSync(keyLicenza, tempFileAnagrafiche, tempFileSchede);
							}

							// Any null or non-OK reply releases ownership with false so the
							// licence can be claimed again. Error details are logged only when a
							// reply array exists.
							if (result == null || result[0].CompareTo("OK") != 0)
							{
								SyncUtils.releaseSyncInfo(db, keyLicenza, false);
								if (result != null)
								{
									LogUtils.WriteLocal("SYNC SCHEDE: Errore nella risposta da parte del servizio on-line\r\nCodice di errore: " +
										result[0] + "\r\nMessaggio di errore: " + result[1]);
								}
								else
								{
									LogUtils.WriteLocal("SYNC SCHEDE: Errore nella risposta da parte del servizio on-line - ulteriori informazioni non disponibili");
								}
							}
							else
							{
								// Only after an OK reply are the fetched sheet rows freed and
								// ownership released with true.
								SchedeUtils.freeSchedePresBimbiWebList(db, schedePresBimbiList);
								SyncUtils.releaseSyncInfo(db, keyLicenza, true);
								LogUtils.WriteLocal("SYNC SCHEDE: Terminata correttamente.");
							}
						}
						else if (takeSyncInfoResult == SyncUtils.TakeSyncInfoResult.NO)
						{
							LogUtils.WriteLocal("SYNC SCHEDE: richiesta di possesso rifiutata per la licenza " + keyLicenza +
								".\r\nhost: " + dsRICH["host"].ToString() + "\r\nschema: " + dsRICH["schema"].ToString());
						}
						else if (takeSyncInfoResult == SyncUtils.TakeSyncInfoResult.ERROR)
						{
							LogUtils.WriteLocal("SYNC SCHEDE: errore durante la richiesta di possesso per la licenza " + keyLicenza +
								".\r\nhost: " + dsRICH["host"].ToString() + "\r\nschema: " + dsRICH["schema"].ToString());
						}
					}
					// Closed once all licences of this database are done; skipped licences leave
					// it open until here.
					db.Disconnect();
				}
			}
		}
	}
}
