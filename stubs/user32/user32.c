/*
 * Stand-in for Windows' user32 (a host): the few window-messaging calls the suite's programs make
 * between each other, done with X11 under Mono's WinForms. A Mono Control.Handle is the X11 client
 * window; its parent carries the title. A ClientMessage of atom _SWF_PostMessageAtom with
 * data.l = {hwnd, msg, wParam, lParam} arrives in the target window's WndProc as a posted message.
 * WM_COPYDATA: the COPYDATASTRUCT and its data are copied into a shared region that every process
 * which has loaded this library maps at the same low address, so the receiver reads them there.
 */
#define _GNU_SOURCE
#include <X11/Xlibint.h>
#include <X11/Xutil.h>
#include <X11/Xatom.h>
#include <X11/extensions/XResproto.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>
#include <sys/mman.h>
#include <fcntl.h>
#include <unistd.h>

#define WM_COPYDATA 0x4A
#define HWND_BROADCAST 0xffff
#define SLOTS 32
#define SLOT_SIZE 32768
/* Below 2 GiB: ClientMessage data travels as 32 bits and Mono sign-extends it. */
#define SHARED_ADDR ((void *)0x30000000)
#define SHARED_SIZE (SLOTS * SLOT_SIZE + 4096)

typedef struct { intptr_t dwData; uint32_t cbData; void *lpData; } COPYDATASTRUCT;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static Display *dpy;
static unsigned char *shared;
static int failed;

static int quiet(Display *d, XErrorEvent *e) { failed = 1; return 0; }

/* Maps the WM_COPYDATA region as soon as a process loads the library, so it can receive. */
__attribute__((constructor)) static void map_shared(void)
{
    char name[64];
    snprintf(name, sizeof name, "/user32-copydata-%d", (int)getuid());
    int fd = shm_open(name, O_RDWR | O_CREAT, 0600);
    if (fd < 0 || ftruncate(fd, SHARED_SIZE) != 0) { perror("user32 stand-in: shm"); return; }
    void *p = mmap(SHARED_ADDR, SHARED_SIZE, PROT_READ | PROT_WRITE, MAP_SHARED | MAP_FIXED_NOREPLACE, fd, 0);
    close(fd);
    if (p == SHARED_ADDR) shared = p;
    else fprintf(stderr, "user32 stand-in: WM_COPYDATA region not mapped at %p\n", SHARED_ADDR);
}

/* Takes the lock and the display with errors collected instead of ending the process. */
static Display *begin(XErrorHandler *old)
{
    pthread_mutex_lock(&lock);
    if (!dpy) dpy = XOpenDisplay(NULL);
    failed = 0;
    *old = XSetErrorHandler(quiet);
    return dpy;
}

static int end(XErrorHandler old)
{
    if (dpy) XSync(dpy, False);
    XSetErrorHandler(old);
    int ok = dpy && !failed;
    pthread_mutex_unlock(&lock);
    return ok;
}

/* A toolkit's client-leader window (WM_CLIENT_LEADER naming itself) is never shown. */
static int is_leader(Display *d, Window w)
{
    Atom type;
    int format;
    unsigned long items, after;
    unsigned char *data = NULL;
    int leader = XGetWindowProperty(d, w, XInternAtom(d, "WM_CLIENT_LEADER", False), 0, 1, False, XA_WINDOW,
                                    &type, &format, &items, &after, &data) == Success && items == 1 && *(Window *)data == w;
    if (data) XFree(data);
    return leader;
}

/* Top-level windows, topmost first, as handles: a Mono form's Handle is the only child of its
   window that carries the title (WM_NAME, maybe empty). Popups (override-redirect) and leader
   windows are left out; shown windows without a title (window-manager frames) are looked through. */
static int tops(Display *d, Window w, int depth, Window *out, int n, int max)
{
    Window r, p, *kids = NULL;
    unsigned int nk;
    if (!XQueryTree(d, w, &r, &p, &kids, &nk)) return n;
    for (int i = (int)nk - 1; i >= 0 && n < max; i--)
    {
        XTextProperty tp;
        XWindowAttributes wa;
        if (!XGetWindowAttributes(d, kids[i], &wa) || wa.override_redirect) continue;
        if (XGetWMName(d, kids[i], &tp))
        {
            Window *sub = NULL;
            unsigned int ns = 0;
            XFree(tp.value);
            if (is_leader(d, kids[i])) continue;
            out[n++] = XQueryTree(d, kids[i], &r, &p, &sub, &ns) && ns > 0 ? sub[0] : kids[i];
            if (sub) XFree(sub);
        }
        else if (depth < 2 && wa.map_state != IsUnmapped) n = tops(d, kids[i], depth + 1, out, n, max);
    }
    if (kids) XFree(kids);
    return n;
}

/* The title of a handle: its own name, or its parent's for a Mono client window. */
static int title_is(Display *d, Window h, const char *title)
{
    Window r, p, *kids = NULL;
    unsigned int nk;
    char *name = NULL;
    if (!XFetchName(d, h, &name) && XQueryTree(d, h, &r, &p, &kids, &nk)) XFetchName(d, p, &name);
    if (kids) XFree(kids);
    int same = name && strcmp(name, title) == 0;
    if (name) XFree(name);
    return same;
}

void *FindWindowEx(void *parent, void *after, const char *cls, const char *title)
{
    XErrorHandler old;
    Display *d = begin(&old);
    Window list[512], found = 0;
    int n = d && !parent ? tops(d, DefaultRootWindow(d), 0, list, 0, 512) : 0;
    int i = 0;
    if (after) while (i < n && list[i++] != (Window)after) ;
    for (; i < n && !found; i++)
    {
        XWindowAttributes wa;
        /* listing all (no title) gives the windows on screen, as a process's main window is */
        if (title ? title_is(d, list[i], title) : XGetWindowAttributes(d, list[i], &wa) && wa.map_state == IsViewable) found = list[i];
    }
    end(old);
    return (void *)found;
}

void *FindWindow(const char *cls, const char *title)
{
    return FindWindowEx(NULL, NULL, cls, title);
}

/* The owning process, from the X server's X-Resource extension. */
static unsigned int window_pid(void *hwnd)
{
    XErrorHandler old;
    Display *d = begin(&old);
    int op, ev, er;
    unsigned int found = 0;
    if (d && XQueryExtension(d, XRES_NAME, &op, &ev, &er))
    {
        xXResQueryClientIdsReq *req;
        xXResQueryClientIdsReply rep;
        xXResClientIdSpec spec = { (CARD32)(uintptr_t)hwnd, 2 /* XRES_CLIENT_ID_PID_MASK */ };
        LockDisplay(d);
        GetReq(XResQueryClientIds, req);
        req->reqType = op;
        req->XResReqType = X_XResQueryClientIds;
        req->numSpecs = 1;
        req->length += 2;
        Data(d, (char *)&spec, 8);
        if (_XReply(d, (xReply *)&rep, 0, xFalse))
        {
            CARD32 buf[64];
            unsigned long len = rep.length * 4;
            _XRead(d, (char *)buf, len < sizeof buf ? len : sizeof buf);
            if (len > sizeof buf) _XEatData(d, len - sizeof buf);
            for (unsigned int k = 0, i = 0; k < rep.numIds && i + 3 < 64; k++, i += 3 + buf[i + 2] / 4)
                if (buf[i + 1] == 2 && buf[i + 2] == 4) found = buf[i + 3];
        }
        UnlockDisplay(d);
        SyncHandle();
    }
    end(old);
    return found;
}

/* The program that owns the window: under Mono the first .exe on its command line. */
unsigned int GetWindowModuleFileName(void *hwnd, char *file, unsigned int max)
{
    char path[64], cmd[4096];
    unsigned int pid = window_pid(hwnd);
    size_t n = 0;
    FILE *f;
    snprintf(path, sizeof path, "/proc/%u/cmdline", pid);
    if (!pid || !max || !(f = fopen(path, "r"))) return 0;
    n = fread(cmd, 1, sizeof cmd - 1, f);
    fclose(f);
    cmd[n] = 0;
    char *arg = cmd;
    for (char *a = cmd; a < cmd + n; a += strlen(a) + 1)
        if (strlen(a) > 4 && strcasecmp(a + strlen(a) - 4, ".exe") == 0) { arg = a; break; }
    snprintf(file, max, "%s", arg);
    return strlen(file);
}

static int post(Display *d, Window hwnd, long msg, long wparam, long lparam)
{
    XEvent e;
    memset(&e, 0, sizeof e);
    e.xclient.type = ClientMessage;
    e.xclient.window = hwnd;
    e.xclient.message_type = XInternAtom(d, "_SWF_PostMessageAtom", False);
    e.xclient.format = 32;
    e.xclient.data.l[0] = hwnd;
    e.xclient.data.l[1] = msg;
    e.xclient.data.l[2] = wparam;
    e.xclient.data.l[3] = lparam;
    return XSendEvent(d, hwnd, False, NoEventMask, &e);
}

int PostMessage(void *hwnd, unsigned int msg, intptr_t wparam, intptr_t lparam)
{
    XErrorHandler old;
    Display *d = begin(&old);
    if (d && (uintptr_t)hwnd == HWND_BROADCAST)
    {
        Window list[512];
        int n = tops(d, DefaultRootWindow(d), 0, list, 0, 512);
        for (int i = 0; i < n; i++) post(d, list[i], msg, wparam, lparam);
    }
    else if (d) post(d, (Window)hwnd, msg, wparam, lparam);
    return end(old);
}

/* Delivered like a posted message; the receiver's result does not come back (0). */
intptr_t SendMessage(void *hwnd, unsigned int msg, intptr_t wparam, intptr_t lparam)
{
    if (msg == WM_COPYDATA && lparam)
    {
        COPYDATASTRUCT *cds = (COPYDATASTRUCT *)lparam;
        if (!shared || cds->cbData > SLOT_SIZE - sizeof *cds) return 0;
        COPYDATASTRUCT *slot = (COPYDATASTRUCT *)(shared + 4096 + (__atomic_fetch_add((unsigned int *)shared, 1, __ATOMIC_SEQ_CST) % SLOTS) * SLOT_SIZE);
        slot->dwData = cds->dwData;
        slot->cbData = cds->cbData;
        slot->lpData = cds->lpData ? memcpy(slot + 1, cds->lpData, cds->cbData) : NULL;
        lparam = (intptr_t)slot;
    }
    PostMessage(hwnd, msg, wparam, lparam);
    return 0;
}

/* The same number in every process on the display: 0xC000 + the X atom of the name. */
unsigned int RegisterWindowMessage(const char *name)
{
    XErrorHandler old;
    Display *d = begin(&old);
    Atom a = d ? XInternAtom(d, name, False) : 0;
    return end(old) && a < 0x4000 ? 0xC000 + (unsigned int)a : 0;
}

/* Raises the window and gives it the focus; nonzero when the window exists, hidden or not. */
int SetForegroundWindow(void *hwnd)
{
    XErrorHandler old;
    Display *d = begin(&old);
    Window r, p = 0, *kids = NULL;
    unsigned int nk;
    int exists = d && XQueryTree(d, (Window)hwnd, &r, &p, &kids, &nk);
    if (exists)
    {
        Window top = p == r ? (Window)hwnd : p;
        XRaiseWindow(d, top);
        XSetInputFocus(d, top, RevertToParent, CurrentTime);
    }
    if (kids) XFree(kids);
    end(old);
    return exists;
}
