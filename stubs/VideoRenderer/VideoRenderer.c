/*
 * VideoRenderer.dll stand-in (a renderer: plain stand-in), built into out/bin/libVideoRenderer.so.
 * There is no YUV overlay here: VR_CreateInstance gives no instance, so ZalvaTor's Viewer takes its own RGB path
 * (LibImageProcess converts, the Viewer draws). The other functions the Viewer calls answer failure.
 */
#include <stdint.h>

void *VR_CreateInstance(void) { return 0; }
void VR_DestroyInstance(void *instance) { }
int VR_Create(void *instance, int create) { return 0; }
int VR_CreateEx(void *instance, int create, void *parent, uint32_t width, uint32_t height) { return 0; }
int VR_IsCreated(void *instance) { return 0; }
int VR_CheckImageSize(void *instance, uint32_t width, uint32_t height) { return 0; }
int VR_DrawImageEx(void *instance, void *image, int dx, int dy, uint32_t dw, uint32_t dh, int sx, int sy, uint32_t sw, uint32_t sh) { return 0; }
int VR_DrawImageExYVU(void *instance, void *image, int dx, int dy, uint32_t dw, uint32_t dh, int sx, int sy, uint32_t sw, uint32_t sh) { return 0; }
void *VR_GetDC(void *instance) { return 0; }
int VR_ReleaseDC(void *instance, void *hdc) { return 0; }
int VR_CommitStretchImageEx(void *instance, int dx, int dy, uint32_t dw, uint32_t dh) { return 0; }
int VR_DrawImageMag(void *instance, void *image, int left, int top, int right, int bottom) { return 0; }
int VR_DrawImageMagYVU(void *instance, void *image, int left, int top, int right, int bottom) { return 0; }
int VR_CommitStretchImage(void *instance, void *dest) { return 0; }
