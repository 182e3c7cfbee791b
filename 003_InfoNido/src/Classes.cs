using System;
using System.Web;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Data.Common;
using zlib;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace InfoNido
{
	/// <summary>
	/// The member order of these enums sets their underlying numbers, so reordering changes any
	/// stored or compared value.
	/// </summary>
	public enum TipoBanner { Tutti, CallaRio };
	/// <summary>
	/// Enum DocFiscale.
	/// </summary>
	public enum DocFiscale { Fattura, Ricevuta }
	/// <summary>
	/// Enum resultIBAN.
	/// </summary>
	public enum resultIBAN { Corretto, CheckDigitErrato, ContieneCaratteriNonAmmessi, CodicePaeseEstero, LunghezzaNonValida }
	internal enum richiesteSync { Disconnesione, Riconnesione }
	/// <summary>
	/// Enum tipoBollettino.
	/// </summary>
	public enum tipoBollettino { AccordiBilaterali, Postale, Bancario }
	/// <summary>
	/// Enum tipoLettoreRFID.
	/// </summary>
	public enum tipoLettoreRFID { Emul_Tastiera, COM_Virtuale }
	/// <summary>
	/// Enum TipoIncassoRID.
	/// </summary>
	public enum tipoIncassoRID { Commerciale, Utenze, Veloce }
	/// <summary>
	/// Enum tipoCodiceClienteRID.
	/// </summary>
	public enum tipoCodiceClienteRID { utenza, matricola, codiceFiscale, codiceCliente, codiceFornitore, portafoglioCommerciale, altri }
	/// <summary>
	/// Enum tipoCodiceClienteMAv.
	/// </summary>
	public enum tipoCodiceClienteMAv { nonInserito, utenza, matricola, codiceFiscale, codiceCliente, codiceFornitore, portafoglioCommerciale, altri }
	/// <summary>
	/// Struct FlussoRID.
	/// </summary>
	public struct FlussoRID { public RID_R_IR r_IR; public DisposizioneRID[] disposizioni; public RID_R_EF r_EF; }
	/// <summary>
	/// Struct FlussoDiRitornoRID.
	/// </summary>
	public struct FlussoDiRitornoRID { public RID_R_IR r_IR; public DisposizioneRID[] disposizioni; public RID_R_EF r_EF; public PromemoriaContabileRID[] promemoriaContabile; public String error; }
	/// <summary>
	/// Struct DisposizioneRID.
	/// </summary>
	public struct DisposizioneRID { public RID_R_10 r_10; public RID_R_16 r_16; public RID_R_20 r_20; public RID_R_30 r_30; public RID_R_40 r_40; public RID_R_50 r_50; public RID_R_70 r_70; }
	/// <summary>
	/// Struct PromemoriaContabileRID.
	/// </summary>
	public struct PromemoriaContabileRID { public RID_R_10 r_10; public RID_R_70 r_70; }
	/// <summary>
	/// Struct FlussoMAv.
	/// </summary>
	public struct FlussoMAv { public MAv_R_IM r_IM; public DisposizioneMAv[] disposizioni; public MAv_R_EF r_EF; }
	/// <summary>
	/// Struct FlussoDiRitornoMAv.
	/// </summary>
	public struct FlussoDiRitornoMAv { public MAv_R_IM r_IM; public DisposizioneMAv[] disposizioni; public MAv_R_EF r_EF; public PromemoriaContabileMAv[] promemoriaContabile; public String error; }
	/// <summary>
	/// Struct DisposizioneMAv.
	/// </summary>
	public struct DisposizioneMAv { public MAv_R_14 r_14; public MAv_R_16 r_16; public MAv_R_20 r_20; public MAv_R_30 r_30; public MAv_R_40 r_40; public MAv_R_50 r_50; public MAv_R_51 r_51; public MAv_R_70 r_70; }
	/// <summary>
	/// Struct PromemoriaContabileMAv.
	/// </summary>
	public struct PromemoriaContabileMAv { public MAv_R_10 r_10; public MAv_R_70 r_70; }
	/// <summary>
	/// Struct vociDocumetoStruct.
	/// </summary>
	public struct vociDocumetoStruct { public DataSet vociDS; public DataTable ivaDT; public String metodoPagDBVlaue; public String metodoPagTesto; public Decimal metodoPagSpese; public Decimal metodoPagIva; public Decimal imponibile; public Decimal totaleIva; }
}
