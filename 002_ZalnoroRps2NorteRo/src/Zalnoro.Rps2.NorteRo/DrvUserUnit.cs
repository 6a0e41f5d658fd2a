/*
 * UnitMM is 0 and UnitInch is 1, so UnitMM is the default value.
 */
namespace Zalnoro.Rps2.NorteRo
{
    public enum DrvUserUnit
    {
        UnitMM=0,
        UnitInch=1
    }
}
