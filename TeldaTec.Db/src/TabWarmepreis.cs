namespace TeldaTec.Db
{
    /// <summary>
    /// Class for manage the database table Warmepreis. Select and HeizwerkSelect come from BaseDataTable.
    /// </summary>
    public class TabWarmepreis : BaseDataTable
    {
        public TabWarmepreis(string tableName)
            : base(tableName)
        {
        }
    }
}
