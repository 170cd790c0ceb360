namespace TeldaTec.Logik
{
    /// <summary>
    /// Document type. Its number goes to the database (print rights, customer selection), and its
    /// name prefixes column names such as RechnungId.
    /// </summary>
    public enum RvsTyp
    {
        Angebot = 1,
        Auftrag,
        Lieferschein,
        Rechnung,
        Gutschrift,
        Mahnung,
        Bestellung,
        Preisanfrage,
        Lieferung,
        Lieferung1,
        Fertigungsauftrag,
        Proforma,
        Kassa,
        Kunden,
        Artikel,
        Bericht,
        Kleintiere
    }
}
