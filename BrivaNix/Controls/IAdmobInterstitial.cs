/*
 * Declares a contract that shows an ad for a given ad unit string.
 */
namespace BrivaNix.Controls
{
    public interface IAdmobInterstitial
    {
        void Show(string adUnit);
    }
}
