/*
 * Keeps the set of cost centers linked to one record of an association table and builds the SQL
 * that stores that set. The constructor loads the current links for the record into selected.
 * setNewFromModuloServizio replaces selected with the cost centers of a module or PB/PS service
 * and prepares a multi-row INSERT that uses a placeholder in place of the record ID. replaceRifID
 * then puts in the real ID, and saveToDB runs the queries. getListaAttuale turns selected into
 * display text. It reads the cost centers visible under the business-name or sedi filter and keeps
 * those present in selected.
 */
using System;
using System.Collections;
using MySql.Data.MySqlClient;
using System.Data;
using InfoAsiloComponents;

namespace InfoNido
{
    /// <summary>
    /// Classe contenidora dei parametri necessari alla visualizza del componente CentriCostoSelectBox.
    /// </summary>
    public class CentriCostoParam
    {
        /// <summary>
        /// Chooses the association table; nomeTabella is derived from it once, in the constructor.
        /// </summary>
        public CentriCostoUtils.TipoTabella tipo;
        public String nomeTabella;

        /// <summary>
        /// Marker written into queryInsert where the record ID goes, so the insert can be prepared
        /// before a new record has an ID; replaceRifID swaps it for the real value.
        /// </summary>
        public readonly String rifIDLabel = "#rifID#";
        /// <summary>
        /// A null value means a new record, and the constructor then loads no existing links.
        /// </summary>
        public String rifID;

        /// <summary>
        /// Set to true by setNewFromModuloServizio, even when no cost center was found.
        /// </summary>
        public bool insert = false;
        /// <summary>
        /// saveToDB runs this SQL first and skips it when null.
        /// </summary>
        public String queryDelete = null;
        /// <summary>
        /// Built by setNewFromModuloServizio; a null value makes saveToDB skip the insert.
        /// </summary>
        public String queryInsert = null;

        /// <summary>
        /// Hashtable<String,String> ==> <ID , nome>
        /// </summary>
        public Hashtable selected = new Hashtable(); //Hashtable<String,String> ==> <ID , nome>
        /// <summary>
        /// When not null, every filter here keeps cost centers of this business name or of none,
        /// and it takes precedence over listaSedi.
        /// </summary>
        public String ragSocialeID = null;
        public String[] listaSedi = null;
        /// <summary>
        /// Short and full texts filled by getListaAttuale; they start empty until it runs.
        /// </summary>
        private String listaAttualeBreve = "";
        private String listaAttualeCompleta = "";
        
        /// <summary>
        /// Crea il parametro.
        /// </summary>
        /// <param name="tipoTabella">Il tipo che indica la tabella.</param>
        /// <param name="riferimentoID">L'ID del riferimento (null per un nuovo inseriamento).</param>
        /// <param name="_listaSedi">L'elenco delle sedi prese in considerazione per le operazioni (se null, considera la sede attuale.</param>
        /// <param name="_ragSocialeID">L'ID della rag sociale di riferimento. null: si presuppone debba prendere in considerazione le sedi. *vuoto: è una nuova rag sociale.</param>
        public CentriCostoParam(CentriCostoUtils.TipoTabella tipoTabella, String riferimentoID, String[] _listaSedi, String _ragSocialeID, InfoNidoDB database)
        {
            tipo = tipoTabella;
            rifID = riferimentoID;
            listaSedi = _listaSedi;
            ragSocialeID = _ragSocialeID;

            selected.Clear();

            nomeTabella = CentriCostoUtils.getNomeTabella(tipo);

            //SETTA I CENTRI DI COSTO CON I QUALI E' ASSOCIATO, DALLA TABELLA DI ASSOCIAZIONE. se param.rifID è NULL (è un nuovo inserimento, non assegnare nulla).
            if (rifID != null)
            {
                // Rows come back sorted by name, and each ID is stored as a string key.
                MySqlCommand select = new MySqlCommand("SELECT c.ID, c.nome FROM centriCosto c LEFT OUTER JOIN " + nomeTabella + " r ON c.ID=r.cCostoID WHERE r.rifID=?rifID ORDER BY c.nome ASC");
                select.Parameters.AddWithValue("?rifID", rifID);
                InfoNidoResult res = database.getResult(select);

                foreach (DataRow r in res.dataTable.Rows)
                {
                    // Hashtable.Add throws ArgumentException on a repeated key, so the same cost
                    // center linked twice to one rifID makes construction fail.
                    selected.Add(r["ID"].ToString(), r["nome"].ToString());
                }
            }
        }

        /// <summary>
        /// Builds a WHERE fragment that keeps rows whose sede is in listaSedi or whose cost center
        /// has no business name, binding each sede as ?sede0, ?sede1 and so on on the given
        /// command. For example, sedi {"3","7"} give " (rsS.rifID=?sede0 OR rsS.rifID=?sede1 OR
        /// rsC.ragSocialeID IS NULL) ". A null or empty list gives a fixed -1 comparison instead.
        /// </summary>
        private string sediCondition_ModServ(bool andIniziale, bool andFinale, MySqlCommand command)
        {
            String qry = "";
            if ((this.listaSedi == null) || (this.listaSedi.Length == 0))
                qry = " rsS.rifID=-1 ";
            else
            {
                qry = " (";
                int n = 0;
                foreach (string s in this.listaSedi)
                {
                    qry += "rsS.rifID=?sede" + n + " OR ";
                    command.Parameters.AddWithValue("?sede" + n, s);
                    n++;
                }
                qry += "rsC.ragSocialeID IS NULL) ";
            }

            // andIniziale prepends " AND" and andFinale appends "AND ". Parameter names restart at
            // ?sede0 on every call, so one command must receive the fragment only once.
            return ((andIniziale) ? " AND" : "") + qry + ((andFinale) ? "AND " : "");
        }

        /// <summary>
        /// Setta i valori in base ad un modulo o ad un servizio PB/PS, come input aggiornabile in DB, con la eventuale query.
        /// </summary>
        /// <param name="moduloServizio">Se TRUE, il valore specificato va verso il ModuloServizio. Se FALSE, nella Sede.</param>
        /// <param name="ID">L'ID del valore da prendere in considerazione.</param>
        public void setNewFromModuloServizio(bool moduloServizio, String tipo, String ID, InfoNidoDB database)
        {
            // The source table depends on moduloServizio: with true, "PS" picks the PS service
            // table and any other tipo picks PB; with false, the module table is used.
            MySqlCommand select;
            if (ragSocialeID != null)
            {
                // With a business name, the filter keeps cost centers of that name plus those tied
                // to no name.
                select = new MySqlCommand("SELECT cRif.cCostoID, c.nome FROM " + (moduloServizio ? ((tipo == "PS") ? "cCostoServiziPS" : "cCostoServiziPB") : "cCostoModuli") + " AS cRif JOIN centriCosto AS c ON cRif.cCostoID=c.ID "
                    + "LEFT OUTER JOIN ragSocialiCentriCosto AS rsC ON rsC.rifID=c.ID "
                    + "WHERE cRif.rifID=?rifID AND (rsC.ragSocialeID=?ragSocialeID OR rsC.ragSocialeID IS NULL)");
                select.Parameters.AddWithValue("?ragSocialeID", ragSocialeID);
                select.Parameters.AddWithValue("?rifID", ID);
            }
            else if (listaSedi != null && listaSedi.Length > 0)
            {
                // The command is created empty first because sediCondition_ModServ must add its
                // ?sede parameters to it while the text is built.
                select = new MySqlCommand();
                // DISTINCT is needed because joining a business name to its several sedi repeats a
                // cost center once per matching sede, and the repeats would break selected.Add.
                select.CommandText = "SELECT DISTINCT cRif.cCostoID, c.nome FROM " + (moduloServizio ? ((tipo == "PS") ? "cCostoServiziPS" : "cCostoServiziPB") : "cCostoModuli") + " AS cRif JOIN centriCosto AS c ON cRif.cCostoID=c.ID "
                    + "LEFT OUTER JOIN (ragSocialiCentriCosto AS rsC JOIN ragSocialiSedi AS rsS ON rsS.ragSocialeID=rsC.ragSocialeID) ON rsC.rifID=c.ID "
                    + "WHERE cRif.rifID=?rifID AND " + sediCondition_ModServ(false, false, select);
                select.Parameters.AddWithValue("?rifID", ID);
            }
            else
            {
                // With no business name and no sedi, every cost center linked to the source record
                // is copied without filtering.
                select = new MySqlCommand("SELECT cRif.cCostoID, c.nome FROM " + (moduloServizio ? ((tipo == "PS") ? "cCostoServiziPS" : "cCostoServiziPB") : "cCostoModuli") + " AS cRif JOIN centriCosto AS c ON cRif.cCostoID=c.ID WHERE cRif.rifID=?rifID");
                select.Parameters.AddWithValue("?rifID", ID);
            }
            DataTable ct = database.getResult(select).dataTable;

            // The old queries and selection are reset, so a source with no cost centers leaves
            // both queries null and selected empty.
            queryDelete = null;
            queryInsert = null;
            selected.Clear();
            if (ct.Rows.Count > 0)
            {
                // The rows go into nomeTabella, this object's own table, not the source table read
                // above. For example, IDs 4 and 9 give "INSERT INTO t (rifID,cCostoID) VALUES \n
                // (#rifID#,4),\n (#rifID#,9),".
                queryInsert = "INSERT INTO " + nomeTabella + " (rifID,cCostoID) VALUES ";
                foreach (DataRow r in ct.Rows)
                {
                    queryInsert += "\n (" + rifIDLabel + "," + r["cCostoID"].ToString() + "),";
                    selected.Add(r["cCostoID"].ToString(), r["nome"].ToString());
                }
                // Trims the trailing comma left by the loop.
                queryInsert = queryInsert.Substring(0, queryInsert.Length - 1);
            }
            insert = true;
        }

        /// <summary>
        /// Must run before saveToDB for a new record, otherwise the #rifID# marker reaches the
        /// database as literal text. A null ID leaves the query unchanged.
        /// </summary>
        public void replaceRifID(String ID)
        {
            if (queryInsert != null && ID != null)
                queryInsert = queryInsert.Replace(rifIDLabel, ID);
        }

        /// <summary>
        /// Runs the delete and then the insert, and returns false at the first failure, so the
        /// insert is skipped when the delete fails. Null queries count as success, so with both
        /// queries null it returns true without touching the database.
        /// </summary>
        public bool saveToDB(InfoNidoDB database)
        {
            if (queryDelete == null || database.delete(new MySqlCommand(queryDelete)))
                if (queryInsert == null || database.insert(new MySqlCommand(queryInsert)))
                        return true ;


            return false;
        }

        /// <summary>
        /// Crea la stringa di testo per il controllo tablePanelSelCat sulle varie schermate per:
        /// EditModuliNodo, EditNodo, EditServiziPB, EditServiziPS.
        /// </summary>
        /// <returns>La stringa desiderata.</returns>
        public String getListaAttuale(InfoNidoDB database)
        {
            MySqlCommand select;
            if (ragSocialeID != null)
            {
                select = new MySqlCommand("SELECT DISTINCT c.ID, c.nome FROM centriCosto c LEFT OUTER JOIN "
                    + "ragSocialiCentriCosto AS rsC ON rsC.rifID=c.ID "
                    + "WHERE (rsC.ragSocialeID=?ragSocialeID OR rsC.ragSocialeID IS NULL) "
                    + "ORDER BY c.nome ASC");
                select.Parameters.AddWithValue("?ragSocialeID", ragSocialeID);
            }
            else
            {
                select = new MySqlCommand();
                // sediCondition is used here instead of sediCondition_ModServ. It falls back to
                // the sede selected in SediSelectionBox when listaSedi is null.
                select.CommandText = "SELECT DISTINCT c.ID, c.nome FROM centriCosto c LEFT OUTER JOIN (ragSocialiCentriCosto AS rsC JOIN ragSocialiSedi AS rsS ON rsS.ragSocialeID=rsC.ragSocialeID) ON rsC.rifID=c.ID WHERE " + sediCondition(false, false, select) + "ORDER BY c.nome ASC";
            }
            InfoNidoResult res = database.getResult(select);

            // "Nessuno" remains when no visible cost center is in selected. A selected ID hidden
            // by the filter is never counted.
            listaAttualeBreve = "Nessuno";
            listaAttualeCompleta = "Nessuno";
            int i = 0;
            foreach (DataRow r in res.dataTable.Rows)
            {
                if (selected.ContainsKey(r["ID"].ToString()))
                {
                    i++;
                    if (i == 1)
                    {
                        listaAttualeBreve = r["nome"].ToString();
                        listaAttualeCompleta = r["nome"].ToString();
                    }
                    else if (i == 2)
                    {
                        listaAttualeBreve += ", " + r["nome"].ToString();
                        listaAttualeCompleta += ", " + r["nome"].ToString();
                    }
                    else
                    {
                        // Names are counted in name order. With selected names A, B, C and D, the
                        // short text is "A", then "A, B", "3 selezionati" and "4 selezionati",
                        // while the full text grows to "A, B, C, D".
                        listaAttualeBreve = i + " selezionati";
                        listaAttualeCompleta += ", " + r["nome"].ToString();
                    }
                }
            }


            return listaAttualeBreve;
        }

        /// <summary>
        /// Ottiene il tooltip text del componente.
        /// </summary>
        /// <returns>La stringa contenente le informazioni da icludersi nel tooltip text.</returns>
        public string GetToolTipText()
        {
            if (this.selected.Count > 2)
                listaAttualeCompleta.Replace(", ", "\n");
            return null;
        }

        /// <summary>
        /// Same fragment as sediCondition_ModServ, except that a null listaSedi takes the sede IDs
        /// from SediSelectionBox.itemAttuale. A missing item, a null ID array or an empty one gives
        /// the -1 comparison.
        /// </summary>
        private string sediCondition(bool andIniziale, bool andFinale, MySqlCommand command)
        {
            String qry = "";
            int n = 0;
            if (listaSedi == null)
            {
                if (SediSelectionBox.itemAttuale == null || SediSelectionBox.itemAttuale.ID == null || SediSelectionBox.itemAttuale.ID.Length == 0)
                    qry = " rsS.rifID=-1 ";
                else
                {
                    qry = " (";
                    foreach (string s in SediSelectionBox.itemAttuale.ID)
                    {
                        qry += "rsS.rifID=?sede" + n + " OR ";
                        command.Parameters.AddWithValue("?sede" + n, s);
                        n++;
                    }
                    qry += "rsC.ragSocialeID IS NULL) ";
                }
            }
            else if (listaSedi.Length == 0)
                qry = " rsS.rifID=-1 ";
            else
            {
                qry = " (";
                foreach (string s in listaSedi)
                {
                    qry += "rsS.rifID=?sede" + n + " OR ";
                    command.Parameters.AddWithValue("?sede" + n, s);
                    n++;
                }
                qry += "rsC.ragSocialeID IS NULL) ";
            }

            return ((andIniziale) ? " AND" : "") + qry + ((andFinale) ? "AND " : "");
        }
    }
}
