/*
 * Declares a contract for playing sounds and starting or stopping background music, each by file
 * name.
 */
namespace BrivaNix
{
    public interface ISoundProvider
    {
        void PlayBackgroundMusic(string filename);
        void StopBackgroundMusic();
        void PlaySound(string filename);
    }
}
