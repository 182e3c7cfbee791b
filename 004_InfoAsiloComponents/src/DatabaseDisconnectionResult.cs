using InfoNido;

namespace InfoAsiloComponents
{
    /// <summary>
    /// Esito di DatabaseDisconnection: result dice se la riconnessione è riuscita e connection
    /// contiene l'ultimo InfoNidoDB provato.
    /// </summary>
    public class DatabaseDisconnectionResult
    {
        public bool result;
        public InfoNidoDB connection;
    }
}
