/*
 * Members take implicit values 0 to 6 in order, so reordering them changes their numbers.
 */
namespace Zalnoro.Rps2.NorteRo
{
    public enum DrvMenuClass
    {
        Separator,
        PluginOption,
        Advance,
        CutNoFeed, 
        CutAndFeed,
        Dialog,
        Caption
    }
}
