/*
 * Content page whose constructor only loads its XAML component tree.
 */
using GalleDor.Utilities;

namespace EventService
{
    public partial class MainPage : ContentPage
    {
        public MainPage()
        {
            InitializeComponent();
        }
    }
}
