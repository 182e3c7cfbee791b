using System;
using System.Data;

namespace InfoAsiloStamp
{
    /// <summary>
    /// Value type, so assigning or passing it copies all three fields; the default instance has
    /// null bimboID.
    /// </summary>
    public struct PresBambiniParam
    {
        public String bimboID;
        public String servizioID;
        public DataTable bimbiIDs;
        public DateTime dataInizio;
        public DateTime dataFine;
        /// <summary>
        /// Stores the dates exactly as given; nothing here checks that dataInizio precedes
        /// dataFine.
        /// </summary>
        public PresBambiniParam(String _bimboID,DateTime _dataInizio,DateTime _dataFine)
        {
            bimboID = _bimboID;
            dataInizio = _dataInizio;
            dataFine = _dataFine;
            servizioID = null;
            bimbiIDs = null;
        }

        /// <summary>
        /// The form used by 005 presenzeBambiniSearchInsert: the service shown and, for the summary
        /// print, the table of the children listed.
        /// </summary>
        public PresBambiniParam(String _bimboID, String _servizioID, DataTable _bimbiIDs, DateTime _dataInizio, DateTime _dataFine)
            : this(_bimboID, _dataInizio, _dataFine)
        {
            servizioID = _servizioID;
            bimbiIDs = _bimbiIDs;
        }
    }
}
