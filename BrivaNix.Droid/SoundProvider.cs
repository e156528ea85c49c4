/*
 * Plays audio files from the app's Assets through Android MediaPlayer and registers itself with
 * the Xamarin.Forms DependencyService, so shared code reaches it through ISoundProvider.
 * Background music keeps one looping player in a field, while one-off sounds get a player that is
 * not kept.
 */
using Android.Content.Res;
using Android.Media;
using Xamarin.Forms;

[assembly: Dependency(typeof(BrivaNix.Droid.SoundProvider))]
namespace BrivaNix.Droid
{
    /// <summary>
    /// Plays the files of the app's Assets; only one background music plays at a time.
    /// </summary>
    public class SoundProvider : ISoundProvider
    {
        private MediaPlayer _backgroundPlayer;

        public void PlayBackgroundMusic(string filename)
        {
            StopBackgroundMusic();
            _backgroundPlayer = Play(filename, true);
        }

        public void StopBackgroundMusic()
        {
            if (_backgroundPlayer != null)
            {
                _backgroundPlayer.Stop();
                _backgroundPlayer.Release();
                // Clearing the field makes a repeated stop call do nothing.
                _backgroundPlayer = null;
            }
        }

        public void PlaySound(string filename)
        {
            Play(filename, false);
        }

        /// <summary>
        /// Closes the asset descriptor right after SetDataSource, and Prepare runs synchronously,
        /// so Start can follow at once.
        /// </summary>
        private MediaPlayer Play(string filename, bool looping)
        {
            AssetFileDescriptor afd = global::Android.App.Application.Context.Assets.OpenFd(filename);
            var player = new MediaPlayer();
            player.SetDataSource(afd);
            afd.Close();
            player.Looping = looping;
            player.Prepare();
            player.Start();
            return player;
        }
    }
}
