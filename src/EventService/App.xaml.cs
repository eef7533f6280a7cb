/*
 * MAUI application that loads its component tree, then sets a new AppShell as its main page.
 */
using GalleDor.Utilities;

namespace EventService
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();
            MainPage = new AppShell();
        }
    }
}
