namespace InfoNido_Admin
{
    /// <summary>
    /// Modo di inserimento di un nuovo documento fiscale
    /// </summary>
    public enum TipoInsDocFiscale
    {
        Automatico,
        Cliente,
        Bambino,
        Adulto
    }

    /// <summary>
    /// Tipologia di flusso bancario delle disposizioni
    /// </summary>
    public enum tipologieFlusso
    {
        Nessuna,
        RID,
        MAv
    }
}
