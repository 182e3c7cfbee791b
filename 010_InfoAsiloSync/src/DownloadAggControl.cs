/*
 * Holds the state of one download: the DataSet array, two long counters and a LocalDownloadInf
 * carrying database connection values, a WebClient and the item's identifying strings. Every field
 * is public and callers read and write it directly.
 */
using System.Data;
using System.Net;

namespace InfoAsilo_Sync
{
    public class DownloadAggControl
    {

        public struct LocalDownloadInf {
            public string dbHost;
            public string dbUser;
            public string dbPass;
            public string dbSchema;
            public WebClient client;
            public string aggID;
            public string nome;
            public string ver;
            public string url;
            public string hash;
            public string dbStatusWrite;
        }

        public DataSet[] dbDownload;
        public long localDownload;
        public long localDownloadRif;
        public LocalDownloadInf localDownloadInf;

        public DownloadAggControl()
        {
            dbDownload = null;
            localDownload = 0;
            localDownloadRif = 0;
            // Because LocalDownloadInf is a struct, new gives every field its default, so all
            // strings and client start as null until a caller assigns them.
            localDownloadInf = new LocalDownloadInf();
        }

    }
}
