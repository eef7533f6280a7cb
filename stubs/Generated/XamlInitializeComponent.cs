// Stand-in for the code the MAUI build generates from App.xaml, AppShell.xaml and MainPage.xaml:
// the InitializeComponent() each constructor calls. The XAML only sets styles, resources and the shell's
// page route, none of which the background service uses, so these do nothing.
namespace EventService
{
    public partial class App
    {
        private void InitializeComponent()
        {
        }
    }

    public partial class AppShell
    {
        private void InitializeComponent()
        {
        }
    }

    public partial class MainPage
    {
        private void InitializeComponent()
        {
        }
    }
}
