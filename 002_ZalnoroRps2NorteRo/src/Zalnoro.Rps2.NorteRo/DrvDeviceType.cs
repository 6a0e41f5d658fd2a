/*
 * Device kinds are numbered explicitly from 0 to 13, so each value stays fixed if members are
 * reordered.
 */
namespace Zalnoro.Rps2.NorteRo
{
    public enum DrvDeviceType
    {
        Capstan=0,
        Sheet=1,
        Part_Drum=2,
        Full_Drum=3,
        Unlimited=4,
        MixedRollerSheet=5,
        Thermal=6,
        Unknown=7,
        MichDevice_Roll=8,
        PostNet_Roll=9,
        PostNet_Less=10,
        TECAN_SCANNER=11,
        TECAN_COMPACT=12,
        CUTTER_COMPACT=13
   }
}
