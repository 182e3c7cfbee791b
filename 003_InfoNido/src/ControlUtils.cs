/*
 * Validates user-typed strings: dates, times and Italian or San Marino IBANs, plus a table of IBAN
 * lengths by country code. Each method checks its input on its own with no shared state, by
 * parsing and comparing against a canonical rebuild, scanning characters, or looking up a table.
 */
using System;
using System.Windows.Forms;

namespace InfoNido
{
	public static class ControlUtils
	{
		public static bool controlDateFormat(String data)
		{
			DateTime c;
			String newData;
			try
			{
				c = Convert.ToDateTime(data);
			}
			catch (Exception) { return false; }
			// The parse is a round trip: the input passes only if it equals the rebuilt dd/MM/yyyy
			// text, so "1/2/2020" fails against "01/02/2020".
			newData = c.Day.ToString("00") + "/" + c.Month.ToString("00") + "/" + c.Year.ToString("0000");
			if (data.CompareTo(newData) == 0) return true;
			else return false;
		}//controlDateFormat

		public static bool controlTimeFormat(String orario)
		{
			DateTime x;
			String checkOrario, checkOrario2;
			try
			{
				x = Convert.ToDateTime(orario);
			}
			catch (Exception){ return false; }

			checkOrario = x.Hour.ToString("00") + ":" + x.Minute.ToString("00");
			// A second form without the hour's leading zero lets both "09:05" and "9:05" pass,
			// while "9:5" still fails.
			checkOrario2 = x.Hour.ToString() + ":" + x.Minute.ToString("00");
			if (orario.CompareTo(checkOrario) == 0 || orario.CompareTo(checkOrario2) == 0) return true;
			else return false;
		}//controlTimeFormat

		public static resultIBAN validateIBAN(String IBAN)
		{
			foreach (Char c in IBAN)
			{
				// Only digits and uppercase letters are allowed, so a lowercase IBAN is rejected
				// here before the country check.
				if ((c.CompareTo('0') < 0 || c.CompareTo('9') > 0) && (c.CompareTo('A') < 0 || c.CompareTo('Z') > 0)) return resultIBAN.ContieneCaratteriNonAmmessi;
			}

			if (IBAN.Length < 2) return resultIBAN.LunghezzaNonValida;
			var codicePaese = IBAN.Substring(0, 2);
			if (codicePaese.CompareTo("IT") != 0 && (codicePaese.CompareTo("SM") != 0)) return resultIBAN.CodicePaeseEstero;
			if (IBAN.Length != 27) return resultIBAN.LunghezzaNonValida;

			//preparazione iban
			var newIBAN = IBAN.Substring(4) + IBAN.Substring(0, 4);
			String strDigits = "";
			foreach (Char c in newIBAN)
			{
				// The index turns letters into two-digit numbers, for example 'I' becomes 18 and
				// 'T' becomes 29.
				var value = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ".IndexOf(c);
				if (value == -1) return resultIBAN.ContieneCaratteriNonAmmessi;
				strDigits += value.ToString();
			}
			//calcolo del numero conosciuto come modulus-97: controlla l'pezzo che rimane
			while (strDigits.Length > 6)
			{
				int firstDigits = int.Parse(strDigits.Substring(0, 6));
				int modulus = firstDigits % 97;
				strDigits = modulus.ToString() + strDigits.Substring(6);
			}
			int checkDigits = int.Parse(strDigits);
			int mod97 = checkDigits % 97;
			if (mod97 == 1) { return resultIBAN.Corretto; }
			else return resultIBAN.CheckDigitErrato;
		}//validateIBAN

		/// <summary>
		/// Returns 0 for a non-alphanumeric, non-two-character or unlisted code, so lowercase codes
		/// also give 0.
		/// </summary>
		public static int getLengthIBAN(String codicePaese)
		{
			//Controllo che il codice paese sia alfanumerico
			foreach (Char c in codicePaese)
			{
				if ((c.CompareTo('0') < 0 || c.CompareTo('9') > 0) && (c.CompareTo('A') < 0 || c.CompareTo('Z') > 0)) return 0;
			}

			if (codicePaese.Length != 2) return 0;

			switch (codicePaese)
			{
				case "AD":
					return 24;
				case "AT":
					return 20;
				case "BE":
					return 16;
				case "CZ":
					return 24;
				case "DK":
					return 18;
				case "FI":
					return 18;
				case "FR":
					return 27;
				case "DE":
					return 22;
				case "GR":
					return 27;
				case "IS":
					return 26;
				case "IE":
					return 22;
				case "GB":
					return 22;
				case "IT":
					return 27;
				case "LU":
					return 20;
				case "NL":
					return 18;
				case "MC":
					return 27;
				case "NO":
					return 15;
				case "PL":
					return 28;
				case "PT":
					return 25;
				case "SM":
					return 27;
				case "ES":
					return 24;
				case "SE":
					return 24;
				case "CH":
					return 21;
				default:
					return 0;
			}
		}//getLenghtIBAN
	}
}
