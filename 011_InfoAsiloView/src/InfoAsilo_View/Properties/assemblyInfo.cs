using System.Reflection;

// Il titolo decide l'edizione (SoftwareUtils.checkVersion): "InfoNido View".
[assembly: AssemblyTitle("InfoNido View")]
// Le prime due lettere sono il codice prodotto confrontato con il seriale (caratteri 8 e 9).
[assembly: AssemblyProduct("NV1")]
// Versione entro la finestra di compatibilita' di "InfoNido View" in softwareInfo.
[assembly: AssemblyVersion("1.6.2.0")]
