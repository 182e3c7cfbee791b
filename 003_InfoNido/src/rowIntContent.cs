using System.Data;
using MySql.Data.MySqlClient;
using System.Windows.Forms;

namespace InfoNido
{
    /// <summary>
    /// Classe per il mantenimento in lista delle righe inserireti nel DetailView degli intestatari
    /// </summary>
    public class rowIntContent
    {
        /// <summary>
        /// Locazione riferita alle due versioni modificate della riga della datagrid
        /// </summary>
        public DataGridViewCell modifyCell;

        /// <summary>
        /// Pagamento Eliminato (si i pagato)
        /// </summary>
        public bool pagEliminato;

        /// <summary>
        /// Row relativa all'intestatario
        /// </summary>
        public DataRow row;
        /// <summary>
        /// Indica l'utile inseririone o modifica dell'intestatario sul DB.
        /// </summary>
        public bool intEliminato;

        /// <summary>
        /// Holds the payer row with its delete flags and the grid cell it refers to.
        /// </summary>
        public rowIntContent(DataRow rowInt, bool pagamentoEliminato, bool intestatarioEliminato, DataGridViewCell modifyCellPag)
        {
            this.row = rowInt;
            this.pagEliminato = pagamentoEliminato;
            this.intEliminato = intestatarioEliminato;
            this.modifyCell = modifyCellPag;
        }
    }
}
