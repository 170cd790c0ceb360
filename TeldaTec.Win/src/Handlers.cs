/*
 * Four event delegate signatures; aNewSumHandler and aDirtyChangedHandler repeat the exact
 * parameter lists of the first two.
 */
namespace TeldaTec.Win
{
    public delegate void NewSumHandler(object sender, SumEventArgs e);

    public delegate void DirtyChangedHandler(object sender, DirtyEventArgs e);

    public delegate void aNewSumHandler(object sender, SumEventArgs e);

    public delegate void aDirtyChangedHandler(object sender, DirtyEventArgs e);
}
