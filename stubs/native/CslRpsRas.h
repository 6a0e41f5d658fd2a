/* Shared by the page-setup engine stand-ins (CslRpsCpp, CslRpsSar, CslRpsTil): reads a .ras (NFR) job file and
 * writes an output .ras whose raster holds the input's raster placed at given positions (layout: GCRasterFileHeader.cs).
 * Rows are (imageWidth * channels * depth + 7) / 8 bytes after the config block; compressed rasters are not read
 * (the output's raster stays blank). Engine objects run their work in Start; progress is then 100. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define RAS_HEADER_SIZE 484
#define H_WIDTH 356
#define H_HEIGHT 360
#define H_XRES 364
#define H_YRES 368
#define H_COMPRESS 380
#define H_COLORTYPE 384
#define H_DATASIZE 400
#define H_DATAPTR 404
#define H_THUMBPTR 408
#define H_DEPTH 476
#define H_CHANNELS 480
#define RAS_ERR_UNKNOWN 9999
#define RAS_PATHSIZE 256

typedef struct { int x, y; } RasPlace;	/* where the input's first pixel lands in the output */

/* one engine object: its output files, progress and error */
typedef struct {
	int progress, err, nfiles;
	char (*files)[RAS_PATHSIZE];
} RasJob;

#define MAX_JOBS 64
static void *g_jobs[MAX_JOBS];

static int ras_add_object(void *obj)
{
	int i;
	for (i = 0; i < MAX_JOBS; i++)
		if (!g_jobs[i]) {
			g_jobs[i] = obj;
			return i + 1;
		}
	return 0;
}

static void *ras_object(int h)
{
	return (h > 0 && h <= MAX_JOBS) ? g_jobs[h - 1] : NULL;
}

static int hget(const unsigned char *h, int off)
{
	int v;
	memcpy(&v, h + off, 4);
	return v;
}

static void hset(unsigned char *h, int off, int v)
{
	memcpy(h + off, &v, 4);
}

/* the program builds paths with '\\' */
static void ras_path(char *dst, const char *src)
{
	snprintf(dst, RAS_PATHSIZE, "%s", src);
	for (; *dst; dst++)
		if (*dst == '\\')
			*dst = '/';
}

static int ras_read_header(const char *path, unsigned char *h)
{
	FILE *f = fopen(path, "rb");
	int ok = f && fread(h, 1, RAS_HEADER_SIZE, f) == RAS_HEADER_SIZE && memcmp(h, "NFR", 4) == 0;
	if (f)
		fclose(f);
	return ok;
}

/* micrometres to pixels at dpi */
static int ras_px(int um, int dpi)
{
	return (int)((long long)um * dpi / 25400);
}

static int ras_bits(const unsigned char *h)
{
	static const int bits[] = { 32, 4, 8, 1, 24, 3 };
	int t = hget(h, H_COLORTYPE);
	return (t >= 0 && t < 6) ? bits[t] : hget(h, H_DEPTH) * hget(h, H_CHANNELS);
}

static void ras_copy_bits(unsigned char *dst, long long d, const unsigned char *src, long long s, long long n)
{
	if (d % 8 == 0 && s % 8 == 0) {
		memcpy(dst + d / 8, src + s / 8, n / 8);
		d += n / 8 * 8;
		s += n / 8 * 8;
		n %= 8;
	}
	for (; n > 0; n--, d++, s++) {
		if ((src[s / 8] >> (7 - s % 8)) & 1)
			dst[d / 8] |= 0x80 >> (d % 8);
		else
			dst[d / 8] &= ~(0x80 >> (d % 8));
	}
}

static void ras_copy_file_part(FILE *in, long from, long size, FILE *out)
{
	char buf[65536];
	size_t n;
	fseek(in, from, SEEK_SET);
	while (size > 0 && (n = fread(buf, 1, size < (long)sizeof buf ? (size_t)size : sizeof buf, in)) > 0) {
		fwrite(buf, 1, n, out);
		size -= n;
	}
}

/* writes outPath: the input's header with the output size, its config block, w x h pixels of raster holding the
 * input at each place, then the input's thumbnail; returns 1, or 0 if the input is not a raster file */
static int ras_write(const char *inPath, const char *outPath, int w, int h, const RasPlace *place, int nplace)
{
	unsigned char hd[RAS_HEADER_SIZE];
	FILE *in, *out;
	int bits, inW, inH, cfgSize, cfgPtr, thumbPtr, y, p, readRow = -1;
	long inRow, outRow, inData, inLen;
	unsigned char *src, *dst;

	if (w < 0)
		w = 0;
	if (h < 0)
		h = 0;
	if (!ras_read_header(inPath, hd) || !(in = fopen(inPath, "rb")))
		return 0;
	if (!(out = fopen(outPath, "wb"))) {
		fclose(in);
		return 0;
	}
	fseek(in, 0, SEEK_END);
	inLen = ftell(in);
	bits = ras_bits(hd);
	inW = hget(hd, H_WIDTH);
	inH = hget(hd, H_HEIGHT);
	cfgSize = hget(hd, H_DATASIZE);
	cfgPtr = hget(hd, H_DATAPTR);
	thumbPtr = hget(hd, H_THUMBPTR);
	inData = cfgPtr ? cfgPtr + cfgSize : RAS_HEADER_SIZE;
	inRow = ((long)inW * bits + 7) / 8;
	outRow = ((long)w * bits + 7) / 8;
	if (hget(hd, H_COMPRESS) != 0)
		nplace = 0;

	hset(hd, H_WIDTH, w);
	hset(hd, H_HEIGHT, h);
	hset(hd, H_COMPRESS, 0);
	hset(hd, H_DATAPTR, cfgPtr ? RAS_HEADER_SIZE : 0);
	hset(hd, H_DATASIZE, cfgPtr ? cfgSize : 0);
	hset(hd, H_THUMBPTR, (thumbPtr > 0 && thumbPtr < inLen) ? (int)(RAS_HEADER_SIZE + (cfgPtr ? cfgSize : 0) + outRow * h) : 0);
	fwrite(hd, 1, RAS_HEADER_SIZE, out);
	if (cfgPtr)
		ras_copy_file_part(in, cfgPtr, cfgSize, out);

	src = calloc(inRow + 1, 1);
	dst = calloc(outRow + 1, 1);
	for (y = 0; y < h; y++) {
		memset(dst, 0, outRow);
		for (p = 0; p < nplace; p++) {
			int sy = y - place[p].y, sx0 = place[p].x < 0 ? -place[p].x : 0;
			int sx1 = (w - place[p].x < inW) ? w - place[p].x : inW;
			if (sy < 0 || sy >= inH || sx1 <= sx0)
				continue;
			if (readRow != sy) {
				memset(src, 0, inRow);
				fseek(in, inData + sy * inRow, SEEK_SET);
				if (fread(src, 1, inRow, in) != (size_t)inRow)
					memset(src, 0, inRow);
				readRow = sy;
			}
			ras_copy_bits(dst, (long long)(place[p].x + sx0) * bits, src, (long long)sx0 * bits, (long long)(sx1 - sx0) * bits);
		}
		fwrite(dst, 1, outRow, out);
	}
	free(src);
	free(dst);
	if (thumbPtr > 0 && thumbPtr < inLen)
		ras_copy_file_part(in, thumbPtr, inLen - thumbPtr, out);
	fclose(in);
	fclose(out);
	return 1;
}

/* "<outputFolder>/<input name without .ras><suffix>.ras" */
static void ras_out_name(char *dst, const char *outputFolder, const char *inPath, const char *suffix)
{
	char folder[RAS_PATHSIZE], in[RAS_PATHSIZE], *name, *dot;
	ras_path(folder, outputFolder);
	ras_path(in, inPath);
	name = strrchr(in, '/') ? strrchr(in, '/') + 1 : in;
	if ((dot = strrchr(name, '.')))
		*dot = 0;
	if (snprintf(dst, RAS_PATHSIZE, "%s%s%s%s.ras", folder, (*folder && folder[strlen(folder) - 1] != '/') ? "/" : "",
			name, suffix) >= RAS_PATHSIZE)
		*dst = 0;	/* too long: the output cannot be written */
}

static void ras_job_add_file(RasJob *job, const char *path)
{
	job->files = realloc(job->files, (job->nfiles + 1) * sizeof *job->files);
	snprintf(job->files[job->nfiles++], RAS_PATHSIZE, "%s", path);
}

/* copies output file index into the caller's buffer of size bytes; returns 1, or 0 without such a file */
static int ras_job_file(RasJob *job, int index, char *buf, int size)
{
	if (!job || index < 0 || index >= job->nfiles || !buf || size <= 0)
		return 0;
	snprintf(buf, size, "%s", job->files[index]);
	return 1;
}
