namespace Zalnoro.Rps2.NorteRo
{
    public enum DrvDeviceType
    {
        Capstan=0,
        Sheet=1,
        Part_Drum=2,
        Full_Drum=3,
        Unlimited=4
   }
}
