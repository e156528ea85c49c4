// Stands in for Android starting the app: it makes this thread the main thread, creates the
// launcher activity, MainActivity, and runs it in the terminal.
using System;
using Android.OS;
using BrivaNix.Droid;

public static class Launcher
{
    public static MainActivity Start()
    {
        Looper.PrepareMainLooper();
        var activity = new MainActivity();
        activity.PerformCreate(null);
        return activity;
    }

    public static void Main()
    {
        Start().Run(Console.In, Console.Out);
    }
}
