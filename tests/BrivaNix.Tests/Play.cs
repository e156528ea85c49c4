using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using BrivaNix.Droid;
using Xunit;

// Device, DependencyService and the main looper are process-wide.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BrivaNix.Tests
{
    /// <summary>Starts the app as the launcher does and reads what the platform stand-in shows.</summary>
    static class Play
    {
        /// <summary>Each start stands for a new app process, so the rounds' shared SoundService
        /// starts unset, as it does on a device.</summary>
        public static MainActivity Start()
        {
            BrivaNixPage.soundService = null;
            return Launcher.Start();
        }

        public static MainActivity Categories()
        {
            MainActivity app = Start();
            Assert.True(app.Type("SKIP"));
            return app;
        }

        public static MainActivity Round()
        {
            MainActivity app = Categories();
            Assert.True(app.Type(Offers(app)[0]));
            return app;
        }

        /// <summary>The texts of the shown category buttons, shuffle aside.</summary>
        public static string[] Offers(MainActivity app) =>
            Regex.Matches(app.Screen(), "^Button \"(.+)\" #\\w+$", RegexOptions.Multiline).Select(m => m.Groups[1].Value).ToArray();

        public static string Line(MainActivity app, string start) =>
            app.Screen().Split('\n').Single(line => line.StartsWith(start));

        /// <summary>What the MediaPlayer and ads stand-ins print while the action runs.</summary>
        public static string[] Printed(Action action, string prefix)
        {
            TextWriter console = Console.Out;
            var printed = new StringWriter();
            Console.SetOut(printed);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            return printed.ToString().Split('\n').Where(line => line.StartsWith(prefix)).ToArray();
        }
    }
}
