/* Stand-in for CslRpsTil.dll (the tiling engine; CslRpsTilDll.cs): plain, writes one .ras per selected tile,
 * the tile (widened by the overlaps, within the page) of the input's raster. */
#include "CslRpsRas.h"

typedef struct {
	char FullPath[RAS_PATHSIZE], OutputPath[RAS_PATHSIZE], TempPath[RAS_PATHSIZE];
	int TilingType, HoriTileNum, VertTileNum, HoriOverlap, VertOverlap, MarkIndex, MarkLength, MarkLineWidth, Reserved[8];
} RpsTilParam;

/* tile position and size in micrometres */
typedef struct { int Index, XPos, YPos, Width, Height, Select; } RpsTilInfo;
typedef struct { char *FileName; int size; } RpsTilOutFile;
typedef struct { int ErrNum; } RpsTilStatus;

typedef struct {
	RasJob job;
	RpsTilParam param;
	RpsTilInfo *tiles;
	int ntiles;
} TilObject;

int CreateRpsTilObject(RpsTilParam *param, RpsTilInfo *tiles, int size, RpsTilStatus *status)
{
	TilObject *o = calloc(1, sizeof *o);
	int h;
	o->param = *param;
	o->ntiles = size > 0 ? size : 0;
	o->tiles = calloc(o->ntiles + 1, sizeof *tiles);
	memcpy(o->tiles, tiles, o->ntiles * sizeof *tiles);
	if (!(h = ras_add_object(o))) {
		free(o->tiles);
		free(o);
	}
	status->ErrNum = h ? 0 : RAS_ERR_UNKNOWN;
	return h;
}

int StartRpsTilFunction(int handle, RpsTilStatus *status)
{
	TilObject *o = ras_object(handle);
	unsigned char hd[RAS_HEADER_SIZE];
	char in[RAS_PATHSIZE], out[RAS_PATHSIZE], suffix[32];
	int i, xres, yres, x, y, w, h;
	RasPlace p;

	if (!o)
		return status->ErrNum = RAS_ERR_UNKNOWN;
	ras_path(in, o->param.FullPath);
	o->job.err = ras_read_header(in, hd) ? 0 : RAS_ERR_UNKNOWN;
	for (i = 0; !o->job.err && i < o->ntiles; i++) {
		RpsTilInfo *t = &o->tiles[i];
		if (!t->Select)
			continue;
		xres = hget(hd, H_XRES);
		yres = hget(hd, H_YRES);
		x = ras_px(t->XPos, xres);
		y = ras_px(t->YPos, yres);
		w = ras_px(t->Width + o->param.HoriOverlap, xres);
		h = ras_px(t->Height + o->param.VertOverlap, yres);
		if (x + w > hget(hd, H_WIDTH))
			w = hget(hd, H_WIDTH) - x;
		if (y + h > hget(hd, H_HEIGHT))
			h = hget(hd, H_HEIGHT) - y;
		p.x = -x;
		p.y = -y;
		snprintf(suffix, sizeof suffix, "_tile%d", t->Index);
		ras_out_name(out, o->param.OutputPath, in, suffix);
		if (ras_write(in, out, w, h, &p, 1))
			ras_job_add_file(&o->job, out);
		else
			o->job.err = RAS_ERR_UNKNOWN;
	}
	o->job.progress = 100;
	return status->ErrNum = o->job.err;
}

int CheckRpsTilProgress(int handle, RpsTilStatus *status)
{
	TilObject *o = ras_object(handle);
	status->ErrNum = o ? o->job.err : RAS_ERR_UNKNOWN;
	return o ? o->job.progress : 100;
}

int GetRpsTilOutputFileNum(int handle, RpsTilStatus *status)
{
	TilObject *o = ras_object(handle);
	status->ErrNum = o ? 0 : RAS_ERR_UNKNOWN;
	return o ? o->job.nfiles : 0;
}

int GetRpsTilOutputFileList(int handle, RpsTilOutFile *file, int index, RpsTilStatus *status)
{
	TilObject *o = ras_object(handle);
	int ok = o && ras_job_file(&o->job, index, file->FileName, file->size);
	status->ErrNum = ok ? 0 : RAS_ERR_UNKNOWN;
	return ok;
}

int CloseRpsTilObject(int handle, RpsTilStatus *status)
{
	TilObject *o = ras_object(handle);
	if (o) {
		g_jobs[handle - 1] = NULL;
		free(o->job.files);
		free(o->tiles);
		free(o);
	}
	return status->ErrNum = o ? 0 : RAS_ERR_UNKNOWN;
}
