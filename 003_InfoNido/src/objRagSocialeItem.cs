/*
 * Holds one or more business names as parallel arrays of IDs, full names and short names, for use
 * as an entry in a selection list. ToString builds a compact label, ListaCompleta joins the full
 * names, and GetToolTipText lists the short names when the label hides them. The tutte flag, set
 * only by the four-argument array constructor, marks an entry that stands for all business names.
 */
using System;

namespace InfoNido
{
	public class objRagSocialeItem {
		public string[] ID;
		public string[] nomi;
		public string[] nomiBrevi;
		private bool tutte;
		public objRagSocialeItem(string _ID, string _nome, string _nomeBreve) {
			// A null ID gives an empty ID array while nomi and nomiBrevi still hold one entry, so
			// the arrays can differ in length.
			ID = ( _ID != null ) ? ( new string[1]{_ID} ) : ( new string[0]{} );
			nomi = new string[1]{_nome};
			nomiBrevi = new string[1]{_nomeBreve};
		}
		public objRagSocialeItem(string[] _ID, string[] _nomi, string[] _nomiBrevi, bool _tutte) {
			ID = _ID;
			nomi = _nomi;
			nomiBrevi = _nomiBrevi;
			tutte = _tutte;
		}
		public objRagSocialeItem(string[] _ID, string[] _nomi, string[] _nomiBrevi) {
			ID = _ID;
			nomi = _nomi;
			nomiBrevi = _nomiBrevi;
		}
		/// <summary>
		/// One name gives that name and two give "A, B"; any other count, including zero, gives "N
		/// rag.sociali selezionate". When tutte is set the label is "Tutte (N rag. sociali)".
		/// </summary>
		public override string ToString() {
			if (tutte) {
				return "Tutte (" + nomiBrevi.Length.ToString() + " rag. sociali)";
			} else {
				if (nomiBrevi.Length == 1) {
					return nomiBrevi[0];
				} else if (nomiBrevi.Length == 2) {
					return nomiBrevi[0] + ", " + nomiBrevi[1];
				} else {
					return nomiBrevi.Length.ToString() + " rag.sociali selezionate";
				}
			}
		}
		public string ListaCompleta() {
			return String.Join(", ", nomi);
		}
		public string GetToolTipText()
		{
			// si ha un tooltiptext se:
			// - abbiamo selezionato piu' di due rag. sociali
			// - abbiamo selezionato tutte le rag. sociali

			return ( tutte || (!tutte && nomiBrevi.Length > 2) ) ? String.Join("\n", nomiBrevi) : null;
		}
	}
}
