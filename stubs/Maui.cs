// Stand-in for .NET MAUI (Microsoft.Maui, Microsoft.Maui.Controls, Microsoft.Maui.Hosting,
// Microsoft.Maui.Controls.Hosting): only the members the app's startup code calls.
using System;
using Android.Runtime;
using Microsoft.Maui.Hosting;

namespace Microsoft.Maui
{
    /// <summary>
    /// Unlike MAUI, whose Build only assembles the app and its services and creates the Application
    /// later when the platform starts, this stub's Build creates the application itself, through
    /// its public parameterless constructor, and keeps no reference to it.
    /// </summary>
    public abstract class MauiApplication : Android.App.Application
    {
        protected MauiApplication(IntPtr handle, JniHandleOwnership ownership) : base(handle, ownership)
        {
        }

        protected abstract MauiApp CreateMauiApp();

        public override void OnCreate()
        {
            CreateMauiApp();
            base.OnCreate();
        }
    }

    public class MauiAppCompatActivity : Android.App.Activity
    {
    }
}

namespace Microsoft.Maui.Controls
{
    public class Page
    {
    }

    public class ContentPage : Page
    {
    }

    public class Shell : Page
    {
    }

    public class Application
    {
        public Page MainPage { get; set; }
    }
}

namespace Microsoft.Maui.Hosting
{
    public interface IFontCollection
    {
        IFontCollection AddFont(string filename, string alias);
    }

    // The app draws nothing here: its fonts are not loaded.
    internal sealed class FontCollection : IFontCollection
    {
        public IFontCollection AddFont(string filename, string alias) => this;
    }

    public sealed class MauiApp
    {
        internal MauiApp()
        {
        }

        public static MauiAppBuilder CreateBuilder() => new MauiAppBuilder();
    }

    public sealed class MauiAppBuilder
    {
        internal MauiAppBuilder()
        {
        }

        internal Type ApplicationType { get; set; }

        internal FontCollection Fonts { get; } = new FontCollection();

        // Creates the application object of the type given to UseMauiApp.
        public MauiApp Build()
        {
            if (ApplicationType != null)
                Activator.CreateInstance(ApplicationType);
            return new MauiApp();
        }
    }

    public static class FontsMauiAppBuilderExtensions
    {
        public static MauiAppBuilder ConfigureFonts(this MauiAppBuilder builder, Action<IFontCollection> configureDelegate)
        {
            configureDelegate?.Invoke(builder.Fonts);
            return builder;
        }
    }
}

namespace Microsoft.Maui.Controls.Hosting
{
    public static class AppHostBuilderExtensions
    {
        public static MauiAppBuilder UseMauiApp<TApp>(this MauiAppBuilder builder) where TApp : class
        {
            builder.ApplicationType = typeof(TApp);
            return builder;
        }
    }
}
