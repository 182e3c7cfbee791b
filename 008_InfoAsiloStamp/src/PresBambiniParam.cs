using System;

namespace InfoAsiloStamp
{
    /// <summary>
    /// Value type, so assigning or passing it copies all three fields; the default instance has
    /// null bimboID.
    /// </summary>
    public struct PresBambiniParam
    {
        public String bimboID;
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
        }
    }
}
