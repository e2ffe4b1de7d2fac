/* Part of oblaria's native stand-ins (stubs/native): the few libgdiplus flat-API entry points the
 * stand-ins call, declared here by hand (libgdiplus ships no header). Under Mono, System.Drawing
 * runs on the same libgdiplus, so a GpBitmap* made here is what Image.FromHbitmap reads, and an
 * HDC from Graphics.GetHdc() is the GpGraphics* itself. */
#ifndef OBLARIA_GDIPLUS_FLAT_H
#define OBLARIA_GDIPLUS_FLAT_H

#include <stdint.h>

typedef int GpStatus;
typedef uint16_t WCHAR16;

#define GP_OK 0
#define GP_PIXEL_FORMAT_32BPP_ARGB 0x0026200A
#define GP_UNIT_WORLD 0
#define GP_UNIT_PIXEL 2
#define GP_INTERPOLATION_BILINEAR 3
#define GP_INTERPOLATION_NEAREST 5
#define GP_INTERPOLATION_HQ_BICUBIC 7
#define GP_PIXEL_OFFSET_HALF 4
#define GP_WRAP_TILE_FLIP_XY 3

GpStatus GdipCreateBitmapFromFile(const WCHAR16 *filename, void **bitmap);
GpStatus GdipCreateBitmapFromScan0(int width, int height, int stride, int format, unsigned char *scan0, void **bitmap);
GpStatus GdipGetImageWidth(void *image, unsigned int *width);
GpStatus GdipGetImageHeight(void *image, unsigned int *height);
GpStatus GdipImageRotateFlip(void *image, int type);
GpStatus GdipDisposeImage(void *image);

GpStatus GdipGetImageGraphicsContext(void *image, void **graphics);
GpStatus GdipDeleteGraphics(void *graphics);
GpStatus GdipGetDC(void *graphics, void **hdc);
GpStatus GdipReleaseDC(void *graphics, void *hdc);
GpStatus GdipGraphicsClear(void *graphics, uint32_t argb);
GpStatus GdipSetInterpolationMode(void *graphics, int mode);
GpStatus GdipSetPixelOffsetMode(void *graphics, int mode);
GpStatus GdipDrawImageRectRectI(void *graphics, void *image, int dstx, int dsty, int dstwidth, int dstheight,
	int srcx, int srcy, int srcwidth, int srcheight, int srcUnit, void *imageAttributes, void *callback, void *callbackData);

GpStatus GdipCreateImageAttributes(void **imageattr);
GpStatus GdipSetImageAttributesWrapMode(void *imageattr, int wrap, uint32_t argb, int clamp);
GpStatus GdipDisposeImageAttributes(void *imageattr);

GpStatus GdipCreatePen1(uint32_t argb, float width, int unit, void **pen);
GpStatus GdipSetPenDashStyle(void *pen, int dashstyle);
GpStatus GdipDeletePen(void *pen);
GpStatus GdipCreateSolidFill(uint32_t argb, void **brush);
GpStatus GdipDeleteBrush(void *brush);
GpStatus GdipDrawRectangleI(void *graphics, void *pen, int x, int y, int width, int height);
GpStatus GdipFillRectangleI(void *graphics, void *brush, int x, int y, int width, int height);
GpStatus GdipDrawLineI(void *graphics, void *pen, int x1, int y1, int x2, int y2);

/* Exported by libgdi32.so: CxImageFrame's bitmaps (and the ones handed in to it) are entered
 * there, so that gdi32's DeleteObject frees them. */
void oblaria_gdi32_register_bitmap(void *bitmap);

#endif
