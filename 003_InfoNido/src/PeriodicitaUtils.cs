/*
 * Holds the fixed lists of billing periodicities and payment modes as display strings, and does
 * date arithmetic keyed on those same strings. Every method compares its periodicita argument with
 * entries of periodicitaString by exact string equality, so callers must pass one of the strings
 * handed out here. defaultGiornoInizioString picks a first period start from a contract date.
 * getNextInizioPeriodo and getFinePeriodo bound one period, and getProxInizioPeriodo rolls a start
 * forward to today.
 */
using System;
using System.Collections.Generic;

namespace InfoNido
{
    public static class PeriodicitaUtils
    {
        /// <summary>
        /// The default getters and the stepping methods address entries by index: 0 and 1 have no
        /// step, 2 steps one day, 3 steps one week, and 4 to 8 step one, two, three, six and twelve
        /// months. Reordering or inserting entries therefore changes their results.
        /// </summary>
        private static string[] periodicitaString = new string[] { "Manuale", "Una tantum", "Giornaliero", "Settimanale", "Mensile", "Bimestrale", "Trimestrale", "Semestrale", "Annuale" };
        private static string[] modalitaString = new string[] { "Anticipato", "Posticipato" };
        /// <summary>
        /// Returned as the start day for the entry at index 0, which has no start day.
        /// </summary>
        private static string giornoInizioNonAmmesso = "---";

        public static string periodicitaManuale() { return periodicitaString[0]; }
        public static string periodicitaUnaTantum() { return periodicitaString[1]; }
        public static string defaultPeriodicitaPBase() { return periodicitaString[4]; }
        public static string defaultPeriodicitaPRicarica() { return periodicitaString[0]; }
        public static string defaultPeriodicitaPSingolo() { return periodicitaString[4]; }
        public static string defaultPeriodicitaModuloStandard() { return periodicitaString[4]; }
        public static string defaultPeriodicitaModuloRicarica() { return periodicitaString[0]; }

        public static string getListaString()
        {
            string ret = "";
            foreach (string s in periodicitaString)
                ret += s + "\n";
            // Drops the trailing newline. The array is never empty, so Length - 1 is never
            // negative.
            return ret.Substring(0, ret.Length - 1);
        }

        public static string[] getListaArray()
        {
            // Returns a copy so callers cannot alter the shared static list.
            string[] ret = new string[periodicitaString.Length];
            periodicitaString.CopyTo(ret, 0);
            return ret;
        }

        public static string modalitaAnticipato() { return modalitaString[0]; }
        public static string modalitaPosticipato() { return modalitaString[1]; }

        public static string[] getModalitaArray()
        {
            string[] ret = new string[modalitaString.Length];
            modalitaString.CopyTo(ret, 0);
            return ret;
        }

        public static string defaultModalitaPBase() { return modalitaString[0]; }
        public static string defaultModalitaPRicarica() { return modalitaString[1]; }
        public static string defaultModalitaPSingolo() { return modalitaString[1]; }
        public static string defaultModalitaModulo() { return modalitaString[1]; }

        public static string giornoInizioNA() { return giornoInizioNonAmmesso; }

        public static string defaultGiornoInizioString(DateTime dataInizioContratto, string periodicita)
        {
            // Entries 1 and 2 start on the contract date itself and entry 3 on the Monday of its
            // week. Every other string, including ones not in the list, starts on the first of its
            // month.
            if (periodicita == periodicitaString[0])
                return giornoInizioNonAmmesso;
            else if (periodicita == periodicitaString[1])
                return dataInizioContratto.ToShortDateString();
            else if (periodicita == periodicitaString[2])
                return dataInizioContratto.ToShortDateString();
            else if (periodicita == periodicitaString[3])
            {
                DateTime lunedi = getFirstLunedì(dataInizioContratto);
                return lunedi.ToShortDateString();
            }

            return getFirstUno(dataInizioContratto).ToShortDateString();
        }

        /// <summary>
        /// Returns DateTime.MaxValue as an open-ended marker for the first two entries and for
        /// unknown strings. AddMonths clamps to the last day of a shorter month, so a monthly start
        /// on day 31 lands on day 30 of a 30-day month.
        /// </summary>
        public static DateTime getNextInizioPeriodo(DateTime dataInizioPrec, string periodicita)
        {
            if (periodicita == periodicitaString[2])
                return dataInizioPrec.AddDays(1);
            if (periodicita == periodicitaString[3])
                return dataInizioPrec.AddDays(7);
            if (periodicita == periodicitaString[4])
                return dataInizioPrec.AddMonths(1);
            if (periodicita == periodicitaString[5])
                return dataInizioPrec.AddMonths(2);
            if (periodicita == periodicitaString[6])
                return dataInizioPrec.AddMonths(3);
            if (periodicita == periodicitaString[7])
                return dataInizioPrec.AddMonths(6);
            if (periodicita == periodicitaString[8])
                return dataInizioPrec.AddYears(1);
            return DateTime.MaxValue;
        }

        public static DateTime getFinePeriodo(DateTime dataInizio, string periodicita)
        {
            // Keeps MaxValue as it is, so open-ended periods stay recognisable. Otherwise the
            // period ends the day before the next start: a weekly period starting on a Monday ends
            // on the Sunday.
            if (getNextInizioPeriodo(dataInizio, periodicita) == DateTime.MaxValue)
                return DateTime.MaxValue;
            return getNextInizioPeriodo(dataInizio, periodicita).AddDays(-1);
        }

        /// <summary>
        /// Adds whole steps until the date is no earlier than today, so a start that is already
        /// today or later comes back unchanged, even for a periodicity with no step. With no step
        /// and a past start, it returns DateTime.Now, time of day included. Steps chain, so a
        /// monthly start on day 31 that passes a 30-day month stays on day 30 afterwards.
        /// </summary>
        public static DateTime getProxInizioPeriodo(DateTime giornoInizio, string periodicita)
        {
            DateTime ret = giornoInizio;
            while (ret < DateTime.Now.Date)
            {
                if (periodicita == periodicitaString[2])
                    ret = ret.AddDays(1);
                else if (periodicita == periodicitaString[3])
                    ret = ret.AddDays(7);
                else if (periodicita == periodicitaString[4])
                    ret = ret.AddMonths(1);
                else if (periodicita == periodicitaString[5])
                    ret = ret.AddMonths(2);
                else if (periodicita == periodicitaString[6])
                    ret = ret.AddMonths(3);
                else if (periodicita == periodicitaString[7])
                    ret = ret.AddMonths(6);
                else if (periodicita == periodicitaString[8])
                    ret = ret.AddYears(1);
                else
                    return DateTime.Now;
            }

            return ret;
        }
        
        /// <summary>
        /// Steps back to the Monday of the same week. A Sunday goes back six days, so weeks run
        /// Monday to Sunday.
        /// </summary>
        private static DateTime getFirstLunedì(DateTime dataInizio)
        {
            switch (dataInizio.DayOfWeek)
            {
                case System.DayOfWeek.Monday:
                    return dataInizio; 
                case System.DayOfWeek.Tuesday:
                    return dataInizio.AddDays(-1);
                case System.DayOfWeek.Wednesday:
                    return dataInizio.AddDays(-2);
                case System.DayOfWeek.Thursday:
                    return dataInizio.AddDays(-3);
                case System.DayOfWeek.Friday:
                    return dataInizio.AddDays(-4);
                case System.DayOfWeek.Saturday:
                    return dataInizio.AddDays(-5);
                case System.DayOfWeek.Sunday:
                    return dataInizio.AddDays(-6);
                default:
                    return dataInizio ;
            }
        }

        /// <summary>
        /// Subtracts Day - 1 days: day 17 adds 1 - 17 = -16 days and lands on day 1 of the same
        /// month, keeping the time of day.
        /// </summary>
        private static DateTime getFirstUno(DateTime dataInizio)
        {   
            return dataInizio.AddDays(1 - dataInizio.Day);
        }
    }
}
