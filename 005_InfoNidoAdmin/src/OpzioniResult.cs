/*
 * Defines a result type that holds a single public boolean flag.
 */
namespace InfoNido_Admin
{
    public class OpzioniResult
    {
        /// <summary>
        /// Defaults to false until something assigns it.
        /// </summary>
        public bool databaseOk;                
    }
}
