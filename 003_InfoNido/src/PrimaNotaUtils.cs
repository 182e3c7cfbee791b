/*
 * Splits the prima nota operations of a table across cost centres, either for an export table or
 * for a per-cost-centre summary. export_Print_ConCC copies the operations table, turns the
 * entrate, uscite and iva text into decimal columns, and adds a pair of taxable and VAT columns
 * for each cost centre plus one for "Senza CC". It then reads, for each row, the cost-centre split
 * of its document (dfID) or prima nota entry (pnID) through InfoNidoDB.getResult. The split is
 * added to that row's columns and to the summary table. The two name helpers build column names,
 * so the same name must be used both when adding a column and when writing to it.
 */
using InfoAsiloStamp;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace InfoNido
{
    public static class PrimaNotaUtils
    {
        public struct _searchParam
        {
            public bool meseRButton;
            public bool daARButton;
            public string meseCoBox;
            public int annoNUpDown;
            public DateTime daDTPicker;
            public DateTime aDTPicker;
            public string contoCoBox;
            public string entUscCoBox;
            public string pagatoCoBox;
            public bool nascondiFattureCeBox;
            public string operazioneTBox;
            public string soggettoItem;
            public string soggettoTag;
        }

        public struct _totali
        {
            public decimal entrateP;
            public decimal entrateNP;
            public decimal entrateTot;
            public decimal usciteP;
            public decimal usciteNP;
            public decimal usciteTot;
            public decimal ivaP;
            public decimal ivaNP;
            public decimal ivaTot;
            public decimal saldoTot;
        }

        public enum export_Print_CC
        {
            tab_esportazione, tab_stampaCC
        }

        /// <summary>
        /// The operations table should hold entrate, uscite, pnID and optionally iva and dfID
        /// columns; the source table itself is never changed, and tipoReturn only chooses which of
        /// the two tables is returned.
        /// </summary>
        public static DataTable export_Print_ConCC(InfoNidoDB database, PrimaNotaParam paramPrimaNota, export_Print_CC tipoReturn)
        {
            // Working on a copy keeps paramPrimaNota.operazDT unchanged while columns are added
            // and removed here.
            DataTable primaNotaExport = paramPrimaNota.operazDT.Copy();
            
            primaNotaExport.Columns.Add("entrate_euro", typeof(decimal));
            primaNotaExport.Columns.Add("uscite_euro", typeof(decimal));
            if (primaNotaExport.Columns.Contains("iva"))
                primaNotaExport.Columns.Add("iva_euro", typeof(decimal));

            // Summary columns are typed as string, so totals are stored as text and parsed back
            // each time they are added to.
            DataTable primaNotaCCSintesi = new DataTable("cc");
            primaNotaCCSintesi.Columns.Add("nome", typeof(string));
            primaNotaCCSintesi.Columns.Add("imponibile", typeof(string));
            primaNotaCCSintesi.Columns.Add("iva", typeof(string));
            primaNotaCCSintesi.Columns.Add("totale", typeof(string));

            // Maps a cost centre ID as text to its row in the summary table, so totals can be
            // added up by ID.
            Dictionary<string, int> ccIndex = new Dictionary<string, int>();
            // ID "0" matches the IFNULL(cc.ID, 0) used in the split queries below, so rows with no
            // cost centre land in this pair of columns.
            primaNotaExport.Columns.Add(nomeColCcImponibile("Senza CC", "0"), typeof(decimal));
            primaNotaExport.Columns.Add(nomeColCcIva("Senza CC", "0"), typeof(decimal));
            DataRow dr2 = primaNotaCCSintesi.NewRow();
            dr2["nome"] = "Senza CC";
            dr2["imponibile"] = 0;
            dr2["iva"] = 0;
            dr2["totale"] = 0;
            primaNotaCCSintesi.Rows.Add(dr2);
            ccIndex.Add("0", 0);

            MySqlCommand command = new MySqlCommand("SELECT cc.ID AS ccID, cc.nome AS ccNome FROM centriCosto AS cc ORDER BY cc.nome ASC");
            InfoNidoResult result = database.getResult(command);
            foreach (DataRow dr in result.dataTable.Rows)
            {
                primaNotaExport.Columns.Add(nomeColCcImponibile(dr["ccNome"].ToString(), dr["ccID"].ToString()), typeof(decimal));
                primaNotaExport.Columns.Add(nomeColCcIva(dr["ccNome"].ToString(), dr["ccID"].ToString()), typeof(decimal));
                dr2 = primaNotaCCSintesi.NewRow();
                dr2["nome"] = dr["ccNome"].ToString();
                dr2["imponibile"] = 0;
                dr2["iva"] = 0;
                dr2["totale"] = 0;
                primaNotaCCSintesi.Rows.Add(dr2);
                // Rows are added in order, so Count - 1 is the row just appended, for example 1
                // for the first cost centre read.
                ccIndex.Add(dr["ccID"].ToString(), primaNotaCCSintesi.Rows.Count -1);
            }

            decimal tmpDec1;
            decimal tmpDec2;
            decimal tmpDec3;
            // Text that does not parse as a number leaves the value at 0, so an empty or invalid
            // amount exports as zero.
            foreach (DataRow dr in primaNotaExport.Rows)
            {
                tmpDec1 = 0;
                tmpDec2 = 0;
                tmpDec3 = 0;

                if (primaNotaExport.Columns.Contains("iva"))
                    decimal.TryParse(dr["iva"].ToString(), out tmpDec3);

                if (!dr.IsNull("entrate") && dr["entrate"].ToString().Length > 0)
                    decimal.TryParse(dr["entrate"].ToString(), out tmpDec1);

                if (!dr.IsNull("uscite") && dr["uscite"].ToString().Length > 0)
                {
                    decimal.TryParse(dr["uscite"].ToString(), out tmpDec2);
                    // VAT is negated for outgoing rows: uscite "100" with iva "22" gives
                    // uscite_euro 100 and iva_euro -22.
                    tmpDec3 *= -1;
                }

                dr["entrate_euro"] = tmpDec1;
                dr["uscite_euro"] = tmpDec2;
                if (primaNotaExport.Columns.Contains("iva"))
                    dr["iva_euro"] = tmpDec3;
            }

            int index;
            
            foreach (DataRow dr in primaNotaExport.Rows)
            {
                for (int i = 0; i < primaNotaExport.Columns.Count; i++)
                {
                    // Every decimal column other than the three euro columns, which includes all
                    // the cost-centre pairs, starts at 0 in each row before the split is added.
                    if (primaNotaExport.Columns[i].DataType == typeof(decimal) &&
                        primaNotaExport.Columns[i].ColumnName != "entrate_euro" &&
                        primaNotaExport.Columns[i].ColumnName != "uscite_euro" &&
                        primaNotaExport.Columns[i].ColumnName != "iva_euro")
                    {
                        dr[i] = 0;
                    }
                }

                // A document ID takes priority; for documents, VAT is computed from each line's
                // total and the payment's rate, so 100 at 22 gives 22.00. Rows with neither ID
                // keep zero splits.
                if (primaNotaExport.Columns.Contains("dfID") && !dr.IsNull("dfID") && int.TryParse(dr["dfID"].ToString(), out index))
                    command = new MySqlCommand("SELECT i.ID, IFNULL(cc.ID, 0) AS ccID, IFNULL(cc.nome, 'Senza CC') AS ccNome, i.prezzoTotale AS imponibile, ROUND(i.prezzoTotale*p.iva/100, 2) AS iva " +
                        "FROM pagamenti AS p JOIN intestatari AS i ON p.ID=i.pagamentoID LEFT OUTER JOIN cCostoIntestatari AS ccI ON ccI.rifID=i.ID LEFT OUTER JOIN centriCosto AS cc ON ccI.cCostoID=cc.ID WHERE i.docID=?ID");
                else if (!dr.IsNull("pnID") && int.TryParse(dr["pnID"].ToString(), out index))
                    command = new MySqlCommand("SELECT pn.ID, IFNULL(cc.ID, 0) AS ccID, IFNULL(cc.nome, 'Senza CC') AS ccNome, pn.imponibile*pn.segno AS imponibile, pn.iva*pn.segno AS iva " +
                        "FROM primaNota AS pn LEFT OUTER JOIN cCostoPrimaNota AS ccPn ON ccPn.rifID=pn.ID LEFT OUTER JOIN centriCosto AS cc ON ccPn.cCostoID=cc.ID WHERE pn.ID=?ID");
                else
                    continue;

                // The parsed ID is bound here, before index is reused below as a summary row
                // position.
                command.Parameters.AddWithValue("?ID", index);
                result = database.getResult(command);

                // A row can return several split lines, even for the same cost centre, so values
                // are added to the cell instead of overwriting it.
                foreach (DataRow drCc in result.dataTable.Rows)
                {
                    decimal ccImponibile = 0;
                    decimal ccIva = 0;
                    decimal.TryParse(dr[nomeColCcImponibile(drCc["ccNome"].ToString(), drCc["ccID"].ToString())].ToString(), out ccImponibile);
                    decimal.TryParse(dr[nomeColCcIva(drCc["ccNome"].ToString(), drCc["ccID"].ToString())].ToString(), out ccIva);

                    ccImponibile += decimal.Parse(drCc["imponibile"].ToString());
                    ccIva += decimal.Parse(drCc["iva"].ToString());
                    dr[nomeColCcImponibile(drCc["ccNome"].ToString(), drCc["ccID"].ToString())] = ccImponibile;
                    dr[nomeColCcIva(drCc["ccNome"].ToString(), drCc["ccID"].ToString())] = ccIva;

                    // A cost centre missing from ccIndex still updates the row's columns but adds
                    // nothing to the summary.
                    if (ccIndex.TryGetValue(drCc["ccID"].ToString(), out index))
                    {
                        ccImponibile = 0;
                        ccIva = 0;
                        decimal ccTotale = 0;
                        decimal.TryParse(primaNotaCCSintesi.Rows[index]["imponibile"].ToString(), out ccImponibile);
                        decimal.TryParse(primaNotaCCSintesi.Rows[index]["iva"].ToString(), out ccIva);
                        decimal.TryParse(primaNotaCCSintesi.Rows[index]["totale"].ToString(), out ccTotale);

                        ccImponibile += decimal.Parse(drCc["imponibile"].ToString());
                        ccIva += decimal.Parse(drCc["iva"].ToString());
                        // The summary total is taxable plus VAT: 100 taxable with 22 VAT adds 122.
                        ccTotale += decimal.Parse(drCc["imponibile"].ToString()) + decimal.Parse(drCc["iva"].ToString());

                        primaNotaCCSintesi.Rows[index]["imponibile"] = ccImponibile;
                        primaNotaCCSintesi.Rows[index]["iva"] = ccIva;
                        primaNotaCCSintesi.Rows[index]["totale"] = ccTotale;
                    }
                }
            }

            // The source amount columns and IDs are dropped, so only the euro columns and
            // cost-centre columns stay in the export.
            if (primaNotaExport.Columns.Contains("entrate"))
                primaNotaExport.Columns.Remove("entrate");
            if (primaNotaExport.Columns.Contains("uscite"))
                primaNotaExport.Columns.Remove("uscite");
            if (primaNotaExport.Columns.Contains("iva"))
                primaNotaExport.Columns.Remove("iva");
            if (primaNotaExport.Columns.Contains("centriCosto"))
                primaNotaExport.Columns.Remove("centriCosto");
            if (primaNotaExport.Columns.Contains("dfID"))
                primaNotaExport.Columns.Remove("dfID");
            if (primaNotaExport.Columns.Contains("pnID"))
                primaNotaExport.Columns.Remove("pnID");

            if (tipoReturn == export_Print_CC.tab_esportazione)
                return primaNotaExport;
            else
                return primaNotaCCSintesi;
        }

        /// <summary>
        /// Spaces become underscores and the ID is kept, so "Senza CC" with ID "0" gives
        /// "Senza_CC_0_imponibile", and two cost centres with the same name still get separate
        /// columns.
        /// </summary>
        static private string nomeColCcImponibile(string ccNome, string ccID)
        {
            return ccNome.Replace(" ", "_") + "_" + ccID + "_imponibile";
        }

        static private string nomeColCcIva(string ccNome, string ccID)
        {
            return ccNome.Replace(" ", "_") + "_" + ccID + "_iva";
        }
    }
}
