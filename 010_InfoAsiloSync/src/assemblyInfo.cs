using System.Reflection;
using System.Runtime.InteropServices;

// Le informazioni generali relative a un assembly sono controllate dal seguente 
// set di attributi. Il titolo e' letto da SoftwareUtils per riconoscere il programma.
[assembly: AssemblyTitle("InfoAsilo Sync")]
[assembly: AssemblyProduct("InfoAsilo Sync")]
[assembly: ComVisible(false)]

// Versione entro la finestra di compatibilita' di "InfoAsilo Sync" in softwareInfo
[assembly: AssemblyVersion("1.6.2.0")]
