using System.Windows;

namespace FreeCommander.Installer
{
    public partial class App : Application
    {
    }
}
