/*
 * Groups eight public integers, one per named task, which the constructor seeds with fixed values.
 * convalidaLicenze starts at 3, schedeBimbiSync at 15, richiestaAggiornamenti at 6,
 * downloadAggiornamenti at 12, and the other four at 1.
 */
namespace InfoAsilo_Sync
{
    public class MainTimerTick
    {

        public int convalidaLicenze;
        public int schedeBimbiSync;
        public int richiestaAggiornamenti;
        public int downloadAggiornamenti;
        public int aggiornamentoProgramma;
        public int collegaLettoreRFID;
        public int tamponeSync;
        public int orarioTamponeSync;

        public MainTimerTick()
        {
            convalidaLicenze = 3;
            schedeBimbiSync = 15;
            richiestaAggiornamenti = 6;
            downloadAggiornamenti = 12;
            aggiornamentoProgramma = 1;
            collegaLettoreRFID = 1;
            tamponeSync = 1;
            orarioTamponeSync = 1;

        }
    }
}
