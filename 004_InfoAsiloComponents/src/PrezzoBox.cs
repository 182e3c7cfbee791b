using System;
using System.Windows.Forms;
using System.ComponentModel;

using InfoNido;

namespace InfoAsiloComponents
{
	/// <summary>
	/// Descrizione di riepilogo per PrezzoBox.
	/// </summary>
	public class PrezzoBox : NumericUpDown
	{
		/// <summary>
		/// variabile che definisce il tooltip di tipo <c>ToolTip</c> utilizzato per avvisare l'utente del prezzo iva.
		/// </summary>
		private ToolTip tip = new ToolTip();
		private bool enableToolTip;
		private decimal iva;

		/// <summary>
		/// costruttore che inizializza il controllo
		/// </summary>
		public PrezzoBox()
		{
			DecimalPlaces = 2;
			Maximum = 9999;
			Minimum = -9999;

			tip.IsBalloon = false;
			tip.AutomaticDelay = 1000;
			tip.ReshowDelay = 500;
			tip.ShowAlways = true;
			tip.ToolTipIcon = ToolTipIcon.None;
			tip.UseAnimation = false;
			tip.UseFading = false;
			enableToolTip = true;
			iva = 0;
		}

		/// <summary>
		/// se è true, abilita l'utilizzo del tooltip..
		/// </summary>
		[System.ComponentModel.Browsable(true),
		System.ComponentModel.Category("Behavior"),
		System.ComponentModel.Description("Visualizza tool tip con l'indicazione del prezzo ivato, se è stata impostata un'iva diversa da 0.")]
		public bool EnableToolTip_PrezzoIvato
		{
			get{
				return enableToolTip;
			}
			set{
				enableToolTip = value;
			}
		}

		/// <summary>
		/// imposta l'iva da utilizzare per determinare il prezzo ivato se <c>EnableToolTip_PrezzoIvato</c> è true.
		/// </summary>
		public decimal Iva{
			// Write-only; stays 0 until set, and is read on each mouse enter.
			set{
				iva = value;
			}
		}

		/// <summary>
		/// richiamato all'evento di variazione del valore della casella..
		/// arrotonda il valore inserito.
		/// se i decimali sono 2 o 3, il valore viene arrotondato a 2 decimali se il terzo è 0, altrimenti a 3.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnValueChanged(EventArgs e)
		{
			// For 2 or 3 places the third decimal decides the precision: 1.5 shows as 1.50, 1.234
			// as 1.234. Other precisions are only rounded. Decimal.Round rounds halves to even.
			if((DecimalPlaces != 3) && (DecimalPlaces != 2))
			{
				Value = Decimal.Round(Value, DecimalPlaces);
			}
			else
			{
				if(Decimal.Round(Value, 2) == Decimal.Round(Value, 3))
				{
					DecimalPlaces = 2;
					// Assigning a different Value raises ValueChanged again; the nested pass finds
					// it already rounded, so listeners can see the event twice for one change.
					Value = Decimal.Round(Value, 2);
				}
				else{
					DecimalPlaces = 3;
					Value = Decimal.Round(Value, 3);
				}
			}
			base.OnValueChanged(e);
		}

		/// <summary>
		/// Richiamato all'evento di entrata del mouse..
		/// Visualizza il tooltip con il prezzo ivato di <c>Value</c>
		/// (se <c>EnableToolTip_PrezzoIvato</c> è true).
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			string testo = PagamentiUtils.getTotaleIvatoString(Value, iva, true, true, false);
			// An empty text from getTotaleIvatoString removes the tooltip instead of showing it;
			// otherwise it stays up for 4 seconds.
			if(enableToolTip && testo != "")
			{
				tip.Show(testo, this, 4000);
			}
			else
			{
				tip.RemoveAll();
			}
		}

		/// <summary>
		/// Richiamato alla pressione del bottono DOWN.
		/// identico all'omonimo metodo ma se il controllo è readonly non esegue la procedura.
		/// </summary>
		public override void DownButton()
		{
			// NumericUpDown.ReadOnly only blocks typing, so the spin buttons are stopped here.
			if(this.ReadOnly){return;}
			base.DownButton();
		}

		/// <summary>
		/// Richiamato alla pressione del bottono UP.
		/// identico all'omonimo metodo ma se il controllo è readonly non esegue la procedura.
		/// </summary>
		public override void UpButton()
		{
			if(this.ReadOnly){return;}
			base.UpButton();
		}

		/// <summary>
		/// Scrive il testo del valore e chiude la scrittura, come fa il Text di Windows: Mono la
		/// lascia aperta se il testo non cambia, e il primo numero digitato dopo non entra in Value.
		/// </summary>
		protected override void UpdateEditText()
		{
			base.UpdateEditText();
			ChangingText = false;
		}

	}
}
