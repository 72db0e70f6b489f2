/*
 * LibDeviceSDK.dll stand-in (a plain stand-in for the cameras and recorders), built into out/bin/libLibDeviceSDK.so.
 * The devices are the `site` lines of the stand-ins' data file (env VMS_STANDIN_DATA, else ../../stubs/vms-data.txt
 * from this library's folder), found by address and port and checked against their user and password; a site's
 * channels are its `camera` lines, its recordings the `record` lines. Live and playback streams are worker threads
 * that hand computed frames (a colour per channel, a bar that moves with the seconds, "CH<n> <date> <time>" in a tiny
 * font) to the decode callbacks given to DSDK_Initialize: I420 for pixel format 0 (live streams: Y, V, U planes, as the viewer's live path reads them), else BGR24, rows top to bottom.
 * Playback runs over the recorded spans of the request and follows play, pause, seek, skip, next frame and speed.
 * Downloads write real files: a stream file (".dav": one text line naming device, channel and span, then I420
 * frames) or an uncompressed AVI; DSDK_StartAviConvert turns a stream file into an AVI. A live stream tells the
 * notify callback that its device is connected. PTZ and audio answer success.
 * A snapshot (DSDK_CatchSnapshot) writes the picture a stream shows as a BMP file.
 * Only the functions the suite calls are exported; BOOL results are int 0/1, strings both ways are UTF-16.
 * After a Stop or Delete returns, that stream or download makes no more callbacks.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <libgen.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/time.h>
#include <time.h>
#include <unistd.h>

#pragma pack(push, 1)
typedef struct { uint16_t wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds; } SYSTEMTIME;
typedef struct { uint8_t flag[31]; } ST_RECORDEDDATES;
typedef struct { int32_t channel; SYSTEMTIME starttime, endtime; int32_t recordtype; } ST_RECORDEDFILE;
typedef struct { int32_t size; ST_RECORDEDFILE *item; } ST_RECORDEDFILELIST;
#pragma pack(pop)

typedef void (*fDecodeStreamCallback)(void *stream, int state, SYSTEMTIME *time, int pixelformat, int width, int height, void *buffer, int size, void *userdata);
typedef void (*fNotifyCallback)(int state, int deviceid, void *devicehandle, void *param, void *userdata);
typedef void (*fDownloadCallback)(void *download, int state, const uint16_t *filename, int totalsize, int downloadsize, void *userdata);
typedef void (*fDownloadAviCallback)(void *download, int state, const uint16_t *filename, int percent, int error, void *userdata);

enum { STATE_VIDEO = 4, STATE_END = 8 };  /* decode callback states: a frame, the end of the recording */
enum { NOTIFY_CONNECTED = 1 };
enum { DL_FILE = 1, DL_INFO = 90, DL_END = 91, DL_ERROR = 92, DL_PROGRESS = 93 };
#define ERROR_NO_DATA 0x80000018u
#define MAXSPANS 64
#define FPS 10

typedef struct { int ch, type; int64_t s, e; } span;                   /* times: seconds of the local calendar */

typedef struct device {
    struct device *next;
    int id, refs, site, type, protocol, inputs, outputs, channels, nrec;
    uint32_t lasterror;
    span rec[MAXSPANS];
} device;

enum { LIVE, PLAYBACK, DOWNLOAD, DOWNLOADEX, DOWNLOADAVI, CONVERT };
typedef struct job {
    struct job *next;
    int kind, stop, incb, refs;
    pthread_t thread;
    device *dev;            /* only compared: the thread reads the copies below */
    int site, devid, ch, width, height, pixfmt;
    void *userdata;
    /* playback */
    int nspan, paused, step, show, dir, level, ended, total;
    double clock;
    span spans[MAXSPANS];
    /* downloads */
    fDownloadCallback dcb;
    fDownloadAviCallback acb;
    char folder[1024], src[1024];
} job;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t cond = PTHREAD_COND_INITIALIZER;
static device *devices;
static job *jobs, *converter;
static fDecodeStreamCallback livecb, playbackcb;
static fNotifyCallback notifycb;
static void *notifyuserdata;
static uint32_t lasterror;

/* ---- time, text, data file ---- */

static int64_t make_time(int y, int mo, int d, int h, int mi, int s)
{
    struct tm t = { .tm_year = y - 1900, .tm_mon = mo - 1, .tm_mday = d, .tm_hour = h, .tm_min = mi, .tm_sec = s };
    return timegm(&t);
}

static int64_t from_systemtime(const SYSTEMTIME *t) { return make_time(t->wYear, t->wMonth, t->wDay, t->wHour, t->wMinute, t->wSecond); }

static SYSTEMTIME to_systemtime(double clock)
{
    int64_t ms = (int64_t)(clock * 1000 + 0.5);
    time_t s = ms / 1000;
    struct tm t;
    gmtime_r(&s, &t);
    SYSTEMTIME st = { t.tm_year + 1900, t.tm_mon + 1, t.tm_wday, t.tm_mday, t.tm_hour, t.tm_min, t.tm_sec, ms % 1000 };
    return st;
}

static double local_now(void)
{
    struct timeval tv;
    struct tm t;
    gettimeofday(&tv, NULL);
    localtime_r(&tv.tv_sec, &t);
    return timegm(&t) + tv.tv_usec / 1e6;
}

/* UTF-16 from the callers to UTF-8; backslashes become slashes when path is set */
static void utf8(const uint16_t *w, char *out, int size, int path)
{
    int n = 0;
    for (; w && *w && n < size - 4; w++)
    {
        uint32_t c = *w;
        if (c >= 0xD800 && c < 0xDC00 && w[1] >= 0xDC00 && w[1] < 0xE000) c = 0x10000 + ((c - 0xD800) << 10) + (*++w - 0xDC00);
        if (path && c == '\\') c = '/';
        if (c < 0x80) out[n++] = c;
        else if (c < 0x800) { out[n++] = 0xC0 | c >> 6; out[n++] = 0x80 | (c & 63); }
        else if (c < 0x10000) { out[n++] = 0xE0 | c >> 12; out[n++] = 0x80 | (c >> 6 & 63); out[n++] = 0x80 | (c & 63); }
        else { out[n++] = 0xF0 | c >> 18; out[n++] = 0x80 | (c >> 12 & 63); out[n++] = 0x80 | (c >> 6 & 63); out[n++] = 0x80 | (c & 63); }
    }
    out[n] = 0;
}

static FILE *open_data(void)
{
    const char *env = getenv("VMS_STANDIN_DATA");
    if (env && *env) return fopen(env, "r");
    Dl_info info;
    char path[1024];
    if (!dladdr((void *)open_data, &info) || !info.dli_fname) return NULL;
    snprintf(path, sizeof path, "%s", info.dli_fname);
    char file[1100];
    snprintf(file, sizeof file, "%s/../../stubs/vms-data.txt", dirname(path));
    return fopen(file, "r");
}

/* fills d from the site with this address and port; 1 when found and the user and password fit */
static int load_device(device *d, const char *address, unsigned port, const char *user, const char *password)
{
    FILE *f = open_data();
    if (!f) return 0;
    char line[512], addr[256], u[128], p[128];
    int found = 0, site, ch, type, protocol, inputs, outputs, y1, m1, d1, h1, i1, s1, y2, m2, d2, h2, i2, s2;
    unsigned sport, portex;
    while (fgets(line, sizeof line, f))
    {
        if (sscanf(line, "site %d %255s %u %u %127s %127s %d %d %d %d", &site, addr, &sport, &portex, u, p,
                   &type, &protocol, &inputs, &outputs) == 10 && !found && sport == port && !strcmp(addr, address))
        {
            if (strcmp(u, user) || strcmp(p, password)) break;
            found = 1;
            d->site = site;
            d->type = type;
            d->protocol = protocol;
            d->inputs = inputs;
            d->outputs = outputs;
        }
        else if (found && sscanf(line, "camera %d %d", &site, &ch) == 2 && site == d->site && ch >= d->channels)
            d->channels = ch + 1;
        else if (found && d->nrec < MAXSPANS && sscanf(line, "record %d %d %d-%d-%dT%d:%d:%d %d-%d-%dT%d:%d:%d %d", &site, &ch,
                 &y1, &m1, &d1, &h1, &i1, &s1, &y2, &m2, &d2, &h2, &i2, &s2, &type) == 15 && site == d->site)
            d->rec[d->nrec++] = (span) { ch, type, make_time(y1, m1, d1, h1, i1, s1), make_time(y2, m2, d2, h2, i2, s2) };
    }
    fclose(f);
    return found;
}

/* the recorded spans of a channel (-1: every channel) clipped to [s, e), in time order, at most max */
static int spans_of(device *d, int ch, int64_t s, int64_t e, span *out, int max)
{
    int n = 0;
    for (int i = 0; i < d->nrec && n < max; i++)
    {
        span r = d->rec[i];
        if ((ch >= 0 && r.ch != ch) || r.e <= s || r.s >= e) continue;
        if (r.s < s) r.s = s;
        if (r.e > e) r.e = e;
        int j = n++;
        for (; j > 0 && out[j - 1].s > r.s; j--) out[j] = out[j - 1];
        out[j] = r;
    }
    return n;
}

/* ---- pictures ---- */

static const uint16_t glyphs[] = {  /* 3x5, rows top to bottom, 3 bits each: 0-9 - : C H */
    075557, 026227, 071747, 071717, 055711, 074717, 074757, 071111, 075757, 075717, 000700, 002020, 074447, 055755 };

static int glyph(char c)
{
    return c >= '0' && c <= '9' ? c - '0' : c == '-' ? 10 : c == ':' ? 11 : c == 'C' ? 12 : c == 'H' ? 13 : -1;
}

/* BGR rows top to bottom: the channel's colour, a bar at the second of the minute, the text in a black box */
static void render(uint8_t *bgr, int w, int h, int ch, double clock)
{
    static const uint8_t colours[8][3] = { {160, 60, 40}, {40, 140, 60}, {40, 60, 160}, {140, 140, 40}, {140, 40, 140}, {40, 140, 140}, {100, 100, 100}, {60, 100, 160} };
    const uint8_t *c = colours[(ch < 0 ? 0 : ch) % 8];
    SYSTEMTIME t = to_systemtime(clock);
    char text[64];
    snprintf(text, sizeof text, "CH%d %04d-%02d-%02d %02d:%02d:%02d", ch + 1, t.wYear, t.wMonth, t.wDay, t.wHour, t.wMinute, t.wSecond);
    int len = strlen(text), scale = w / (len * 4 + 4);
    if (scale < 1) scale = 1;
    int tw = len * 4 * scale, th = 5 * scale, tx = (w - tw) / 2, ty = (h - th) / 2;
    int bar = (int)((t.wSecond + t.wMilliseconds / 1000.0) / 60 * w), barw = w / 40 + 1;
    for (int y = 0; y < h; y++)
        for (int x = 0; x < w; x++)
        {
            uint8_t *p = bgr + ((size_t)y * w + x) * 3;
            int shade = 128 + 127 * y / h, on = 0;
            if (x >= tx - scale && x < tx + tw + scale && y >= ty - scale && y < ty + th + scale)
            {
                int cx = (x - tx) / scale, cy = (y - ty) / scale, g = x >= tx && y >= ty && cx / 4 < len ? glyph(text[cx / 4]) : -1;
                on = g >= 0 && cx % 4 < 3 && cy < 5 && (glyphs[g] >> ((4 - cy) * 3 + (2 - cx % 4)) & 1);
                p[0] = p[1] = p[2] = on ? 255 : 0;
            }
            else if (x >= bar && x < bar + barw) p[0] = p[1] = p[2] = 230;
            else { p[0] = c[0] * shade / 255; p[1] = c[1] * shade / 255; p[2] = c[2] * shade / 255; }
        }
}

/* BGR to I420 (BT.601 video range); yvu puts the V plane before the U plane */
static void to_i420(const uint8_t *bgr, uint8_t *out, int w, int h, int yvu)
{
    uint8_t *u = out + w * h + (yvu ? (w / 2) * (h / 2) : 0), *v = out + w * h + (yvu ? 0 : (w / 2) * (h / 2));
    for (int y = 0; y < h; y++)
        for (int x = 0; x < w; x++)
        {
            const uint8_t *p = bgr + ((size_t)y * w + x) * 3;
            out[y * w + x] = (66 * p[2] + 129 * p[1] + 25 * p[0] + 128) / 256 + 16;
            if (!(x & 1) && !(y & 1))
            {
                u[y / 2 * (w / 2) + x / 2] = (-38 * p[2] - 74 * p[1] + 112 * p[0] + 128) / 256 + 128;
                v[y / 2 * (w / 2) + x / 2] = (112 * p[2] - 94 * p[1] - 18 * p[0] + 128) / 256 + 128;
            }
        }
}

static int frame_size(int w, int h, int pixfmt) { return pixfmt == 0 ? w * h * 3 / 2 : w * h * 3; }

static void make_frame(uint8_t *bgr, uint8_t *out, int w, int h, int pixfmt, int ch, double clock, int yvu)
{
    render(bgr, w, h, ch, clock);
    if (pixfmt == 0) to_i420(bgr, out, w, h, yvu);
    else memcpy(out, bgr, (size_t)w * h * 3);
}

/* ---- files ---- */

static void put32(FILE *f, uint32_t v) { fwrite(&v, 4, 1, f); }
static void put4cc(FILE *f, const char *s) { fwrite(s, 4, 1, f); }

/* the frame times of a download: at most 30 frames spread over the recorded spans */
static int frame_times(const span *sp, int n, double *times)
{
    int64_t total = 0;
    for (int i = 0; i < n; i++) total += sp[i].e - sp[i].s;
    int frames = total < 30 ? (int)total : 30;
    if (frames < 1) frames = 1;
    for (int k = 0; k < frames; k++)
    {
        double at = (double)total * k / frames;
        int i = 0;
        for (; i < n - 1 && at >= sp[i].e - sp[i].s; i++) at -= sp[i].e - sp[i].s;
        times[k] = sp[i].s + at;
    }
    return frames;
}

/* ---- jobs: worker threads that call back ---- */

static job *find_job(void *h, int kind)
{
    for (job *j = jobs; j; j = j->next)
        if (j == h && (kind < 0 || j->kind == kind || (kind == DOWNLOAD && (j->kind == DOWNLOADEX || j->kind == DOWNLOADAVI)))) return j;
    return NULL;
}

static device *find_device(void *h)
{
    for (device *d = devices; d; d = d->next)
        if (d == h) return d;
    return NULL;
}

static void release(job *j)  /* lock held */
{
    if (--j->refs == 0) free(j);
}

/* a callback may run only while the job is not stopped; the stopper waits for a running one */
static int enter_cb(job *j)
{
    pthread_mutex_lock(&lock);
    int ok = !j->stop;
    j->incb = ok;
    pthread_mutex_unlock(&lock);
    return ok;
}

static void leave_cb(job *j)
{
    pthread_mutex_lock(&lock);
    j->incb = 0;
    pthread_cond_broadcast(&cond);
    pthread_mutex_unlock(&lock);
}

/* lock held: unlists the job, and waits up to 2 s for a callback in progress (not when called from that callback) */
static void stop_job(job *j)
{
    job **p = j == converter ? &converter : &jobs;
    for (; *p && *p != j; p = &(*p)->next);
    if (*p) *p = j->next;
    j->stop = 1;
    struct timespec until;
    clock_gettime(CLOCK_REALTIME, &until);
    until.tv_sec += 2;
    while (j->incb && !pthread_equal(pthread_self(), j->thread) && pthread_cond_timedwait(&cond, &lock, &until) == 0);
    release(j);
}

static void *run(void *arg);

static job *start_job(job *j, device *d)
{
    j->dev = d;
    if (d) { j->site = d->site; j->devid = d->id; }
    j->refs = 2;
    j->next = j->kind == CONVERT ? NULL : jobs;
    if (j->kind == CONVERT) converter = j;
    else jobs = j;
    if (pthread_create(&j->thread, NULL, run, j)) { j->refs = 1; stop_job(j); return NULL; }
    pthread_detach(j->thread);
    return j;
}

static void sleep_ms(int ms) { usleep(ms * 1000); }

/* moves the playback clock into the recorded spans (lock held); 0 when it has run out of them */
static int settle(job *j)
{
    for (int i = 0; i < j->nspan; i++)
    {
        span *s = &j->spans[i];
        if (j->clock >= s->s && j->clock < s->e) return 1;
        if (j->dir >= 0 && j->clock < s->s) { j->clock = s->s; return 1; }
        if (j->dir < 0 && j->clock >= s->e && (i == j->nspan - 1 || j->clock < j->spans[i + 1].s)) { j->clock = s->e - 1.0 / FPS; return 1; }
    }
    return 0;
}

static double rate(int level)
{
    static const double fast[] = { 1, 1.5, 2, 2.5, 3, 4 };
    return level >= 0 ? fast[level] : 1.0 / (1 << -level);
}

static void stream_loop(job *j)
{
    int size = frame_size(j->width, j->height, j->pixfmt);
    uint8_t *bgr = malloc((size_t)j->width * j->height * 3), *frame = malloc(size);
    sleep_ms(200);  /* the caller keeps the returned handle before the first frame */
    if (j->kind == LIVE && notifycb && enter_cb(j))
    {
        notifycb(NOTIFY_CONNECTED, j->devid, j->dev, NULL, notifyuserdata);
        leave_cb(j);
    }
    for (;;)
    {
        int state = STATE_VIDEO, emit = 0;
        double clock;
        pthread_mutex_lock(&lock);
        if (j->stop) { pthread_mutex_unlock(&lock); break; }
        if (j->kind == LIVE) { j->clock = local_now(); emit = 1; }
        else if (!j->ended && (!j->paused || j->step || j->show))
        {
            if (j->show) ;  /* a new start, seek or skip: the frame at that time */
            else if (!j->paused) j->clock += (j->dir < 0 ? -1 : 1) * rate(j->level) / FPS;
            else j->clock += (double)j->step / FPS;
            j->step = j->show = 0;
            emit = 1;
            if (!settle(j))
            {
                j->ended = 1;
                state = STATE_END;
                j->clock = j->dir < 0 ? j->spans[0].s : j->spans[j->nspan - 1].e;
            }
        }
        clock = j->clock;
        pthread_mutex_unlock(&lock);
        if (emit && enter_cb(j))
        {
            fDecodeStreamCallback cb = j->kind == LIVE ? livecb : playbackcb;
            SYSTEMTIME t = to_systemtime(clock);
            make_frame(bgr, frame, j->width, j->height, j->pixfmt, j->ch, clock, j->kind == LIVE);
            if (cb) cb(j, state, &t, j->pixfmt, j->width, j->height, frame, size, j->userdata);
            leave_cb(j);
        }
        sleep_ms(1000 / FPS);
    }
    free(bgr);
    free(frame);
}

/* writes the stream file or the AVI of the spans; progress(j, done, total) after each frame; 0 on failure or stop */
static int write_file(job *j, const char *path, int avi, const span *sp, int n, int site, void (*progress)(job *, int, int))
{
    double times[30];
    int frames = frame_times(sp, n, times), w = j->width, h = j->height;
    int fsize = avi ? w * h * 3 : w * h * 3 / 2;
    char head[200];
    SYSTEMTIME s = to_systemtime(sp[0].s), e = to_systemtime(sp[n - 1].e);
    snprintf(head, sizeof head, "VMSSTANDIN %d %d %d %d %04d%02d%02d%02d%02d%02d %04d%02d%02d%02d%02d%02d\n", site, j->ch, w, h,
             s.wYear, s.wMonth, s.wDay, s.wHour, s.wMinute, s.wSecond, e.wYear, e.wMonth, e.wDay, e.wHour, e.wMinute, e.wSecond);
    int total = j->total = avi ? 12 + 8 + 192 + 12 + frames * (8 + fsize) + 8 + frames * 16 : (int)strlen(head) + frames * fsize;
    FILE *f = fopen(path, "wb");
    if (!f) return 0;
    uint8_t *bgr = malloc((size_t)w * h * 3), *frame = malloc(w * h * 3);
    if (avi)
    {
        uint32_t seconds = sp[n - 1].e - sp[0].s > 0 ? (uint32_t)(sp[n - 1].e - sp[0].s) : 1;
        put4cc(f, "RIFF"); put32(f, total - 8); put4cc(f, "AVI ");
        put4cc(f, "LIST"); put32(f, 192); put4cc(f, "hdrl");
        put4cc(f, "avih"); put32(f, 56);
        uint32_t avih[14] = { (uint32_t)(1e6 * seconds / frames), fsize, 0, 0x10, frames, 0, 1, fsize, w, h };
        fwrite(avih, 4, 14, f);
        put4cc(f, "LIST"); put32(f, 116); put4cc(f, "strl");
        put4cc(f, "strh"); put32(f, 56); put4cc(f, "vids"); put4cc(f, "DIB ");
        uint32_t strh[10] = { 0, 0, 0, seconds, frames, 0, frames, fsize, 0xFFFFFFFF, 0 };
        fwrite(strh, 4, 10, f);
        uint16_t rect[4] = { 0, 0, w, h };
        fwrite(rect, 2, 4, f);
        put4cc(f, "strf"); put32(f, 40);
        uint32_t bih[10] = { 40, w, h, 1 | 24 << 16, 0, fsize, 0, 0, 0, 0 };
        fwrite(bih, 4, 10, f);
        put4cc(f, "LIST"); put32(f, 4 + frames * (8 + fsize)); put4cc(f, "movi");
    }
    else fputs(head, f);
    int k = 0;
    for (; k < frames && !j->stop; k++)
    {
        render(bgr, w, h, j->ch, times[k]);
        if (avi)
        {
            put4cc(f, "00db"); put32(f, fsize);
            for (int y = h - 1; y >= 0; y--) fwrite(bgr + (size_t)y * w * 3, 1, w * 3, f);  /* DIB rows bottom up */
        }
        else { to_i420(bgr, frame, w, h, 0); fwrite(frame, 1, fsize, f); }
        if (progress) progress(j, (int)ftell(f), total);
        sleep_ms(40);
    }
    if (avi && k == frames)
    {
        put4cc(f, "idx1"); put32(f, frames * 16);
        for (int i = 0; i < frames; i++) { put4cc(f, "00db"); put32(f, 0x10); put32(f, 4 + i * (8 + fsize)); put32(f, fsize); }
    }
    fclose(f);
    free(bgr);
    free(frame);
    return k == frames;
}

/* a download callback (the job has one of the two; they differ only in what the numbers mean), the name in UTF-16 */
static void report(job *j, int state, const char *name, int a, int b)
{
    uint16_t w[1400];
    int n = 0;
    for (const unsigned char *p = (const unsigned char *)name; *p && n < 1398; p++)
    {
        uint32_t c = *p;
        if (c >= 0xF0 && p[1] && p[2] && p[3]) { c = (c & 7) << 18 | (p[1] & 63) << 12 | (p[2] & 63) << 6 | (p[3] & 63); p += 3; }
        else if (c >= 0xE0 && p[1] && p[2]) { c = (c & 15) << 12 | (p[1] & 63) << 6 | (p[2] & 63); p += 2; }
        else if (c >= 0xC0 && p[1]) { c = (c & 31) << 6 | (p[1] & 63); p++; }
        if (c >= 0x10000) { w[n++] = 0xD800 + ((c - 0x10000) >> 10); c = 0xDC00 + (c & 0x3FF); }
        w[n++] = c;
    }
    w[n] = 0;
    if (!enter_cb(j)) return;
    if (j->acb) j->acb(j, state, w, a, b, j->userdata);
    else if (j->dcb) j->dcb(j, state, w, a, b, j->userdata);
    leave_cb(j);
}

static void tcp_progress(job *j, int done, int total) { report(j, DL_PROGRESS, "", total, done); }
static void avi_progress(job *j, int done, int total) { report(j, DL_PROGRESS, "", (int)(100.0 * done / total), 0); }

/* the file name of a download, and its path */
static void download_name(job *j, const span *sp, int n, const char *ext, char *name, char *path)
{
    SYSTEMTIME s = to_systemtime(sp[0].s), e = to_systemtime(sp[n - 1].e);
    sprintf(name, "D%d_CH%d_%04d%02d%02d_%02d%02d%02d-%02d%02d%02d.%s", j->site, j->ch + 1, s.wYear, s.wMonth, s.wDay,
            s.wHour, s.wMinute, s.wSecond, e.wHour, e.wMinute, e.wSecond, ext);
    int l = strlen(j->folder);
    const char *sep = l && j->folder[l - 1] != '/' ? "/" : "";
    sprintf(path, "%s%s%s", j->folder, sep, name);
}

static void *run(void *arg)
{
    job *j = arg;
    char name[256], path[1400] = "";
    if (j->kind == LIVE || j->kind == PLAYBACK) stream_loop(j);
    else if (j->kind == DOWNLOAD || j->kind == DOWNLOADAVI)
    {
        int avi = j->kind == DOWNLOADAVI, ok;
        download_name(j, j->spans, j->nspan, avi ? "avi" : "dav", name, path);
        report(j, DL_INFO, avi ? path : name, 0, 0);
        ok = write_file(j, path, avi, j->spans, j->nspan, j->site, avi ? avi_progress : tcp_progress);
        if (avi) report(j, ok ? DL_END : DL_ERROR, path, ok ? 100 : 0, 0);
        else report(j, ok ? DL_END : DL_ERROR, name, ok ? j->total : 0, ok ? -1 : 0);
    }
    else if (j->kind == DOWNLOADEX)
    {
        report(j, DL_INFO, "", j->nspan, 0);
        for (int i = 0; i < j->nspan && !j->stop; i++)
        {
            j->ch = j->spans[i].ch;
            download_name(j, &j->spans[i], 1, "dav", name, path);
            int ok = write_file(j, path, 0, &j->spans[i], 1, j->site, NULL);
            FILE *f = fopen(path, "rb");
            long size = 0;
            if (f) { fseek(f, 0, SEEK_END); size = ftell(f); fclose(f); }
            report(j, ok ? DL_FILE : DL_ERROR, path, j->nspan, (int)size);
        }
        report(j, DL_END, "", j->nspan, -1);
    }
    else  /* CONVERT: the stream file named in src to an AVI beside it */
    {
        int site, y1, m1, d1, h1, i1, s1, y2, m2, d2, h2, i2, s2, ok = 0;
        FILE *f = fopen(j->src, "rb");
        span sp;
        if (f && fscanf(f, "VMSSTANDIN %d %d %d %d %4d%2d%2d%2d%2d%2d %4d%2d%2d%2d%2d%2d", &site, &j->ch, &j->width, &j->height,
                        &y1, &m1, &d1, &h1, &i1, &s1, &y2, &m2, &d2, &h2, &i2, &s2) == 16)
        {
            sp = (span) { j->ch, 0, make_time(y1, m1, d1, h1, i1, s1), make_time(y2, m2, d2, h2, i2, s2) };
            snprintf(path, sizeof path, "%s", j->src);
            char *dot = strrchr(path, '.'), *slash = strrchr(path, '/');
            strcpy(dot && (!slash || dot > slash) ? dot : path + strlen(path), ".avi");
            report(j, DL_INFO, path, 0, 0);
            ok = write_file(j, path, 1, &sp, 1, site, avi_progress);
        }
        if (f) fclose(f);
        report(j, ok ? DL_END : DL_ERROR, path, ok ? 100 : 0, 0);
    }
    pthread_mutex_lock(&lock);
    release(j);
    pthread_mutex_unlock(&lock);
    return NULL;
}

/* ---- the exported functions ---- */

int DSDK_Initialize(void *streamcallback, void *eventcallback, void *playbackcallback, fDecodeStreamCallback streamdecodecallback, fDecodeStreamCallback playbackdecodecallback)
{
    pthread_mutex_lock(&lock);
    livecb = streamdecodecallback;
    playbackcb = playbackdecodecallback;
    pthread_mutex_unlock(&lock);
    return 1;
}

void DSDK_SetNotifyCallback(fNotifyCallback notifycallback, void *userdata)
{
    pthread_mutex_lock(&lock);
    notifycb = notifycallback;
    notifyuserdata = userdata;
    pthread_mutex_unlock(&lock);
}

static void delete_device(device *d)  /* lock held */
{
    job *j;
    do { for (j = jobs; j && j->dev != d; j = j->next); if (j) stop_job(j); } while (j);
    device **p = &devices;
    for (; *p && *p != d; p = &(*p)->next);
    if (*p) *p = d->next;
    free(d);
}

void DSDK_Uninitialize(void)
{
    pthread_mutex_lock(&lock);
    while (devices) delete_device(devices);
    while (jobs) stop_job(jobs);
    if (converter) stop_job(converter);
    livecb = playbackcb = NULL;
    notifycb = NULL;
    pthread_mutex_unlock(&lock);
}

void *DSDK_CreateDeviceHandleW(int sdktype, int id, const uint16_t *address, unsigned port1, unsigned port2, const uint16_t *user,
                               const uint16_t *password, int handletype, const uint16_t *p2pserver, unsigned p2pport, const uint16_t *p2ppassword)
{
    char a[256], u[128], p[128];
    utf8(address, a, sizeof a, 0);
    utf8(user, u, sizeof u, 0);
    utf8(password, p, sizeof p, 0);
    device *d = calloc(1, sizeof *d), *old;
    if (!load_device(d, a, port1, u, p)) { free(d); return NULL; }
    d->id = id;
    d->protocol = sdktype;
    d->refs = 1;
    pthread_mutex_lock(&lock);
    for (old = devices; old && !(old->id == id && old->site == d->site); old = old->next);
    if (old) { old->refs++; free(d); d = old; }  /* the device is already open: the same handle */
    else { d->next = devices; devices = d; }
    pthread_mutex_unlock(&lock);
    return d;
}

int DSDK_DeleteDeviceHandle(void *h)
{
    pthread_mutex_lock(&lock);
    device *d = find_device(h);
    if (d && --d->refs == 0) delete_device(d);
    pthread_mutex_unlock(&lock);
    return d != NULL;
}

int DSDK_DeleteAllDeviceHandle(void)
{
    pthread_mutex_lock(&lock);
    while (devices) delete_device(devices);
    pthread_mutex_unlock(&lock);
    return 0;
}

void *DSDK_GetDeviceHandleByID(int id)
{
    pthread_mutex_lock(&lock);
    device *d = devices;
    for (; d && d->id != id; d = d->next);
    pthread_mutex_unlock(&lock);
    return d;
}

#define DEVICE_FIELD(name, field, fail) \
    int name(void *h) { pthread_mutex_lock(&lock); device *d = find_device(h); int v = d ? d->field : fail; pthread_mutex_unlock(&lock); return v; }
DEVICE_FIELD(DSDK_GetChannelCountByDeviceHandle, channels, 0)
DEVICE_FIELD(DSDK_GetDeviceTypeByDeviceHandle, type, 0)
DEVICE_FIELD(DSDK_GetInputCountByDeviceHandle, inputs, 0)
DEVICE_FIELD(DSDK_GetOutputCountByDeviceHandle, outputs, 0)
DEVICE_FIELD(DSDK_GetProtocolTypeByDeviceHandle, protocol, 0)

uint32_t DSDK_GetSDKLastError(void *h)
{
    pthread_mutex_lock(&lock);
    device *d = find_device(h);
    uint32_t v = d ? d->lasterror : lasterror;
    pthread_mutex_unlock(&lock);
    return v;
}

static void set_error(device *d, uint32_t e) { d->lasterror = lasterror = e; }

int DSDK_QueryRecordDatesInMonth(void *h, int year, int month, const int *channels, int channelcount, ST_RECORDEDDATES *dates)
{
    pthread_mutex_lock(&lock);
    device *d = find_device(h);
    if (d && dates && month >= 1 && month <= 12)
    {
        int64_t s = make_time(year, month, 1, 0, 0, 0), e = make_time(year + month / 12, month % 12 + 1, 1, 0, 0, 0);
        memset(dates, 0, sizeof *dates);
        for (int i = 0; i < d->nrec; i++)
        {
            span r = d->rec[i];
            int wanted = !channels || channelcount <= 0;
            for (int c = 0; c < channelcount && channels && !wanted; c++) wanted = channels[c] == r.ch;
            if (!wanted || r.e <= s || r.s >= e) continue;
            for (int64_t k = ((r.s > s ? r.s : s) - s) / 86400; k <= ((r.e < e ? r.e : e) - 1 - s) / 86400; k++) dates->flag[k] = 1;
        }
        set_error(d, 0);
    }
    pthread_mutex_unlock(&lock);
    return d && dates && month >= 1 && month <= 12;
}

static int file_list(void *h, int channel, int64_t s, int64_t e, ST_RECORDEDFILELIST *list)
{
    span sp[MAXSPANS];
    int n = 0;
    pthread_mutex_lock(&lock);
    device *d = find_device(h);
    if (d)
    {
        n = spans_of(d, channel, s, e, sp, MAXSPANS);
        set_error(d, n ? 0 : ERROR_NO_DATA);
    }
    pthread_mutex_unlock(&lock);
    if (!n || !list) return 0;
    list->size = n;
    list->item = malloc(n * sizeof(ST_RECORDEDFILE));
    for (int i = 0; i < n; i++) list->item[i] = (ST_RECORDEDFILE) { sp[i].ch, to_systemtime(sp[i].s), to_systemtime(sp[i].e), sp[i].type };
    return 1;
}

int DSDK_QueryRecordFilesInDayEx(void *h, int year, int month, int day, int channel, int subtype, ST_RECORDEDFILELIST *list)
{
    int64_t s = make_time(year, month, day, 0, 0, 0);
    return file_list(h, channel, s, s + 86400, list);
}

int DSDK_QueryRecordFilesByTime(void *h, int channel, const SYSTEMTIME *start, const SYSTEMTIME *end, int subtype, ST_RECORDEDFILELIST *list)
{
    return start && end && file_list(h, channel, from_systemtime(start), from_systemtime(end), list) ? 0 : 1;  /* DSDKRESULT */
}

void DSDK_ReleaseRecordFiles(ST_RECORDEDFILELIST *list)
{
    if (!list) return;
    free(list->item);
    list->item = NULL;
    list->size = 0;
}

/* a job for a channel of a device (lock held); the spans of [s, e) when asked, none being no data */
static job *new_job(void *h, int kind, int channel, int subtype, int64_t s, int64_t e, int withspans)
{
    device *d = find_device(h);
    if (!d || channel >= d->channels) return NULL;
    job *j = calloc(1, sizeof *j);
    j->kind = kind;
    j->ch = channel;
    j->width = subtype == 0 ? 640 : 320;
    j->height = subtype == 0 ? 480 : 240;
    if (withspans && !(j->nspan = spans_of(d, channel, s, e, j->spans, MAXSPANS))) { set_error(d, ERROR_NO_DATA); free(j); return NULL; }
    set_error(d, 0);
    j->dev = d;
    return j;
}

void *DSDK_StartDecodeStream(void *h, int channel, int subtype, int pixelformat, void *userdata)
{
    pthread_mutex_lock(&lock);
    job *j = new_job(h, LIVE, channel, subtype, 0, 0, 0);
    if (j) { j->pixfmt = pixelformat; j->userdata = userdata; j = start_job(j, j->dev); }
    pthread_mutex_unlock(&lock);
    return j;
}

static int stop_kind(void *h, int kind)
{
    pthread_mutex_lock(&lock);
    job *j = find_job(h, kind);
    if (j) stop_job(j);
    pthread_mutex_unlock(&lock);
    return j != NULL;
}

int DSDK_StopStream(void *h) { return stop_kind(h, LIVE); }

/* nothing is drawn into the window here: the frames go to the decode callbacks as for a decode stream */
void *DSDK_StartDisplayStream(void *h, int channel, int subtype, int pixelformat, int64_t display, void *userdata)
{
    return DSDK_StartDecodeStream(h, channel, subtype, pixelformat, userdata);
}

/* the picture a live or playback stream shows now, written as a BMP (GDI+ reads it whatever the extension); DSDKRESULT */
int DSDK_CatchSnapshot(void *h, const uint16_t *filename)
{
    char path[1024];
    utf8(filename, path, sizeof path, 1);
    pthread_mutex_lock(&lock);
    job *j = find_job(h, LIVE) ? find_job(h, LIVE) : find_job(h, PLAYBACK);
    int w = j ? j->width : 0, ht = j ? j->height : 0, ch = j ? j->ch : 0;
    double clock = !j ? 0 : j->kind == LIVE ? local_now() : j->clock;
    pthread_mutex_unlock(&lock);
    FILE *f = j && strrchr(path, '.') > strrchr(path, '/') ? fopen(path, "wb") : NULL;
    if (!f) return 1;
    uint8_t *bgr = malloc((size_t)w * ht * 3);
    render(bgr, w, ht, ch, clock);
    uint32_t head[13] = { 54 + w * ht * 3, 0, 54, 40, w, ht, 1 | 24 << 16, 0, w * ht * 3 };
    fwrite("BM", 1, 2, f);
    fwrite(head, 4, 13, f);
    for (int y = ht - 1; y >= 0; y--) fwrite(bgr + (size_t)y * w * 3, 1, w * 3, f);  /* rows bottom up */
    fclose(f);
    free(bgr);
    return 0;
}

static void *start_playback(void *h, int channel, int subtype, int64_t s, int64_t e, int pixelformat, void *userdata)
{
    pthread_mutex_lock(&lock);
    job *j = new_job(h, PLAYBACK, channel, subtype, s, e, 1);
    if (j)
    {
        j->pixfmt = pixelformat;
        j->userdata = userdata;
        j->clock = j->spans[0].s;
        j->show = 1;
        j = start_job(j, j->dev);
    }
    pthread_mutex_unlock(&lock);
    return j;
}

void *DSDK_StartDecodePlaybackStreamByDayEx(void *h, int channel, int subtype, int year, int month, int day, int pixelformat, void *userdata)
{
    int64_t s = make_time(year, month, day, 0, 0, 0);
    return start_playback(h, channel, subtype, s, s + 86400, pixelformat, userdata);
}

void *DSDK_StartDecodePlaybackStreamByTimeEx(void *h, int channel, int subtype, const SYSTEMTIME *start, const SYSTEMTIME *end, int pixelformat, void *userdata)
{
    return start && end ? start_playback(h, channel, subtype, from_systemtime(start), from_systemtime(end), pixelformat, userdata) : NULL;
}

void *DSDK_StartDisplayPlaybackStreamByTimeEx(void *h, int channel, int subtype, const SYSTEMTIME *start, const SYSTEMTIME *end, int pixelformat, void *userdata, int64_t display)
{
    return DSDK_StartDecodePlaybackStreamByTimeEx(h, channel, subtype, start, end, pixelformat, userdata);
}

int DSDK_StopPlaybackStream(void *h) { return stop_kind(h, PLAYBACK); }

/* play, pause, speed, next frame, seek and skip change the playback job under the lock */
#define PLAYBACK_CALL(...) \
    pthread_mutex_lock(&lock); \
    job *j = find_job(h, PLAYBACK); \
    int result = j != NULL; \
    if (j) { __VA_ARGS__ } \
    pthread_mutex_unlock(&lock); \
    return result;

int DSDK_PlayPlaybackStream(void *h, int direction) { PLAYBACK_CALL(j->paused = j->ended = 0; j->dir = direction;) }
int DSDK_PausePlaybackStream(void *h) { PLAYBACK_CALL(j->paused = 1;) }
int DSDK_GetNextFrame(void *h) { PLAYBACK_CALL(j->paused = j->step = 1;) }
int DSDK_GetPreviousFrame(void *h) { PLAYBACK_CALL(j->paused = 1; j->step = -1;) }
int DSDK_StartPlaybackAudioStream(void *h) { PLAYBACK_CALL() }
int DSDK_StopPlaybackAudioStream(void *h) { PLAYBACK_CALL() }

int DSDK_SetPlaybackSpeed(void *h, int value)  /* -1 slower, 0 normal, 1 faster; answers the speed level (-4 .. 5) */
{
    PLAYBACK_CALL(j->level = value == 0 ? 0 : value > 0 ? (j->level < 5 ? j->level + 1 : 5) : (j->level > -4 ? j->level - 1 : -4); result = j->level;)
}

static int seek(job *j, int64_t t)  /* lock held */
{
    if (t < j->spans[0].s || t >= j->spans[j->nspan - 1].e) return 0;
    int dir = j->dir;
    j->clock = t;
    j->dir = 0;
    settle(j);
    j->dir = dir;
    j->ended = 0;
    j->show = 1;
    return 1;
}

int DSDK_SeekPlaybackStream(void *h, int year, int month, int day, int hour, int minute, int second, int subtype)
{
    PLAYBACK_CALL(result = seek(j, make_time(year, month, day, hour, minute, second));)
}

int DSDK_SkipPlayback(void *h, int direction, int hour, int minute, int second)  /* to that time of the playing day, and play */
{
    PLAYBACK_CALL(SYSTEMTIME t = to_systemtime(j->clock); result = seek(j, make_time(t.wYear, t.wMonth, t.wDay, hour, minute, second)); if (result) j->paused = 0;)
}

/* a download of the recorded spans of the channels in [start, end), none being no data */
static void *start_download(void *h, int kind, const int *channels, int count, const SYSTEMTIME *start, const SYSTEMTIME *end, const uint16_t *directory, void *userdata)
{
    pthread_mutex_lock(&lock);
    job *j = start && end && directory && channels && count > 0 ? new_job(h, kind, count == 1 ? channels[0] : -1, 1, 0, 0, 0) : NULL;
    for (int c = 0; j && c < count; c++)
        j->nspan += spans_of(j->dev, channels[c], from_systemtime(start), from_systemtime(end), j->spans + j->nspan, MAXSPANS - j->nspan);
    if (j && !j->nspan) { set_error(j->dev, ERROR_NO_DATA); free(j); j = NULL; }
    if (j)
    {
        j->userdata = userdata;
        utf8(directory, j->folder, sizeof j->folder, 1);
    }
    pthread_mutex_unlock(&lock);
    return j;
}

static void *go(job *j)
{
    if (!j) return NULL;
    pthread_mutex_lock(&lock);
    j = find_device(j->dev) ? start_job(j, j->dev) : (free(j), NULL);
    pthread_mutex_unlock(&lock);
    return j;
}

void *DSDK_StartDownloadStreamByTime(void *h, int channel, const SYSTEMTIME *start, const SYSTEMTIME *end, const uint16_t *directory, fDownloadCallback cb, void *userdata)
{
    job *j = start_download(h, DOWNLOAD, &channel, 1, start, end, directory, userdata);
    if (j) j->dcb = cb;
    return go(j);
}

void *DSDK_StartDownloadStreamByTimeEx(void *h, const int *channels, int channelcount, const SYSTEMTIME *start, const SYSTEMTIME *end, const uint16_t *directory, fDownloadCallback cb, void *userdata)
{
    job *j = start_download(h, DOWNLOADEX, channels, channelcount, start, end, directory, userdata);
    if (j) j->dcb = cb;
    return go(j);
}

void *DSDK_StartDownloadAVIByTime(void *h, int channel, int width, int height, const SYSTEMTIME *start, const SYSTEMTIME *end, const uint16_t *directory, fDownloadAviCallback cb)
{
    job *j = start_download(h, DOWNLOADAVI, &channel, 1, start, end, directory, NULL);
    if (!j) return NULL;
    j->acb = cb;
    if (width >= 64 && height >= 48 && width <= 1920 && height <= 1080) { j->width = width & ~3; j->height = height; }
    return go(j);
}

void DSDK_StopDownloadStream(void *h) { stop_kind(h, DOWNLOAD); }
void DSDK_StopDownloadAVI(void *h) { stop_kind(h, DOWNLOAD); }

int DSDK_StartAviConvert(const uint16_t *sourcefile, fDownloadAviCallback cb, void *userdata)
{
    job *j = calloc(1, sizeof *j);
    utf8(sourcefile, j->src, sizeof j->src, 1);
    FILE *f = fopen(j->src, "rb");
    if (!f) { free(j); return 0; }
    fclose(f);
    j->kind = CONVERT;
    j->acb = cb;
    j->userdata = userdata;
    pthread_mutex_lock(&lock);
    if (converter) stop_job(converter);
    j = start_job(j, NULL);
    pthread_mutex_unlock(&lock);
    return j != NULL;
}

void DSDK_StopAviConvert(void)
{
    pthread_mutex_lock(&lock);
    if (converter) stop_job(converter);
    pthread_mutex_unlock(&lock);
}

int DSDK_RequestPTZCommand(void *h, int channel, int command, int action, int speed)
{
    return DSDK_GetChannelCountByDeviceHandle(h) > channel;
}
