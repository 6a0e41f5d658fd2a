/* Stand-in for kernel32.dll: INI files (Get/WritePrivateProfile*), GetDiskFreeSpaceEx, named events shared between processes. */
#define _GNU_SOURCE
#include <errno.h>
#include <fcntl.h>
#include <limits.h>
#include <linux/futex.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/file.h>
#include <sys/mman.h>
#include <sys/statvfs.h>
#include <sys/syscall.h>
#include <time.h>
#include <unistd.h>

/* ---- strings: the INI functions get UTF-8 (CharSet.Auto on Mono/Unix), the others UTF-16 ---- */

static char *from_utf16(const uint16_t *s)
{
	size_t n = 0, o = 0;
	while (s[n]) n++;
	char *r = malloc(n * 3 + 1);
	for (size_t i = 0; i < n; i++) {
		uint32_t c = s[i];
		if (c >= 0xD800 && c < 0xDC00 && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000)
			c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
		if (c < 0x80) r[o++] = c;
		else if (c < 0x800) { r[o++] = 0xC0 | c >> 6; r[o++] = 0x80 | (c & 63); }
		else if (c < 0x10000) { r[o++] = 0xE0 | c >> 12; r[o++] = 0x80 | (c >> 6 & 63); r[o++] = 0x80 | (c & 63); }
		else { r[o++] = 0xF0 | c >> 18; r[o++] = 0x80 | (c >> 12 & 63); r[o++] = 0x80 | (c >> 6 & 63); r[o++] = 0x80 | (c & 63); }
	}
	r[o] = 0;
	return r;
}

/* Windows paths arrive with '\' (MONO_IOMAP does not reach native code) */
static char *unix_path(const char *p)
{
	char *r = strdup(p);
	for (char *c = r; *c; c++) if (*c == '\\') *c = '/';
	return r;
}

/* ---- INI files ---- */

static char *read_file(const char *file)
{
	char *path = unix_path(file), *buf = NULL;
	FILE *f = fopen(path, "rb");
	free(path);
	if (!f) return NULL;
	fseek(f, 0, SEEK_END);
	long n = ftell(f);
	rewind(f);
	buf = malloc(n + 1);
	buf[fread(buf, 1, n, f)] = 0;
	fclose(f);
	return buf;
}

static const char *skip_blank(const char *p, const char *end)
{
	while (p < end && (*p == ' ' || *p == '\t')) p++;
	return p;
}

static const char *trim_end(const char *b, const char *e)
{
	while (e > b && (e[-1] == ' ' || e[-1] == '\t' || e[-1] == '\r')) e--;
	return e;
}

static int same(const char *b, const char *e, const char *name)
{
	return (size_t)(e - b) == strlen(name) && strncasecmp(b, name, e - b) == 0;
}

/* Finds [app] key=value in buf. Sets the value span and where the key's line ends; *sec_end = where the section's
   last non-blank line ends (NULL when the section is missing). Returns 1 when the key is there. */
static int ini_find(const char *buf, const char *app, const char *key, const char **val, const char **val_end,
	const char **line_end, const char **sec_end)
{
	int in_sec = 0;
	*sec_end = NULL;
	for (const char *p = buf; *p; ) {
		const char *eol = strchr(p, '\n');
		const char *next = eol ? eol + 1 : p + strlen(p);
		const char *e = trim_end(p, eol ? eol : next), *b = skip_blank(p, e);
		if (b < e && *b == '[') {
			const char *c = memchr(b, ']', e - b);
			in_sec = c && same(skip_blank(b + 1, c), trim_end(b + 1, c), app);
			if (in_sec) *sec_end = next;
		} else if (in_sec && b < e) {
			const char *eq = memchr(b, '=', e - b);
			*sec_end = next;
			if (eq && same(b, trim_end(b, eq), key)) {
				*val = skip_blank(eq + 1, e);
				*val_end = e;
				*line_end = next;
				return 1;
			}
		}
		p = next;
	}
	return 0;
}

/* copies the value (or the default) into ret; returns the characters copied, as Windows does */
int GetPrivateProfileString(const char *app, const char *key, const char *def, char *ret, int size, const char *file)
{
	const char *v = def ? def : "", *ve = v + strlen(v), *le, *se;
	char *buf = read_file(file);
	if (size <= 0) { free(buf); return 0; }
	if (buf && ini_find(buf, app, key, &v, &ve, &le, &se)) {
		if (ve - v >= 2 && (*v == '"' || *v == '\'') && ve[-1] == *v) { v++; ve--; }
	}
	size_t n = ve - v;
	if (n > (size_t)size - 1) {
		n = size - 1;
		while (n > 0 && ((unsigned char)v[n] & 0xC0) == 0x80) n--; /* do not cut a UTF-8 character */
	}
	memcpy(ret, v, n);
	ret[n] = 0;
	free(buf);
	int chars = 0;
	for (size_t i = 0; i < n; i++) chars += ((unsigned char)ret[i] & 0xC0) != 0x80;
	return chars;
}

int GetPrivateProfileInt(const char *app, const char *key, int def, const char *file)
{
	char val[64];
	if (GetPrivateProfileString(app, key, "", val, sizeof val, file) == 0) return def;
	return (int)strtol(val, NULL, 10);
}

int WritePrivateProfileString(const char *app, const char *key, const char *str, const char *file)
{
	char *buf = read_file(file), *path = unix_path(file);
	const char *v, *ve, *le, *se;
	if (!buf) buf = strdup("");
	int found = ini_find(buf, app, key, &v, &ve, &le, &se);
	FILE *f = fopen(path, "wb");
	free(path);
	if (!f) { free(buf); return 0; }
	if (found) {
		fwrite(buf, 1, v - buf, f); /* keeps the key as it is spelt */
		fprintf(f, "%s\r\n", str);
		fputs(le, f);
	} else if (se) {
		fwrite(buf, 1, se - buf, f);
		if (se > buf && se[-1] != '\n') fputs("\r\n", f);
		fprintf(f, "%s=%s\r\n", key, str);
		fputs(se, f);
	} else {
		fputs(buf, f);
		if (*buf && buf[strlen(buf) - 1] != '\n') fputs("\r\n", f);
		fprintf(f, "[%s]\r\n%s=%s\r\n", app, key, str);
	}
	free(buf);
	return fclose(f) == 0;
}

/* ---- free disk space ---- */

int GetDiskFreeSpaceEx(const uint16_t *dir, uint64_t *avail, uint64_t *total, uint64_t *free_bytes)
{
	char *u = from_utf16(dir), *path = unix_path(u);
	struct statvfs s;
	int ok = statvfs(path, &s) == 0;
	free(u);
	free(path);
	if (!ok) return 0;
	*avail = (uint64_t)s.f_bavail * s.f_frsize;
	*total = (uint64_t)s.f_blocks * s.f_frsize;
	*free_bytes = (uint64_t)s.f_bfree * s.f_frsize;
	return 1;
}

/* ---- named events: a small file in /dev/shm per name holds the state (waited on with a futex); every
   handle keeps a shared flock on it, so the event lives while some process holds a handle ---- */

typedef struct { int state, manual; } shared_event;
typedef struct { int fd; shared_event *ev; } event_handle;

#define EVENT_DIR "/dev/shm/kernel32-event-"

static char *event_path(const uint16_t *name)
{
	char *u = from_utf16(name), *r = malloc(strlen(u) + sizeof EVENT_DIR);
	for (char *c = u; *c; c++) if (*c == '/') *c = '_';
	strcpy(r, EVENT_DIR);
	strcat(r, u);
	free(u);
	return r;
}

/* all creating, opening and closing of events is done under one machine-wide lock */
static int global_lock(void)
{
	int fd = open(EVENT_DIR "lock", O_RDWR | O_CREAT | O_CLOEXEC, 0666);
	if (fd >= 0) flock(fd, LOCK_EX);
	return fd;
}

static void global_unlock(int fd)
{
	if (fd >= 0) close(fd);
}

static event_handle *event_map(int fd)
{
	shared_event *ev = mmap(NULL, sizeof *ev, PROT_READ | PROT_WRITE, MAP_SHARED, fd, 0);
	if (ev == MAP_FAILED) { close(fd); return NULL; }
	event_handle *h = malloc(sizeof *h);
	h->fd = fd;
	h->ev = ev;
	return h;
}

void *CreateEventW(void *attr, int manual, int initial, const uint16_t *name)
{
	if (!name) return NULL;
	char *path = event_path(name);
	int g = global_lock();
	int fd = open(path, O_RDWR | O_CREAT | O_CLOEXEC, 0666);
	free(path);
	event_handle *h = NULL;
	if (fd >= 0) {
		int fresh = flock(fd, LOCK_EX | LOCK_NB) == 0; /* nobody holds it: a new event */
		if (fresh && ftruncate(fd, sizeof(shared_event)) != 0) { close(fd); fd = -1; }
		if (fd >= 0) {
			flock(fd, LOCK_SH);
			h = event_map(fd);
			if (h && fresh) { h->ev->manual = manual; __atomic_store_n(&h->ev->state, initial != 0, __ATOMIC_SEQ_CST); }
		}
	}
	global_unlock(g);
	return h;
}

void *OpenEventW(unsigned int access, int inherit, const uint16_t *name)
{
	char *path = event_path(name);
	int g = global_lock();
	int fd = open(path, O_RDWR | O_CLOEXEC);
	event_handle *h = NULL;
	if (fd >= 0) {
		if (flock(fd, LOCK_EX | LOCK_NB) == 0) { /* left by a process that ended: no such event */
			unlink(path);
			close(fd);
		} else {
			flock(fd, LOCK_SH);
			h = event_map(fd);
		}
	}
	free(path);
	global_unlock(g);
	return h;
}

int SetEvent(void *p)
{
	event_handle *h = p;
	if (!h) return 0;
	__atomic_store_n(&h->ev->state, 1, __ATOMIC_SEQ_CST);
	syscall(SYS_futex, &h->ev->state, FUTEX_WAKE, INT_MAX, NULL, NULL, 0);
	return 1;
}

unsigned int WaitForSingleObject(void *p, unsigned int ms)
{
	event_handle *h = p;
	struct timespec end;
	if (!h) return 0xFFFFFFFF;
	clock_gettime(CLOCK_MONOTONIC, &end);
	end.tv_sec += ms / 1000 + (end.tv_nsec + (ms % 1000) * 1000000L) / 1000000000L;
	end.tv_nsec = (end.tv_nsec + (ms % 1000) * 1000000L) % 1000000000L;
	for (;;) {
		int one = 1;
		if (h->ev->manual ? __atomic_load_n(&h->ev->state, __ATOMIC_SEQ_CST)
			: __atomic_compare_exchange_n(&h->ev->state, &one, 0, 0, __ATOMIC_SEQ_CST, __ATOMIC_SEQ_CST))
			return 0;
		if (syscall(SYS_futex, &h->ev->state, FUTEX_WAIT_BITSET, 0, ms == 0xFFFFFFFF ? NULL : &end, NULL,
			FUTEX_BITSET_MATCH_ANY) != 0) {
			if (errno == ETIMEDOUT) return 0x102; /* WAIT_TIMEOUT */
			/* a signal that is not restarted is the runtime stopping this thread (Mono exits only when it returns) */
			if (errno == EINTR) return 0xFFFFFFFF;
		}
	}
}

int CloseHandle(void *p)
{
	event_handle *h = p;
	if (!h) return 0;
	munmap(h->ev, sizeof *h->ev);
	close(h->fd); /* drops this handle's hold on the event */
	free(h);
	return 1;
}
