// Le finestre condivise con InfoMaterna Edu (AggiornamentoView, AvviiRimanentiDemo, Types.cs) stanno
// nel namespace InfoMaterna_Edu e usano Program e AttivazioneLicenza di questo programma.
global using InfoMaterna_Edu;
global using InfoNido_Admin;
