/* Stand-in for CslPGBFun.Dll (the PGB raster file header reader; PGBFileInfo.cs).
 * .pgb layout (the program's own, little-endian):
 *   0    "PGB\0"
 *   4    jobName[256] (NUL-terminated)
 *   260  int32 each, in PGBFileInfo.PGBFileHeader order: xResolution, yResolution (dpi), imageNegate, marginNegate,
 *        exposure, leftMargin, rightMargin, topMargin, bottomMargin, imageWidth, imageHeight (pixels), dataWidth
 *        (bytes per row), noCopies, ctCopies, jobNumber, pageNumber, colorType, mediaWidth, mediaHeight,
 *        centrePageOnMedia, centrePageOnMediaLength, numChannels
 *   348  the raster: imageHeight rows of dataWidth bytes
 */
#include <stdio.h>
#include <string.h>

typedef struct {
	char jobName[256];
	int xResolution, yResolution, imageNegate, marginNegate, exposure;
	int leftMargin, rightMargin, topMargin, bottomMargin;
	int imageWidth, imageHeight, dataWidth, noCopies, ctCopies, jobNumber, pageNumber, colorType;
	int mediaWidth, mediaHeight, centrePageOnMedia, centrePageOnMediaLength, numChannels;
} PGBFileHeader;

int Csl_InitPGBDLL(const char *appPath)
{
	return 1;
}

/* fills *header from the .pgb file; returns 1, or 0 if the file is not a .pgb file */
int Csl_GetPGBFileInfo(PGBFileHeader *header, const char *pgbPath, const char *appPath)
{
	char magic[4];
	PGBFileHeader h;
	char path[4096];
	char *p;
	int ok;
	FILE *f;

	/* the program builds paths with '\\' */
	snprintf(path, sizeof path, "%s", pgbPath);
	for (p = path; *p; p++)
		if (*p == '\\')
			*p = '/';
	f = fopen(path, "rb");
	if (f == NULL)
		return 0;
	ok = fread(magic, 4, 1, f) == 1 && memcmp(magic, "PGB", 4) == 0 && fread(&h, sizeof h, 1, f) == 1;
	fclose(f);
	if (!ok)
		return 0;
	h.jobName[sizeof h.jobName - 1] = 0;
	*header = h;
	return 1;
}

int Csl_ShutdownPGBDLL(void)
{
	return 1;
}
