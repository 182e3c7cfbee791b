/*
 * Loads, merges and renders the daily sheets ("schede") that are stored as XML in schedeBimbi and
 * schedeSezioni, and publishes them to the web. SchedaToDataSet turns stored XML into a DataSet
 * and pads it with every table and column the renderers read. The Get*DSetInData methods load one
 * sheet and stamp info.tipo. GetSchedaBimboSezioneDSetInData merges a child's sheet with the sheet
 * of the child's section. schedaBimboBase adds teacher, child, attendance and view tables;
 * schedaBimboView renders the result as marker-laden text and schedaBimboWeb as compact XML. For
 * the web, rows come from getSchedePresBimbiWebList, are rendered by schedaBimbiWebSync and are
 * unflagged by freeSchedePresBimbiWebList, while setSchedePresWebFlag flags them again.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Drawing.Printing;

using InfoAsiloComponents;

namespace InfoNido
{
	/// <summary>
	/// Stateless static helpers. All state lives in the database or in the DataSets passed between
	/// the methods, so the methods can be called in any order as long as each gets the tables it
	/// reads.
	/// </summary>
	public static class SchedeUtils
	{
		/// <summary>
		/// Marker tokens spliced into the rendered text. Some string literals below repeat the same
		/// token values written out, such as "%%%nl" for NEWLINE, so changing a constant here does
		/// not change every place that emits that token.
		/// </summary>
		private const string NEWLINE = "%%%nl";
		private const string DATOSTART = "%%%ds";
		private const string DATOSTOP = "%%%dt";
		private const string IMGPRESENZE = "%%%imge";
		private const string IMGCOMUNICAZIONI = "%%%imgo";
		private const string IMGATTIVITA = "%%%imga";
		/// <summary>
		/// printPastiSchedaBimboViewTesto picks one of the four meal image markers by table name.
		/// The other image markers are written directly by printSchedaBimboViewTesto, one per
		/// section.
		/// </summary>
		private const string IMGSPUNTINOMATTINO = "%%%imgsm";
		private const string IMGPRANZO = "%%%imgp";
		private const string IMGSPUNTINOPOMERIGGIO = "%%%imgsp";
		private const string IMGCENA = "%%%imgc";
		private const string IMGRIPOSI = "%%%imgr";
		private const string IMGSCARICHE = "%%%imgs";
		/// <summary>
		/// Each printed section opens with its image marker followed by LEFTMARGINSTART, and closes
		/// once with LEFTMARGINSTOP after its last row.
		/// </summary>
		private const string LEFTMARGINSTART = "%%%lms";
		private const string LEFTMARGINSTOP = "%%%lmt";

		/// <summary>
		/// Used only when a sheet's info table lacks a ver column; both kinds of asilo currently
		/// get the same value.
		/// </summary>
		static private String schedaVersionNido()
		{
			return "2.1";
		}

		static private String schedaVersionMaterna()
		{
			return "2.1";
		}

		/// <summary>
		/// Parses stored sheet XML with an inferred schema and then makes sure the tables info, o,
		/// a, p, c, sm, sp, r and sc exist with the columns the renderers index, so callers never
		/// need to test for them. Every added column is a string column. An empty string yields a
		/// skeleton whose section tables are all empty. Tables and columns that already exist are
		/// left as they are, so extra data in the XML survives.
		/// </summary>
		static public DataSet SchedaToDataSet(string datiXML, string asiloString )
		{
			DataSet scheda = new DataSet();
			// Only a non-empty string is parsed. For an empty one, scheda starts with no tables
			// and the steps below build all of them.
			if(!((object)datiXML is System.DBNull) && datiXML.Length > 0)
			{
				StringReader reader = new StringReader(datiXML);
				scheda.ReadXml(reader, XmlReadMode.InferSchema );
				reader.Close();
			}

			// ReadXml takes the DataSet name from the XML root element; resetting the name makes
			// GetXml always emit a scheda root, whatever the stored root was.
			scheda.DataSetName = "scheda";

			if( !scheda.Tables.Contains( "info" ) )
				scheda.Tables.Add( "info" );
			if( !scheda.Tables["info"].Columns.Contains( "web" ) )
				scheda.Tables["info"].Columns.Add( "web" );
			// When ver is missing, a new row carrying the version is appended. On a fresh skeleton
			// this is the row that makes Rows[0] exist for the web and asilo writes below.
			if( !scheda.Tables["info"].Columns.Contains( "ver" ) )
			{
				scheda.Tables["info"].Columns.Add( "ver" );
				DataRow row = scheda.Tables["info"].NewRow();
				// Only an exact "Materna" selects the Materna version; any other value, "Nido"
				// included, gets the Nido version.
				if( asiloString.CompareTo( "Materna" ) == 0 )
					row["ver"] = schedaVersionMaterna();
				else
					row["ver"] = schedaVersionNido();
				scheda.Tables["info"].Rows.Add( row );
			}
			if( !scheda.Tables["info"].Columns.Contains( "asilo" ) )
				scheda.Tables["info"].Columns.Add( "asilo" );
			// Every sheet loaded here is marked web = "1". Saving it back through DataSetToDatiXML
			// therefore stores the literal <web>1</web> that the LIKE filters in
			// getSchedePresBimbiWebList search for.
			scheda.Tables["info"].Rows[0]["web"] = "1";
			scheda.Tables["info"].Rows[0]["asilo"] = asiloString;

			// Communications: printing reads m as the sender, d as the text and s as the group. In
			// every section table, an empty s is turned into "Tutti" when printed.
			if( !scheda.Tables.Contains( "o" ) )
				scheda.Tables.Add( "o" );
			if( !scheda.Tables["o"].Columns.Contains( "m" ) )
				scheda.Tables["o"].Columns.Add( "m" );
			if( !scheda.Tables["o"].Columns.Contains( "d" ) )
				scheda.Tables["o"].Columns.Add( "d" );
			if( !scheda.Tables["o"].Columns.Contains( "s" ) )
				scheda.Tables["o"].Columns.Add( "s" );

			// Activities: i and f are printed as start and end times, d as the description and n
			// as a note after " - ".
			if( !scheda.Tables.Contains( "a" ) )
				scheda.Tables.Add( "a" );
			if( !scheda.Tables["a"].Columns.Contains( "i" ) )
				scheda.Tables["a"].Columns.Add( "i" );
			if( !scheda.Tables["a"].Columns.Contains( "f" ) )
				scheda.Tables["a"].Columns.Add( "f" );
			if( !scheda.Tables["a"].Columns.Contains( "d" ) )
				scheda.Tables["a"].Columns.Add( "d" );
			if( !scheda.Tables["a"].Columns.Contains( "n" ) )
				scheda.Tables["a"].Columns.Add( "n" );
			if( !scheda.Tables["a"].Columns.Contains( "s" ) )
				scheda.Tables["a"].Columns.Add( "s" );

			// Lunch rows; c (dinner) has the same shape. The t column exists only in p and c, and
			// printPastiSchedaBimboViewTesto checks for it before prefixing "t: " to d.
			if( !scheda.Tables.Contains( "p" ) )
				scheda.Tables.Add( "p" );
			if( !scheda.Tables["p"].Columns.Contains( "t" ) )
				scheda.Tables["p"].Columns.Add( "t" );
			if( !scheda.Tables["p"].Columns.Contains( "d" ) )
				scheda.Tables["p"].Columns.Add( "d" );
			if( !scheda.Tables["p"].Columns.Contains( "q" ) )
				scheda.Tables["p"].Columns.Add( "q" );
			if( !scheda.Tables["p"].Columns.Contains( "n" ) )
				scheda.Tables["p"].Columns.Add( "n" );
			if( !scheda.Tables["p"].Columns.Contains( "s" ) )
				scheda.Tables["p"].Columns.Add( "s" );
			if( !scheda.Tables["p"].Columns.Contains( "i" ) )
				scheda.Tables["p"].Columns.Add( "i" );
			if( !scheda.Tables["p"].Columns.Contains( "f" ) )
				scheda.Tables["p"].Columns.Add( "f" );

			if( !scheda.Tables.Contains( "c" ) )
				scheda.Tables.Add( "c" );
			if( !scheda.Tables["c"].Columns.Contains( "t" ) )
				scheda.Tables["c"].Columns.Add( "t" );
			if( !scheda.Tables["c"].Columns.Contains( "d" ) )
				scheda.Tables["c"].Columns.Add( "d" );
			if( !scheda.Tables["c"].Columns.Contains( "q" ) )
				scheda.Tables["c"].Columns.Add( "q" );
			if( !scheda.Tables["c"].Columns.Contains( "n" ) )
				scheda.Tables["c"].Columns.Add( "n" );
			if( !scheda.Tables["c"].Columns.Contains( "s" ) )
				scheda.Tables["c"].Columns.Add( "s" );
			if( !scheda.Tables["c"].Columns.Contains( "i" ) )
				scheda.Tables["c"].Columns.Add( "i" );
			if( !scheda.Tables["c"].Columns.Contains( "f" ) )
				scheda.Tables["c"].Columns.Add( "f" );
			
			// Morning and afternoon snacks share the meal layout but have no t column.
			if( !scheda.Tables.Contains( "sm" ) )
				scheda.Tables.Add( "sm" );
			if( !scheda.Tables["sm"].Columns.Contains( "d" ) )
				scheda.Tables["sm"].Columns.Add( "d" );
			if( !scheda.Tables["sm"].Columns.Contains( "q" ) )
				scheda.Tables["sm"].Columns.Add( "q" );
			if( !scheda.Tables["sm"].Columns.Contains( "n" ) )
				scheda.Tables["sm"].Columns.Add( "n" );
			if( !scheda.Tables["sm"].Columns.Contains( "s" ) )
				scheda.Tables["sm"].Columns.Add( "s" );
			if( !scheda.Tables["sm"].Columns.Contains( "i" ) )
				scheda.Tables["sm"].Columns.Add( "i" );
			if( !scheda.Tables["sm"].Columns.Contains( "f" ) )
				scheda.Tables["sm"].Columns.Add( "f" );

			if( !scheda.Tables.Contains( "sp" ) )
				scheda.Tables.Add( "sp" );
			if( !scheda.Tables["sp"].Columns.Contains( "d" ) )
				scheda.Tables["sp"].Columns.Add( "d" );
			if( !scheda.Tables["sp"].Columns.Contains( "q" ) )
				scheda.Tables["sp"].Columns.Add( "q" );
			if( !scheda.Tables["sp"].Columns.Contains( "n" ) )
				scheda.Tables["sp"].Columns.Add( "n" );
			if( !scheda.Tables["sp"].Columns.Contains( "s" ) )
				scheda.Tables["sp"].Columns.Add( "s" );
			if( !scheda.Tables["sp"].Columns.Contains( "i" ) )
				scheda.Tables["sp"].Columns.Add( "i" );
			if( !scheda.Tables["sp"].Columns.Contains( "f" ) )
				scheda.Tables["sp"].Columns.Add( "f" );

			// Naps: no d column, so only the time range and the note are printed.
			if( !scheda.Tables.Contains( "r" ) )
				scheda.Tables.Add( "r" );
			if( !scheda.Tables["r"].Columns.Contains( "i" ) )
				scheda.Tables["r"].Columns.Add( "i" );
			if( !scheda.Tables["r"].Columns.Contains( "f" ) )
				scheda.Tables["r"].Columns.Add( "f" );
			if( !scheda.Tables["r"].Columns.Contains( "n" ) )
				scheda.Tables["r"].Columns.Add( "n" );
			if( !scheda.Tables["r"].Columns.Contains( "s" ) )
				scheda.Tables["r"].Columns.Add( "s" );

			// Printed as d followed by the note n.
			if( !scheda.Tables.Contains( "sc" ) )
				scheda.Tables.Add( "sc" );
			if( !scheda.Tables["sc"].Columns.Contains( "d" ) )
				scheda.Tables["sc"].Columns.Add( "d" );
			if( !scheda.Tables["sc"].Columns.Contains( "n" ) )
				scheda.Tables["sc"].Columns.Add( "n" );
			if( !scheda.Tables["sc"].Columns.Contains( "s" ) )
				scheda.Tables["sc"].Columns.Add( "s" );
			
			return scheda;
		}

		/// <summary>
		/// GetXml writes no inline schema, so column types are re-inferred, as strings, when
		/// SchedaToDataSet reads the text back.
		/// </summary>
		static public string DataSetToDatiXML(DataSet scheda)
		{
			return scheda.GetXml();
		}

		/// <summary>
		/// Loads the section sheet for the calendar day of data; data.Date drops the time so that
		/// it matches the stored day. Only exactly one row with non-null datiXML is used. Zero
		/// rows, several rows or a null datiXML all produce an empty skeleton.
		/// </summary>
		static public DataSet GetSchedaSezioneDSetInData(string sezioneID, DateTime data, string asilo, InfoNidoDB database)
		{
			MySqlCommand comando = new MySqlCommand("SELECT * FROM schedeSezioni AS s WHERE s.sezioneID=?sezioneID AND s.data=?data"); 
			comando.Parameters.AddWithValue("?sezioneID", sezioneID );
			comando.Parameters.AddWithValue("?data", data.Date );

			InfoNidoResult risultato = database.getResult(comando);

			DataSet scheda;
			if(risultato.dataTable.Rows.Count == 1 && !risultato.dataTable.Rows[0].IsNull("datiXML"))
				scheda = SchedeUtils.SchedaToDataSet( (string)risultato.dataTable.Rows[0]["datiXML"], asilo );
			else
				scheda = SchedeUtils.SchedaToDataSet( "", asilo );

			// tipo is not part of the skeleton, so each getter stamps its own value.
			// printSchedaBimboViewTesto uses "Bimbo" versus anything else to choose between a
			// single first-person heading and per-group headings.
			if(  !scheda.Tables["info"].Columns.Contains( "tipo" ) )
				scheda.Tables["info"].Columns.Add( "tipo" );
			scheda.Tables["info"].Rows[0]["tipo"] = "Sezione";

			return scheda;
		}

		/// <summary>
		/// Same as the section getter, but the lookup is also filtered by asilo, so a sheet saved
		/// under the other asilo is not found here and an empty skeleton tagged "Bimbo" comes back.
		/// </summary>
		static public DataSet GetSchedaBimboDSetInData(string bimboID,DateTime data,string asilo, InfoNidoDB database)
		{
			MySqlCommand comando = new MySqlCommand("SELECT * FROM schedeBimbi AS s WHERE s.bimboID=?bimboID AND s.data=?data AND s.asilo=?asilo");
			
			comando.Parameters.AddWithValue("?bimboID", bimboID );
			comando.Parameters.AddWithValue("?data", data.Date );
			comando.Parameters.AddWithValue("?asilo", asilo );

			InfoNidoResult risultato = database.getResult(comando);

			DataSet scheda;
			if(risultato.dataTable.Rows.Count == 1 && !risultato.dataTable.Rows[0].IsNull("datiXML"))
				scheda = SchedeUtils.SchedaToDataSet( (string)risultato.dataTable.Rows[0]["datiXML"], asilo );
			else
				scheda = SchedeUtils.SchedaToDataSet( "", asilo );

			if(  !scheda.Tables["info"].Columns.Contains( "tipo" ) )
				scheda.Tables["info"].Columns.Add( "tipo" );
			scheda.Tables["info"].Rows[0]["tipo"] = "Bimbo";

			return scheda;
		}

		/// <summary>
		/// Builds the sheet a child sees for one day by combining the child's own sheet with the
		/// sheet of the section the child belonged to that day. A sheet whose tables other than
		/// info are all empty counts as absent. If both sheets exist, the section's o rows are
		/// appended to the child's, and any other section table with rows replaces the child's
		/// same-named table only when the child's copy is empty. Example: child a has 2 rows and p
		/// has 0; section a has 3, p has 1, o has 2. The result keeps the child's 2 a rows, takes
		/// the section's p and holds both sets of o rows.
		/// </summary>
		static public DataSet GetSchedaBimboSezioneDSetInData(string bimboID,DateTime data, string asilo, InfoNidoDB database)
		{
			bool conto;

			// This probe does not filter by asilo, unlike the reload through
			// GetSchedaBimboDSetInData below.
			MySqlCommand comando = new MySqlCommand("SELECT * FROM schedeBimbi AS s WHERE s.bimboID=?bimboID AND s.data=?data");
			comando.Parameters.AddWithValue("?bimboID", bimboID );
			comando.Parameters.AddWithValue("?data", data.Date );
			InfoNidoResult risultato = database.getResult(comando);

			DataSet schedaSezione = null;

			string sezioneID = BambiniUtils.getSezioneData( bimboID, data, database );

			if( sezioneID != null )
			{
				schedaSezione = GetSchedaSezioneDSetInData(sezioneID, data, asilo, database);
				// controllo che la sezione di questo bimbo in questa data non sia vuota
				conto = false;
				// Every skeleton table exists, but only rows in tables other than info count as
				// content.
				foreach( DataTable table in schedaSezione.Tables )
				{
					if( table.Rows.Count > 0 && table.TableName.CompareTo( "info" ) != 0 )
						conto = true;
				}
				if( !conto )
					schedaSezione = null;
			}

			DataSet schedaBimbo = null;
			if(risultato.dataTable.Rows.Count == 1 && !risultato.dataTable.Rows[0].IsNull("datiXML"))
			{
				schedaBimbo = GetSchedaBimboDSetInData(bimboID,data, asilo, database);
				// controllo che la scheda di questo bimbo in questa data non sia vuota
				conto = false;
				foreach( DataTable table in schedaBimbo.Tables )
				{
					if( table.Rows.Count > 0 && table.TableName.CompareTo( "info" ) != 0 )
						conto = true;
				}
				if( !conto )
					schedaBimbo = null;
			}

			if( schedaBimbo != null )
			{
				if( schedaSezione != null )
				{
					if( !schedaBimbo.Tables.Contains( "o" ) && schedaSezione.Tables.Contains( "o" ) )
						schedaBimbo.Tables.Add( schedaSezione.Tables["o"].Copy() );
					else if( schedaBimbo.Tables.Contains( "o" ) && schedaSezione.Tables.Contains( "o" ) )
					{
						foreach( DataRow row in schedaSezione.Tables["o"].Rows )
							schedaBimbo.Tables["o"].Rows.Add( row.ItemArray );
					}
					
					bool datasetGiaPresente;
					// The o table also passes through this loop, but after the merge above the
					// child's o already has rows, so it is never replaced.
					foreach( DataTable table in schedaSezione.Tables )
					{
						if( table.Rows.Count > 0 )
						{
							datasetGiaPresente = false;
							foreach( DataTable table2 in schedaBimbo.Tables )
							{
								if( table2.TableName.CompareTo( table.TableName ) == 0 && table2.Rows.Count > 0 )
									datasetGiaPresente = true;
							}

							if( !datasetGiaPresente )
							{
								// The child's table is removed and a copy of the section table
								// added under the same name. Removing first avoids a duplicate
								// table name in the DataSet.
								schedaBimbo.Tables.Remove( schedaBimbo.Tables[ table.TableName ] );
								schedaBimbo.Tables.Add( table.Copy() );
							}
						}
					}
				}

				return schedaBimbo;
			}
			else
			{
				// With no usable child sheet, the section sheet is returned as is, still tagged
				// "Sezione". With neither sheet, an empty skeleton tagged "Bimbo" is returned.
				if( schedaSezione != null )
					return schedaSezione;
				else
					return GetSchedaBimboDSetInData(bimboID,data, asilo, database);
			}

		}

		/// <summary>
		/// Produces the full child sheet for one day. It first settles the asilo, then merges the
		/// sheets, then adds info.gruppo and the tables insegnante, bimbo, inOut and view, which
		/// both renderers read. The asilo comes from a saved sheet if there is one; failing that,
		/// from the section of the latest presence that day; failing that, from the section
		/// assigned for the date; otherwise it stays "Nido".
		/// </summary>
		static public DataSet schedaBimboBase( InfoNidoDB database, string bimboID, DateTime date )
		{
			string asilo = "Nido";
			MySqlCommand comando;
			
			// controlo se la scheda è salvata e ne prendo l'asilo di provenienza
			comando = new MySqlCommand("SELECT asilo FROM schedeBimbi AS s WHERE s.bimboID=?bimboID AND s.data=?data");
			comando.Parameters.AddWithValue("?bimboID", bimboID );
			comando.Parameters.AddWithValue("?data", date.Date );
			InfoNidoResult risultato = database.getResult(comando);

			// If several saved rows match, the first one returned is used; a null asilo becomes an
			// empty string through ToString.
			if( risultato.dataTable.Rows.Count > 0 )
			{
				asilo = risultato.dataTable.Rows[0]["asilo"].ToString();
			}
			else
			{
				/** nn salvata : atualmente per prendere l'asilo provo a vedere se c'è una presenza
				 *  nella data, e ne guardo l'asilo , altrimenti se c'è una sezione prendo quella
				 *  (ignorando il sottogruppo) e ne prendo l'asilo **/
				comando = new MySqlCommand("SELECT s.asilo FROM presenzeBimbi AS p "
				                           +"LEFT OUTER JOIN sezioni AS s ON p.sezioneID=s.ID "
				                           +"WHERE p.bimboID=?bimboID AND DATE(p.inData)=DATE(?data) "
				                           +"ORDER BY p.inData DESC");
				comando.Parameters.AddWithValue("?bimboID", bimboID );
				comando.Parameters.AddWithValue("?data", date.Date );
				InfoNidoResult risultatoPresenze = database.getResult(comando);
				// The descending order makes the latest presence of the day win. Through the LEFT
				// JOIN, a presence without a section gives a null asilo, which becomes "".
				if( risultatoPresenze.dataTable.Rows.Count > 0 )
				{
					asilo = risultatoPresenze.dataTable.Rows[0]["asilo"].ToString();
				}
				else
				{
					string sezioneID = BambiniUtils.getSezioneData(  bimboID, date, database);
					if( sezioneID != null )
					{
						comando = new MySqlCommand("SELECT asilo FROM sezioni WHERE ID=?sezID");
						comando.Parameters.AddWithValue("?sezID", sezioneID );
						risultato = database.getResult(comando);
						if( risultato.dataTable.Rows.Count > 0 )
						{
							// A null section asilo keeps the "Nido" default.
							if( !risultato.dataTable.Rows[0]["asilo"].GetType().Equals(typeof(System.DBNull)) )
								asilo = risultato.dataTable.Rows[0]["asilo"].ToString();
						}
					}
				}
			}

			DataSet scheda = SchedeUtils.GetSchedaBimboSezioneDSetInData(bimboID, date, asilo, database );
			// Renamed after merging, because the merged DataSet may be either the child's or the
			// section's sheet.
			scheda.DataSetName = "schedaBimbo";

			// In the code below, index 0 is passed as the section ID for the teacher query and
			// index 1 is used as the group name.
			string[] gruppo = BambiniUtils.getSezioneSottogruppoData( bimboID, date, database );

			if( !scheda.Tables["info"].Columns.Contains( "gruppo" ) )
				scheda.Tables["info"].Columns.Add( "gruppo" );
			// An empty gruppo makes printing show the rows of every group, with per-group headings
			// on section sheets.
			scheda.Tables["info"].Rows[0]["gruppo"] = "";

			comando = new MySqlCommand("SELECT gruppo FROM presenzeBimbi WHERE bimboID=?bimboID AND DATE(inData)=DATE(?data) ORDER BY inData DESC");
			comando.Parameters.AddWithValue("?bimboID", bimboID );
			comando.Parameters.AddWithValue("?data", date.Date );
			InfoNidoResult risultatoGruppo = database.getResult(comando);
			// The group recorded on the day's latest presence takes precedence; the assigned
			// subgroup is the fallback only when no presence has a non-null group.
			if( risultatoGruppo.dataTable.Rows.Count > 0 &&
			   !risultatoGruppo.dataTable.Rows[0]["gruppo"].GetType().Equals(typeof(System.DBNull))	)
			{
				scheda.Tables["info"].Rows[0]["gruppo"] = risultatoGruppo.dataTable.Rows[0]["gruppo"].ToString();
			}
			else
			{
				if( gruppo!= null && gruppo[1] != null )
					scheda.Tables["info"].Rows[0]["gruppo"] = gruppo[1];
			}

			// Insegnanti
			scheda.Tables.Add( "insegnante" );
			scheda.Tables["insegnante"].Columns.Add( "nomeCognome" );
			scheda.Tables["insegnante"].Columns.Add( "ruolo" );

			scheda.Tables.Add( "bimbo" );
			scheda.Tables["bimbo"].Columns.Add( "sesso" );
			comando = new MySqlCommand("SELECT sesso FROM bimbi WHERE ID=?bimboID"); 
			comando.Parameters.AddWithValue("?bimboID", bimboID );
			risultato = database.getResult(comando);
			DataRow infoRow = scheda.Tables["bimbo"].NewRow();
			// sesso is copied unchanged; printing checks for exactly "Maschile", and any other
			// value gets the feminine forms.
			infoRow[ "sesso" ] = risultato.dataTable.Rows[0]["sesso"];
			scheda.Tables["bimbo"].Rows.Add( infoRow );
			string prefPrintEduEnable = PreferenzeUtils.getValoreText("SchedePrintEduEnable", "ND", database );
			// A missing preference (null) or any value other than "0" lists the teachers; only "0"
			// turns the list off.
			if( prefPrintEduEnable == null || prefPrintEduEnable.CompareTo("0") != 0 )
			{
				comando = new MySqlCommand("SELECT a.nome, a.cognome, es.descrizione FROM eduSez AS es JOIN adulti AS a ON es.eduID=a.ID WHERE es.sezID=?sezioneID"); 
				// With no section known, the parameter is NULL. In SQL, es.sezID = NULL matches no
				// row, so no teachers are listed.
				if( gruppo!= null && gruppo[0] != null )
					comando.Parameters.AddWithValue("?sezioneID", gruppo[0] );
				else
					comando.Parameters.AddWithValue("?sezioneID", null );
				risultato = database.getResult(comando);
				foreach( DataRow row in risultato.dataTable.Rows )
				{
					infoRow = scheda.Tables["insegnante"].NewRow();
					infoRow[ "nomeCognome" ] = row["nome"].ToString()+" "+row["cognome"].ToString();
					// A null description gives an empty role, and printing then omits the
					// parentheses.
					infoRow[ "ruolo" ] = row["descrizione"] is System.DBNull ? "" : row["descrizione"].ToString();
					scheda.Tables["insegnante"].Rows.Add( infoRow );
				}
			}

			// 1+ arrivi ingressi
			scheda.Tables.Add( "inOut" );
			scheda.Tables["inOut"].Columns.Add( "inOrario" );
			scheda.Tables["inOut"].Columns.Add( "inFriendly" );
			scheda.Tables["inOut"].Columns.Add( "outOrario" );
			scheda.Tables["inOut"].Columns.Add( "outFriendly" );
			// The ascending order prints the day's entries and exits in time order.
			comando = new MySqlCommand("SELECT * FROM presenzeBimbi WHERE bimboID=?bimboID AND DATE(inData)=DATE(?data) ORDER BY inData");
			comando.Parameters.AddWithValue("?bimboID", bimboID );
			comando.Parameters.AddWithValue("?data", date.Date );
			risultato = database.getResult(comando);
			// Counts the presences actually listed; it later sets view.schedaSave.
			int oncelez = 0;
			foreach( DataRow row in risultato.dataTable.Rows )
			{
				// Rows whose inData and outData print as the same text are skipped. A presence
				// without an exit has a null outData, which prints as "", so it is kept.
				if( row[ "inData"].ToString().CompareTo( row[ "outData"].ToString() ) != 0 )
				{
					oncelez++;
					infoRow = scheda.Tables["inOut"].NewRow();
					DateTime tempo = Convert.ToDateTime(row[ "inData"] );
					// Times are formatted HH:mm, so 9 hours and 5 minutes becomes "09:05".
					infoRow[ "inOrario" ] = tempo.Hour.ToString("00")+":"+tempo.Minute.ToString("00");
					if( !row.IsNull("outData") )
					{
						tempo = Convert.ToDateTime(row[ "outData"] );
						infoRow[ "outOrario" ] = tempo.Hour.ToString("00")+":"+tempo.Minute.ToString("00");
					}
					else
						infoRow[ "outOrario" ] = "";

					// A registered adult's name comes from that adult's parentele row for this
					// child. If that row is missing, inFriendly stays null and prints as "".
					// Otherwise the free-text escort is used, or "".
					if( !row.IsNull("inAdultoID") )
					{
						comando = new MySqlCommand("SELECT friendly FROM parentele WHERE adultoID=?adultoID AND bimboID=?bimboID");
						comando.Parameters.AddWithValue("?adultoID", row[ "inAdultoID"] );
						comando.Parameters.AddWithValue("?bimboID", bimboID );
						InfoNidoResult risultato2 = database.getResult(comando);
						if( risultato2.dataTable.Rows.Count > 0 )
							infoRow[ "inFriendly" ] = risultato2.dataTable.Rows[0]["friendly"];
					}
					else if( !row.IsNull("inAccompagnatore") )
						infoRow[ "inFriendly" ] = row[ "inAccompagnatore" ];
					else
						infoRow[ "inFriendly" ] = "";

					// Same lookup for the exit: a registered adult first, then the free-text
					// delegate.
					if( !row.IsNull("outAdultoID") )
					{
						comando = new MySqlCommand("SELECT friendly FROM parentele WHERE adultoID=?adultoID AND bimboID=?bimboID");
						comando.Parameters.AddWithValue("?adultoID", row[ "outAdultoID"] );
						comando.Parameters.AddWithValue("?bimboID", bimboID );
						InfoNidoResult risultato2 = database.getResult(comando);
						if( risultato2.dataTable.Rows.Count > 0 )
							infoRow[ "outFriendly" ] = risultato2.dataTable.Rows[0]["friendly"];
					}
					else if( !row.IsNull("outDelegato") )
						infoRow[ "outFriendly" ] = row[ "outDelegato"];
					else
						infoRow[ "outFriendly" ] = "";

					scheda.Tables["inOut"].Rows.Add( infoRow );
				}

			}

			// view carries the heading date and the schedaSave flag. schedaBimboView adds
			// adultoFriendly later, and schedaBimboWeb renames the table to web.
			scheda.Tables.Add( "view" );
			scheda.Tables["view"].Columns.Add( "data" );
			scheda.Tables["view"].Columns.Add( "schedaSave" );

			string dataInViewFormat = "";
			// Italian weekday names; every DayOfWeek value has a case, so the string is never left
			// empty.
			switch( date.DayOfWeek )
			{
				case DayOfWeek.Monday:
				dataInViewFormat = "Lunedì";
				break;
				case DayOfWeek.Tuesday:
				dataInViewFormat = "Martedì";
				break;
				case DayOfWeek.Wednesday:
				dataInViewFormat = "Mercoledì";
				break;
				case DayOfWeek.Thursday:
				dataInViewFormat = "Giovedì";
				break;
				case DayOfWeek.Friday:
				dataInViewFormat = "Venerdì";
				break;
				case DayOfWeek.Saturday:
				dataInViewFormat = "Sabato";
				break;
				case DayOfWeek.Sunday:
				dataInViewFormat = "Domenica";
				break;
			}
			infoRow = scheda.Tables["view"].NewRow();
			// The format is "<weekday> dd/MM/yyyy", with day 7 and month 3 written as "07/03".
			// schedaBimboWeb relies on the single space to split off the date part.
			infoRow[ "data" ] = dataInViewFormat+" "+date.Day.ToString("00")+"/"+date.Month.ToString("00")+"/"+date.Year.ToString("0000") ;
			// "1" when at least one presence row was listed, otherwise "0".
			if( oncelez > 0 )
				infoRow[ "schedaSave" ] = "1";
			else
				infoRow[ "schedaSave" ] = "0";
			scheda.Tables["view"].Rows.Add( infoRow );

			return scheda;
		}

		/// <summary>
		/// Return the view formatted base on the date
		/// </summary>
		static public string schedaBimboView( InfoNidoDB database,string bimboID, string adultoID, DateTime date, bool outDataSet )
		{
			// Renders a child's sheet for one day as text addressed to one adult. adultoFriendly
			// must be added before printSchedaBimboViewTesto runs, because the greeting reads it.
			// When outDataSet is true, the text is wrapped in a small XML document holding the
			// view date and the text.
			MySqlCommand comando;

			DataSet scheda = schedaBimboBase( database, bimboID, date );
			if( scheda == null ) {
				return null;
			}

			scheda.Tables["view"].Columns.Add( "adultoFriendly" );
							
			comando = new MySqlCommand("SELECT friendly FROM parentele WHERE adultoID=?adultoID AND bimboID=?bimboID"); 
			comando.Parameters.AddWithValue("?adultoID", adultoID );
			comando.Parameters.AddWithValue("?bimboID", bimboID );

			InfoNidoResult risultato = database.getResult(comando);

			// Without a parentele row, the column stays null, ToString yields "" and the greeting
			// has no name.
			if( risultato.dataTable.Rows.Count > 0 )
				scheda.Tables["view"].Rows[0]["adultoFriendly"] = risultato.dataTable.Rows[0]["friendly"];

			string testo = printSchedaBimboViewTesto( scheda, scheda.Tables["info"].Rows[0]["asilo"].ToString() );
			if(outDataSet)
			{
				// The wrapper holds a view table with only the data column and a scheda table with
				// the single testo row.
				DataSet singleScheda = new DataSet( "schedaBimbo" );
				singleScheda.Tables.Add( "view" );
				singleScheda.Tables["view"].Columns.Add( "data" );
				singleScheda.Tables["view"].Rows.Add(
					new object[] { scheda.Tables["view"].Rows[0]["data"].ToString() }
				);
				singleScheda.Tables.Add( "scheda" );
				singleScheda.Tables["scheda"].Columns.Add( "testo" );
				singleScheda.Tables["scheda"].Rows.Add(
					new object[] { testo }
				);

				StringWriter writer = new StringWriter();
				singleScheda.WriteXml(writer);
				string output = writer.ToString();
				writer.Close();
				return output;
			}

			return testo;
		}

		/// <summary>
		/// Uses the database server's current time rather than the local clock, shifted by offset
		/// days; "-1" gives the previous day. AddDays keeps the time of day, but every query
		/// downstream compares calendar days only.
		/// </summary>
		static public string schedaBimboView( InfoNidoDB database,string bimboID, string adultoID, string offset, bool outDataSet )
		{
			object oraObject = database.getCurrentTime();
			if( oraObject == null ) {
				return null;
			}

			DateTime date = (DateTime)oraObject;
			Double offsetDouble = Convert.ToDouble( offset );
			date = date.AddDays( offsetDouble );

			return schedaBimboView( database,bimboID, adultoID, date, outDataSet );
		}


		/// <summary>
		/// costruisce la scheda bimbo in formato testo
		/// </summary>
		static public string printSchedaBimboViewTesto( DataSet scheda, string asilo )
		{
			// Needs the DataSet produced by schedaBimboView: info.gruppo and info.tipo,
			// view.adultoFriendly, and the tables inOut, insegnante and bimbo. Sections are
			// emitted in a fixed order: greeting, attendance, communications, morning snack,
			// activities, lunch, naps, afternoon snack, nappy changes, dinner, teachers, goodbye.
			// Each section appears only if at least one of its rows passes the group filter.
			string testoScheda = "";
			string gruppoInfo = scheda.Tables["info"].Rows[0]["gruppo"].ToString();
			string tipoInfo = scheda.Tables["info"].Rows[0]["tipo"].ToString();
			bool isNido = scheda.Tables["info"].Rows[0]["asilo"].ToString().CompareTo( "Nido" ) == 0;

			string precGruppo;
			int    onceGestito;

			testoScheda += "Ciao";
			if( scheda.Tables["view"].Rows[0]["adultoFriendly"].ToString().Length > 0 )
				testoScheda += " "+scheda.Tables["view"].Rows[0]["adultoFriendly"].ToString();
			// The literal "%%%nl%%%nl" is the NEWLINE token twice.
			testoScheda += ", oggi ti racconto che...%%%nl%%%nl";

			// With no listed presence, an absence note is printed instead of the attendance lines.
			// More than one teacher selects the plural wording; zero or one teacher selects the
			// singular. "Nido" selects educatore or educatori, any other asilo insegnante or
			// insegnanti.
			if( scheda.Tables["inOut"].Rows.Count <= 0 )
			{
				testoScheda += DATOSTART;
				if( scheda.Tables["insegnante"].Rows.Count > 1 )
				{
					testoScheda += "I miei ";
					if( isNido ) {
						testoScheda += "educatori";
					} else {
						testoScheda += "insegnanti";
					}
					testoScheda += " desiderano farti sapere che";
				}
				else
				{
					testoScheda += "Il mio ";
					if( isNido ) {
						testoScheda += "educatore";
					} else {
						testoScheda += "insegnante";
					}
					testoScheda += " desidera farti sapere che";
				}

				testoScheda += " la mia presenza oggi non è stata registrata.%%%dt%%%nl%%%nl";
			}
			// The attendance block gets its image and margin only when there are several rows, or
			// when the single row has an exit time. One entry without an exit is printed bare. The
			// same test is repeated after the loop, so the margin is closed exactly when it was
			// opened.
			if( scheda.Tables["inOut"].Rows.Count > 1 ||
				( scheda.Tables["inOut"].Rows.Count > 0 && scheda.Tables["inOut"].Rows[0]["outOrario"].ToString().Length > 0 ) )
			{
				testoScheda += IMGPRESENZE+LEFTMARGINSTART;
			}
			foreach( DataRow row in scheda.Tables["inOut"].Rows )
			{
				testoScheda += "Sono ";
				// Verbs and participles are gendered from bimbo.sesso for each phrase.
				if( scheda.Tables["bimbo"].Rows[0]["sesso"].ToString().CompareTo( "Maschile" ) == 0 )
					testoScheda += "entrato ";
				else
					testoScheda += "entrata ";
				testoScheda += "all'asilo alle ore "+DATOSTART+row[ "inOrario"].ToString()+DATOSTOP;
				if( row[ "inFriendly"].ToString().Length > 0 )
				{
					if( scheda.Tables["bimbo"].Rows[0]["sesso"].ToString().CompareTo( "Maschile" ) == 0 )
						testoScheda += " accompagnato ";
					else
						testoScheda += " accompagnata ";
					testoScheda += "da "+DATOSTART+row[ "inFriendly"].ToString()+DATOSTOP+".%%%nl";
				}
				else
					testoScheda += ".%%%nl";

				if( row[ "outOrario"].ToString().Length > 0 )
				{
					testoScheda += "Sono ";
					if( scheda.Tables["bimbo"].Rows[0]["sesso"].ToString().CompareTo( "Maschile" ) == 0 )
						testoScheda += "uscito ";
					else
						testoScheda += "uscita ";
					testoScheda += "dall'asilo alle ore "+DATOSTART+row[ "outOrario"].ToString()+DATOSTOP;
					if( row[ "outFriendly"].ToString().Length > 0 )
						testoScheda += " con "+DATOSTART+row[ "outFriendly"].ToString()+DATOSTOP+".%%%nl";
					else
						testoScheda += ".%%%nl";
				}
				// Each presence ends with an extra NEWLINE, leaving a blank line between entries.
				testoScheda += NEWLINE;

			}
			if( scheda.Tables["inOut"].Rows.Count > 1 ||
				( scheda.Tables["inOut"].Rows.Count > 0 && scheda.Tables["inOut"].Rows[0]["outOrario"].ToString().Length > 0 ) )
			{
				testoScheda += LEFTMARGINSTOP;
			}

			precGruppo = "";
			onceGestito = 0;
			foreach( DataRow row in scheda.Tables["o"].Rows )
			{
				// The "Tutti" default is written back into the caller's DataSet, so the row keeps
				// it after rendering.
				if( row[ "s" ].ToString().Length <= 0 )
					row[ "s" ] = "Tutti";

				// A row is shown when no group is set, when its group equals gruppoInfo, or when
				// it is for "Tutti". With gruppoInfo "Blu", rows for "Blu" and "Tutti" print and
				// rows for "Rossi" are skipped.
				if( gruppoInfo.Length <= 0 || gruppoInfo.CompareTo( row[ "s" ].ToString() ) == 0 || row[ "s" ].ToString().CompareTo( "Tutti" ) == 0 )
				{
					// The image and margin markers are emitted only before the first row that
					// passes the filter.
					if( onceGestito == 0 )
						testoScheda += IMGCOMUNICAZIONI+LEFTMARGINSTART;
					if( onceGestito == 0 )
					{
						// Child sheets, or sheets with a known group, get one first-person heading
						// for the whole section.
						if( tipoInfo.CompareTo( "Bimbo" ) == 0 || gruppoInfo.Length > 0 )
							testoScheda += "Queste sono le comunicazioni della giornata:%%%nl";
					}
					// Section sheets without a group get a heading each time the group changes
					// from the previous printed row. For rows with groups Tutti, Tutti, Blu,
					// headings come before rows 1 and 3.
					if( precGruppo.CompareTo( row[ "s" ].ToString() ) != 0 &&
						tipoInfo.CompareTo( "Bimbo" ) != 0 && gruppoInfo.Length <= 0 )
					{
						// A blank line separates a new group heading from the rows before it, but
						// not at the top of the section.
						if( row.Table.Rows.IndexOf( row ) > 0 && onceGestito > 0 )
							testoScheda += NEWLINE;
						if( row[ "s" ].ToString().CompareTo( "Tutti" ) == 0 )
							testoScheda += "Queste sono le comunicazioni per "+DATOSTART+"tutti i gruppi"+DATOSTOP+":%%%nl";
						else
							testoScheda += "Queste sono le comunicazioni per il gruppo "+DATOSTART+row[ "s" ].ToString()+DATOSTOP+":%%%nl";
					}

					testoScheda += "- ";
					// The sender prefix appears only when m is filled.
					if( row[ "m" ].ToString().Length > 0 )
						testoScheda += DATOSTART+row[ "m" ].ToString()+DATOSTOP+" comunica che: ";

					testoScheda += DATOSTART+row[ "d" ].ToString()+DATOSTOP+"%%%nl";

					precGruppo = row[ "s" ].ToString();
					onceGestito++;
				}
			}
			// The margin is closed only if the section opened it. A single printed row also gets
			// an extra NEWLINE, presumably to keep spacing similar to multi-row sections.
			if( onceGestito > 0 )
				testoScheda += LEFTMARGINSTOP+"%%%nl";
			if( onceGestito == 1 )
				testoScheda += NEWLINE;

			// The meal helper returns an empty string when no snack row passes the filter, so
			// nothing at all is added in that case.
			testoScheda += printPastiSchedaBimboViewTesto( scheda.Tables["sm"], gruppoInfo, tipoInfo );

			precGruppo = "";
			onceGestito = 0;
			foreach( DataRow row in scheda.Tables["a"].Rows )
			{
				if( row[ "s" ].ToString().Length <= 0 )
					row[ "s" ] = "Tutti";

				if( gruppoInfo.Length <= 0 || gruppoInfo.CompareTo( row[ "s" ].ToString() ) == 0 || row[ "s" ].ToString().CompareTo( "Tutti" ) == 0 )
				{
					if( onceGestito == 0 )
						testoScheda += IMGATTIVITA+LEFTMARGINSTART;
					if( onceGestito == 0 )
					{
						if( tipoInfo.CompareTo( "Bimbo" ) == 0 || gruppoInfo.Length > 0 )
							testoScheda += "Ho svolto le seguenti attività:%%%nl";
					}
					if( precGruppo.CompareTo( row[ "s" ].ToString() ) != 0 &&
						tipoInfo.CompareTo( "Bimbo" ) != 0 && gruppoInfo.Length <= 0 )
					{
						if( row.Table.Rows.IndexOf( row ) > 0 && onceGestito > 0 )
							testoScheda += NEWLINE;
						if( row[ "s" ].ToString().CompareTo( "Tutti" ) == 0 )
							testoScheda += "Queste sono le attività svolte da "+DATOSTART+"tutti i gruppi"+DATOSTOP+":%%%nl";
						else
							testoScheda += "Queste sono le attività svolte dal gruppo "+DATOSTART+row[ "s" ].ToString()+DATOSTOP+":%%%nl";
					}
					
					testoScheda += "- ";
					// Time prefix: only i gives "Dalle ore i: "; i and f give the full range; f
					// alone, or neither, prints no time.
					if( row[ "i" ].ToString().Length > 0 && row[ "f" ].ToString().Length <= 0 )
						testoScheda += "Dalle ore "+DATOSTART+row[ "i" ].ToString()+DATOSTOP+": ";
					else if( row[ "i" ].ToString().Length > 0 && row[ "f" ].ToString().Length > 0 )
						testoScheda += "Dalle ore "+DATOSTART+row[ "i" ].ToString()+DATOSTOP+" alle ore "+DATOSTART+row[ "f" ].ToString()+DATOSTOP+": ";

					testoScheda += DATOSTART+row[ "d" ].ToString()+DATOSTOP;

					if( row[ "n" ].ToString().Length > 0 )
						testoScheda += " - "+DATOSTART+row[ "n" ].ToString()+DATOSTOP;
					testoScheda += NEWLINE;

					precGruppo = row[ "s" ].ToString();
					onceGestito++;
				}
			}
			if( onceGestito > 0 )
				testoScheda += LEFTMARGINSTOP+"%%%nl";
			if( onceGestito == 1 )
				testoScheda += NEWLINE;

			// Lunch is placed between activities and naps.
			testoScheda += printPastiSchedaBimboViewTesto( scheda.Tables["p"], gruppoInfo, tipoInfo );

			precGruppo = "";
			onceGestito = 0;
			foreach( DataRow row in scheda.Tables["r"].Rows )
			{
				if( row[ "s" ].ToString().Length <= 0 )
					row[ "s" ] = "Tutti";

				if( gruppoInfo.Length <= 0 || gruppoInfo.CompareTo( row[ "s" ].ToString() ) == 0 || row[ "s" ].ToString().CompareTo( "Tutti" ) == 0 )
				{
					if( onceGestito == 0 )
						testoScheda += IMGRIPOSI+LEFTMARGINSTART;
					if( onceGestito == 0 )
					{
						if( tipoInfo.CompareTo( "Bimbo" ) == 0 || gruppoInfo.Length > 0 )
							testoScheda += "Ho fatto i seguenti sonnellini:%%%nl";
					}
					if( precGruppo.CompareTo( row[ "s" ].ToString() ) != 0 &&
						tipoInfo.CompareTo( "Bimbo" ) != 0 && gruppoInfo.Length <= 0 )
					{
						if( row.Table.Rows.IndexOf( row ) > 0 && onceGestito > 0 )
							testoScheda += NEWLINE;
						if( row[ "s" ].ToString().CompareTo( "Tutti" ) == 0 )
							testoScheda += DATOSTART+"Tutti i gruppi"+DATOSTOP+" hanno fatto i seguenti sonnellini:%%%nl";
						else
							testoScheda += "Il gruppo "+DATOSTART+row[ "s" ].ToString()+DATOSTOP+" ha fatto i seguenti sonnellini:%%%nl";
					}
					
					testoScheda += "- ";
					// Same time rules as activities, but with no colon, because naps have no
					// description after the time.
					if( row[ "i" ].ToString().Length > 0 && row[ "f" ].ToString().Length <= 0 )
						testoScheda += "Dalle ore "+DATOSTART+row[ "i" ].ToString()+DATOSTOP;
					else if( row[ "i" ].ToString().Length > 0 && row[ "f" ].ToString().Length > 0 )
						testoScheda += "Dalle ore "+DATOSTART+row[ "i" ].ToString()+DATOSTOP+" alle ore "+DATOSTART+row[ "f" ].ToString()+DATOSTOP;
					
					if( row[ "n" ].ToString().Length > 0 )
						testoScheda += " - "+DATOSTART+row[ "n" ].ToString()+DATOSTOP;
					testoScheda += NEWLINE;

					precGruppo = row[ "s" ].ToString();
					onceGestito++;
				}
			}
			if( onceGestito > 0 )
				testoScheda += LEFTMARGINSTOP+"%%%nl";
			if( onceGestito == 1 )
				testoScheda += NEWLINE;

			// The afternoon snack comes after naps and before nappy changes.
			testoScheda += printPastiSchedaBimboViewTesto( scheda.Tables["sp"], gruppoInfo, tipoInfo );

			precGruppo = "";
			onceGestito = 0;
			foreach( DataRow row in scheda.Tables["sc"].Rows )
			{
				if( row[ "s" ].ToString().Length <= 0 )
					row[ "s" ] = "Tutti";

				if( gruppoInfo.Length <= 0 || gruppoInfo.CompareTo( row[ "s" ].ToString() ) == 0 || row[ "s" ].ToString().CompareTo( "Tutti" ) == 0 )
				{
					if( onceGestito == 0 )
						testoScheda += IMGSCARICHE+LEFTMARGINSTART;
					if( onceGestito == 0 )
					{
						if( tipoInfo.CompareTo( "Bimbo" ) == 0 || gruppoInfo.Length > 0 )
							testoScheda += "Ho fatto la popò:%%%nl";
					}
					if( precGruppo.CompareTo( row[ "s" ].ToString() ) != 0 &&
						tipoInfo.CompareTo( "Bimbo" ) != 0 && gruppoInfo.Length <= 0 )
					{
						if( row.Table.Rows.IndexOf( row ) > 0 && onceGestito > 0 )
							testoScheda += NEWLINE;
						if( row[ "s" ].ToString().CompareTo( "Tutti" ) == 0 )
							testoScheda += DATOSTART+"Tutti i gruppi"+DATOSTOP+" hanno fatto la popò:%%%nl";
						else
							testoScheda += "Il gruppo "+DATOSTART+row[ "s" ].ToString()+DATOSTOP+" ha fatto la popò:%%%nl";
					}

					testoScheda += "- ";
					testoScheda += DATOSTART+row[ "d" ].ToString()+DATOSTOP;					

					if( row[ "n" ].ToString().Length > 0 )
						testoScheda += " - "+DATOSTART+row[ "n" ].ToString()+DATOSTOP;
					testoScheda += NEWLINE;

					precGruppo = row[ "s" ].ToString();
					onceGestito++;
				}
			}
			if( onceGestito > 0 )
				testoScheda += LEFTMARGINSTOP+"%%%nl";
			if( onceGestito == 1 )
				testoScheda += NEWLINE;

			// Dinner is the last section before the teacher list.
			testoScheda += printPastiSchedaBimboViewTesto( scheda.Tables["c"], gruppoInfo, tipoInfo );

			// Nothing is printed when no teachers were loaded or the preference disabled them.
			if( scheda.Tables["insegnante"].Rows.Count > 0 )
			{
				if( scheda.Tables["insegnante"].Rows.Count > 1 )
				{
					testoScheda += "Ti ricordo che i miei ";
					if( isNido ) {
						testoScheda += "educatori";
					} else {
						testoScheda += "insegnanti";
					}
					// The whole list sits inside one DATOSTART/DATOSTOP pair, each name followed
					// by NEWLINE and a role in parentheses when present.
					testoScheda += " sono: "+DATOSTART+NEWLINE;
					foreach( DataRow row in scheda.Tables["insegnante"].Rows )
					{
						testoScheda += row[ "nomeCognome" ].ToString()
							+(row[ "ruolo" ].ToString().Length > 0 ? " ("+row[ "ruolo" ].ToString()+")" : "")
							+NEWLINE;
					}
					testoScheda += DATOSTOP+"%%%nl%%%nl";
				}
				else
				{
					testoScheda += "Ti ricordo che il mio ";
					if( isNido ) {
						testoScheda += "educatore";
					} else {
						testoScheda += "insegnante";
					}
					testoScheda += " è "+DATOSTART+scheda.Tables["insegnante"].Rows[0]["nomeCognome"].ToString()
						+(scheda.Tables["insegnante"].Rows[0]["ruolo"].ToString().Length > 0 ? " ("+scheda.Tables["insegnante"].Rows[0]["ruolo"].ToString()+")" : "")
						+DATOSTOP+".%%%nl%%%nl";
				}
			}

			testoScheda += "Ciao!";

			return testoScheda;
		}

		/// <summary>
		/// parte della costruzione della scheda bimbo in formato testo
		/// </summary>
		static public string printPastiSchedaBimboViewTesto( DataTable table, string gruppoInfo, string tipoInfo )
		{
			// Renders one meal table, sm, p, sp or c, using the same group filter and heading
			// rules as the sections in printSchedaBimboViewTesto. The text is collected in a
			// separate buffer and returned only when at least one row passed the filter, so an
			// empty meal adds nothing. The table name decides both the image and the wording; any
			// name other than sm, p or sp is treated as dinner.
			string gruppoPasto = "";
			string precGruppo = "";
			int onceGestito = 0;

			foreach( DataRow row in table.Rows )
			{
				if( row[ "s" ].ToString().Length <= 0 )
					row[ "s" ] = "Tutti";

				if( gruppoInfo.Length <= 0 || gruppoInfo.CompareTo( row[ "s" ].ToString() ) == 0 || row[ "s" ].ToString().CompareTo( "Tutti" ) == 0 )
				{
					if( onceGestito == 0 )
					{
						if( table.TableName.CompareTo( "sm" ) == 0 )
							gruppoPasto += IMGSPUNTINOMATTINO+LEFTMARGINSTART;
						else if( table.TableName.CompareTo( "p" ) == 0 )
							gruppoPasto += IMGPRANZO+LEFTMARGINSTART;
						else if( table.TableName.CompareTo( "sp" ) == 0 )
							gruppoPasto += IMGSPUNTINOPOMERIGGIO+LEFTMARGINSTART;
						else
							gruppoPasto += IMGCENA+LEFTMARGINSTART;
					}
					if( onceGestito == 0 )
					{
						// The first-person heading shows the time range of the first printed row
						// only. Both the morning snack and lunch use "Al mattino".
						if( tipoInfo.CompareTo( "Bimbo" ) == 0 || gruppoInfo.Length > 0 )
						{
							if( table.TableName.CompareTo( "sm" ) == 0 || table.TableName.CompareTo( "p" ) == 0 )
								gruppoPasto += "Al mattino ";
							else if( table.TableName.CompareTo( "sp" ) == 0 )
								gruppoPasto += "Nel pomeriggio ";
							else
								gruppoPasto += "La sera ";

							if( row[ "i" ].ToString().Length > 0 && row[ "f" ].ToString().Length <= 0 )
								gruppoPasto += "dalle ore "+DATOSTART+row[ "i" ].ToString()+DATOSTOP+" ";
							else if( row[ "i" ].ToString().Length > 0 && row[ "f" ].ToString().Length > 0 )
								gruppoPasto += "dalle ore "+DATOSTART+row[ "i" ].ToString()+DATOSTOP+" alle ore "+DATOSTART+row[ "f" ].ToString()+DATOSTOP+" ";

							if( table.TableName.CompareTo( "sm" ) == 0 || table.TableName.CompareTo( "sp" ) == 0 )
								gruppoPasto += "ho fatto uno spuntino con:%%%nl";
							else if( table.TableName.CompareTo( "p" ) == 0 )
								gruppoPasto += "ho pranzato con:%%%nl";
							else
								gruppoPasto += "ho cenato con:%%%nl";

						}
					}
					// A per-group heading shows the times of the row that starts the group.
					if( precGruppo.CompareTo( row[ "s" ].ToString() ) != 0 &&
						tipoInfo.CompareTo( "Bimbo" ) != 0 && gruppoInfo.Length <= 0 )
					{
					
						if( row.Table.Rows.IndexOf( row ) > 0 && onceGestito > 0 )
							gruppoPasto += NEWLINE;

						if( table.TableName.CompareTo( "sm" ) == 0 || table.TableName.CompareTo( "p" ) == 0 )
							gruppoPasto += "Al mattino ";
						else if( table.TableName.CompareTo( "sp" ) == 0 )
							gruppoPasto += "Nel pomeriggio ";
						else
							gruppoPasto += "La sera ";

						if( row[ "i" ].ToString().Length > 0 && row[ "f" ].ToString().Length <= 0 )
							gruppoPasto += "dalle ore "+DATOSTART+row[ "i" ].ToString()+DATOSTOP+" ";
						else if( row[ "i" ].ToString().Length > 0 && row[ "f" ].ToString().Length > 0 )
							gruppoPasto += "dalle ore "+DATOSTART+row[ "i" ].ToString()+DATOSTOP+" alle ore "+DATOSTART+row[ "f" ].ToString()+DATOSTOP+" ";

						
						if( row[ "s" ].ToString().CompareTo( "Tutti" ) == 0 )
						{
							gruppoPasto += DATOSTART+"tutti i gruppi"+DATOSTOP;

							if( table.TableName.CompareTo( "sm" ) == 0 || table.TableName.CompareTo( "sp" ) == 0 )
								gruppoPasto += " hanno fatto uno spuntino con:%%%nl";
							else if( table.TableName.CompareTo( "p" ) == 0 )
								gruppoPasto += " hanno pranzato con:%%%nl";
							else
								gruppoPasto += " hanno cenato con:%%%nl";
						}
						else
						{
							gruppoPasto += "il gruppo "+DATOSTART+row[ "s" ].ToString()+DATOSTOP;

							if( table.TableName.CompareTo( "sm" ) == 0 || table.TableName.CompareTo( "sp" ) == 0 )
								gruppoPasto += " ha fatto uno spuntino con:%%%nl";
							else if( table.TableName.CompareTo( "p" ) == 0 )
								gruppoPasto += " ha pranzato con:%%%nl";
							else
								gruppoPasto += " ha cenato con:%%%nl";
						}
					}
					gruppoPasto += "- ";

					// Only p and c have a t column; when t is filled, the line reads "t: d" inside
					// a single data marker pair.
					if( row.Table.Columns.Contains("t") && row[ "t" ].ToString().Length > 0 )
						gruppoPasto += DATOSTART+row[ "t" ].ToString()+": "+row[ "d" ].ToString()+DATOSTOP;
					else
						gruppoPasto += DATOSTART+row[ "d" ].ToString()+DATOSTOP;

					// The quantity q, when present, follows in parentheses.
					if( row[ "q" ].ToString().Length > 0 )
						gruppoPasto += " "+DATOSTART+"("+row[ "q" ].ToString()+")"+DATOSTOP;

					if( row[ "n" ].ToString().Length > 0 )
						gruppoPasto += " - "+DATOSTART+row[ "n" ].ToString()+DATOSTOP;
					gruppoPasto += NEWLINE;

					precGruppo = row[ "s" ].ToString();
					onceGestito++;
				}

			}

			string risultato = "";
			// The closing margin, plus one extra NEWLINE for a single row, mirrors the handling of
			// the other sections.
			if( onceGestito > 0 )
				risultato += gruppoPasto+LEFTMARGINSTOP+"%%%nl";
			if( onceGestito == 1 )
				risultato +=  NEWLINE;
			return risultato;
		}

		static public string schedaBimboWeb( InfoNidoDB database, string bimboID, DateTime date )
		{
			// Renders a child's day as compact XML for the web: the schedaBimboBase DataSet with
			// fields removed, the date shortened and every table and column given a short name.
			// The section tables keep their names, which are already short. The result is the XML
			// with indentation and blank lines removed.
			DataSet scheda = schedaBimboBase( database, bimboID, date );
			if( scheda == null ) {
				return null;
			}

			// Renamed first, because the steps below address the table as web.
			scheda.Tables["view"].TableName = "web";

			// The child's ID replaces sesso as the only column of the bimbo table.
			scheda.Tables["bimbo"].Columns.Add( "ID" );
			scheda.Tables["bimbo"].Rows[0]["ID"] = bimboID.ToString();
			scheda.Tables["bimbo"].Columns.Remove( "sesso" );
			
			scheda.Tables["web"].Columns.Remove( "schedaSave" );
			scheda.Tables["info"].Columns.Remove( "web" );

			// "<weekday> dd/MM/yyyy" is split on spaces and the second token kept, so only
			// "dd/MM/yyyy" is published.
			scheda.Tables["web"].Rows[0][ "data" ] = scheda.Tables["web"].Rows[0][ "data" ].ToString().Split( new char[] {' '}, StringSplitOptions.RemoveEmptyEntries )[1];

			scheda.DataSetName = "s";
			scheda.Tables["info"].TableName = "i";
			scheda.Tables["insegnante"].TableName = "in";
			scheda.Tables["bimbo"].TableName = "b";
			scheda.Tables["inOut"].TableName = "io";
			scheda.Tables["web"].TableName = "w";

			// These renames need tipo and gruppo to exist; the getters and schedaBimboBase add
			// them.
			scheda.Tables["i"].Columns["ver"].ColumnName = "v";
			scheda.Tables["i"].Columns["asilo"].ColumnName = "a";
			scheda.Tables["i"].Columns["tipo"].ColumnName = "t";
			scheda.Tables["i"].Columns["gruppo"].ColumnName = "g";

			scheda.Tables["in"].Columns["nomeCognome"].ColumnName = "n";
			scheda.Tables["in"].Columns["ruolo"].ColumnName = "r";

			scheda.Tables["io"].Columns["inOrario"].ColumnName = "io";
			scheda.Tables["io"].Columns["inFriendly"].ColumnName = "if";
			scheda.Tables["io"].Columns["outOrario"].ColumnName = "oo";
			scheda.Tables["io"].Columns["outFriendly"].ColumnName = "of";

			scheda.Tables["w"].Columns["data"].ColumnName = "d";

			StringWriter writer = new StringWriter();
			scheda.WriteXml(writer);
			string output = writer.ToString();
			writer.Close();
			// WriteXml breaks lines with Environment.NewLine. Splitting on '\n' and trimming each
			// line also removes a trailing '\r' and the indentation, and the lines are rejoined
			// with a bare '\n'.
			string[] outputLines = output.Split( new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries );
			string outputTrimed = "";
			for( int k = 0; k < outputLines.Length; k++ )
			{
				outputTrimed += outputLines[k].Trim();
				if( k != ( outputLines.Length - 1 ) )
					outputTrimed += "\n";
			}

			return outputTrimed;
		}

		/// <summary>
		/// Collects the rows due for publication, in a fixed order that schedaBimbiWebSync and
		/// freeSchedePresBimbiWebList rely on: [0] presences with webSync '1', [1] child sheets and
		/// [2] section sheets whose XML contains &lt;web&gt;1&lt;/web&gt;. Each query is limited to
		/// children with a current contract for the asilo and a parent who has web access, is not
		/// banned and has username and password of at least 6 characters. The newest 800, 800 and
		/// 50 rows are returned.
		/// </summary>
		static public InfoNidoResult[] getSchedePresBimbiWebList( InfoNidoDB database, string webSerial )
		{
			string asilo = "Nido";
			// The eighth character of webSerial chooses the asilo: "M" gives Materna, anything
			// else Nido. The serial must be at least eight characters long.
			if( webSerial.Substring(7, 1).CompareTo( "M" ) == 0 )
				asilo = "Materna";

			MySqlCommand comando;
			comando = new MySqlCommand("SELECT pr.bimboID, pr.inData, pr.webSync FROM presenzeBimbi AS pr "
			                           +"WHERE pr.webSync='1' AND pr.inData<=NOW() "
			                           +"AND pr.bimboID IN "
			                              +"(SELECT DISTINCT b.ID FROM bimbi AS b "
			                                +"JOIN parentele AS p ON b.ID=p.bimboID "
			                                +"JOIN adulti AS a ON p.adultoID=a.ID "
			                                +"JOIN contratti AS c ON b.ID=c.bimboID "
			                                +"WHERE p.webAccess='1' AND a.bannato='0' "
			                                +"AND CURDATE() >= c.dataInizio AND CURDATE() <= c.dataFine "
			                                +"AND LENGTH(a.username) >= 6 AND LENGTH(a.password) >= 6 "
			                                +"AND c.asilo='"+asilo+"') "
			                           +"ORDER BY pr.inData DESC LIMIT 0, 800" );
			InfoNidoResult presencesList = database.getResult( comando );
			
			comando = new MySqlCommand("SELECT s.bimboID, s.data, s.datiXML FROM schedeBimbi AS s "
			                           +"WHERE s.data<=CURRENT_DATE AND s.datiXML LIKE '%<web>1</web>%' "
			                           +"AND s.bimboID IN "
			                             +"(SELECT DISTINCT b.ID FROM bimbi AS b "
			                               +"JOIN parentele AS p ON b.ID=p.bimboID "
			                               +"JOIN adulti AS a ON p.adultoID=a.ID "
			                               +"JOIN contratti AS c ON b.ID=c.bimboID "
			                               +"WHERE p.webAccess='1' AND a.bannato='0' "
			                               +"AND CURDATE() >= c.dataInizio AND CURDATE() <= c.dataFine "
			                               +"AND LENGTH(a.username) >= 6 AND LENGTH(a.password) >= 6 "
			                               +"AND c.asilo='"+asilo+"') "
			                           +"ORDER BY s.data DESC LIMIT 0, 800" );
			InfoNidoResult schede = database.getResult( comando );

			comando = new MySqlCommand("SELECT s.sezioneID, s.data, s.datiXML FROM schedeSezioni AS s "
			                           +"WHERE s.data<=CURRENT_DATE AND s.datiXML LIKE '%<web>1</web>%' "
			                           +"AND s.sezioneID IN "
			                             +"(SELECT DISTINCT bs.sezioneID FROM bimbiSezioni AS bs "
			                               +"JOIN parentele AS p ON bs.bimboID=p.bimboID "
			                               +"JOIN adulti AS a ON p.adultoID=a.ID "
			                               +"JOIN contratti AS c ON bs.bimboID=c.bimboID "
			                               +"WHERE p.webAccess='1' AND a.bannato='0' "
			                               +"AND CURDATE() >= c.dataInizio AND CURDATE() <= c.dataFine "
			                               +"AND LENGTH(a.username) >= 6 AND LENGTH(a.password) >= 6 "
			                               +"AND c.asilo='"+asilo+"') "
			                           +"ORDER BY s.data DESC LIMIT 0, 50" );
			InfoNidoResult schedeSezione = database.getResult( comando );

			InfoNidoResult[] resultsList = new InfoNidoResult[3];
			resultsList[0] = presencesList;
			resultsList[1] = schede;
			resultsList[2] = schedeSezione;
			return resultsList;
		}

		/// <summary>
		/// Clears the publication flags on exactly the rows returned by getSchedePresBimbiWebList,
		/// so the next call no longer returns them. Each of the three tables is written back with
		/// saveResult.
		/// </summary>
		static public void freeSchedePresBimbiWebList( InfoNidoDB database, InfoNidoResult[] schedePresBimbiWebList  )
		{
			string newDatiXML;

			//presenze
			foreach( DataRow row in schedePresBimbiWebList[0].dataTable.Rows )
			{
				// EndEdit commits the change on the DataRow before the table is saved.
				row[ "webSync" ] = "0";
				row.EndEdit();
			}
			database.saveResult( schedePresBimbiWebList[0] );

			// schede
			newDatiXML = "";
			foreach( DataRow row in schedePresBimbiWebList[1].dataTable.Rows )
			{
				if( row[ "datiXML" ] != System.DBNull.Value )
				{
					// A sheet whose XML cannot be rewritten (null result) is left unchanged and so
					// stays flagged.
					newDatiXML = changeSchedaWebFlag( row[ "datiXML" ].ToString(), false );
					if( newDatiXML != null )
						row[ "datiXML" ] = newDatiXML;
				}
				row.EndEdit();
			}
			database.saveResult( schedePresBimbiWebList[1] );

			// schedeSezioni
			newDatiXML = "";
			foreach( DataRow row in schedePresBimbiWebList[2].dataTable.Rows )
			{
				if( row[ "datiXML" ] != System.DBNull.Value )
				{
					newDatiXML = changeSchedaWebFlag( row[ "datiXML" ].ToString(), false );
					if( newDatiXML != null )
						row[ "datiXML" ] = newDatiXML;
				}
				row.EndEdit();
			}
			database.saveResult( schedePresBimbiWebList[2] );
		}

		/// <summary>
		/// Turns the flagged rows into the set of distinct (child, day) pairs to publish and
		/// concatenates each pair's schedaBimboWeb XML inside an &lt;sb&gt; element. Presences and
		/// child sheets give their pairs directly. A flagged section sheet gives one pair for every
		/// child of that section and date who also passes the web-access check. asilo is quoted
		/// here because it is written into SQL text and passed on to BimbiOfSezGruppo.
		/// </summary>
		static public string schedaBimbiWebSync( InfoNidoDB database,
		                                         InfoNidoResult[] schedePresBimbiWebList,
		                                         string webSerial )
		{
			string testoWeb = "";
			DateTime data;
			bool trovato = false;
			string asilo = "'Nido'";
			if( webSerial.Substring(7, 1).CompareTo( "M" ) == 0 )
				asilo = "'Materna'";

			DataTable DTbimbiDate = new DataTable();
			DTbimbiDate.Columns.Add( "bimboID" ).DataType = System.Type.GetType("System.String");
			DTbimbiDate.Columns.Add( "data" ).DataType = System.Type.GetType("System.DateTime");
			
			foreach( DataRow row in schedePresBimbiWebList[0].dataTable.Rows )
			{
				trovato = false;
				// The time is dropped so that several presences on one day collapse into a single
				// pair.
				data = new DateTime( ((DateTime)row[ "inData" ]).Year, ((DateTime)row[ "inData" ]).Month, ((DateTime)row[ "inData" ]).Day );
				foreach( DataRow row2 in DTbimbiDate.Rows )
				{
					if( row2["bimboID"].ToString().CompareTo( row["bimboID"].ToString() ) == 0 )
					{
						if( ((DateTime)row2["data"]).CompareTo( data ) == 0 )
							trovato = true;
					}
				}

				if( !trovato )
					DTbimbiDate.Rows.Add( new object[]{ row["bimboID"].ToString(), data } );
			}

			foreach( DataRow row in schedePresBimbiWebList[1].dataTable.Rows )
			{
				trovato = false;
				data = new DateTime( ((DateTime)row[ "data" ]).Year, ((DateTime)row[ "data" ]).Month, ((DateTime)row[ "data" ]).Day );
				foreach( DataRow row2 in DTbimbiDate.Rows )
				{
					if( row2["bimboID"].ToString().CompareTo( row["bimboID"].ToString() ) == 0 )
					{
						if( ((DateTime)row2["data"]).CompareTo( data ) == 0 )
							trovato = true;
					}
				}

				if( !trovato )
					DTbimbiDate.Rows.Add( new object[]{ row["bimboID"].ToString(), data } );
			}

			// Per-call caches of children already found eligible or ineligible, so each child is
			// checked against the database at most once even when it appears under many section
			// sheets.
			DataTable bimbiTrovati = new DataTable();
			bimbiTrovati.Columns.Add( "id" );
			DataTable bimbiNOTrovati = new DataTable();
			bimbiNOTrovati.Columns.Add( "id" );

			foreach( DataRow row in schedePresBimbiWebList[2].dataTable.Rows )
			{
				DataTable listaBimbi = DBUtils.BimbiOfSezGruppo( row["sezioneID"].ToString(),
				                                            asilo,
				                                            (DateTime)row["data"],
				                                            database );
				foreach( DataRow row3 in listaBimbi.Rows )
				{
					trovato = false;
					data = new DateTime( ((DateTime)row[ "data" ]).Year, ((DateTime)row[ "data" ]).Month,
					                    ((DateTime)row[ "data" ]).Day );
					
					foreach( DataRow row2 in DTbimbiDate.Rows )
					{
						if( row2["bimboID"].ToString().CompareTo( row3["ID"].ToString() ) == 0 )
						{
							if( ((DateTime)row2["data"]).CompareTo( data ) == 0 )
								trovato = true;
						}
					}
					
					// Only pairs not yet present go on to the eligibility check; a cached eligible
					// child simply gets the new date.
					if( !trovato )
					{
						trovato = false;
						foreach( DataRow row2 in bimbiTrovati.Rows )
						{
							if( row3["ID"].ToString().CompareTo( row2["id"].ToString() ) == 0 )
							{
								trovato = true;
								break;
							}
						}
						if( trovato )
							DTbimbiDate.Rows.Add( new object[]{ row3["ID"].ToString(), data } );
						else
						{
							trovato = false;
							foreach( DataRow row2 in bimbiNOTrovati.Rows )
							{
								if( row3["ID"].ToString().CompareTo( row2["id"].ToString() ) == 0 )
								{
									trovato = true;
									break;
								}
							}
							if( !trovato )
							{
								MySqlCommand comando = new MySqlCommand("SELECT b.ID FROM bimbi AS b JOIN parentele AS p ON b.ID=p.bimboID JOIN adulti AS a ON p.adultoID=a.ID JOIN contratti AS c ON b.ID=c.bimboID WHERE b.ID=?bimboID AND p.webAccess='1' AND a.bannato='0' AND CURDATE() >= c.dataInizio AND CURDATE() <= c.dataFine AND LENGTH(a.username) >= 6 AND LENGTH(a.password) >= 6 AND c.asilo="+asilo);
								
								comando.Parameters.AddWithValue("?bimboID", row3["ID"].ToString() );
								
								InfoNidoResult risultato = database.getResult( comando );
								if( risultato.dataTable.Rows.Count > 0 )
								{
									bimbiTrovati.Rows.Add( new object[]{ row3["ID"].ToString() } );
									DTbimbiDate.Rows.Add( new object[]{ row3["ID"].ToString(), data } );
								}																			
								else
									bimbiNOTrovati.Rows.Add( new object[]{ row3["ID"].ToString() } );
							}
						}
					}
				}
			}
			
			foreach( DataRow row in DTbimbiDate.Rows )
			{
				// Children whose rendering returns null are skipped; each rendered sheet ends with
				// a newline inside the wrapper.
				string schedaBimbo = schedaBimboWeb( database, row["bimboID"].ToString(), (DateTime)row[ "data" ] );
				if( schedaBimbo != null )
					testoWeb += schedaBimbo+"\n";
			}
			testoWeb = "<sb>\n"+testoWeb+"</sb>";

			return testoWeb;
		}

		/// <summary>
		/// Parses sheet XML, sets info.web of the first info row to "1" or "0", and serializes the
		/// result again. If there is no info table or no web column, the XML is rewritten without
		/// that change. Any exception, malformed XML for example, returns null, which every caller
		/// treats as "leave the stored XML as it is".
		/// </summary>
		static public string changeSchedaWebFlag( string scheda, bool flag )
		{
			try
			{
				DataSet tmpScheda = new DataSet();
				StringReader reader = new StringReader(scheda);
				tmpScheda.ReadXml(reader, XmlReadMode.InferSchema );
				reader.Close();

				if( tmpScheda.Tables.Contains("info")
					&& tmpScheda.Tables["info"].Columns.Contains("web")
					&& tmpScheda.Tables["info"].Rows.Count >= 0 )
				{
					if( flag )
						tmpScheda.Tables["info"].Rows[0]["web"] = "1";
					else
						tmpScheda.Tables["info"].Rows[0]["web"] = "0";
				}

	            // WriteXml takes the root element name from the DataSet name inferred from the
	            // original root, so the root is kept.
	            StringWriter writer = new StringWriter();
				tmpScheda.WriteXml(writer);
				string output = writer.ToString();
				writer.Close();
				return output;
			}
			catch( Exception )
			{
			}

			return null;
		}

		/// <summary>
		/// Flags a child's data from the last 400 days for republication: the child's sheets, the
		/// sheets of every section the child is linked to, and the presences. The next
		/// getSchedePresBimbiWebList call picks them up. A flagged section sheet will later be
		/// published for all eligible children of that section, not only this one.
		/// </summary>
		static public void setSchedePresWebFlag( InfoNidoDB database, string bimboID )
		{
			// The 400-day window is measured from NOW(), so it includes the current time of day.
			MySqlCommand comando = new MySqlCommand("SELECT bimboID, data, datiXML FROM schedeBimbi WHERE bimboID=?bid AND data >= (NOW() - INTERVAL 400 DAY)");
			
			comando.Parameters.AddWithValue("?bid", bimboID );
			
			InfoNidoResult risultato = database.getResult( comando );

			string newDatiXML;
			foreach( DataRow row in risultato.dataTable.Rows )
			{
				if( row[ "datiXML" ] != System.DBNull.Value )
				{
					newDatiXML = changeSchedaWebFlag( row[ "datiXML" ].ToString(), true );
					if( newDatiXML != null )
						row[ "datiXML" ] = newDatiXML;
				}
				row.EndEdit();
			}
			database.saveResult( risultato );


			comando = new MySqlCommand("SELECT ss.sezioneID, ss.data, ss.datiXML FROM schedeSezioni AS ss LEFT OUTER JOIN bimbiSezioni AS bs ON bs.sezioneID=ss.sezioneID WHERE bs.bimboID=?bid AND ss.data >= (NOW() - INTERVAL 400 DAY)");
			
			comando.Parameters.AddWithValue("?bid", bimboID );
			
			risultato = database.getResult( comando );

			foreach( DataRow row in risultato.dataTable.Rows )
			{
				if( row[ "datiXML" ] != System.DBNull.Value )
				{
					newDatiXML = changeSchedaWebFlag( row[ "datiXML" ].ToString(), true );
					if( newDatiXML != null )
						row[ "datiXML" ] = newDatiXML;
				}
				row.EndEdit();
			}
			database.saveResult( risultato );


			// Presences are flagged with a direct UPDATE, since they need no XML rewriting.
			comando = new MySqlCommand("UPDATE presenzeBimbi SET webSync='1' WHERE bimboID=?bid AND inData >= (NOW() - INTERVAL 400 DAY)");
			comando.Parameters.AddWithValue("?bid", bimboID );
			database.update( comando );
		}
	}
}
