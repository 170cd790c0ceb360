namespace TeldaTec.Db
{
    /// <summary>
    /// Class for manage the database table Zahlerstamm
    /// </summary>
    public class TabZahlerstamm : BaseDataTable
    {
        public TabZahlerstamm(string tableName)
            : base(tableName)
        {
        }
    }
}
