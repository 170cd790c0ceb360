namespace TeldaTec.Win
{
    /// <summary>
    /// The column a search of Tools.GetSuchFilterSQL* looks in; Alle searches every column.
    /// </summary>
    public enum Suchfeld
    {
        Alle,
        RF
    }
}
