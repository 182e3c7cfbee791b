using System.Reflection;

// Le informazioni generali relative a un assembly sono controllate dal seguente 
// set di attributi. Modificare i valori di questi attributi per modificare le informazioni
// associate a un assembly.

[assembly: AssemblyTitle("InfoNido Admin")]
// Le prime due lettere sono il codice prodotto confrontato con il seriale (caratteri 8 e 9).
[assembly: AssemblyProduct("NA1")]

// Il numero di versione di un assembly è costituito dai seguenti quattro valori:
//
//      Versione principale
//      Versione secondaria 
//      Numero di build
//      Revisione
//
[assembly: AssemblyVersion("1.6.2.0")]
