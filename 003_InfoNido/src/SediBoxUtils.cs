/*
 * Keeps the links between a record and the sites it belongs to, with one link table per kind of
 * record chosen through TipoTabella. SediParam loads a record's current site IDs and short names
 * into selected, and can rebuild them from the site selection box. It builds delete and insert SQL
 * for the link table and produces the short and full text shown for the selection. The expected
 * order is setNewFromSediSelezionate, then replaceRifID once the record's ID is known, then
 * saveToDB. objSedeItem holds parallel arrays of site IDs, names and short names and formats them
 * for display.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using MySql.Data.MySqlClient;
using InfoAsiloComponents;
using System.Data;

namespace InfoNido
{
    public static class SediBoxUtils
    {
        public enum TipoTabella { Bimbi, Adulti, ClientiFornitori, Pediatri, Moduli, Servizi, Sezioni, Menu, RagSociali, SMS, Stampe };

        public static string getListaCompleta(TipoTabella tipo, string riferimentoID, InfoNidoDB database)
        {
            string risultato = "";
            // The table name is concatenated from getNomeTabella's fixed names, while rifID is
            // bound as a parameter. The WHERE on r.rifID keeps only sites that have a link row for
            // this record.
            MySqlCommand select = new MySqlCommand("SELECT s.sedeID, s.nomeBreve FROM sedi s NATURAL LEFT OUTER JOIN " + getNomeTabella(tipo) + " r WHERE r.rifID=?rifID ORDER BY s.nome ASC");
            select.Parameters.AddWithValue("?rifID", riferimentoID);
            InfoNidoResult res = database.getResult(select);
            foreach (DataRow r in res.dataTable.Rows)
            {
                risultato += ", " + r["nomeBreve"].ToString();
            }
            // Each name is added with a leading ", ", so the first two characters are cut: rows A
            // and B give ", A, B" and then "A, B". No rows give "Nessuna".
            risultato = (risultato.Length > 2 ? risultato.Substring(2) : "Nessuna");
            return risultato;
        }

        /// <summary>
        /// Maps each enum value to its link table. A value outside the listed ones yields an empty
        /// string.
        /// </summary>
        public static string getNomeTabella(TipoTabella tipo)
        {
            if (tipo == TipoTabella.Bimbi)
                return "sediBimbi";
            if (tipo == TipoTabella.Adulti)
                return "sediAdulti";
            if (tipo == TipoTabella.ClientiFornitori)
                return "sediClientiFornitori";
            if (tipo == TipoTabella.Pediatri)
                return "sediPediatri";
            if (tipo == TipoTabella.Moduli)
                return "sediModuli";
            if (tipo == TipoTabella.Servizi)
                return "sediServizi";
            if (tipo == TipoTabella.Sezioni)
                return "sediSezioni";
            if (tipo == TipoTabella.Menu)
                return "sediMenu";
            if (tipo == TipoTabella.RagSociali)
                return "ragSocialiSedi";
            if (tipo == TipoTabella.SMS)
                return "sediSMS";
            if (tipo == TipoTabella.Stampe)
                return "sediStampe";
            return "";
        }
    }

    public class SediParam
    {
        public SediBoxUtils.TipoTabella tipo;
        public string nomeTabella;
        public string rifID;
        /// <summary>
        /// Maps site ID to short name. Hashtable.Add throws on a repeated site ID.
        /// </summary>
        public Hashtable selected = new Hashtable();
        /// <summary>
        /// Set by setNewFromSediSelezionate to mark that new link queries were built.
        /// </summary>
        public bool insert;
        public string queryDelete, queryInsert;
        /// <summary>
        /// Written into queryInsert in place of the record ID, which may not exist yet when the
        /// query is built. replaceRifID swaps it for the quoted ID.
        /// </summary>
        public readonly string rifIDLabel = "#rifID#";

        /// <summary>
        /// Filled by getListaAttuale and read by GetToolTipText, so the tooltip reflects the last
        /// getListaAttuale call.
        /// </summary>
        private string listaAttualeBreve = "";
        private string listaAttualeCompleta = "";

        public SediParam(SediBoxUtils.TipoTabella tipoTabella, string riferimentoID, InfoNidoDB database)
        {
            tipo = tipoTabella;
            rifID = riferimentoID;
            selected.Clear();

            nomeTabella = SediBoxUtils.getNomeTabella(tipo);

            // A null rifID stands for a record not yet saved, so nothing is loaded and selected
            // stays empty.
            if (rifID != null)
            {
                MySqlCommand select = new MySqlCommand("SELECT s.sedeID, s.nomeBreve FROM sedi s NATURAL LEFT OUTER JOIN " + nomeTabella + " r WHERE r.rifID=?rifID ORDER BY s.nome ASC");
                select.Parameters.AddWithValue("?rifID", rifID);
                InfoNidoResult res = database.getResult(select);

                foreach (DataRow r in res.dataTable.Rows)
                    selected.Add(r["sedeID"].ToString(), r["nomeBreve"].ToString());
            }
        }

        /// <summary>
        /// Replaces the selection with the site box's current item. When the record's ID is known,
        /// queryDelete removes its current links before saveToDB inserts the new ones.
        /// </summary>
        public void setNewFromSediSelezionate(InfoNidoDB database)
        {
            // Without a known rifID there is nothing to delete, so queryDelete stays null and
            // saveToDB skips that step.
            queryDelete = rifID != null ? "DELETE FROM " + nomeTabella + " WHERE rifID=?rifID" : null;
            queryInsert = null;
            selected.Clear();

            // An empty ID array means no site was chosen. queryInsert then stays null, so saveToDB
            // only deletes.
            if (InfoAsiloComponents.SediSelectionBox.itemAttuale != null && InfoAsiloComponents.SediSelectionBox.itemAttuale.ID.Length > 0)
            {
                queryInsert = "INSERT INTO " + nomeTabella + " (rifID,sedeID) VALUES ";
                for (int i = 0; i < InfoAsiloComponents.SediSelectionBox.itemAttuale.ID.Length; i++)
                {
                    // Each ID is escaped and quoted. A null ID still gets a value row with an
                    // empty string but is left out of selected.
                    queryInsert += "\n (" + rifIDLabel + ",'" + MySqlHelper.EscapeString(InfoAsiloComponents.SediSelectionBox.itemAttuale.ID[i] ?? "") + "'),";
                    if (InfoAsiloComponents.SediSelectionBox.itemAttuale.ID[i] != null)
                        selected.Add(InfoAsiloComponents.SediSelectionBox.itemAttuale.ID[i], InfoAsiloComponents.SediSelectionBox.itemAttuale.nomi[i]);
                }
                // Removes the trailing comma after the last value tuple.
                queryInsert = queryInsert.Substring(0, queryInsert.Length - 1);
            }

            insert = true;
        }

        public string[] getListaSedi()
        {
            string[] sedi = new string[selected.Keys.Count];
            selected.Keys.CopyTo(sedi, 0);
            return sedi;
        }

        /// <summary>
        /// Does nothing until queryInsert exists and an ID is given. Every placeholder is replaced,
        /// one per inserted row.
        /// </summary>
        public void replaceRifID(string ID)
        {
            if (queryInsert != null && ID != null)
                queryInsert = queryInsert.Replace(rifIDLabel, "'" + MySqlHelper.EscapeString(ID) + "'");
        }

        /// <summary>
        /// The short-circuiting &amp;&amp; runs the delete before the insert, so a failed delete
        /// skips the insert and returns false. A null query counts as success for its step.
        /// </summary>
        public bool saveToDB(InfoNidoDB database)
        {
            MySqlCommand delete = new MySqlCommand(queryDelete);
            delete.Parameters.AddWithValue("?rifID", rifID);
            if ((queryDelete == null || database.delete(delete))
                    && (queryInsert == null || database.insert(new MySqlCommand(queryInsert))))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Walks every site in short-name order and counts those in selected. The short text is one
        /// name, two names joined by a comma, or "N sedi selezionate" from the third match on. The
        /// full text always lists every matched name, and with no matches both stay "Non
        /// specificata".
        /// </summary>
        public string getListaAttuale(InfoNidoDB database)
        {
            MySqlCommand selSediAll = new MySqlCommand("SELECT s.sedeID AS ID, s.nomeBreve FROM sedi s ORDER BY s.nomeBreve ASC");
            InfoNidoResult sediAll = database.getResult(selSediAll);

            listaAttualeBreve = "Non specificata";
            listaAttualeCompleta = "Non specificata";

            int tutteEl = 0;
            foreach (DataRow r in sediAll.dataTable.Rows)
            {
                if (selected.ContainsKey(r["ID"].ToString()))
                {
                    tutteEl++;
                    if (tutteEl == 1)
                    {
                        listaAttualeBreve = r["nomeBreve"].ToString();
                        listaAttualeCompleta = r["nomeBreve"].ToString();
                    }
                    else if (tutteEl == 2)
                    {
                        listaAttualeBreve = listaAttualeBreve + ", " + r["nomeBreve"].ToString();
                        listaAttualeCompleta = listaAttualeCompleta + ", " + r["nomeBreve"].ToString();
                    }
                    else
                    {
                        listaAttualeBreve = tutteEl.ToString() + " sedi selezionate";
                        listaAttualeCompleta = listaAttualeCompleta + ", " + r["nomeBreve"].ToString();
                    }
                }
            }

            return listaAttualeBreve;
        }

        /// <summary>
        /// Only when more than two sites are selected, turns the full list from the last
        /// getListaAttuale call into one name per line.
        /// </summary>
        public string GetToolTipText() {
            if (selected.Count > 2)
                return listaAttualeCompleta.Replace(", ", "\n"); 
            else
                return null; 
        }
    }

    public class objSedeItem
    {
        public string[] ID, nomi, nomiBrevi;
        /// <summary>
        /// Set only by the four-argument constructor. The other constructors leave it false.
        /// </summary>
        private bool tutte;

        public objSedeItem(string _ID, string _nome, string _nomeBreve)
        {
            // A null ID gives an empty ID array, which setNewFromSediSelezionate treats as no
            // selection. nomi and nomiBrevi still hold one entry each.
            ID = _ID != null ? new string[] { _ID } : new string[0];
            nomi = new string[] { _nome };
            nomiBrevi = new string[] { _nomeBreve };
        }

        public objSedeItem(string[] _ID, string[] _nomi, string[] _nomiBrevi, bool _tutte)
        {
            ID = _ID;
            nomi = _nomi;
            nomiBrevi = _nomiBrevi;
            tutte = _tutte;
        }

        public objSedeItem(string[] _ID, string[] _nomi, string[] _nomiBrevi)
        {
            ID = _ID;
            nomi = _nomi;
            nomiBrevi = _nomiBrevi;
        }

        public override string ToString()
        {
            if (tutte)
                return "Tutte (" + nomiBrevi.Length.ToString() + " sedi)";
            // Zero names fall into the default branch and read "0 sedi selezionate". Three or more
            // give their count.
            switch (nomiBrevi.Length)
            {
                case 1:
                    return nomiBrevi[0];
                case 2:
                    return nomiBrevi[0] + ", " + nomiBrevi[1];
                default:
                    return nomiBrevi.Length.ToString() + " sedi selezionate";
            }
        }

        public string ListaCompleta() {
            return string.Join(", ", nomi); 
        }

        public string GetToolTipText()
        {
            // Lists short names one per line when all sites are chosen or more than two are;
            // otherwise returns null.
            if (tutte || (!tutte && nomiBrevi.Length > 2))
                return string.Join("\n", nomiBrevi);
            else
                return null; 
        }
    }
}
