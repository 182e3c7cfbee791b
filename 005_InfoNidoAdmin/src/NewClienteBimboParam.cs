/*
 * Carries the result of creating a child's record: the IDs of up to two adults and the client ID,
 * plus a cancel flag.
 */
using System.Windows.Forms;
using InfoNido;
using InfoAsiloComponents;
using System.Data.SqlClient;
using System.Security.Cryptography;
using MySql.Data.MySqlClient;
using InfoNido_Admin.Properties;

namespace InfoNido_Admin
{
    public class NewClienteBimboParam
    {
        public string adulto1ID, adulto2ID, clienteID;
        /// <summary>
        /// Starts as true and stays true unless code that uses this object clears it. Neither
        /// constructor changes it.
        /// </summary>
        public bool cancel = true;

        public NewClienteBimboParam()
        {
            this.adulto1ID = null;
            this.adulto2ID = null;
            this.clienteID = null;
        }
        public NewClienteBimboParam(string _adulto1ID, string _adulto2ID, string _clienteID)
        {
            this.adulto1ID = _adulto1ID;
            this.adulto2ID = _adulto2ID;
            this.clienteID = _clienteID;
        }
    }
}
