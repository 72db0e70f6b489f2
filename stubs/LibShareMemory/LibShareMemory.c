/*
 * LibShareMemory.dll stand-in (a small working replacement), built into out/bin/libLibShareMemory.so.
 * Real shared memory between processes: one POSIX segment per camera stream, /dev/shm/vmsframe_<device>_<channel>_<stream>,
 * holding the last frame's MAPFILEINFOEX header and the frame, guarded by a named semaphore of the same name.
 * The writer is DorreBex JalveVanDeviceSDKManager (Open with writeinmemory), the reader ZalvaTor's live thread (Viewer).
 * SM_ReadCurrentImageEx answers ENUM_READERROR: OK when it copied the frame, PAUSED (READERROR_DUPLICATE) when
 * checkserial is set and the frame is the one this handle read last, READ_TIME_OUT when the segment stays locked or
 * the frame is older than nTimecheck ms.
 * Only the functions the suite calls are exported.
 */
#include <fcntl.h>
#include <semaphore.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/mman.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

enum { READERROR_SUCCESS = 0, READERROR_INVALIDARGUMENT = 2, READERROR_DUPLICATE = 3, READERROR_INSUFFICENTMEMORY = 4, READERROR_TIMEOUT = 5 };

typedef struct {            /* DorreBex MAPFILEINFOEX: sequential, natural alignment, 60 bytes */
    int32_t nTickCount, nDeviceID, nChannel, nStreamType;
    uint16_t stTime[8];     /* SYSTEMTIME */
    int32_t nFormat, nFlag, nLength, nWidth, nHeight, nSerialNo, nAdditionalLength;
} MAPFILEINFOEX;
_Static_assert(sizeof(MAPFILEINFOEX) == 60, "MAPFILEINFOEX layout");

typedef struct {            /* start of the segment; frame bytes then additional bytes follow it */
    int64_t written_ms;     /* CLOCK_MONOTONIC time of the last write */
    uint32_t capacity;      /* bytes after the header */
    int32_t valid;          /* 1 once a frame was written */
    MAPFILEINFOEX info;
} SEGMENT;

typedef struct {
    int device, channel, stream, fd;
    int hasread, lastserial;    /* serial of the frame this handle read last */
    sem_t *lock;
    SEGMENT *seg;
    size_t mapped;
} HANDLE;

static int64_t now_ms(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return (int64_t)ts.tv_sec * 1000 + ts.tv_nsec / 1000000;
}

/* maps the whole segment as it is now (another process may have grown it) */
static int remap(HANDLE *h)
{
    struct stat st;
    if (fstat(h->fd, &st) != 0 || (size_t)st.st_size < sizeof(SEGMENT)) return 0;
    if ((size_t)st.st_size == h->mapped) return 1;
    if (h->seg) munmap(h->seg, h->mapped);
    h->seg = mmap(NULL, st.st_size, PROT_READ | PROT_WRITE, MAP_SHARED, h->fd, 0);
    h->mapped = h->seg == MAP_FAILED ? 0 : st.st_size;
    if (h->seg == MAP_FAILED) h->seg = NULL;
    return h->seg != NULL;
}

static int lock(HANDLE *h, int timeoutms)
{
    struct timespec ts;
    if (timeoutms <= 0) return sem_wait(h->lock) == 0;
    clock_gettime(CLOCK_REALTIME, &ts);
    ts.tv_sec += timeoutms / 1000;
    ts.tv_nsec += (long)(timeoutms % 1000) * 1000000;
    if (ts.tv_nsec >= 1000000000) { ts.tv_sec++; ts.tv_nsec -= 1000000000; }
    return sem_timedwait(h->lock, &ts) == 0;
}

void SM_ReleaseShareMemoryHandle(void *handle)
{
    HANDLE *h = handle;
    if (!h) return;
    if (h->seg) munmap(h->seg, h->mapped);
    if (h->lock != SEM_FAILED) sem_close(h->lock);
    if (h->fd >= 0) close(h->fd);
    free(h);
}

void *SM_CreateShareMemoryHandle(uint32_t deviceid, uint32_t channel, uint32_t streamtype)
{
    char name[64];
    HANDLE *h = calloc(1, sizeof(HANDLE));
    if (!h) return NULL;
    h->device = deviceid; h->channel = channel; h->stream = streamtype;
    snprintf(name, sizeof name, "/vmsframe_%u_%u_%u", deviceid, channel, streamtype);
    h->lock = sem_open(name, O_CREAT, 0666, 1);
    h->fd = shm_open(name, O_RDWR | O_CREAT, 0666);
    if (h->lock == SEM_FAILED || h->fd < 0 || !lock(h, 5000)) { SM_ReleaseShareMemoryHandle(h); return NULL; }
    struct stat st;
    int ok = fstat(h->fd, &st) == 0 && ((size_t)st.st_size >= sizeof(SEGMENT) || ftruncate(h->fd, sizeof(SEGMENT)) == 0) && remap(h);
    sem_post(h->lock);
    if (!ok) { SM_ReleaseShareMemoryHandle(h); return NULL; }
    return h;
}

int SM_GetDeviceID(void *handle) { return handle ? ((HANDLE *)handle)->device : -1; }

int SM_GetChannel(void *handle) { return handle ? ((HANDLE *)handle)->channel : -1; }

int SM_PeekCurrentImageLength(void *handle)
{
    HANDLE *h = handle;
    return h && h->seg->valid ? h->seg->info.nLength : 0;
}

int SM_WriteCurrentImageEx(void *handle, MAPFILEINFOEX *info, void *image, uint32_t size, void *additional, uint32_t additionalsize)
{
    HANDLE *h = handle;
    if (!h || !info || !image) return 0;
    if (!additional) additionalsize = 0;
    if (!lock(h, 5000)) return 0;
    int ok = remap(h);
    if (ok && h->seg->capacity < size + additionalsize)
    {   /* grow: reserve the pages so a full /dev/shm fails here instead of faulting later */
        ok = posix_fallocate(h->fd, 0, sizeof(SEGMENT) + size + additionalsize) == 0 && remap(h);
        if (ok) h->seg->capacity = size + additionalsize;
    }
    if (ok)
    {
        h->seg->info = *info;
        h->seg->info.nLength = size;
        h->seg->info.nAdditionalLength = additionalsize;
        memcpy(h->seg + 1, image, size);
        if (additionalsize) memcpy((char *)(h->seg + 1) + size, additional, additionalsize);
        h->seg->written_ms = now_ms();
        h->seg->valid = 1;
    }
    sem_post(h->lock);
    return ok;
}

int SM_ReadCurrentImageEx(void *handle, int checkserial, MAPFILEINFOEX *info, void *image, uint32_t size, void *additional, uint32_t additionalsize, int timecheck)
{
    HANDLE *h = handle;
    int ret = READERROR_SUCCESS;
    if (!h || !info || !image) return READERROR_INVALIDARGUMENT;
    if (!lock(h, timecheck)) return READERROR_TIMEOUT;
    if (!remap(h) || !h->seg->valid) ret = READERROR_TIMEOUT;
    else if (checkserial && h->hasread && h->seg->info.nSerialNo == h->lastserial) ret = READERROR_DUPLICATE;
    else if (timecheck > 0 && now_ms() - h->seg->written_ms > timecheck) ret = READERROR_TIMEOUT;
    else if ((uint32_t)h->seg->info.nLength > size) ret = READERROR_INSUFFICENTMEMORY;
    else
    {
        *info = h->seg->info;
        h->hasread = 1;
        h->lastserial = info->nSerialNo;
        memcpy(image, h->seg + 1, info->nLength);
        if (additional && (uint32_t)info->nAdditionalLength <= additionalsize)
            memcpy(additional, (char *)(h->seg + 1) + info->nLength, info->nAdditionalLength);
    }
    sem_post(h->lock);
    return ret;
}
