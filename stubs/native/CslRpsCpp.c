/* Stand-in for CslRpsCpp.dll (the page cropping engine; CslRpsCppDll.cs): plain, writes one .ras per selected crop,
 * the crop rectangle (widened by the bleeds, within the page) of the input's raster. */
#include "CslRpsRas.h"

typedef struct {
	char FullPath[RAS_PATHSIZE], OutputPath[RAS_PATHSIZE], TempPath[RAS_PATHSIZE];
	int CropNum, Rotation, MarkIndex, MarkLength, MarkLineWidth;
} RpsCppParam;

/* crop and bleed distances from the page's edges, micrometres */
typedef struct {
	int Index, CropLeft, CropRight, CropTop, CropBottom, BleedLeft, BleedRight, BleedTop, BleedBottom, Select;
} RpsCppInfo;

typedef struct { char *FileName; int size; } RpsCppOutFile;
typedef struct { int ErrNum; } RpsCppStatus;

typedef struct {
	RasJob job;
	RpsCppParam param;
	RpsCppInfo *crops;
	int ncrops;
} CppObject;

static int edge(int crop, int bleed)
{
	return crop > bleed ? crop - bleed : 0;
}

int CreateRpsCppObject(RpsCppParam *param, RpsCppInfo *crops, int size, RpsCppStatus *status)
{
	CppObject *o = calloc(1, sizeof *o);
	int h;
	o->param = *param;
	o->ncrops = size > 0 ? size : 0;
	o->crops = calloc(o->ncrops + 1, sizeof *crops);
	memcpy(o->crops, crops, o->ncrops * sizeof *crops);
	if (!(h = ras_add_object(o))) {
		free(o->crops);
		free(o);
	}
	status->ErrNum = h ? 0 : RAS_ERR_UNKNOWN;
	return h;
}

int StartRpsCppFunction(int handle, RpsCppStatus *status)
{
	CppObject *o = ras_object(handle);
	unsigned char hd[RAS_HEADER_SIZE];
	char in[RAS_PATHSIZE], out[RAS_PATHSIZE], suffix[32];
	int i, xres, yres, w, ht, l, r, t, b;
	RasPlace p;

	if (!o)
		return status->ErrNum = RAS_ERR_UNKNOWN;
	ras_path(in, o->param.FullPath);
	o->job.err = ras_read_header(in, hd) ? 0 : RAS_ERR_UNKNOWN;
	for (i = 0; !o->job.err && i < o->ncrops; i++) {
		RpsCppInfo *c = &o->crops[i];
		if (!c->Select)
			continue;
		xres = hget(hd, H_XRES);
		yres = hget(hd, H_YRES);
		w = hget(hd, H_WIDTH);
		ht = hget(hd, H_HEIGHT);
		l = ras_px(edge(c->CropLeft, c->BleedLeft), xres);
		r = ras_px(edge(c->CropRight, c->BleedRight), xres);
		t = ras_px(edge(c->CropTop, c->BleedTop), yres);
		b = ras_px(edge(c->CropBottom, c->BleedBottom), yres);
		p.x = -l;
		p.y = -t;
		snprintf(suffix, sizeof suffix, "_crop%d", c->Index);
		ras_out_name(out, o->param.OutputPath, in, suffix);
		if (ras_write(in, out, w - l - r, ht - t - b, &p, 1))
			ras_job_add_file(&o->job, out);
		else
			o->job.err = RAS_ERR_UNKNOWN;
	}
	o->job.progress = 100;
	return status->ErrNum = o->job.err;
}

int CheckRpsCppProgress(int handle, RpsCppStatus *status)
{
	CppObject *o = ras_object(handle);
	status->ErrNum = o ? o->job.err : RAS_ERR_UNKNOWN;
	return o ? o->job.progress : 100;
}

int GetRpsCppOutputFileNum(int handle, RpsCppStatus *status)
{
	CppObject *o = ras_object(handle);
	status->ErrNum = o ? 0 : RAS_ERR_UNKNOWN;
	return o ? o->job.nfiles : 0;
}

int GetRpsCppOutputFileList(int handle, RpsCppOutFile *file, int index, RpsCppStatus *status)
{
	CppObject *o = ras_object(handle);
	int ok = o && ras_job_file(&o->job, index, file->FileName, file->size);
	status->ErrNum = ok ? 0 : RAS_ERR_UNKNOWN;
	return ok;
}

int CloseRpsCppObject(int handle, RpsCppStatus *status)
{
	CppObject *o = ras_object(handle);
	if (o) {
		g_jobs[handle - 1] = NULL;
		free(o->job.files);
		free(o->crops);
		free(o);
	}
	return status->ErrNum = o ? 0 : RAS_ERR_UNKNOWN;
}
