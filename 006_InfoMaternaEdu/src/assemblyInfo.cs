using System.Reflection;

// Il titolo decide l'edizione (SoftwareUtils.checkVersion): "InfoMaterna Edu".
[assembly: AssemblyTitle("InfoMaterna Edu")]
// Le prime due lettere sono il codice prodotto confrontato con il seriale (caratteri 8 e 9).
[assembly: AssemblyProduct("ME1")]
[assembly: AssemblyVersion("1.0.0.0")]
