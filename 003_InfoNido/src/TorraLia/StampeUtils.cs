/*
 * Converts list XML to a DataSet named "elenco" and back. Empty text gives an empty DataSet.
 */
using System;
using System.IO;
using System.Data;
using System.Xml;

namespace InfoNido {
	public static class StampeUtils {
		static public DataSet elencoToDataSet(string datiXML) {
			DataSet elencoDS = new DataSet();
			if (!(datiXML is DBNull) && datiXML.Length > 0) {
				StringReader sr = new StringReader(datiXML);
				XmlReaderSettings settings = new XmlReaderSettings();
				// With DTDs prohibited and no resolver, input containing a DOCTYPE makes ReadXml
				// throw.
				settings.DtdProcessing = DtdProcessing.Prohibit;
				settings.XmlResolver = null;
				elencoDS.ReadXml(XmlReader.Create(sr, settings), XmlReadMode.InferSchema);
			}
			elencoDS.DataSetName = "elenco";

			return elencoDS;
		}
		static public string dataSetToElencoXML(DataSet elencoDS) {
			StringWriter sw = new StringWriter();
			elencoDS.WriteXml(sw);
			return sw.ToString();
		}
	}
}
