// Stand-in for the Android API (Mono.Android) that the Android side calls. There is no device here:
// the main looper is a plain queue of messages, assets are the files in the app's Assets folder,
// and MediaPlayer prints what it starts, whether it loops, and when it stops.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using Android.Content;
using Android.Content.Res;
using Android.OS;

namespace Android.OS
{
    public class Bundle
    {
    }

    public sealed class Looper
    {
        readonly BlockingCollection<Action> messages = new BlockingCollection<Action>();
        readonly Thread thread = Thread.CurrentThread;
        bool quit;

        public static Looper MainLooper { get; private set; }

        public bool IsCurrentThread => Thread.CurrentThread == thread;

        /// <summary>Stand-in only: true while Loop runs.</summary>
        public bool IsLooping { get; private set; }

        /// <summary>Makes the calling thread the main thread, with a synchronization context that
        /// posts to its looper, as on Android.</summary>
        public static void PrepareMainLooper()
        {
            MainLooper = new Looper();
            SynchronizationContext.SetSynchronizationContext(new LooperSynchronizationContext(new Handler(MainLooper)));
        }

        public static void Loop()
        {
            Looper looper = MainLooper;
            looper.IsLooping = true;
            while (!looper.quit)
            {
                looper.messages.Take()();
            }
            looper.IsLooping = false;
        }

        public void Quit()
        {
            new Handler(this).Post(() => quit = true);
        }

        /// <summary>Stand-in only: runs the messages posted so far, for a caller that does not loop.</summary>
        public void RunPending()
        {
            while (messages.TryTake(out Action message))
            {
                message();
            }
        }

        internal void Enqueue(Action message)
        {
            messages.Add(message);
        }
    }

    public class Handler
    {
        readonly Looper looper;

        public Handler(Looper looper)
        {
            this.looper = looper;
        }

        public bool Post(Action action)
        {
            looper.Enqueue(action);
            return true;
        }
    }

    sealed class LooperSynchronizationContext : SynchronizationContext
    {
        readonly Handler handler;

        public LooperSynchronizationContext(Handler handler)
        {
            this.handler = handler;
        }

        public override void Post(SendOrPostCallback callback, object state)
        {
            handler.Post(() => callback(state));
        }
    }
}

namespace Android.Content
{
    public class Context
    {
        public AssetManager Assets { get; } = new AssetManager();
    }
}

namespace Android.Content.Res
{
    public class AssetManager
    {
        /// <summary>Opens the file of the app's Assets folder; a missing one throws.</summary>
        public AssetFileDescriptor OpenFd(string fileName)
        {
            return new AssetFileDescriptor(File.OpenRead(Path.Combine(AppContext.BaseDirectory, "Assets", fileName)));
        }
    }

    public class AssetFileDescriptor
    {
        internal AssetFileDescriptor(FileStream stream)
        {
            Stream = stream;
        }

        internal FileStream Stream { get; }

        public void Close()
        {
            Stream.Dispose();
        }
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public bool MainLauncher { get; set; }
    }

    public class Activity : Context
    {
        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        /// <summary>Stand-in for the system creating the activity.</summary>
        public void PerformCreate(Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState);
        }
    }

    public class Application : Context
    {
        public static Context Context { get; } = new Application();
    }
}

namespace Android.Views
{
    public class View
    {
        public View(Context context)
        {
        }

        public ViewGroup.LayoutParams LayoutParameters { get; set; }
    }

    public class ViewGroup : View
    {
        public ViewGroup(Context context) : base(context)
        {
        }

        public class LayoutParams
        {
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
            }
        }
    }
}

namespace Android.Widget
{
    public static class LinearLayout
    {
        public class LayoutParams : Android.Views.ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }
        }
    }
}

namespace Android.Media
{
    public class MediaPlayer
    {
        string fileName;
        bool prepared;

        public bool Looping { get; set; }

        public void SetDataSource(AssetFileDescriptor afd)
        {
            fileName = Path.GetFileName(afd.Stream.Name);
        }

        public void Prepare()
        {
            prepared = fileName != null;
        }

        public void Start()
        {
            if (!prepared)
            {
                throw new InvalidOperationException("MediaPlayer started before it was prepared");
            }
            Console.WriteLine($"MediaPlayer: start {fileName}{(Looping ? " (looping)" : "")}");
        }

        public void Stop()
        {
            Console.WriteLine($"MediaPlayer: stop {fileName}");
        }

        public void Release()
        {
            prepared = false;
        }
    }
}
