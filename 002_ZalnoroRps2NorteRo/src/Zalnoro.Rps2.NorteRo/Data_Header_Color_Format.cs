namespace Zalnoro.Rps2.NorteRo
{
    // colour format of a raster data header (same values as RasterFileInfo.RASTER_*)
    public enum Data_Header_Color_Format
    {
        SPAAM_CMYK = 0,
        SPAAM_CMYK_HT = 1,
        SPAAM_GRAYSCALE = 2,
        SPAAM_MONOCHROME = 3,
        SPAAM_RGB = 4,
        SPAAM_RGB_HT = 5,
        SPAAM_GENERAL = 6
    }
}
