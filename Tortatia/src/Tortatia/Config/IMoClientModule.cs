namespace Tortatia.Config
{
    /// <summary>
    /// A module that a MoClient host program loads and runs.
    /// </summary>
    public interface IMoClientModule
    {
        void Run();
    }
}
