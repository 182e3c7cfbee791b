/*
 * Computes prepaid top-up balances for a child at a date, either for one service or for one
 * module. Each balance starts from saldoIniziale of the newest 'PR' payment that begins on or
 * before the date, then subtracts the charges since then. Service charges come from bimbiServizi
 * prices; module charges are summed from presenzeBimbi prices of closed attendances falling inside
 * a contract for that module. The scalar overloads pick element 0 (net) or 1 (VAT included) of the
 * _Array methods. isBambinoInRegola checks these balances against a threshold from the options,
 * and ricaricheModuloSuccessive looks for top-ups dated after a given day.
 */
using System;
using MySql.Data.MySqlClient;

namespace InfoNido {
	// "static class" e' C#.NET 2.0
	public static class RicaricheUtils {
		// Ritorna il saldo piu' recente al momento della ricarica
		public static decimal getSaldoServizio(string bimboID, string servizioID, bool saldoIvato, DateTime data, InfoNidoDB database)
		{
			// Same as the overload below, with no payment excluded.
			return getSaldoServizio(bimboID, servizioID, saldoIvato, null, data, database);
		}

		public static decimal getSaldoServizio(string bimboID, string servizioID, bool saldoIvato, string escludiID, DateTime data, InfoNidoDB database)
		{
			// Index 1 holds the VAT-included balance and index 0 the net balance.
			return getSaldoServizio_Array(bimboID, servizioID, saldoIvato, escludiID, data, database)[saldoIvato ? 1 : 0];
		}

		// Ritorna il saldo piu' recente al momento della ricarica
		public static decimal[] getSaldoServizio_Array(string bimboID, string servizioID, bool saldoIvato, string escludiID, DateTime data, InfoNidoDB database) {
			// Returns { net, VAT included }. The VAT element stays 0 unless saldoIvato is set, net
			// is nonzero and exactly one iva row is found for the service.
			decimal netto = 0;
			InfoNidoResult result;
			// When escludiID is given, the payment with that ID is skipped, so the next most
			// recent top-up is used; the fragment ends in AND so it slots in before the other
			// conditions.
			string escludiCondition = (escludiID != null && escludiID.Length > 0) ? " ID!=?escludiID AND" : "";
			// ORDER BY dataInizio DESC with LIMIT 1 keeps only the newest top-up that has started
			// by data.
			MySqlCommand cmd = new MySqlCommand("SELECT dataInizio AS dataEmissione, dataScadenza, saldoIniziale FROM pagamenti WHERE" + escludiCondition + " tipo='PR' AND bimboID=?bimboID AND servizioID=?servizioID AND dataInizio<=?data ORDER BY dataInizio DESC LIMIT 1");
			if (escludiCondition.Length > 0) {
				cmd.Parameters.AddWithValue("?escludiID", escludiID);
			}
			cmd.Parameters.AddWithValue("?bimboID", bimboID);
			cmd.Parameters.AddWithValue("?servizioID", servizioID);
			cmd.Parameters.AddWithValue("?data", data);
			InfoNidoResult res = database.getResult(cmd);

			// se non ho una ricarica applicabile allora il saldo non ha senso, faccio i conti con i prezzi attuali e ritorno un saldo negativo
			if (res.dataTable.Rows.Count == 0) {
				// With no top-up, the balance is minus the sum of all prices up to data; prices 5
				// and 7 give -12.
				netto = 0;
				cmd = new MySqlCommand("SELECT prezzo FROM bimbiServizi WHERE bimboID=?bimboID AND servizioID=?servizioID AND data<=?data ORDER BY data ASC");
				cmd.Parameters.AddWithValue("?bimboID", bimboID);
				cmd.Parameters.AddWithValue("?servizioID", servizioID);
				cmd.Parameters.AddWithValue("?data", data.ToString("yyyy-MM-dd"));
				result = database.getResult(cmd);
				foreach(System.Data.DataRow pricerow in result.dataTable.Rows) {
					netto -= decimal.Parse(pricerow["prezzo"].ToString());
				}
			}
			else {
				// Otherwise the initial balance of the top-up is the starting point for the
				// subtractions below.
				netto = decimal.Parse(res.dataTable.Rows[0]["saldoIniziale"].ToString());
				// controllo la validita' della ricarica
				DateTime inizio = (DateTime)res.dataTable.Rows[0]["dataEmissione"];
				// A top-up with no dataScadenza never expires, because no date is after
				// DateTime.MaxValue.
				DateTime fine = DateTime.MaxValue;
				if (res.dataTable.Rows[0]["dataScadenza"] != DBNull.Value) {
					fine = (DateTime)res.dataTable.Rows[0]["dataScadenza"];
				}
				// se la ricarica e' scaduta allora ci futo tutta la differenza dall'ultima ricarica scaduta
				DateTime dataDateOnly = data.Date;
				// Only calendar dates are compared, so a top-up that expires on data itself still
				// counts as valid.
				if (dataDateOnly.CompareTo(fine.Date) > 0) {
					// Expired case: first subtract the charges from the start of the top-up
					// through its expiry, inclusive.
					cmd = new MySqlCommand("SELECT prezzo FROM bimbiServizi WHERE bimboID=?bimboID AND servizioID=?servizioID AND ?dataInizio<=data AND data<=?dataFine ORDER BY data ASC");
					cmd.Parameters.AddWithValue("?bimboID", bimboID);
					cmd.Parameters.AddWithValue("?servizioID", servizioID);
					cmd.Parameters.AddWithValue("?dataInizio", inizio);
					cmd.Parameters.AddWithValue("?dataFine", fine);
					result = database.getResult(cmd);
					foreach(System.Data.DataRow pricerow in result.dataTable.Rows) {
						netto -= decimal.Parse(pricerow["prezzo"].ToString());
					}
					// Credit left at expiry is dropped while a debt carries forward: balance 50
					// with 30 charged ends at 20 and is set to 0, but 70 charged leaves -20.
					if (netto >= 0) {
						netto = 0;
					}
					// Then subtract the charges strictly after expiry up to data; the strict <
					// keeps the expiry day from being counted twice.
					cmd = new MySqlCommand("SELECT prezzo FROM bimbiServizi WHERE bimboID=?bimboID AND servizioID=?servizioID AND ?dataInizio<data AND data<=?data ORDER BY data ASC");
					cmd.Parameters.AddWithValue("?bimboID", bimboID);
					cmd.Parameters.AddWithValue("?servizioID", servizioID);
					cmd.Parameters.AddWithValue("?dataInizio", fine);
					cmd.Parameters.AddWithValue("?data", data.ToString("yyyy-MM-dd"));
					result = database.getResult(cmd);
					foreach(System.Data.DataRow pricerow in result.dataTable.Rows) {
						netto -= decimal.Parse(pricerow["prezzo"].ToString());
					}
				}
				else { // se la ricarica non e' scaduta allora ci futo tutta la differenza dall'inizio della ricarica
					// Valid case: subtract every charge from the start of the top-up through data;
					// balance 100 with prices 10 and 10 gives 80.
					cmd = new MySqlCommand("SELECT prezzo FROM bimbiServizi WHERE bimboID=?bimboID AND servizioID=?servizioID AND ?dataInizio<=data AND data<=?dataFine ORDER BY data ASC");
					cmd.Parameters.AddWithValue("?bimboID", bimboID);
					cmd.Parameters.AddWithValue("?servizioID", servizioID);
					cmd.Parameters.AddWithValue("?dataInizio", inizio);
					cmd.Parameters.AddWithValue("?dataFine", data.ToString("yyyy-MM-dd"));
					result = database.getResult(cmd);
					foreach(System.Data.DataRow pricerow in result.dataTable.Rows) {
						netto -= decimal.Parse(pricerow["prezzo"].ToString());
					}
				}
			}
			// calcolo il totale ivato eventualmente
			decimal ivato = 0;
			// The VAT-included value is built from the net balance and the service's iva rate
			// through PagamentiUtils.getTotaleIvatoDecimal.
			if (saldoIvato && netto != 0) {
				cmd = new MySqlCommand("SELECT iva FROM servizi WHERE ID=?servizioID");
				cmd.Parameters.AddWithValue("?servizioID", servizioID);
				result = database.getResult(cmd);
				if (result.dataTable.Rows.Count == 1) {
					ivato = PagamentiUtils.getTotaleIvatoDecimal(netto, decimal.Parse(result.dataTable.Rows[0]["iva"].ToString()));
				}
			}
			return new decimal[] { netto, ivato };
		}
		
		// Ritorna il saldo piu' recente al momento della ricarica
		public static decimal getSaldoModulo(string bimboID, bool saldoIvato, DateTime data, InfoNidoDB database) {
			// Finds the distinct top-up modules (ricarica='1') of the child's contracts covering
			// data; a balance is computed only when there is exactly one.
			MySqlCommand cmd = new MySqlCommand("SELECT DISTINCT m.ID, m.tipo FROM contratti AS c JOIN moduli AS m ON c.moduloID=m.ID WHERE c.bimboID=?bimboID AND c.dataInizio<=?data AND c.dataFine>=?data AND m.ricarica='1'");
			cmd.Parameters.AddWithValue("?bimboID", bimboID);
			cmd.Parameters.AddWithValue("?data", data.Year.ToString("0000") + '-' + data.Month.ToString("00") + '-' + data.Day.ToString("00"));
			InfoNidoResult result = database.getResult(cmd);
			if (result.dataTable.Rows.Count == 1) {
				return getSaldoModulo(bimboID, result.dataTable.Rows[0]["ID"].ToString(), result.dataTable.Rows[0]["tipo"].ToString(), saldoIvato, data, database);
			}
			else {
				// With zero or several modules the result is decimal.MaxValue, which no threshold
				// test in isBambinoInRegola counts as too low.
				return decimal.MaxValue;
			}
		}
		public static decimal getSaldoModulo(string bimboID, string moduloID, string tipoModulo, bool saldoIvato, DateTime data, InfoNidoDB database) {
			// Same as the overload below, with no payment excluded.
			return getSaldoModulo(bimboID, moduloID, tipoModulo, saldoIvato, null, data, database);
		}
		public static decimal getSaldoModulo(string bimboID, string moduloID, string tipoModulo, bool saldoIvato, string escludiID, DateTime data, InfoNidoDB database)
		{
			// Index 1 holds the VAT-included balance and index 0 the net balance.
			return getSaldoModulo_Array(bimboID, moduloID, tipoModulo, saldoIvato, escludiID, data, database)[saldoIvato ? 1 : 0];
		}

		public static decimal[] getSaldoModulo_Array(string bimboID, bool saldoIvato, DateTime data, InfoNidoDB database)
		{
			// Same module lookup as getSaldoModulo; no payment is excluded on this path.
			MySqlCommand cmd = new MySqlCommand("SELECT DISTINCT m.ID, m.tipo FROM contratti AS c JOIN moduli AS m ON c.moduloID=m.ID WHERE c.bimboID=?bimboID AND c.dataInizio<=?data AND c.dataFine>=?data AND m.ricarica='1'");
			cmd.Parameters.AddWithValue("?bimboID", bimboID);
			cmd.Parameters.AddWithValue("?data", data.Year.ToString("0000") + '-' + data.Month.ToString("00") + '-' + data.Day.ToString("00"));
			InfoNidoResult result = database.getResult(cmd);
			if (result.dataTable.Rows.Count == 1) {
				return getSaldoModulo_Array(bimboID, result.dataTable.Rows[0]["ID"].ToString(), result.dataTable.Rows[0]["tipo"].ToString(), saldoIvato, null, data, database);
			}
			else {
				// Both elements are decimal.MaxValue when no single module applies.
				return new decimal[] { decimal.MaxValue, decimal.MaxValue };
			}
		}
		// Ritorna il saldo piu' recente al momento della ricarica
		public static decimal[] getSaldoModulo_Array(string bimboID, string moduloID, string tipoModulo, bool saldoIvato, string escludiID, DateTime data, InfoNidoDB database) {
			decimal netto = 0;
			decimal prezzoTotale;
			// Dropping the time part makes the payment search and date bounds work on whole days.
			data = data.Date;
			InfoNidoResult result;
			string escludiCondition = (escludiID != null && escludiID.Length > 0) ? " ID!=?escludiID AND" : "";
			MySqlCommand cmd = new MySqlCommand("SELECT dataInizio AS dataEmissione, dataScadenza, saldoIniziale FROM pagamenti WHERE" + escludiCondition + " tipo='PR' AND bimboID=?bimboID AND moduloID=?moduloID AND dataInizio<=?data ORDER BY dataInizio DESC LIMIT 1");
			if (escludiCondition.Length > 0) {
				cmd.Parameters.AddWithValue("?escludiID", escludiID);
			}
			cmd.Parameters.AddWithValue("?bimboID", bimboID);
			cmd.Parameters.AddWithValue("?moduloID", moduloID);
			cmd.Parameters.AddWithValue("?data", data);
			InfoNidoResult res = database.getResult(cmd);
			
			// se non ho una ricarica applicabile allora il saldo non ha senso, faccio i conti con i contratti attuali e ritorno un saldo negativo
			if (res.dataTable.Rows.Count == 0) {
				netto = 0;
				// With no top-up, the balance is minus the total price of closed attendances
				// (outData set) on days covered by a contract for this module, up to data. IFNULL
				// turns an empty sum into 0.
				cmd = new MySqlCommand("SELECT IFNULL(SUM(pb.prezzo), 0) AS prezzoTotale FROM presenzeBimbi AS pb JOIN contratti AS c ON pb.bimboID=c.bimboID AND DATE(pb.inData)>=c.dataInizio AND DATE(pb.inData)<=c.dataFine WHERE pb.outData IS NOT NULL AND pb.bimboID=?bimboID AND c.moduloID=?moduloID AND DATE(pb.inData)<=DATE(?data) ORDER BY pb.inData ASC");
				cmd.Parameters.AddWithValue("?bimboID", bimboID);
				cmd.Parameters.AddWithValue("?moduloID", moduloID);
				cmd.Parameters.AddWithValue("?data", data.ToString("yyyy-MM-dd"));
				result = database.getResult(cmd);
				if (result.dataTable.Rows.Count > 0) {
					prezzoTotale = decimal.Parse(result.dataTable.Rows[0]["prezzoTotale"].ToString());
					netto -= prezzoTotale;
				}
			}
			else {
				netto = decimal.Parse(res.dataTable.Rows[0]["saldoIniziale"].ToString());
				// controllo la validita' della ricarica
				DateTime inizio = (DateTime)res.dataTable.Rows[0]["dataEmissione"];
				DateTime fine = DateTime.MaxValue;
				if (res.dataTable.Rows[0]["dataScadenza"] != DBNull.Value) {
					fine = (DateTime)res.dataTable.Rows[0]["dataScadenza"];
				}
				// se la ricarica e' scaduta allora ci futo tutta la differenza dall'ultima ricarica scaduta
				DateTime dataDateOnly = data.Date;
				// Same expiry rule as for services: only calendar dates are compared.
				if (dataDateOnly.CompareTo(fine.Date) > 0) {
					// Expired case: subtract attendance charges from the start of the top-up
					// through its expiry, inclusive.
					cmd = new MySqlCommand("SELECT IFNULL(SUM(pb.prezzo), 0) AS prezzoTotale FROM presenzeBimbi AS pb JOIN contratti AS c ON pb.bimboID=c.bimboID AND DATE(pb.inData)>=c.dataInizio AND DATE(pb.inData)<=c.dataFine WHERE pb.outData IS NOT NULL AND pb.bimboID=?bimboID AND c.moduloID=?moduloID AND DATE(?dataInizio)<=DATE(pb.inData) AND DATE(pb.inData)<=DATE(?dataFine) ORDER BY pb.inData ASC");
					cmd.Parameters.AddWithValue("?bimboID", bimboID);
					cmd.Parameters.AddWithValue("?moduloID", moduloID);
					cmd.Parameters.AddWithValue("?dataInizio", inizio);
					cmd.Parameters.AddWithValue("?dataFine", fine);
					result = database.getResult(cmd);
					if (result.dataTable.Rows.Count > 0) {
						prezzoTotale = decimal.Parse(result.dataTable.Rows[0]["prezzoTotale"].ToString());
						netto -= prezzoTotale;
					}
					// Leftover credit at expiry is zeroed while a debt carries forward, as in the
					// service version.
					if (netto >= 0) {
						netto = 0;
					}
					// Then subtract charges on days strictly after expiry up to data.
					cmd = new MySqlCommand("SELECT IFNULL(SUM(pb.prezzo), 0) AS prezzoTotale FROM presenzeBimbi AS pb JOIN contratti AS c ON pb.bimboID=c.bimboID AND DATE(pb.inData)>=c.dataInizio AND DATE(pb.inData)<=c.dataFine WHERE pb.outData IS NOT NULL AND pb.bimboID=?bimboID AND c.moduloID=?moduloID AND DATE(?dataInizio)<DATE(pb.inData) AND DATE(pb.inData)<=DATE(?data) ORDER BY pb.inData ASC");
					cmd.Parameters.AddWithValue("?bimboID", bimboID);
					cmd.Parameters.AddWithValue("?moduloID", moduloID);
					cmd.Parameters.AddWithValue("?dataInizio", fine);
					cmd.Parameters.AddWithValue("?data", data.ToString("yyyy-MM-dd"));
					result = database.getResult(cmd);
					if (result.dataTable.Rows.Count > 0) {
						prezzoTotale = decimal.Parse(result.dataTable.Rows[0]["prezzoTotale"].ToString());
						netto -= prezzoTotale;
					}
				}
				else { // se la ricarica non e' scaduta allora ci futo tutta la differenza dall'inizio della ricarica
					// Valid case: subtract attendance charges from the start of the top-up through
					// data.
					cmd = new MySqlCommand("SELECT IFNULL(SUM(pb.prezzo), 0) AS prezzoTotale FROM presenzeBimbi AS pb JOIN contratti AS c ON pb.bimboID=c.bimboID AND DATE(pb.inData)>=c.dataInizio AND DATE(pb.inData)<=c.dataFine WHERE pb.outData IS NOT NULL AND pb.bimboID=?bimboID AND c.moduloID=?moduloID AND DATE(?dataInizio)<=DATE(pb.inData) AND DATE(pb.inData)<=DATE(?dataFine) ORDER BY pb.inData ASC");
					cmd.Parameters.AddWithValue("?bimboID", bimboID);
					cmd.Parameters.AddWithValue("?moduloID", moduloID);
					cmd.Parameters.AddWithValue("?dataInizio", inizio);
					cmd.Parameters.AddWithValue("?dataFine", data.ToString("yyyy-MM-dd"));
					result = database.getResult(cmd);
					if (result.dataTable.Rows.Count > 0) {
						prezzoTotale = decimal.Parse(result.dataTable.Rows[0]["prezzoTotale"].ToString());
						netto -= prezzoTotale;
					}
				}
			}
			// calcolo il totale ivato eventualmente
			decimal ivato = 0;
			if (saldoIvato && netto != 0) {
				// For modules the VAT rate is read from moduli instead of servizi.
				cmd = new MySqlCommand("SELECT iva FROM moduli WHERE ID=?moduloID");
				cmd.Parameters.AddWithValue("?moduloID", moduloID);
				result = database.getResult(cmd);
				if (result.dataTable.Rows.Count == 1) {
					ivato = PagamentiUtils.getTotaleIvatoDecimal(netto, decimal.Parse(result.dataTable.Rows[0]["iva"].ToString()));
				}
			}
			return new decimal[] { netto, ivato };
		}

		public static bool isBambinoInRegola(string bimboID, DateTime data, InfoNidoDB database) {
			// The threshold comes from option "notifiche"/"ricaricheSoglia" and defaults to "0"
			// when the option is missing. decimal.Parse throws on text that is not a number.
			decimal soglia = decimal.Parse(OpzioniUtils.getValue("notifiche", "ricaricheSoglia") ?? "0");
			// The module balance is checked first; a result of decimal.MaxValue, meaning no single
			// module, always passes.
			if (getSaldoModulo(bimboID, false, data, database) < soglia) {
				return false;
			}
			// Lists the top-up services (ricarica='1') across all of the child's contracts for one
			// asilo value; the contract dates are not filtered here.
			MySqlCommand cmd = new MySqlCommand("SELECT DISTINCT s.ID FROM contratti AS c JOIN contrattiServizi AS cs ON c.ID=cs.contrattoID JOIN servizi AS s ON cs.servizioID=s.ID WHERE c.bimboID=?bimboID AND c.asilo=?asilo AND s.ricarica='1'");
			cmd.Parameters.AddWithValue("?bimboID", bimboID);
			// The asilo value follows the running version: "Nido" for VER_INFONIDO_ADMIN,
			// "Materna" otherwise.
			if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN) {
				cmd.Parameters.AddWithValue("?asilo", "Nido");
			} else {
				cmd.Parameters.AddWithValue("?asilo", "Materna");
			}
			InfoNidoResult result = database.getResult(cmd);
			foreach(System.Data.DataRow row in result.dataTable.Rows) {
				// Any service under the threshold fails the child; true is returned only when
				// every check passes.
				if (getSaldoServizio(bimboID, row["ID"].ToString(), false, data, database) < soglia) {
					return false;
				}
			}
			return true;
		}

		public static bool ricaricheModuloSuccessive(string bimboID, DateTime data, InfoNidoDB database) {
			// True when a 'PR' payment for the module of a contract covering data begins strictly
			// after data.
			MySqlCommand cmd = new MySqlCommand("SELECT DISTINCT p.dataInizio AS dataEmissione FROM pagamenti AS p JOIN contratti AS c ON (p.moduloID=c.moduloID AND c.bimboID=p.bimboID) WHERE p.tipo='PR' AND c.bimboID=?bimboID AND c.dataInizio<=?data AND c.dataFine>=?data AND p.dataInizio>?data");
			cmd.Parameters.AddWithValue("?bimboID", bimboID);
			cmd.Parameters.AddWithValue("?data", data.Date);
			InfoNidoResult ricaricheSuccessiveRes = database.getResult(cmd);
			if (ricaricheSuccessiveRes.dataTable.Rows.Count >= 1) {
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// rappresenta i criteri di ricerca
		/// </summary>
		public struct _searchParam {
			/// <summary>
			/// filtro da applicare
			/// </summary>
			public ricaricheFilter filtro;

			/// <summary>
			/// rappresenta il valore DTPicker della data iniziale
			/// </summary>
			public DateTime daDTPicker;

			/// <summary>
			/// rappresenta il valore DTPicker della data finale
			/// </summary>
			public DateTime aDTPicker;
		}

		/// <summary>
		/// rappresenta i filtri disponibili
		/// </summary>
		public enum ricaricheFilter {
			Tutto = 0,

			UnaRicarica = 1,

			TreRicariche = 2,

			DalAl = 3
		}


	}
}
