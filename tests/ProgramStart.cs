using Tortatia.Products;
using Tortatia.Products.Shared;

namespace Tests;

/// <summary>
/// What the program does at start before any system is made, once per process as in the program:
/// the content package, then the shelvings and shelves registered by name.
/// </summary>
internal static class ProgramStart
{
    private static bool started;

    public static void Initialize()
    {
        if (started) return;
        started = true;
        ProductApp.Instance.Initialize();
        MoSystemsService.Initialize();
    }
}
