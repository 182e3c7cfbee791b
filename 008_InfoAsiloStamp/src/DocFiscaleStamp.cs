using System.Drawing.Imaging;
using System.IO;
using System.Web;
using MySql.Data.MySqlClient;
using NRtfTree.Core;
using InfoNido.Collection;
using InfoNido.DB;
using InfoNido.Utils;

namespace InfoAsiloStamp
{ 
    public static partial class DocFiscaleStamp
    {
        // NOMI DEI FILE DA GENERARE

        public const string FILENAME = "docFiscale";
        public const string TAGMAP_FILENAME = "tagMapDocFiscale.xml";
        // Directory nelle quali sono memorizzati i file in uso
        private const string dirTagMap = "\\Stamp\\DocFiscaleIcon\\TagMap\\";
        /// <summary>
        /// Each folder path starts and ends with a backslash, so it can sit directly between a base
        /// path and a file name; dropping either backslash merges folder and file names.
        /// </summary>
        private const string dirByteData = "\\Stamp\\DocFiscaleIcon\\ByteData\\";
        /// <summary>
        /// Unlike the other folders, this one is public, so code outside this class can build paths
        /// into the picture folder.
        /// </summary>
        public const string dirPict = "\\Stamp\\DocFiscaleIcon\\Pict\\";
        private const string dirUtils = "\\Stamp\\DocFiscaleIcon\\Utils\\";
        // I file RF sono i file modello (iau=InfoAsilo Utils). 

        // NOMI DEI RF (modelli di fascicolo da stampare)
        private const string RF_ModVuoto = "rf.iau";
        private const string RF_ModXRicevuta = "rf-xr.iau";
        private const string RF_ModXFattura = "rf-xf.iau";
        private const string RF_XRicevuta = "xr.iau";
        private const string RF_XFattura = "xf.iau";

        // NOMI DEI FILE DA GENERARE (BINARI)
        private const string docFiscaleFile = "0001_ByteData.iad";
        private const string modelloVuotoFile = "0002_ByteData.iad";
        private const string modelloRiempimentoFile = "0003_ByteData.iad";
        private const string avvisoDiPagamentoFile = "0004_ByteData.iad";
        private const string tabRiepilogoDocumentiFile = "0005_ByteData.iad";

        // I file pict (iap) rappresentano le porzioni di files rf che andranno rimpiazzate
        public const string docFiscalePictFile = "0001.iap";
        /// <summary>
        /// Each picture file shares its number with the data file of the same document, so 0001 to
        /// 0005 must stay paired when entries are added or renumbered.
        /// </summary>
        public const string modelloVuotoPictFile = "0002.iap";
        public const string modelloRiempimentoPictFile = "0003.iap";
        public const string avvisoDiPagamentoPictFile = "0004.iap";
        public const string tabRiepilogoDocumentiPictFile = "0005.iap";
    }
}
