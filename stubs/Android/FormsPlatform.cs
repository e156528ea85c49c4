// Stand-in for the Xamarin.Forms Android platform (Xamarin.Forms.Platform.Android), headless, in the
// terminal. Forms.Init sets Device.PlatformServices on the main looper and registers the activity's
// assembly; the activity shows the top page as text, takes typed lines as taps, alert answers and
// the back key, sends Appearing and Disappearing as pages are pushed and popped, and draws the views
// that have an exported renderer through that renderer.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;
using AView = Android.Views.View;

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
        {
        }
    }

    public static class Forms
    {
        public static Context Context { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            Device.PlatformServices = new AndroidPlatformServices();
            Ticker.SetDefault(new AndroidTicker());
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();

            // Each start stands for a new app process, so the activity assembly's dependencies are
            // registered afresh, each with a new global instance.
            Assembly assembly = activity.GetType().Assembly;
            MethodInfo register = typeof(DependencyService).GetMethods()
                .Single(m => m.Name == nameof(DependencyService.Register) && m.GetGenericArguments().Length == 2);
            foreach (CustomAttributeData dependency in assembly.GetCustomAttributesData()
                .Where(a => a.AttributeType == typeof(DependencyAttribute)))
            {
                var implementor = (Type)dependency.ConstructorArguments[0].Value;
                foreach (Type service in implementor.GetInterfaces())
                {
                    register.MakeGenericMethod(service, implementor).Invoke(null, null);
                }
            }
            Registrar.ExtraAssemblies = new[] { assembly };
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
        }
    }

    sealed class AndroidPlatformServices : IPlatformServices
    {
        readonly Handler handler = new Handler(Looper.MainLooper);

        public bool IsInvokeRequired => !Looper.MainLooper.IsCurrentThread;

        /// <summary>
        /// Always Light in this stub, unlike Xamarin.Forms on Android, which follows the device's
        /// night mode setting.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action) => handler.Post(action);

        public Ticker CreateTicker() => new AndroidTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) =>
            size switch { NamedSize.Micro => 10, NamedSize.Medium => 17, NamedSize.Large => 22, _ => 14 };

        // Not called by this app.
        public string GetHash(string input) => throw new NotSupportedException();

        public string GetMD5Hash(string input) => throw new NotSupportedException();

        public Color GetNamedColor(string name) => throw new NotSupportedException();

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();

        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

        public void OpenUriAction(Uri uri) => throw new NotSupportedException();

        /// <summary>
        /// Throws in this stub, unlike Xamarin.Forms on Android, where Device.StartTimer runs the
        /// callback on the main thread at each interval for as long as it returns true.
        /// </summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();

        public void QuitApplication() => throw new NotSupportedException();

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotSupportedException();
    }

    /// <summary>Sends frames in real time while the main looper runs; a caller that does not loop
    /// steps it instead.</summary>
    sealed class AndroidTicker : Ticker
    {
        Timer timer;

        protected override void EnableTimer()
        {
            // With no running looper no timer starts, and frames come only from Step. The Android
            // ticker of Xamarin.Forms, by contrast, is driven by the platform's animator whenever
            // animations need frames.
            if (Looper.MainLooper.IsLooping)
            {
                timer = new Timer(_ => Device.BeginInvokeOnMainThread(() => SendSignals()), null, 16, 16);
            }
        }

        protected override void DisableTimer()
        {
            timer?.Dispose();
            timer = null;
        }

        public void Step(int milliseconds) => SendSignals(milliseconds);
    }

    sealed class SystemResourcesProvider : ISystemResourcesProvider
    {
        /// <summary>
        /// An empty dictionary here, unlike Xamarin.Forms on Android, which fills it with the
        /// Device.Styles entries such as TitleStyle and BodyStyle.
        /// </summary>
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public interface IVisualElementRenderer
    {
        AView View { get; }

        void SetElement(VisualElement element);
    }

    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; }

        public TElement NewElement { get; }
    }

    /// <summary>
    /// A plain object in this stub. In Xamarin.Forms the renderer is itself an Android view group
    /// that hosts Control and updates it on the element's property changes, which this stub does
    /// not do.
    /// </summary>
    public class ViewRenderer<TView, TNativeView> : IVisualElementRenderer where TView : View where TNativeView : AView
    {
        public TView Element { get; private set; }

        public TNativeView Control { get; private set; }

        AView IVisualElementRenderer.View => Control;

        public void SetElement(VisualElement element)
        {
            TView oldElement = Element;
            Element = (TView)element;
            OnElementChanged(new ElementChangedEventArgs<TView>(oldElement, Element));
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TView> e)
        {
        }

        /// <summary>
        /// Only stores the control here. Xamarin.Forms also adds it as the renderer's child view.
        /// </summary>
        protected void SetNativeControl(TNativeView control)
        {
            Control = control;
        }
    }

    public class FormsAppCompatActivity : Activity
    {
        public const string BackKey = "BACK";

        readonly ConditionalWeakTable<VisualElement, IVisualElementRenderer> renderers = new ConditionalWeakTable<VisualElement, IVisualElementRenderer>();
        Application application;
        Page shown;
        AlertArguments alert;
        TextWriter output;

        protected void LoadApplication(Application application)
        {
            this.application = application;
            application.ModalPushed += (sender, e) => ShowTopPage();
            application.ModalPopped += (sender, e) => ShowTopPage();
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, args) =>
            {
                alert = args;
                output?.Write(Screen());
            });
            ShowTopPage();
        }

        void ShowTopPage()
        {
            shown?.SendDisappearing();
            shown = application.MainPage.Navigation.ModalStack.LastOrDefault() ?? application.MainPage;
            shown.IsPlatformEnabled = true;
            shown.SendAppearing();
        }

        /// <summary>The shown page as text, with the alert on it if one is open.</summary>
        public string Screen()
        {
            var text = new StringBuilder($"--- {shown.GetType().Name} ---\n");
            Draw(shown, true, text);
            if (alert != null)
            {
                text.Append($"Alert \"{alert.Title}\": {alert.Message} [{alert.Accept}] [{alert.Cancel}]\n");
            }
            return text.ToString();
        }

        void Draw(Element element, bool visible, StringBuilder text)
        {
            if (element is VisualElement view)
            {
                visible &= view.IsVisible;
                string state = (visible ? "" : " (hidden)") + (view.IsEnabled ? "" : " (disabled)");
                switch (view)
                {
                    case Label label:
                        text.Append($"Label \"{label.Text}\"{state}\n");
                        break;
                    case Button button:
                        text.Append($"Button \"{button.Text}\"{Colour(button.BackgroundColor)}{Colour(button.BorderColor, " border")}{state}\n");
                        break;
                    case ProgressBar bar:
                        text.Append($"ProgressBar {Math.Round(bar.Progress * 100)}%\n");
                        break;
                    case Image image:
                        text.Append($"Image {(image.Source as FileImageSource)?.File}\n");
                        break;
                }
                if (Registrar.Registered.GetHandlerType(view.GetType()) is Type rendererType)
                {
                    IVisualElementRenderer renderer = renderers.GetValue(view, v =>
                    {
                        var created = (IVisualElementRenderer)Activator.CreateInstance(rendererType);
                        created.SetElement(v);
                        return created;
                    });
                    text.Append($"{rendererType.Name}: {renderer.View}{state}\n");
                }
            }
            foreach (Element child in ((IElementController)element).LogicalChildren)
            {
                Draw(child, visible, text);
            }
        }

        static string Colour(Color colour, string name = "") => colour.IsDefault ? "" : $"{name} {colour.ToHex()}";

        /// <summary>Takes the line as Run does, for a caller that does not run the main looper,
        /// then runs what that posted to it.</summary>
        public bool Type(string line)
        {
            bool done = Handle(line);
            Looper.MainLooper.RunPending();
            return done;
        }

        /// <summary>Answers the open alert with the button that reads the line, or presses the
        /// back key, or taps the shown button or label that reads it. False when nothing reads
        /// the line.</summary>
        bool Handle(string line)
        {
            line = line.Trim();
            if (alert != null)
            {
                return Answer(line);
            }
            if (Reads(BackKey, line))
            {
                // On a page that does not take the back key, it closes the app, as on Android.
                if (!shown.SendBackButtonPressed())
                {
                    Looper.MainLooper.Quit();
                }
                return true;
            }
            return Tap(shown, line);
        }

        bool Answer(string line)
        {
            AlertArguments args = alert;
            bool accept = Reads(args.Accept, line);
            if (!accept && !Reads(args.Cancel, line))
            {
                return false;
            }
            alert = null;
            args.SetResult(accept);
            return true;
        }

        static bool Tap(Element element, string line)
        {
            if (element is VisualElement view && (!view.IsVisible || !view.IsEnabled))
            {
                return false;
            }
            if (element is Button button && Reads(button.Text, line))
            {
                ((IButtonController)button).SendClicked();
                return true;
            }
            if (element is Label label && Reads(label.Text, line))
            {
                foreach (TapGestureRecognizer tap in label.GestureRecognizers.OfType<TapGestureRecognizer>())
                {
                    tap.SendTapped(label);
                }
                return true;
            }
            return ((IElementController)element).LogicalChildren.Any(child => Tap(child, line));
        }

        static bool Reads(string text, string line) => string.Equals(text, line, StringComparison.OrdinalIgnoreCase);

        /// <summary>Steps the animations by the given time, for a caller that does not run the
        /// main looper, then runs what that posted.</summary>
        public void Step(int milliseconds)
        {
            ((AndroidTicker)Ticker.Default).Step(milliseconds);
            Looper.MainLooper.RunPending();
        }

        /// <summary>Runs the app in the terminal: prints the shown page, takes each line of input,
        /// prints the page again, and ends with the input.</summary>
        public void Run(TextReader input, TextWriter output)
        {
            this.output = output;
            output.Write(Screen());
            var handler = new Handler(Looper.MainLooper);
            new Thread(() =>
            {
                string line;
                while ((line = input.ReadLine()) != null)
                {
                    string typed = line;
                    handler.Post(() =>
                    {
                        if (!Handle(typed))
                        {
                            output.WriteLine($"Nothing here reads \"{typed}\".");
                        }
                        output.Write(Screen());
                    });
                }
                Looper.MainLooper.Quit();
            }) { IsBackground = true }.Start();
            Looper.Loop();
        }
    }
}
