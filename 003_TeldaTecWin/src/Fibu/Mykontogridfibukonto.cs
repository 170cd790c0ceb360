namespace TeldaTec.Win.Fibu
{
    /// <summary>
    /// Kontenliste der Bankbelege: Enter geht wie Tab zur nächsten Zelle, die gewählte Zeile
    /// bleibt für die KeyUp-Auswertung stehen.
    /// </summary>
    class Mykontogridfibukonto : EnterDataGridView
    {
    }
}
