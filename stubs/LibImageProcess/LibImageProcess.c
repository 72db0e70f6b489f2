/*
 * LibImageProcess.dll stand-in (a small working replacement), built into out/bin/libLibImageProcess.so.
 * The image converter: planar YUV420 (Y plane, then U, then V: I420) to RGB24 (B,G,R bytes, rows of width*3 top to
 * bottom, BT.601 video range); reverse = the chroma planes in reverse order (Y, V, U: YV12), the order ZalvaTor's
 * Viewer gives live frames (it draws them as YVU, playback frames as YUV). ISDK_ConvertYUV420ToRGB24 reads its flag
 * the other way round, as the Viewer's GetImage passes it (false for live frames). And the image process ZalvaTor's
 * Viewer drives: load an RGB24 frame, brightness/contrast/sharpness up or down, grayscale, undo, reset, copy back.
 * Only the functions the suite calls are exported; BOOL results are int 0/1.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

static uint8_t clip(int v) { return v < 0 ? 0 : v > 255 ? 255 : v; }

static int convert(int width, int height, int length, const uint8_t *in, uint8_t *out, int reverse)
{
    int cw = (width + 1) / 2, ch = (height + 1) / 2;
    const uint8_t *u = in + width * height + (reverse ? cw * ch : 0), *v = in + width * height + (reverse ? 0 : cw * ch);
    for (int y = 0; y < height; y++)
    {
        uint8_t *row = out + (size_t)y * width * 3;
        for (int x = 0; x < width; x++)
        {
            int c = in[y * width + x] - 16, d = u[y / 2 * cw + x / 2] - 128, e = v[y / 2 * cw + x / 2] - 128;
            row[x * 3] = clip((298 * c + 516 * d + 128) >> 8);
            row[x * 3 + 1] = clip((298 * c - 100 * d - 208 * e + 128) >> 8);
            row[x * 3 + 2] = clip((298 * c + 409 * e + 128) >> 8);
        }
    }
    return 1;
}

static int valid(int width, int height, int length, const void *in)
{
    return in && width > 0 && height > 0 && length >= width * height + 2 * ((width + 1) / 2) * ((height + 1) / 2);
}

int ISDK_ConvertYUV420ToRGB24(int width, int height, int length, void *in, void **out, int reverse)
{
    if (!out || !valid(width, height, length, in) || !(*out = malloc((size_t)width * height * 3))) return 0;
    return convert(width, height, length, in, *out, !reverse);
}

void ISDK_FreeOutBuffer(void **out)
{
    if (out) { free(*out); *out = NULL; }
}

typedef struct { uint8_t *buffer; size_t size; } CONVERTER;   /* the output buffer is the converter's own */

void *ISDK_IC_CreateImageConverter(void) { return calloc(1, sizeof(CONVERTER)); }

void ISDK_IC_DeleteImageConverter(void *handle)
{
    if (handle) { free(((CONVERTER *)handle)->buffer); free(handle); }
}

int ISDK_IC_ConvertYUV420ToRGB24(void *handle, int width, int height, int length, void *in, void **out, int reverse)
{
    CONVERTER *c = handle;
    size_t size = (size_t)width * height * 3;
    if (!c || !out || !valid(width, height, length, in)) return 0;
    if (c->size < size)
    {
        uint8_t *b = realloc(c->buffer, size);
        if (!b) return 0;
        c->buffer = b; c->size = size;
    }
    *out = c->buffer;
    return convert(width, height, length, in, c->buffer, reverse);
}

/* image process: the loaded frame, the current result and the result before the last step (for Undo) */
typedef struct { int width, height; uint8_t *loaded, *current, *previous; } PROCESS;

void *ISDK_CreateImageProcess(void) { return calloc(1, sizeof(PROCESS)); }

void ISDK_DeleteImageProcess(void *handle)
{
    PROCESS *p = handle;
    if (p) { free(p->loaded); free(p->current); free(p->previous); free(p); }
}

int ISDK_LoadFromRGB24(void *handle, void *data, int width, int height)
{
    PROCESS *p = handle;
    size_t size = (size_t)width * height * 3;
    if (!p || !data || width <= 0 || height <= 0) return 0;
    free(p->loaded); free(p->current); free(p->previous);
    p->loaded = malloc(size); p->current = malloc(size); p->previous = malloc(size);
    if (!p->loaded || !p->current || !p->previous) { p->width = p->height = 0; return 0; }
    p->width = width; p->height = height;
    memcpy(p->loaded, data, size); memcpy(p->current, data, size); memcpy(p->previous, data, size);
    return 1;
}

static size_t step(PROCESS *p)   /* keeps the current result for Undo; 0 when nothing is loaded */
{
    size_t size = (size_t)p->width * p->height * 3;
    if (size) memcpy(p->previous, p->current, size);
    return size;
}

/* every byte through v' = (v - 128) * scale + 128 + offset */
static int levels(void *handle, double scale, int offset)
{
    PROCESS *p = handle;
    size_t size = p ? step(p) : 0;
    for (size_t i = 0; i < size; i++) p->current[i] = clip((int)((p->current[i] - 128) * scale + 128 + offset));
    return size > 0;
}

/* 3x3 filter with centre weight 1 + 4k and weight -k on the four neighbours: k > 0 sharpens, k < 0 softens */
static int sharpen(void *handle, double k)
{
    PROCESS *p = handle;
    size_t size = p ? step(p) : 0;
    int w = p ? p->width : 0, h = p ? p->height : 0;
    const uint8_t *s = p ? p->previous : NULL;
    for (int y = 1; y < h - 1; y++)
        for (int i = 3; i < (w - 1) * 3; i++)
        {
            const uint8_t *c = s + (size_t)y * w * 3 + i;
            p->current[c - s] = clip((int)(c[0] * (1 + 4 * k) - k * (c[-3] + c[3] + c[-w * 3] + c[w * 3]) + 0.5));
        }
    return size > 0;
}

int ISDK_MoreBright(void *handle) { return levels(handle, 1.0, 16); }
int ISDK_LessBright(void *handle) { return levels(handle, 1.0, -16); }
int ISDK_MoreContrast(void *handle) { return levels(handle, 1.2, 0); }
int ISDK_LessContrast(void *handle) { return levels(handle, 1 / 1.2, 0); }
int ISDK_MoreSharpen(void *handle) { return sharpen(handle, 0.5); }
int ISDK_LessSharpen(void *handle) { return sharpen(handle, -0.125); }

int ISDK_Grayscale(void *handle)
{
    PROCESS *p = handle;
    size_t size = p ? step(p) : 0;
    for (size_t i = 0; i < size; i += 3)
    {
        uint8_t *c = p->current + i;   /* B, G, R */
        c[0] = c[1] = c[2] = (uint8_t)((29 * c[0] + 150 * c[1] + 77 * c[2] + 128) >> 8);
    }
    return size > 0;
}

void ISDK_Undo(void *handle)
{
    PROCESS *p = handle;
    if (p) { uint8_t *t = p->current; p->current = p->previous; p->previous = t; }
}

void ISDK_Reset(void *handle)
{
    PROCESS *p = handle;
    if (p && step(p)) memcpy(p->current, p->loaded, (size_t)p->width * p->height * 3);
}

/* copies the current result, at most nDestBufferSize bytes (Viewer passes its largest buffer size) */
int ISDK_CopyRawData(void *handle, void *dest, int size)
{
    PROCESS *p = handle;
    size_t n = p ? (size_t)p->width * p->height * 3 : 0;
    if (!n || !dest || size <= 0) return 0;
    memcpy(dest, p->current, n < (size_t)size ? n : (size_t)size);
    return 1;
}
