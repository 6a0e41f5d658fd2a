// Stand-in for the TIFF decoder engine DLL (CSLTiffDecoder): reads the first image directory of a TIFF file.
using System;
using System.Collections;
using System.IO;

namespace Zalnoro.CSLTiffDecoder
{
    public class CSLTiffDecoderDll
    {
        public const int TAG_WIDTH = 256, TAG_HEIGHT = 257, TAG_BITS = 258, TAG_PHOTOMETRIC = 262, TAG_STRIP_OFFSETS = 273,
            TAG_SAMPLES = 277, TAG_STRIP_BYTES = 279, TAG_XRES = 282, TAG_YRES = 283, TAG_RES_UNIT = 296;

        /// <summary>0 not a TIFF, 1 bi-level, 3 CMYK contone, 2 any other TIFF.</summary>
        public static int GetTiffFileColorType(string fileName)
        {
            Hashtable tags = ReadTiffTags(fileName);
            if (tags == null)
                return 0;
            int bits = GetTag(tags, TAG_BITS, 1);
            if (bits == 1)
                return 1;
            return (GetTag(tags, TAG_PHOTOMETRIC, 0) == 5 && bits == 8) ? 3 : 2;
        }

        public static int GetTag(Hashtable tags, int tag, int defValue)
        {
            return tags.ContainsKey(tag) ? ((int[])tags[tag])[0] : defValue;
        }

        /// <summary>Resolution in dpi from the X/YResolution and ResolutionUnit tags.</summary>
        public static int GetResolution(Hashtable tags, int tag)
        {
            int res = GetTag(tags, tag, 72);
            return (GetTag(tags, TAG_RES_UNIT, 2) == 3) ? (int)(res * 2.54 + 0.5) : res;
        }

        /// <summary>The raster data: the image's strips one after the other.</summary>
        public static byte[] ReadTiffStrips(string fileName, Hashtable tags)
        {
            int[] offsets = (int[])tags[TAG_STRIP_OFFSETS];
            int[] counts = (int[])tags[TAG_STRIP_BYTES];
            MemoryStream data = new MemoryStream();
            using (FileStream fs = File.OpenRead(fileName))
            {
                for (int i = 0; offsets != null && counts != null && i < offsets.Length && i < counts.Length; i++)
                {
                    byte[] strip = new byte[counts[i]];
                    fs.Seek(offsets[i], SeekOrigin.Begin);
                    fs.Read(strip, 0, strip.Length);
                    data.Write(strip, 0, strip.Length);
                }
            }
            return data.ToArray();
        }

        /// <summary>Tag number to its values (SHORT/LONG; a RATIONAL as numerator/denominator); null if not a TIFF.</summary>
        public static Hashtable ReadTiffTags(string fileName)
        {
            try
            {
                byte[] f = File.ReadAllBytes(fileName);
                bool motorola = (f[0] == 'M' && f[1] == 'M');
                if (!(motorola || (f[0] == 'I' && f[1] == 'I')) || Get(f, 2, 2, motorola) != 42)
                    return null;
                Hashtable tags = new Hashtable();
                int ifd = Get(f, 4, 4, motorola);
                int n = Get(f, ifd, 2, motorola);
                for (int i = 0; i < n; i++)
                {
                    int e = ifd + 2 + i * 12;
                    int type = Get(f, e + 2, 2, motorola);
                    int count = Get(f, e + 4, 4, motorola);
                    int size = (type == 3) ? 2 : 4;
                    int pos = (type == 5 || count * size > 4) ? Get(f, e + 8, 4, motorola) : e + 8;
                    int[] values = new int[count];
                    for (int j = 0; j < count; j++)
                    {
                        if (type == 5)
                            values[j] = Get(f, pos + j * 8, 4, motorola) / Math.Max(1, Get(f, pos + j * 8 + 4, 4, motorola));
                        else
                            values[j] = Get(f, pos + j * size, size, motorola);
                    }
                    tags[Get(f, e, 2, motorola)] = values;
                }
                return tags;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static int Get(byte[] f, int pos, int size, bool motorola)
        {
            int v = 0;
            for (int i = 0; i < size; i++)
                v |= f[pos + i] << (8 * (motorola ? size - 1 - i : i));
            return v;
        }
    }
}
