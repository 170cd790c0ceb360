namespace TeldaTec.Win
{
}
