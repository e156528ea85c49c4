/*
 * Forwards play and stop calls to the platform ISoundProvider resolved through DependencyService,
 * so shared pages can play sounds without platform code.
 */
using Xamarin.Forms;

namespace BrivaNix
{
    public class SoundService
    {

        public ISoundProvider _soundProvider;

        public SoundService()
        {
            // Resolved once at construction; every later call goes through this one instance.
            _soundProvider = DependencyService.Get<ISoundProvider>();
        }

        public void PlayBackgroundMusic(string filename)
        {
            _soundProvider.PlayBackgroundMusic(filename);
        }
        public void StopBackgroundMusic()
        {
            _soundProvider.StopBackgroundMusic();
        }
        public void PlaySound(string filename)
        {
            _soundProvider.PlaySound(filename);
        }
    }
}
