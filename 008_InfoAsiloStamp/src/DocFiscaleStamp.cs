using System;
using System.Data;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using InfoNido;
using System.Web;
using MySql.Data.MySqlClient;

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

        /// <summary>
        /// Markup of a fiscal-document placeholder. 0001 is the document on the current form
        /// (v2.0), 0004 the same with the payment notice header, 0002 the v1.2 form printed whole,
        /// 0003 its values only, for a pre-printed form; every page of items gets
        /// its own header, client, payment, bank and notes blocks. 0005 is the table of the listed
        /// documents. The v1.1 helpers read the older content layout (retta, pasti, ore, voci
        /// tables) that getContenutoDataSet no longer builds, so no placeholder uses them. param is a boxed DocFiscaleParam; an unknown placeholder or document gives "".
        /// </summary>
        public static string replaceImage(string imageString, object param, InfoNidoDB database)
        {
            DocFiscaleParam docParam = (DocFiscaleParam)param;
            string baseDir = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData;
            string retValue = "";

            if (imageString.CompareTo(File.ReadAllText(baseDir + tabRiepilogoDocumentiFile)) == 0)
            {
                DataTable list = docParam.docFiscaliList;
                if (list == null || list.Columns.Count == 0)
                    return "";
                retValue += "<TABLE cellpadding=\"1.0\" columns=\"" + list.Columns.Count + "\" width=\"100%\" align=\"center\"><ROW>";
                foreach (DataColumn col in list.Columns)
                    retValue += "<CELLBOTTOMBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL><BOLD>" + HttpUtility.HtmlEncode(col.ColumnName) + "</BOLD></TESTOCELL></CELLBOTTOMBORDER>";
                retValue += "</ROW>";
                foreach (DataRow row in list.Rows)
                {
                    retValue += "<ROW>";
                    foreach (DataColumn col in list.Columns)
                        retValue += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL>" + HttpUtility.HtmlEncode(row[col].ToString()) + "</TESTOCELL></CELLNOBORDER>";
                    retValue += "</ROW>";
                }
                return retValue + "</TABLE>";
            }

            int modello;
            if (imageString.CompareTo(File.ReadAllText(baseDir + docFiscaleFile)) == 0)
                modello = 1;
            else if (imageString.CompareTo(File.ReadAllText(baseDir + modelloVuotoFile)) == 0)
                modello = 2;
            else if (imageString.CompareTo(File.ReadAllText(baseDir + modelloRiempimentoFile)) == 0)
                modello = 3;
            else if (imageString.CompareTo(File.ReadAllText(baseDir + avvisoDiPagamentoFile)) == 0)
                modello = 4;
            else
                return "";

            // The document row as the document list reads it, with its payers under the names the
            // blocks below read (fattura1ID, fattura2ID).
            MySqlCommand cmd = new MySqlCommand("SELECT d.*, d.adulto1ID AS fattura1ID, d.adulto2ID AS fattura2ID FROM (" +
                DocFiscaliUtils.selectDocFiscali + "WHERE f.ID=?ID GROUP BY f.ID) AS d");
            cmd.Parameters.AddWithValue("?ID", docParam.docID);
            InfoNidoResult res = database.getResult(cmd);
            if (res.dataTable.Rows.Count != 1)
                return "";
            DataRow docFiscaleRow = res.dataTable.Rows[0];
            DataSet contenutoDS = DocFiscaliUtils.getContenutoDataSet(docParam.docID, database);
            vociDocumetoStruct vociDocumento = DocFiscaliUtils.getVociDocumentoStruct(contenutoDS);

            DataTable pagine;
            if (modello == 2 || modello == 3)
                pagine = getTableVoci_V1_2(docFiscaleRow, contenutoDS);
            else
                pagine = getTableVoci_V2_0(docFiscaleRow, contenutoDS, vociDocumento);

            for (int i = 0; i < pagine.Rows.Count; i++)
            {
                if (i > 0)
                    retValue += "</paragraph><newpage /><paragraph>";
                if (modello == 1 || modello == 4)
                {
                    retValue += intestazioneCompleta(docFiscaleRow, i + 1, pagine.Rows.Count, modello == 4, database);
                    retValue += datiCliente(docFiscaleRow, true, database);
                    retValue += stampTableVoci_v2_0(pagine, i, contenutoDS, vociDocumento.ivaDT, true);
                    retValue += metodoPagamento_v2_0(docFiscaleRow, contenutoDS, true);
                    retValue += coordBancarie(contenutoDS, true);
                    retValue += annotazioni_v2_0(docFiscaleRow, contenutoDS, true, database);
                    retValue += testoFineFattura(contenutoDS);
                }
                else
                {
                    bool moduloCompleto = modello == 2;
                    retValue += intestazione(docFiscaleRow, i + 1, pagine.Rows.Count, database);
                    retValue += datiCliente(docFiscaleRow, moduloCompleto, database);
                    retValue += stampTableVoci_V1_2(pagine, i, contenutoDS, moduloCompleto);
                    retValue += metodoPagamento(docFiscaleRow, contenutoDS, moduloCompleto);
                    retValue += coordBancarie(contenutoDS, moduloCompleto);
                    retValue += annotazioni_v1_2(docFiscaleRow, contenutoDS, moduloCompleto);
                }
            }
            return retValue;
        }
    }
}
