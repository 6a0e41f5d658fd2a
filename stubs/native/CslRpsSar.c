/* Stand-in for CslRpsSar.dll (the step and repeat engine; CslRpsSarDll.cs): plain, writes one sheet-sized .ras
 * holding the input's raster at each repeat position. */
#include "CslRpsRas.h"

/* sizes and offsets in micrometres */
typedef struct {
	char FullPath[RAS_PATHSIZE], OutputPath[RAS_PATHSIZE], TempPath[RAS_PATHSIZE];
	int SheetWidth, SheetHeight, StartHoriPos, StartVertPos, HoriRepeat, VertRepeat, HoriOffset, VertOffset;
	int MarkIndex, MarkLength, MarkLineWidth, Reserved[8];
} RpsSarParam;

typedef struct { int ErrNum; } RpsSarStatus;
typedef struct { char *buffer; int size; } ReturnStringParam;

typedef struct {
	RasJob job;
	RpsSarParam param;
} SarObject;

int CreateRpsSarObject(RpsSarParam *param, RpsSarStatus *status)
{
	SarObject *o = calloc(1, sizeof *o);
	int h;
	o->param = *param;
	if (!(h = ras_add_object(o)))
		free(o);
	status->ErrNum = h ? 0 : RAS_ERR_UNKNOWN;
	return h;
}

int StartRpsSarFunction(int handle, RpsSarStatus *status)
{
	SarObject *o = ras_object(handle);
	unsigned char hd[RAS_HEADER_SIZE];
	char in[RAS_PATHSIZE], out[RAS_PATHSIZE];
	RasPlace *places;
	int i, j, n = 0, xres, yres;
	RpsSarParam *s;

	if (!o)
		return status->ErrNum = RAS_ERR_UNKNOWN;
	s = &o->param;
	ras_path(in, s->FullPath);
	o->job.err = RAS_ERR_UNKNOWN;
	if (ras_read_header(in, hd) && s->HoriRepeat >= 0 && s->VertRepeat >= 0) {
		xres = hget(hd, H_XRES);
		yres = hget(hd, H_YRES);
		places = calloc((size_t)s->HoriRepeat * s->VertRepeat + 1, sizeof *places);
		for (j = 0; j < s->VertRepeat; j++)
			for (i = 0; i < s->HoriRepeat; i++, n++) {
				places[n].x = ras_px(s->StartHoriPos + i * s->HoriOffset, xres);
				places[n].y = ras_px(s->StartVertPos + j * s->VertOffset, yres);
			}
		ras_out_name(out, s->OutputPath, in, "_sar");
		if (ras_write(in, out, ras_px(s->SheetWidth, xres), ras_px(s->SheetHeight, yres), places, n)) {
			ras_job_add_file(&o->job, out);
			o->job.err = 0;
		}
		free(places);
	}
	o->job.progress = 100;
	return status->ErrNum = o->job.err;
}

int CheckRpsSarProgress(int handle, RpsSarStatus *status)
{
	SarObject *o = ras_object(handle);
	status->ErrNum = o ? o->job.err : RAS_ERR_UNKNOWN;
	return o ? o->job.progress : 100;
}

int GetRpsSarOutputFileName(int handle, ReturnStringParam *str)
{
	SarObject *o = ras_object(handle);
	return o && ras_job_file(&o->job, 0, str->buffer, str->size);
}

int CloseRpsSarObject(int handle, RpsSarStatus *status)
{
	SarObject *o = ras_object(handle);
	if (o) {
		g_jobs[handle - 1] = NULL;
		free(o->job.files);
		free(o);
	}
	return status->ErrNum = o ? 0 : RAS_ERR_UNKNOWN;
}
