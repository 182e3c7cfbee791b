using System;

namespace InfoAsiloStamp
{
	#region Adulto
	/// <summary>
	/// Parameter passed as param to the Adulto print, one instance for each printed record.
	/// </summary>
	public struct AdultoParam
	{
		public string adultoID;

		public AdultoParam(string _adultoID)
		{
			adultoID = _adultoID;
        }
	}
	#endregion

	#region Menu
	//non esiste una struttura per i parametri del menu perchè il file Rtf non c'è l'istanza della stampa {}
	#endregion

	#region ElencoBambini
	//non esiste una struttura per i parametri dell'ElencoBambini perchè il file Rtf non c'è l'istanza della stampa {}
	#endregion

	#region ElencoSezione
	//non esiste una struttura per i parametri dell'ElencoSezione perchè la stampa è molto particolare e ha bisogno 
	//di gestire particolari tabelle
	#endregion

	#region ContrattoAdulto
	public struct ContrAdultoParam
	{
		public string adultoId;
		
		public ContrAdultoParam(string _adultoId)
		{
			this.adultoId = _adultoId;
		}
	}
	#endregion

	#region PagamentiTot
	public struct PagamentiTotParam
	{
		public DateTime mesePagamenti;
		
		public PagamentiTotParam(DateTime _mese)
		{
			mesePagamenti = _mese;
		}
	}
	#endregion

	#region Bordereau
	public struct BordereauParam
	{
		public DateTime meseBordereau;
		
		public BordereauParam(DateTime _meseBordereau)
		{
			meseBordereau = _meseBordereau;
		}
	}
	#endregion

	#region UscitaDipendenti
	public struct UscitaDipendentiParam
	{
		public DateTime mese;
		
		public UscitaDipendentiParam(DateTime mese)
		{
			this.mese = mese;
		}
	}
	#endregion

	#region Dipendente
	public struct DipendenteParam
	{
		public string dipendenteId;
		
		public DipendenteParam(string id)
		{
			this.dipendenteId = id;
		}
	}
	#endregion

	#region MoviEntrataUscita
	public struct MoviEntrataUscitaParam
	{
		public int entrataUscita;

		public MoviEntrataUscitaParam(int _entrataUscita)
		{
			entrataUscita = _entrataUscita;
        }
	}
	#endregion
}
