// Stand-in for .NET MAUI (Microsoft.Maui, Microsoft.Maui.Controls, Microsoft.Maui.Hosting,
// Microsoft.Maui.Controls.Hosting): only the members the app's startup code calls.
using System;
using System.Collections.Generic;
using Android.Runtime;
using Microsoft.Maui.Hosting;

namespace Microsoft.Maui
{
    public interface IApplication
    {
    }

    public abstract class MauiApplication : Android.App.Application
    {
        protected MauiApplication(IntPtr handle, JniHandleOwnership ownership) : base(handle, ownership)
        {
        }

        // The app built by CreateMauiApp when the application starts.
        public MauiApp MauiApp { get; private set; }

        protected abstract MauiApp CreateMauiApp();

        public override void OnCreate()
        {
            MauiApp = CreateMauiApp();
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

    public class Application : IApplication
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

    internal sealed class FontCollection : IFontCollection
    {
        private readonly List<(string filename, string alias)> fonts = new List<(string filename, string alias)>();

        public IFontCollection AddFont(string filename, string alias)
        {
            fonts.Add((filename, alias));
            return this;
        }
    }

    public sealed class MauiApp
    {
        internal MauiApp(Microsoft.Maui.Controls.Application application)
        {
            Application = application;
        }

        // The application object created from the type given to UseMauiApp.
        public Microsoft.Maui.Controls.Application Application { get; }

        public static MauiAppBuilder CreateBuilder() => new MauiAppBuilder();
    }

    public sealed class MauiAppBuilder
    {
        internal MauiAppBuilder()
        {
        }

        internal Type ApplicationType { get; set; }

        internal FontCollection Fonts { get; } = new FontCollection();

        public MauiApp Build()
        {
            object application = ApplicationType == null ? null : Activator.CreateInstance(ApplicationType);
            return new MauiApp(application as Microsoft.Maui.Controls.Application);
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
        public static MauiAppBuilder UseMauiApp<TApp>(this MauiAppBuilder builder) where TApp : class, IApplication
        {
            builder.ApplicationType = typeof(TApp);
            return builder;
        }
    }
}
