using System;
using System.Windows.Forms;
using Tortatia.MoDraw.Main;
using Tortatia.MoDraw.Wpf;

[assembly: System.Reflection.AssemblyVersion("1.0.0.0")]

namespace MoDraw;

internal static class Program
{
    [STAThread]
    private static void Main()
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        Foundation.Platform.Factory.Initialize(new Foundation.Platform.Windows.Factory());
        // The Windows Forms handlers of the Foundation.Windows controls.
        Foundation.Windows.Platform.Instance = new Foundation.Windows.WinForms.Platform();
        // WPF does not load under Mono: the program then goes on without the WPF UI service.
        if (Type.GetType("Mono.Runtime") == null)
        {
            InitializeWpf();
        }
        // The version shown in the titles and checked against the minimal version of the service.
        MoDrawMain.Instance.Version = typeof(Program).Assembly.GetName().Version.ToString();
        // The version whose news the program shows once: the news of this build.
        MoDrawMain.Instance.LastNewsVersion = MoDrawMain.Instance.Version;
        // The program's clock follows the time of the MoClient service (Help > Date time).
        Utils.Core.Clock.Synchronize(Tortatia.Config.AllConfigs.MoClientProxyUrl);
        MoDrawMain.Instance.Main();
    }

    // Kept apart so that the WPF assemblies load only where this is called. WpfService creates the
    // WPF application and hands itself to UIService.Initialize.
    private static void InitializeWpf()
    {
        WpfService.Initialize();
    }
}
