using System.Reflection;

// Il titolo decide l'edizione (SoftwareUtils.checkVersion): "InfoNido Edu", la stessa di Admin e View.
[assembly: AssemblyTitle("InfoNido Edu")]
// Le prime due lettere sono il codice prodotto confrontato con il seriale (caratteri 8 e 9).
[assembly: AssemblyProduct("NE1")]
[assembly: AssemblyVersion("1.0.0.0")]
