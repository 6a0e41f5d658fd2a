/* Stand-in for CslTifIn.dll (the CMYK contone TIFF input engine; TiffInputFunction in CslTifInDll.cs):
 * carries the TIFF's strips into a raster job file (.ras, the layout of GCRasterFileHeader.cs) of RasterColorType
 * 0 (CMYK contone) with a thumbnail (a blank BMP of the page's proportions). Works synchronously in StartRpsTifInProcess.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define PATHSIZE 256
typedef struct {
	char FullPath[PATHSIZE], OutputPath[PATHSIZE], ThumbnailPath[PATHSIZE], TempFolder[PATHSIZE];
	int errType;
	char errDesc[64];
	int jobID, numSep, secID;
	char outName[PATHSIZE], thumbnail[PATHSIZE];
	int cRuleLib, pageNo;
	char colorInfo[PATHSIZE], setupFile[PATHSIZE], configDevice[PATHSIZE];
} RpsTifInParam;

#define MAXOBJ 16
static int progress[MAXOBJ + 1];
static int used[MAXOBJ + 1];

static void unixpath(char *dst, const char *src)
{
	snprintf(dst, 4096, "%s", src);
	for (; *dst; dst++)
		if (*dst == '\\')
			*dst = '/';
}

static unsigned get(const unsigned char *f, long pos, int size, int mm)
{
	unsigned v = 0;
	int i;
	for (i = 0; i < size; i++)
		v |= (unsigned)f[pos + i] << (8 * (mm ? size - 1 - i : i));
	return v;
}

static void put(unsigned char *b, long pos, unsigned v)
{
	b[pos] = v; b[pos + 1] = v >> 8; b[pos + 2] = v >> 16; b[pos + 3] = v >> 24;
}

/* values of a SHORT/LONG tag (count of them in *n), or of a RATIONAL as numerator/denominator */
static unsigned tagval(const unsigned char *f, long ifd, int mm, int tag, int idx, unsigned def)
{
	int n = get(f, ifd, 2, mm), i;
	for (i = 0; i < n; i++) {
		long e = ifd + 2 + i * 12;
		int type = get(f, e + 2, 2, mm), size = (type == 3) ? 2 : 4;
		unsigned count = get(f, e + 4, 4, mm);
		long pos;
		if ((int)get(f, e, 2, mm) != tag || (unsigned)idx >= count)
			continue;
		pos = (type == 5 || count * size > 4) ? get(f, e + 8, 4, mm) : e + 8;
		if (type == 5) {
			unsigned den = get(f, pos + 4, 4, mm);
			return get(f, pos, 4, mm) / (den ? den : 1);
		}
		return get(f, pos + idx * size, size, mm);
	}
	return def;
}

static unsigned tagcount(const unsigned char *f, long ifd, int mm, int tag)
{
	int n = get(f, ifd, 2, mm), i;
	for (i = 0; i < n; i++)
		if ((int)get(f, ifd + 2 + i * 12, 2, mm) == tag)
			return get(f, ifd + 2 + i * 12 + 4, 4, mm);
	return 0;
}

static int convert(RpsTifInParam *p)
{
	char in[4096], out[4096];
	unsigned char *f, hdr[484], bmp[54];
	long len, ifd;
	unsigned w, h, xres, yres, strips, i, raslen = 0, tw, th, row;
	int mm, unit;
	FILE *fp;

	unixpath(in, p->FullPath);
	if ((fp = fopen(in, "rb")) == NULL)
		return 1;
	fseek(fp, 0, SEEK_END);
	len = ftell(fp);
	fseek(fp, 0, SEEK_SET);
	f = malloc(len + 8);
	len = fread(f, 1, len, fp);
	fclose(fp);
	mm = (f[0] == 'M');
	if (len < 8 || !((f[0] == 'I' && f[1] == 'I') || (f[0] == 'M' && f[1] == 'M')) || get(f, 2, 2, mm) != 42) {
		free(f);
		return 1;
	}
	ifd = get(f, 4, 4, mm);
	if (ifd + 2 + 12 * (long)get(f, ifd < len - 2 ? ifd : 0, 2, mm) > len) {
		free(f);
		return 1;
	}
	w = tagval(f, ifd, mm, 256, 0, 0);
	h = tagval(f, ifd, mm, 257, 0, 0);
	unit = tagval(f, ifd, mm, 296, 0, 2);
	xres = tagval(f, ifd, mm, 282, 0, 72);
	yres = tagval(f, ifd, mm, 283, 0, 72);
	if (unit == 3) {
		xres = xres * 254 / 100;
		yres = yres * 254 / 100;
	}
	strips = tagcount(f, ifd, mm, 273);
	for (i = 0; i < strips; i++)
		raslen += tagval(f, ifd, mm, 279, i, 0);

	snprintf(p->outName, PATHSIZE, "%.200s\\%05X%03X00%01X000%05X.ras", p->OutputPath, p->jobID, p->pageNo, p->numSep, p->secID);
	unixpath(out, p->outName);
	if ((fp = fopen(out, "wb")) == NULL) {
		free(f);
		return 1;
	}

	/* header: GCRasterFileHeader.cs */
	memset(hdr, 0, sizeof hdr);
	memcpy(hdr, "NFR", 4);
	snprintf((char *)hdr + 4, 256, "%.250s", strrchr(in, '/') ? strrchr(in, '/') + 1 : in);
	if (strrchr((char *)hdr + 4, '.'))
		*strrchr((char *)hdr + 4, '.') = 0;   /* the job name: the file name without extension */
	put(hdr, 356, w);
	put(hdr, 360, h);
	put(hdr, 364, xres);
	put(hdr, 368, yres);
	put(hdr, 372, p->pageNo);
	put(hdr, 376, 1);               /* noCopies */
	put(hdr, 396, 100);             /* exposure */
	put(hdr, 408, 484 + raslen);    /* ThumbNailPtr */
	memcpy(hdr + 444, "DeviceCMYK", 10);
	put(hdr, 476, 8);               /* RasterDepth */
	put(hdr, 480, 4);               /* NumChannels */
	fwrite(hdr, 1, sizeof hdr, fp);

	/* the raster: the strips one after the other */
	for (i = 0; i < strips; i++) {
		unsigned off = tagval(f, ifd, mm, 273, i, 0), cnt = tagval(f, ifd, mm, 279, i, 0);
		if (off + cnt <= (unsigned)len)
			fwrite(f + off, 1, cnt, fp);
	}
	free(f);

	/* thumbnail: a white 24-bit BMP, 96 pixels on its longer side */
	tw = (w >= h) ? 96 : (h ? 96 * w / h : 1);
	th = (h >= w) ? 96 : (w ? 96 * h / w : 1);
	if (tw == 0) tw = 1;
	if (th == 0) th = 1;
	row = (tw * 3 + 3) & ~3u;
	memset(bmp, 0, sizeof bmp);
	bmp[0] = 'B'; bmp[1] = 'M';
	put(bmp, 2, 54 + row * th);
	put(bmp, 10, 54);
	put(bmp, 14, 40);
	put(bmp, 18, tw);
	put(bmp, 22, th);
	bmp[26] = 1;
	bmp[28] = 24;
	put(bmp, 34, row * th);
	fwrite(bmp, 1, sizeof bmp, fp);
	for (i = 0; i < row * th; i++)
		fputc(0xFF, fp);
	fclose(fp);
	return 0;
}

int CreateRpsTifInObj(RpsTifInParam *param)
{
	int i;
	for (i = 1; i <= MAXOBJ; i++)
		if (!used[i]) {
			used[i] = 1;
			progress[i] = 0;
			return i;
		}
	return 0;
}

int StartRpsTifInProcess(int obj, RpsTifInParam *param)
{
	param->errType = convert(param);
	snprintf(param->errDesc, sizeof param->errDesc, "%s", param->errType ? "TIFF input error" : "");
	progress[obj] = 100;
	return param->errType;
}

int CheckRpsTifInProgress(int obj, RpsTifInParam *param)
{
	return progress[obj];
}

int CloseRpsTifInObj(int obj, RpsTifInParam *param)
{
	used[obj] = 0;
	return 0;
}

int AbortRpsTifInProcess(int obj, RpsTifInParam *param)
{
	used[obj] = 0;
	return 0;
}
