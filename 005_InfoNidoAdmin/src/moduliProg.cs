namespace InfoNido_Admin
{
    /// <summary>
    /// Moduli della licenza attivi (MainForm.moduliAttivi, impostati da attivazioneModuli).
    /// </summary>
    public struct moduliProg
    {
        public bool anagrafiche;
        public bool contrattualistica;
        public bool gestEconomica;
        public bool presenze;
    }
}
