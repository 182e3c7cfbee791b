using System;
using System.Windows.Forms;

namespace InfoAsiloComponents
{
    /// <summary>
    /// Contiene le informazioni dell'evento "Select" del SelectBox
    /// </summary>
    public class SelectEventArgs : EventArgs
    {
        /// <summary>
        /// Id selezionato
        /// </summary>
        public string id;

        /// <summary>
        /// Nome selezionato
        /// </summary>
        public string name;

        /// <summary>
        /// Nome selezionato
        /// </summary>
        public string nome;

        /// <summary>
        /// Cognome selezionato
        /// </summary>
        public string cognome;

        /// <summary>
        /// Cliente selezionato
        /// </summary>
        public string clienteNome;

        /// <summary>
        /// Id selezionato
        /// </summary>
        public string[] ids;

        /// <summary>
        /// Nome selezionato
        /// </summary>
        public string[] names;

        /// <summary>
        /// Finestra da cui viene eseguito l'evento di selezione
        /// </summary>
        public Form window;

        /// <summary>
        /// Crea un nuovo evento di selezione in assenza di informazioni selezionate
        /// </summary>
        /// <param name="win">Finestra che ha generato l'evento</param>
        public SelectEventArgs(Form win) {
            // nome, cognome and clienteNome are left null by every constructor.
            id = null;
            name = null;
            ids = null;
            names = null;
            window = win;
        }

        /// <summary>
        /// Crea un nuovo evento di selezione popolato da singolo elemento
        /// </summary>
        /// <param name="_id">Id dell'elemento selezionato</param>
        /// <param name="_ids">Id degli elementi selezionati</param>
        /// <param name="win">Finestra che ha generato l'evento</param>
        public SelectEventArgs(string _id, string[] _ids, Form win) {
            id = _id;
            name = null;
            ids = _ids;
            names = null;
            window = win;
        }

        /// <summary>
        /// Crea un nuovo evento di selezione popolato da singolo elemento
        /// </summary>
        /// <param name="_id">Id dell'elemento selezionato</param>
        /// <param name="_name">Nome dell'elemento selezionato</param>
        /// <param name="win">Finestra che ha generato l'evento</param>
        public SelectEventArgs(string _id, string _name, Form win) {
            id = _id;
            name = _name;
            ids = null;
            names = null;
            window = win;
        }

        /// <summary>
        /// Crea un nuovo evento di selezione popolato da multipli elementi
        /// </summary>
        /// <param name="_ids">Id degli elementi selezionati</param>
        /// <param name="_names">Nomi degli elementi selezionati</param>
        /// <param name="win">Finestra che ha generato l'evento</param>
        public SelectEventArgs(string[] _ids, string[] _names, Form win) {
            // ids and names are read together by the SelectBox handler, so they should be parallel
            // arrays.
            id = null;
            name = null;
            ids = _ids;
            names = _names;
            window = win;
        }
    }
}
