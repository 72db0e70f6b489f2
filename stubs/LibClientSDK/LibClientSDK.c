/* LibClientSDK stand-in: a plain in-process stand-in for the VMS server, built as libLibClientSDK.so.
 * It serves users, sites, cameras and groups from the stand-ins' data file (VMS_STANDIN_DATA, else
 * stubs/vms-data.txt), answers each request through the registered callbacks from its worker thread,
 * raises live events only from lines appended to the events file (VMS_STANDIN_EVENTS, else
 * out/vms-events.txt; line format in the README; a line "disconnect" drops the listening clients, more than
 * MAXBURST new lines at one look overflow) and reports an unpaid TRIAL licence that has expired.
 * Event memos and e-maps that clients save are kept while the library runs; an event's snapshot is computed. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <libgen.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>

typedef uint16_t u16;
typedef void (*fCommandCallback)(void *ctx, void *h, int cmd, void *data, int len, void *sub, int subcount);
typedef void (*fCommandCallbackEx)(void *ctx, void *h, int cmd, int response, int code, void *data, int len,
                                   void *s1, int c1, void *s2, int c2, void *s3, int c3);

/* DorreBex ENUM_COMMAND (DorreBex/src/Common.cs) */
enum {
    COMMAND_LOGIN = 1, COMMAND_GETDEVICELIST = 2, COMMAND_GETDEVICEINFO = 3, COMMAND_NOTIFYLICENSE = 19,
    COMMAND_SECURELOGIN = 39, COMMAND_GETDEVICEINFOFORCLIENT = 40, COMMAND_GETONLINETERMINALLIST = 53,
    COMMAND_GETGENERALDEVICELIST = 55, COMMAND_GETDEVICETIME = 69, COMMAND_SETDEVICETIME = 70,
    COMMAND_REBOOTDEVICE = 71, COMMAND_SERVERCONNECTED = 80, COMMAND_SERVERDISCONNECTED = 81, COMMAND_NOTIFYEVENT = 112,
    COMMAND_GETEVENTHISTORYLIST = 113, COMMAND_RECEIVEDEVENTOVERFLOW = 114, COMMAND_GETCAMERASTATUS = 116, COMMAND_GETSENSORSTATUS = 117,
    COMMAND_GETCAMERASTATUSEX = 118, COMMAND_GETSUPPORTED = 119, COMMAND_GETSYSTEMINFO = 120,
    COMMAND_GETDEVICEGROUPLIST = 128, COMMAND_GETCAMERAGROUPLIST = 131, COMMAND_UPDATECAMERANAME = 18,
    COMMAND_GETEVENTSNAPSHOT = 32, COMMAND_GETEVENTMEMOHISTORY = 33, COMMAND_SAVEEVENTMEMO = 35,
    COMMAND_SETEMAPEX = 148, COMMAND_GETEMAPEX = 149,
};
enum { LICENSETYPE_TRIAL = 2, TRIALDAYS = 30, CAMERAEVENTSTATUS_ENABLE = 1 << 7, MAXBURST = 100 };

#pragma pack(push, 1)
typedef struct { u16 wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds; } SYSTEMTIME;
typedef struct { uint8_t result; int32_t authority, disabledlength; } ST_LOGIN_RESP;
typedef struct { uint8_t version[4], licensetype, licensekey[64], token[32]; int32_t trialdays, remaingingdays;
                 uint8_t licenselevel; int16_t error; } ST_LICENSE;
typedef struct { ST_LOGIN_RESP login; ST_LICENSE license; } ST_SECURELOGIN_RESP;
typedef struct { uint8_t version[4], licensetype; int32_t trialdays, remaingingdays; uint8_t licenselevel;
                 int16_t error; } ST_LICENSEINFORMATION;
typedef struct { int16_t id; u16 address[64], name[64]; int32_t port, portex[3]; u16 username[64], password[64];
                 uint8_t devicetype, protocoltype; u16 setupurl[128]; } ST_DEVICELOGININFO;
typedef struct { int16_t id; uint8_t manufacturetype, devicetype; int16_t channelcount; u16 name[64];
                 uint8_t alarminputcount, alarmoutputcount; u16 setupurl[128]; int32_t length; } ST_DEVICEDETAIL;
typedef struct { uint8_t enabled; u16 name[64]; } ST_CHANNELDETAIL;
typedef struct { int32_t groupid; u16 groupname[64]; } ST_DEVICEGROUPDETAIL;
typedef struct { int16_t itemid, itemindex, deviceid, camerano, periid, peritype; u16 itemname[64], cameraname[64],
                 devicename[64]; } ST_DEVICEGROUPITEM;
typedef struct { int32_t id, subid; uint8_t type; u16 name[64]; } ST_DEVICENAME;
typedef struct { int32_t deviceid; SYSTEMTIME time; } ST_DEVICETIME;
typedef struct { int32_t deviceid, supportvalue; u16 version[64]; int16_t year; uint8_t month, day; } ST_SYSTEMINFORMATION;
typedef struct { int32_t id; SYSTEMTIME eventtime; int32_t deviceid, eventcategory, eventtype, eventaction,
                 manufacturecode, channel, ioindex; u16 description[256]; uint8_t existsnapshot, existmemo, iscritical;
                 int32_t trigger, popup[4], recdeviceid, recchannel, additionallength; } ST_EVENTDATA;
typedef struct { int32_t id, eventid; u16 loginname[64]; SYSTEMTIME savetime; u16 memo[256]; } ST_EVENTMEMO;
typedef struct { int32_t eventid; uint8_t sizemode; int32_t length; } ST_SNAPSHOT;
typedef struct { int32_t id, masterid, flag; u16 name[64]; int32_t parentid, submapcount, submap[64]; uint8_t type, imagetype;
                 int32_t actualwidth, actualheight, datafilelength, imagefilelength; } ST_EMAPDATAEX;
#pragma pack(pop)
_Static_assert(sizeof(ST_DEVICELOGININFO) == 788 && sizeof(ST_DEVICEDETAIL) == 396 && sizeof(ST_EVENTDATA) == 595
               && sizeof(ST_SECURELOGIN_RESP) == 121 && sizeof(ST_DEVICEGROUPITEM) == 396 && sizeof(ST_EMAPDATAEX) == 422, "layouts");

/* ---- data file ---- */
typedef struct { char id[64], pw[64], name[192]; uint32_t auth; } User;
typedef struct { int id, port, portex, devtype, proto, inputs, outputs; char addr[64], user[64], pw[64], name[192], url[128];
                 time_t toff; } Site;
typedef struct { int site, ch, enabled; char name[192]; } Cam;
typedef struct { int id, camera; char name[192]; } Group;
typedef struct { int group, site, ch; } Member;
typedef struct { int type, critical, bits; } Trigger;
static struct {
    char version[32];
    User users[32]; Site sites[64]; Cam cams[512]; Group groups[64]; Member members[512]; Trigger triggers[64];
    int nuser, nsite, ncam, ngroup, nmember, ntrigger;
} D;

typedef struct Handle {
    struct Handle *next;
    int64_t session;
    fCommandCallback ecb; void *ectx;
} Handle;

typedef struct Job {
    struct Job *next;
    Handle *h;
    fCommandCallback cb; fCommandCallbackEx cbex; void *ctx;
    int ev, cmd; void *data; int len; void *sub; int subcount, ownsub; void *sub2; int subcount2;
} Job;

static pthread_mutex_t L = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t C = PTHREAD_COND_INITIALIZER;
static pthread_t worker;
static int running, stopping;
static fCommandCallback g_cb; static fCommandCallbackEx g_cbex; static void *g_ctx;
static Handle *handles;
static Job *head, *tail;
static char datapath[1024], eventspath[1024];
static long evoff;
static ST_EVENTDATA *seen; static int nseen;
static int64_t nextsession = 1;
/* Memos and e-maps that clients saved, kept while the library runs. */
typedef struct { ST_EMAPDATAEX hdr; void *file, *image; } EMap;
static ST_EVENTMEMO *memos; static int nmemo;
static EMap *emaps; static int nemap, nextemap = 1;

/* UTF-8 <-> UTF-16 for names, users and passwords */
static void w16(u16 *d, const char *s, int n)
{
    const unsigned char *p = (const unsigned char *)s;
    int i = 0;
    while (*p && i < n - 1) {
        unsigned c = *p++;
        if (c >= 0xe0 && p[0] && p[1]) { c = (c & 0x0f) << 12 | (p[0] & 0x3f) << 6 | (p[1] & 0x3f); p += 2; }
        else if (c >= 0xc0 && p[0]) { c = (c & 0x1f) << 6 | (p[0] & 0x3f); p++; }
        d[i++] = (u16)c;
    }
    d[i] = 0;
}

static void u8(char *d, const u16 *s, int n)
{
    int i = 0;
    for (; s && *s && i < n - 3; s++) {
        if (*s < 0x80) d[i++] = (char)*s;
        else if (*s < 0x800) { d[i++] = (char)(0xc0 | *s >> 6); d[i++] = (char)(0x80 | (*s & 0x3f)); }
        else { d[i++] = (char)(0xe0 | *s >> 12); d[i++] = (char)(0x80 | (*s >> 6 & 0x3f)); d[i++] = (char)(0x80 | (*s & 0x3f)); }
    }
    d[i] = 0;
}

static void paths(void)
{
    Dl_info info;
    char dir[900] = ".";
    if (dladdr((void *)paths, &info) && info.dli_fname) {
        snprintf(dir, sizeof dir, "%s", info.dli_fname);
        dirname(dir);
    }
    const char *e = getenv("VMS_STANDIN_DATA");
    if (e && *e) snprintf(datapath, sizeof datapath, "%s", e);
    else snprintf(datapath, sizeof datapath, "%s/../../stubs/vms-data.txt", dir);
    e = getenv("VMS_STANDIN_EVENTS");
    if (e && *e) snprintf(eventspath, sizeof eventspath, "%s", e);
    else snprintf(eventspath, sizeof eventspath, "%s/../vms-events.txt", dir);
}

/* Offset of the name in a site or camera line (-1 for other lines); *id = site id, *ch = channel; a site's
 * setup URL, if any, stands before its name. */
static int nameat(const char *l, Site *s, Cam *c)
{
    int n = -1, u = 0;
    if (!strncmp(l, "site ", 5)) {
        sscanf(l, "site %d %63s %d %d %63s %63s %d %d %d %d %n", &s->id, s->addr, &s->port, &s->portex, s->user,
               s->pw, &s->devtype, &s->proto, &s->inputs, &s->outputs, &n);
        if (n > 0 && !strncmp(l + n, "http", 4) && sscanf(l + n, "%127s %n", s->url, &u) == 1) n += u;
    }
    else if (!strncmp(l, "camera ", 7))
        sscanf(l, "camera %d %d %d %n", &c->site, &c->ch, &c->enabled, &n);
    return n;
}

static void load(void)
{
    char l[512];
    FILE *f = fopen(datapath, "r");
    memset(&D, 0, sizeof D);
    if (!f) { fprintf(stderr, "LibClientSDK stand-in: cannot read %s\n", datapath); return; }
    while (fgets(l, sizeof l, f)) {
        int n = -1;
        l[strcspn(l, "\r\n")] = 0;
        Site s = {0}; Cam c = {0};
        int at = nameat(l, &s, &c);
        if (at > 0 && l[0] == 's' && D.nsite < 64) { snprintf(s.name, sizeof s.name, "%s", l + at); D.sites[D.nsite++] = s; }
        else if (at > 0 && l[0] == 'c' && D.ncam < 512) { snprintf(c.name, sizeof c.name, "%s", l + at); D.cams[D.ncam++] = c; }
        else if (sscanf(l, "server %31s", D.version) == 1) continue;
        else if (D.nuser < 32) {
            User *u = &D.users[D.nuser];
            if (sscanf(l, "user %63s %63s %x %n", u->id, u->pw, &u->auth, &n) == 3 && n > 0) {
                snprintf(u->name, sizeof u->name, "%s", l + n); D.nuser++; continue;
            }
        }
        char kind[16]; Group *g = &D.groups[D.ngroup]; Member *m = &D.members[D.nmember];
        if (D.ngroup < 64 && sscanf(l, "group %15s %d %n", kind, &g->id, &n) == 2 && n > 0) {
            g->camera = !strcmp(kind, "camera"); snprintf(g->name, sizeof g->name, "%s", l + n); D.ngroup++;
        } else if (D.nmember < 512 && sscanf(l, "member %d %d %d", &m->group, &m->site, &m->ch) == 3)
            D.nmember++;
        else if (D.ntrigger < 64 && sscanf(l, "trigger %d %d %x", &D.triggers[D.ntrigger].type,
                                           &D.triggers[D.ntrigger].critical, &D.triggers[D.ntrigger].bits) == 3)
            D.ntrigger++;
    }
    fclose(f);
}

static Site *site(int id)
{
    for (int i = 0; i < D.nsite; i++) if (D.sites[i].id == id) return &D.sites[i];
    return NULL;
}

static Cam *cam(int s, int ch)
{
    for (int i = 0; i < D.ncam; i++) if (D.cams[i].site == s && D.cams[i].ch == ch) return &D.cams[i];
    return NULL;
}

static int channels(int s)
{
    int n = 0;
    for (int i = 0; i < D.ncam; i++) if (D.cams[i].site == s && D.cams[i].ch >= n) n = D.cams[i].ch + 1;
    return n;
}

/* A renamed site or camera is written back to the data file, so the next login sees it too. */
static void save_name(int siteid, int ch, const char *name)
{
    char tmp[1100], l[512];
    snprintf(tmp, sizeof tmp, "%s.tmp", datapath);
    FILE *f = fopen(datapath, "r"), *o = f ? fopen(tmp, "w") : NULL;
    if (!o) { if (f) fclose(f); return; }
    while (fgets(l, sizeof l, f)) {
        Site s = {0}; Cam c = {0};
        int at = nameat(l, &s, &c);
        if (at > 0 && (l[0] == 's' ? ch < 0 && s.id == siteid : ch >= 0 && c.site == siteid && c.ch == ch))
            fprintf(o, "%.*s%s\n", at, l, name);
        else fputs(l, o);
    }
    fclose(f); fclose(o);
    rename(tmp, datapath);
}

/* ---- replies: queued, then delivered in order by the worker thread ---- */
static void put(Handle *h, int ev, int cmd, const void *data, int len, const void *sub, int subcount, int subbytes)
{
    Job *j = calloc(1, sizeof *j);
    j->h = h; j->ev = ev; j->cmd = cmd; j->len = len; j->subcount = subcount; j->ownsub = subbytes > 0;
    if (ev) { j->cb = h->ecb; j->ctx = h->ectx; } else { j->cb = g_cb; j->cbex = g_cbex; j->ctx = g_ctx; }
    if (data && len) j->data = memcpy(malloc(len), data, len);
    j->sub = j->ownsub ? memcpy(malloc(subbytes), sub, subbytes) : (void *)sub;
    if (tail) tail->next = j; else head = j;
    tail = j;
    pthread_cond_signal(&C);
}

static void drop(Job *j)
{
    free(j->data); free(j->sub2);
    if (j->ownsub) free(j->sub);
    free(j);
}

static void purge(Handle *h, int evonly)
{
    Job **p = &head; tail = NULL;
    while (*p) {
        Job *j = *p;
        if (j->h == h && (!evonly || j->ev)) { *p = j->next; drop(j); }
        else { tail = j; p = &j->next; }
    }
}

static SYSTEMTIME systime(time_t t)
{
    struct tm tm; localtime_r(&t, &tm);
    SYSTEMTIME s = { tm.tm_year + 1900, tm.tm_mon + 1, tm.tm_wday, tm.tm_mday, tm.tm_hour, tm.tm_min, tm.tm_sec, 0 };
    return s;
}

static int64_t stamp(const SYSTEMTIME *s)
{
    return ((((s->wYear * 100LL + s->wMonth) * 100 + s->wDay) * 100 + s->wHour) * 100 + s->wMinute) * 100 + s->wSecond;
}

/* One event a line: <site id> <channel> <event type> [<YYYY-MM-DDTHH:MM:SS>] [description] */
static void event_line(const char *l)
{
    ST_EVENTDATA e = {0};
    int n = 0, y, mo, d, hh, mi, ss;
    if (!strcmp(l, "disconnect")) {
        /* The connection drops: listening clients are told so and hear no more events until they connect again. */
        for (Handle *h = handles; h; h = h->next)
            if (h->ecb) { purge(h, 1); h->ecb = NULL; put(h, 0, COMMAND_SERVERDISCONNECTED, NULL, 0, NULL, 0, 0); }
        return;
    }
    if (sscanf(l, "%d %d %d %n", &e.deviceid, &e.channel, &e.eventtype, &n) < 3) return;
    l += n;
    e.eventtime = systime(time(NULL));
    if (sscanf(l, "%4d-%2d-%2dT%2d:%2d:%2d %n", &y, &mo, &d, &hh, &mi, &ss, &n) == 6) {
        struct tm tm = { .tm_year = y - 1900, .tm_mon = mo - 1, .tm_mday = d, .tm_hour = hh, .tm_min = mi, .tm_sec = ss, .tm_isdst = -1 };
        e.eventtime = systime(mktime(&tm));
        l += n;
    }
    /* ENUM_EVENTTYPE: 0-2 camera, 3-5 alarm in/out (the number is the input/output index), 6-11 system, 12 etc, later IVS */
    int t = e.eventtype;
    e.eventcategory = t <= 2 ? 0 : t <= 5 ? 1 : t <= 11 ? 2 : t == 12 ? 3 : 4;
    e.ioindex = -1;
    if (e.eventcategory == 1) { e.ioindex = e.channel; e.channel = -1; }
    /* What the server's event setup says for this type: critical, trigger bits (sound index << 16). */
    for (int i = 0; i < D.ntrigger; i++)
        if (D.triggers[i].type == t) { e.iscritical = (uint8_t)D.triggers[i].critical; e.trigger = D.triggers[i].bits; }
    e.existsnapshot = e.channel >= 0;
    e.id = nseen + 1;
    e.eventaction = 1;
    e.recdeviceid = e.deviceid; e.recchannel = e.channel;
    w16(e.description, l, 256);
    seen = realloc(seen, (nseen + 1) * sizeof *seen);
    seen[nseen++] = e;
    for (Handle *h = handles; h; h = h->next)
        if (h->ecb) put(h, 1, COMMAND_NOTIFYEVENT, &e, sizeof e, NULL, 0, 0);
}

static long filesize(void)
{
    struct stat st;
    return stat(eventspath, &st) ? 0 : (long)st.st_size;
}

/* New complete lines of the events file since the last look. */
static void poll_events(void)
{
    long size = filesize();
    if (size < evoff) evoff = 0;
    if (size == evoff) return;
    FILE *f = fopen(eventspath, "r");
    char l[1024];
    if (!f) return;
    fseek(f, evoff, SEEK_SET);
    int n = 0;
    while (fgets(l, sizeof l, f) && strchr(l, '\n')) {
        evoff += strlen(l);
        l[strcspn(l, "\r\n")] = 0;
        if (++n <= MAXBURST) event_line(l);
    }
    /* More new lines than one look takes: the rest are dropped and the listening clients are told. */
    for (Handle *h = handles; n > MAXBURST && h; h = h->next)
        if (h->ecb) put(h, 1, COMMAND_RECEIVEDEVENTOVERFLOW, NULL, 0, NULL, 0, 0);
    fclose(f);
}

static void *work(void *arg)
{
    pthread_mutex_lock(&L);
    while (!stopping) {
        Job *j = head;
        if (j) {
            head = j->next;
            if (!head) tail = NULL;
            pthread_mutex_unlock(&L);
            if (j->cbex) j->cbex(j->ctx, j->h, j->cmd, 1, 0, j->data, j->len, j->sub, j->subcount, j->sub2, j->subcount2, NULL, 0);
            else if (j->cb) j->cb(j->ctx, j->h, j->cmd, j->data, j->len, j->sub, j->subcount);
            drop(j);
            pthread_mutex_lock(&L);
            continue;
        }
        int listening = 0;
        for (Handle *h = handles; h; h = h->next) listening |= h->ecb != NULL;
        if (listening) poll_events();
        struct timespec ts;
        clock_gettime(CLOCK_REALTIME, &ts);
        ts.tv_nsec += 200000000;
        if (ts.tv_nsec >= 1000000000) { ts.tv_sec++; ts.tv_nsec -= 1000000000; }
        pthread_cond_timedwait(&C, &L, &ts);
    }
    pthread_mutex_unlock(&L);
    return NULL;
}

/* ---- library ---- */
static int start(fCommandCallback cb, fCommandCallbackEx cbex, void *ctx)
{
    pthread_mutex_lock(&L);
    g_cb = cb; g_cbex = cbex; g_ctx = ctx;
    if (!running) {
        paths();
        load();
        stopping = 0;
        running = !pthread_create(&worker, NULL, work, NULL);
    }
    pthread_mutex_unlock(&L);
    return running;
}

int CSDK_Initialize(fCommandCallback cb, void *ctx) { return start(cb, NULL, ctx); }
int CSDK_InitializeEx(fCommandCallbackEx cbex, void *ctx) { return start(NULL, cbex, ctx); }

void CSDK_Uninitialize(void)
{
    pthread_mutex_lock(&L);
    if (!running) { pthread_mutex_unlock(&L); return; }
    stopping = 1;
    pthread_cond_signal(&C);
    pthread_mutex_unlock(&L);
    if (!pthread_equal(pthread_self(), worker)) pthread_join(worker, NULL);
    else pthread_detach(worker);
    pthread_mutex_lock(&L);
    while (head) { Job *j = head; head = j->next; drop(j); }
    tail = NULL;
    while (handles) { Handle *h = handles; handles = h->next; free(h); }
    free(seen); seen = NULL; nseen = 0;
    free(memos); memos = NULL; nmemo = 0;
    for (int i = 0; i < nemap; i++) { free(emaps[i].file); free(emaps[i].image); }
    free(emaps); emaps = NULL; nemap = 0; nextemap = 1;
    g_cb = NULL; g_cbex = NULL; running = 0;
    pthread_mutex_unlock(&L);
}

void *CSDK_CreateHandle(int64_t sid, const u16 *addr, unsigned p1, unsigned p2, unsigned p3, const u16 *host)
{
    Handle *h = calloc(1, sizeof *h);
    pthread_mutex_lock(&L);
    h->next = handles; handles = h;
    pthread_mutex_unlock(&L);
    return h;
}

void CSDK_DeleteHandle(void *p)
{
    pthread_mutex_lock(&L);
    for (Handle **q = &handles; *q; q = &(*q)->next)
        if (*q == p) { *q = ((Handle *)p)->next; purge(p, 0); free(p); break; }
    pthread_mutex_unlock(&L);
}

int CSDK_ConnectCommandSocket(void *h)
{
    pthread_mutex_lock(&L);
    put(h, 0, COMMAND_SERVERCONNECTED, NULL, 0, NULL, 0, 0);
    pthread_mutex_unlock(&L);
    return 1;
}

void CSDK_DisconnectCommandSocket(void *h) {}

int CSDK_ConnectEventSocket(void *p, fCommandCallback ecb, void *ctx)
{
    Handle *h = p;
    pthread_mutex_lock(&L);
    int listening = 0;
    for (Handle *o = handles; o; o = o->next) listening |= o->ecb != NULL;
    if (!listening) evoff = filesize();
    h->ecb = ecb; h->ectx = ctx;
    pthread_mutex_unlock(&L);
    return 1;
}

void CSDK_DisconnectEventSocket(void *p)
{
    Handle *h = p;
    pthread_mutex_lock(&L);
    purge(h, 1);
    h->ecb = NULL;
    pthread_mutex_unlock(&L);
}

/* The index of the user with this login id and password, or -1. */
static int check(const u16 *user, const u16 *pw)
{
    char u[192], p[192];
    u8(u, user, sizeof u); u8(p, pw, sizeof p);
    for (int i = 0; i < D.nuser; i++)
        if (!strcmp(D.users[i].id, u) && !strcmp(D.users[i].pw, p)) return i;
    return -1;
}

/* An unpaid trial that has run out: type TRIAL, 0 days left; nothing here reports a paid licence. */
static ST_LICENSEINFORMATION licence(void)
{
    ST_LICENSEINFORMATION l = { .licensetype = LICENSETYPE_TRIAL, .trialdays = TRIALDAYS, .remaingingdays = 0 };
    unsigned v[4] = {0};
    sscanf(D.version, "%u.%u.%u.%u", &v[0], &v[1], &v[2], &v[3]);
    for (int i = 0; i < 4; i++) l.version[i] = (uint8_t)v[i];
    return l;
}

static int login(Handle *h, const u16 *user, const u16 *pw, int cmd, int logout)
{
    if (!h) return 0;
    pthread_mutex_lock(&L);
    int u = check(user, pw);
    ST_SECURELOGIN_RESP r = { { u < 0 ? 1 : 0, u < 0 ? 0 : (int32_t)D.users[u].auth, 0 } };
    ST_LICENSEINFORMATION l = licence();
    memcpy(r.license.version, l.version, 4);
    r.license.licensetype = l.licensetype; r.license.trialdays = l.trialdays;
    if (u >= 0) h->session = logout ? 0 : nextsession++;
    put(h, 0, cmd, &r, cmd == COMMAND_SECURELOGIN ? sizeof r : sizeof r.login, NULL, 0, 0);
    if (u >= 0 && !logout) put(h, 0, COMMAND_NOTIFYLICENSE, &l, sizeof l, NULL, 0, 0);
    pthread_mutex_unlock(&L);
    return 1;
}

int CSDK_CommandLoginW(void *h, const u16 *user, const u16 *pw, int app) { return login(h, user, pw, COMMAND_LOGIN, 0); }
int CSDK_CommandLogoutW(void *h, const u16 *user, const u16 *pw, int app) { return login(h, user, pw, COMMAND_LOGIN, 1); }
int CSDK_CommandSecureLogin(void *h, const u16 *user, const u16 *pw, void *version, void *lic, int app) { return login(h, user, pw, COMMAND_SECURELOGIN, 0); }
int CSDK_CommandSecureLogout(void *h, const u16 *user, const u16 *pw, int app) { return login(h, user, pw, COMMAND_SECURELOGIN, 1); }
int64_t CSDK_GetSessoinID(void *h) { return h ? ((Handle *)h)->session : 0; }
int CSDK_GetCommandLastError(void *h) { return 0; }

static int deviceinfo(void *h, int id, int cmd)
{
    pthread_mutex_lock(&L);
    for (int i = 0; i < D.nsite; i++) {
        Site *s = &D.sites[i];
        if (id && s->id != id) continue;
        ST_DEVICELOGININFO d = { .id = s->id, .port = s->port, .portex = { s->portex }, .devicetype = s->devtype, .protocoltype = s->proto };
        w16(d.address, s->addr, 64); w16(d.name, s->name, 64); w16(d.username, s->user, 64); w16(d.password, s->pw, 64);
        w16(d.setupurl, s->url, 128);
        put(h, 0, cmd, &d, sizeof d, NULL, 0, 0);
    }
    put(h, 0, cmd, NULL, 0, NULL, 0, 0);
    pthread_mutex_unlock(&L);
    return 1;
}

int CSDK_CommandGetDeviceInfo(void *h, int id) { return deviceinfo(h, id, COMMAND_GETDEVICEINFO); }
int CSDK_CommandSecureGetDeviceInfo(void *h, int id) { return deviceinfo(h, id, COMMAND_GETDEVICEINFOFORCLIENT); }

int CSDK_CommandGetDeviceList(void *h, int id)
{
    pthread_mutex_lock(&L);
    for (int i = 0; i < D.nsite; i++) {
        Site *s = &D.sites[i];
        if (id && s->id != id) continue;
        int n = channels(s->id);
        ST_CHANNELDETAIL ch[n > 0 ? n : 1];
        memset(ch, 0, sizeof ch);
        for (int c = 0; c < n; c++) {
            Cam *k = cam(s->id, c);
            if (k) { ch[c].enabled = k->enabled; w16(ch[c].name, k->name, 64); }
        }
        ST_DEVICEDETAIL d = { .id = s->id, .devicetype = s->devtype, .channelcount = n, .alarminputcount = s->inputs,
                              .alarmoutputcount = s->outputs, .length = n * sizeof *ch };
        w16(d.name, s->name, 64); w16(d.setupurl, s->url, 128);
        put(h, 0, COMMAND_GETDEVICELIST, &d, sizeof d, ch, n, n * sizeof *ch);
    }
    put(h, 0, COMMAND_GETDEVICELIST, NULL, 0, NULL, 0, 0);
    pthread_mutex_unlock(&L);
    return 1;
}

static int grouplist(void *h, int id, int camera, int cmd)
{
    pthread_mutex_lock(&L);
    for (int i = 0; i < D.ngroup; i++) {
        Group *g = &D.groups[i];
        if (g->camera != camera || (id && g->id != id)) continue;
        ST_DEVICEGROUPITEM *it = calloc(D.nmember + 1, sizeof *it);
        int n = 0;
        for (int m = 0; m < D.nmember; m++) {
            Member *mb = &D.members[m];
            Site *s = site(mb->site);
            if (mb->group != g->id || !s) continue;
            Cam *k = mb->ch >= 0 ? cam(s->id, mb->ch) : NULL;
            ST_DEVICEGROUPITEM e = { .itemid = mb->ch >= 0 ? mb->ch : s->id, .itemindex = n, .deviceid = s->id,
                                     .camerano = mb->ch, .periid = -1, .peritype = mb->ch >= 0 ? 1 : 0 };
            w16(e.itemname, k ? k->name : s->name, 64); w16(e.cameraname, k ? k->name : "", 64); w16(e.devicename, s->name, 64);
            it[n++] = e;
        }
        ST_DEVICEGROUPDETAIL d = { .groupid = g->id };
        w16(d.groupname, g->name, 64);
        put(h, 0, cmd, &d, sizeof d, it, n, n * sizeof *it);
        free(it);
    }
    put(h, 0, cmd, NULL, 0, NULL, 0, 0);
    pthread_mutex_unlock(&L);
    return 1;
}

int CSDK_CommandGetDeviceGroupList(void *h, int id) { return grouplist(h, id, 0, COMMAND_GETDEVICEGROUPLIST); }
int CSDK_CommandGetCameraGroupList(void *h, int id) { return grouplist(h, id, 1, COMMAND_GETCAMERAGROUPLIST); }

/* Per channel status: COMMAND_GETCAMERASTATUSEX takes int32 flags (count in bytes), the others one byte each. */
static int status(void *h, int dev, int cmd)
{
    pthread_mutex_lock(&L);
    Site *s = site(dev);
    int n = !s ? 0 : cmd == COMMAND_GETSENSORSTATUS ? s->inputs : channels(dev);
    int32_t st[n > 0 ? n : 1]; uint8_t b[n > 0 ? n : 1];
    for (int c = 0; c < n; c++) {
        Cam *k = cmd == COMMAND_GETSENSORSTATUS ? NULL : cam(dev, c);
        st[c] = k && k->enabled ? CAMERAEVENTSTATUS_ENABLE : 0;
        b[c] = (uint8_t)st[c];
    }
    if (cmd == COMMAND_GETCAMERASTATUSEX) put(h, 0, cmd, &dev, 4, st, n * 4, n * 4);
    else put(h, 0, cmd, &dev, 4, b, n, n);
    pthread_mutex_unlock(&L);
    return 1;
}

int CSDK_CommandGetCameraStatus(void *h, int dev) { return status(h, dev, COMMAND_GETCAMERASTATUS); }
int CSDK_CommandGetCameraStatusEx(void *h, int dev) { return status(h, dev, COMMAND_GETCAMERASTATUSEX); }
int CSDK_CommandGetSensorStatus(void *h, int dev) { return status(h, dev, COMMAND_GETSENSORSTATUS); }

int CSDK_CommandGetSystemInfo(void *h, int dev)
{
    pthread_mutex_lock(&L);
    ST_SYSTEMINFORMATION si = { .deviceid = site(dev) ? dev : 0 };
    int32_t support = 0;
    w16(si.version, D.version, 64);
    put(h, 0, COMMAND_GETSUPPORTED, &dev, 4, &support, 4, 4);
    put(h, 0, COMMAND_GETSYSTEMINFO, &si, sizeof si, NULL, 0, 0);
    pthread_mutex_unlock(&L);
    return 1;
}

/* Each device keeps its own clock: the machine's clock plus what CSDK_CommandSetDeviceTime moved it by. */
static int devicetime(void *h, int dev, const SYSTEMTIME *set)
{
    pthread_mutex_lock(&L);
    Site *s = site(dev);
    ST_DEVICETIME t = { .deviceid = dev };
    if (s && set) {
        struct tm tm = { .tm_year = set->wYear - 1900, .tm_mon = set->wMonth - 1, .tm_mday = set->wDay, .tm_hour = set->wHour,
                         .tm_min = set->wMinute, .tm_sec = set->wSecond, .tm_isdst = -1 };
        s->toff = mktime(&tm) - time(NULL);
    }
    if (s) t.time = systime(time(NULL) + s->toff);
    put(h, 0, set ? COMMAND_SETDEVICETIME : COMMAND_GETDEVICETIME, &t, sizeof t, NULL, 0, 0);
    pthread_mutex_unlock(&L);
    return 1;
}

int CSDK_CommandGetDeviceTime(void *h, int dev) { return devicetime(h, dev, NULL); }
int CSDK_CommandSetDeviceTime(void *h, int dev, const SYSTEMTIME *t) { return devicetime(h, dev, t); }

/* type: 0 site, 1 camera, 2 input, 3 output (ENUM_DEVICEGROUPITEMTYPE); site and camera names are kept in the data file. */
int CSDK_CommandSetDeviceName(void *h, int id, int subid, uint8_t type, const u16 *name)
{
    pthread_mutex_lock(&L);
    ST_DEVICENAME n = { .id = id, .subid = subid, .type = type };
    char u[192];
    u8(u, name, 64 * 3);
    w16(n.name, u, 64);
    Site *s = site(id);
    Cam *k = type == 1 ? cam(id, subid) : NULL;
    if (type == 0 && s) { snprintf(s->name, sizeof s->name, "%s", u); save_name(id, -1, u); }
    if (k) { snprintf(k->name, sizeof k->name, "%s", u); save_name(id, subid, u); }
    for (Handle *o = handles; o; o = o->next)
        if (o->session) put(o, 0, COMMAND_UPDATECAMERANAME, &n, sizeof n, NULL, 0, 0);
    pthread_mutex_unlock(&L);
    return 1;
}

int CSDK_CommandRebootDevice(void *h, int dev)
{
    pthread_mutex_lock(&L);
    put(h, 0, COMMAND_REBOOTDEVICE, NULL, 0, (void *)(intptr_t)dev, 0, 0);
    pthread_mutex_unlock(&L);
    return 1;
}

/* Event search over the events seen since the start; the answer comes on the event callback, length 0 ends it. */
int CSDK_CommandGetEventHistory(void *p, const SYSTEMTIME *from, const SYSTEMTIME *to, int ndev, const int *devs, int nev, const int *evs)
{
    Handle *h = p;
    pthread_mutex_lock(&L);
    if (!h || !h->ecb) { pthread_mutex_unlock(&L); return 0; }
    for (int i = 0; i < nseen; i++) {
        ST_EVENTDATA *e = &seen[i];
        int ok = stamp(&e->eventtime) >= stamp(from) && stamp(&e->eventtime) <= stamp(to), d = !ndev, t = !nev;
        for (int k = 0; k < ndev; k++) d |= devs[k] == e->deviceid;
        for (int k = 0; k < nev; k++) t |= evs[k] == e->eventtype;
        if (ok && d && t) put(h, 1, COMMAND_GETEVENTHISTORYLIST, e, sizeof *e, NULL, 0, 0);
    }
    put(h, 1, COMMAND_GETEVENTHISTORYLIST, NULL, 0, NULL, 0, 0);
    pthread_mutex_unlock(&L);
    return 1;
}

int CSDK_CommandGetOnlineTerminalList(void *h)
{
    int32_t none = 0;
    pthread_mutex_lock(&L);
    put(h, 0, COMMAND_GETONLINETERMINALLIST, &none, 4, NULL, 0, 0);
    pthread_mutex_unlock(&L);
    return 1;
}

int CSDK_CommandGetGeneralDeviceList(void *h, int type, int id)
{
    pthread_mutex_lock(&L);
    put(h, 0, COMMAND_GETGENERALDEVICELIST, NULL, 0, NULL, 0, 0);
    pthread_mutex_unlock(&L);
    return 1;
}

/* Commands a device carries out, or that have nothing to answer here: accepted. */
int CSDK_CommandPtzControl(void *h, int dev, int ch, int cmd, int action, int value) { return 1; }
int CSDK_CommandIOControl(void *h, int dev, int ch, int io, int action) { return 1; }
int CSDK_CommandRefreshDevice(void *h, int dev) { return 1; }
int CSDK_CommandWriteLog(void *h, int cat, int sub, int a1, int a2, int a3, int a4, int a5, int a6) { return 1; }
int CSDK_CommandGetProfileInfo(void *h) { return 1; }
int CSDK_CommandSetProfileInfo(void *h, const u16 *file, void *data, int len) { return 1; }
int CSDK_CommandSetProfileInfoEx(void *h, const u16 *user, const u16 *file, void *data, int len) { return 1; }
int CSDK_CommandNotifyChangeViewLayer(void *h, void *hdr, void *items) { return 1; }
int CSDK_CommandSetGeneralDeviceName(void *h, int type, int id, const u16 *name) { return 1; }

static ST_EVENTDATA *seen_event(int id)
{
    for (int i = 0; i < nseen; i++) if (seen[i].id == id) return &seen[i];
    return NULL;
}

/* A memo on a delivered event is kept; the reply carries the memo's id, 0 for an unknown event. */
int CSDK_CommandSaveEventMemoW(void *h, int id, int eventid, const u16 *login, const u16 *memo)
{
    pthread_mutex_lock(&L);
    ST_EVENTDATA *e = seen_event(eventid);
    int32_t r = 0;
    if (e) {
        ST_EVENTMEMO m = { .id = nmemo + 1, .eventid = eventid, .savetime = systime(time(NULL)) };
        char u[3 * 256];
        u8(u, login, sizeof u); w16(m.loginname, u, 64);
        u8(u, memo, sizeof u); w16(m.memo, u, 256);
        memos = realloc(memos, (nmemo + 1) * sizeof *memos);
        memos[nmemo++] = m;
        e->existmemo = 1;
        r = m.id;
    }
    put(h, 0, COMMAND_SAVEEVENTMEMO, &r, 4, NULL, 0, 0);
    pthread_mutex_unlock(&L);
    return 1;
}

/* One reply per memo of the event. */
int CSDK_CommandGetEventMemoHistory(void *h, int eventid)
{
    pthread_mutex_lock(&L);
    for (int i = 0; i < nmemo; i++)
        if (memos[i].eventid == eventid) put(h, 0, COMMAND_GETEVENTMEMOHISTORY, &memos[i], sizeof *memos, NULL, 0, 0);
    pthread_mutex_unlock(&L);
    return 1;
}

/* The snapshot of a camera event: a 64x48 BMP coloured by channel and event type; no image for other events. */
int CSDK_CommandGetEventSnapshot(void *h, int eventid, int sizemode)
{
    enum { W = 64, H = 48, SIZE = 54 + W * H * 3 };
    pthread_mutex_lock(&L);
    ST_EVENTDATA *e = seen_event(eventid);
    ST_SNAPSHOT s = { .eventid = eventid, .sizemode = (uint8_t)sizemode, .length = e && e->channel >= 0 ? SIZE : 0 };
    uint8_t *bmp = calloc(1, SIZE);
    int32_t head[] = { SIZE, 0, 54, 40, W, H, 1 | 24 << 16 };
    bmp[0] = 'B'; bmp[1] = 'M';
    memcpy(bmp + 2, head, sizeof head);
    for (int i = 54; e && i < SIZE; i += 3) {
        bmp[i] = (uint8_t)(e->channel * 60); bmp[i + 1] = (uint8_t)(e->eventtype * 40); bmp[i + 2] = (uint8_t)((i / (W * 3)) * 5);
    }
    put(h, 0, COMMAND_GETEVENTSNAPSHOT, &s, sizeof s, bmp, s.length, s.length);
    free(bmp);
    pthread_mutex_unlock(&L);
    return 1;
}

static void *copy_of(const void *p, int n) { return p && n > 0 ? memcpy(malloc(n), p, n) : NULL; }

/* An e-map reply: the header, the map file as sub data and the background image as sub data 2. */
static void put_emap(void *h, int cmd, const EMap *m)
{
    put(h, 0, cmd, &m->hdr, sizeof m->hdr, m->file, m->hdr.datafilelength, m->hdr.datafilelength);
    tail->sub2 = copy_of(m->image, m->hdr.imagefilelength);
    tail->subcount2 = tail->sub2 ? m->hdr.imagefilelength : 0;
}

/* flag 1 adds a map under a new id, 0 replaces the map of that id, 2 deletes it; the reply echoes the result. */
int CSDK_CommandSetEMapEx(void *h, const ST_EMAPDATAEX *map, const void *file, const void *image)
{
    pthread_mutex_lock(&L);
    EMap m = { *map, copy_of(file, map->datafilelength), copy_of(image, map->imagefilelength) };
    if (!m.file) m.hdr.datafilelength = 0;
    if (!m.image) m.hdr.imagefilelength = 0;
    int i = 0;
    while (i < nemap && (map->flag == 1 || emaps[i].hdr.id != map->id)) i++;
    if (map->flag == 1) m.hdr.id = nextemap++;
    else if (map->id >= nextemap) nextemap = map->id + 1;
    if (i < nemap) { free(emaps[i].file); free(emaps[i].image); emaps[i] = emaps[--nemap]; }
    if (map->flag != 2) { emaps = realloc(emaps, (nemap + 1) * sizeof *emaps); emaps[nemap++] = m; }
    put_emap(h, COMMAND_SETEMAPEX, &m);
    if (map->flag == 2) { free(m.file); free(m.image); }
    pthread_mutex_unlock(&L);
    return 1;
}

/* emapid 0: the top maps (parent 0); else that map. A reply of length 0 ends the list. */
int CSDK_CommandGetEMapEx(void *h, int emapid)
{
    pthread_mutex_lock(&L);
    for (int i = 0; i < nemap; i++)
        if (emapid ? emaps[i].hdr.id == emapid : emaps[i].hdr.parentid == 0) put_emap(h, COMMAND_GETEMAPEX, &emaps[i]);
    put(h, 0, COMMAND_GETEMAPEX, NULL, 0, NULL, 0, 0);
    pthread_mutex_unlock(&L);
    return 1;
}
