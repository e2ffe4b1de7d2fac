/* Stand-in for CxImageFrame.dll, written for oblaria: decoding a file, resizing and making the
 * cell picture of the saved mosaic, done with libgdiplus. An "HBITMAP" here is a libgdiplus
 * GpBitmap*, what Mono's Bitmap.GetHbitmap() hands out and Image.FromHbitmap() copies. Every
 * bitmap made here, and every bitmap handed in, is entered with gdi32's DeleteObject, which the
 * callers use to free both. The licence functions always answer 0 (not registered). */
#include <stdint.h>
#include <stdlib.h>
#include "gdiplus_flat.h"

/* Draws src (all of it) into a new opaque 32bpp ARGB bitmap of width x height on white, with the
 * given interpolation mode; NULL when it cannot. */
static void *render(void *src, int width, int height, int interpolation)
{
	unsigned int src_width = 0;
	unsigned int src_height = 0;
	void *dst = NULL;
	void *graphics = NULL;
	void *attributes = NULL;
	GpStatus status;

	if (!src || width <= 0 || height <= 0)
	{
		return NULL;
	}
	if (GdipGetImageWidth(src, &src_width) != GP_OK || GdipGetImageHeight(src, &src_height) != GP_OK ||
		src_width == 0 || src_height == 0)
	{
		return NULL;
	}
	if (GdipCreateBitmapFromScan0(width, height, 0, GP_PIXEL_FORMAT_32BPP_ARGB, NULL, &dst) != GP_OK)
	{
		return NULL;
	}
	if (GdipGetImageGraphicsContext(dst, &graphics) != GP_OK)
	{
		GdipDisposeImage(dst);
		return NULL;
	}
	GdipGraphicsClear(graphics, 0xFFFFFFFFu);
	GdipSetInterpolationMode(graphics, interpolation);
	GdipSetPixelOffsetMode(graphics, GP_PIXEL_OFFSET_HALF);
	/* Mirrored tiling keeps the edge pixels from blending with the outside when scaling. */
	if (GdipCreateImageAttributes(&attributes) == GP_OK)
	{
		GdipSetImageAttributesWrapMode(attributes, GP_WRAP_TILE_FLIP_XY, 0, 0);
	}
	status = GdipDrawImageRectRectI(graphics, src, 0, 0, width, height, 0, 0, (int)src_width, (int)src_height,
		GP_UNIT_PIXEL, attributes, NULL, NULL);
	if (attributes)
	{
		GdipDisposeImageAttributes(attributes);
	}
	GdipDeleteGraphics(graphics);
	if (status != GP_OK)
	{
		GdipDisposeImage(dst);
		return NULL;
	}
	oblaria_gdi32_register_bitmap(dst);
	return dst;
}

/* Not used by the program; answers its argument. */
int Getint(int inint)
{
	return inint;
}

/* Decodes the file (any format libgdiplus reads; the format argument is not needed for that)
 * into a new bitmap of the image's own size, first frame only, without applying EXIF
 * orientation; 0 when it cannot. The name is UTF-16 (CharSet.Unicode); backslashes are turned
 * into slashes, as MONO_IOMAP does not reach native code. */
void *GetHbitmapOfFile2(void *hdc, const WCHAR16 *filename, int format)
{
	size_t length = 0;
	size_t i;
	WCHAR16 *path;
	void *decoded = NULL;
	void *result = NULL;
	unsigned int width = 0;
	unsigned int height = 0;

	(void)hdc;
	(void)format;
	if (!filename)
	{
		return NULL;
	}
	while (filename[length])
	{
		length++;
	}
	path = malloc((length + 1) * sizeof(WCHAR16));
	if (!path)
	{
		return NULL;
	}
	for (i = 0; i <= length; i++)
	{
		path[i] = filename[i] == '\\' ? '/' : filename[i];
	}
	if (GdipCreateBitmapFromFile(path, &decoded) == GP_OK && decoded)
	{
		if (GdipGetImageWidth(decoded, &width) == GP_OK && GdipGetImageHeight(decoded, &height) == GP_OK)
		{
			result = render(decoded, (int)width, (int)height, GP_INTERPOLATION_NEAREST);
		}
		GdipDisposeImage(decoded);
	}
	free(path);
	return result;
}

/* A new bitmap of newWidth x newHeight from inbmp, which stays the caller's. typeOfResample:
 * 1 nearest pixel, 2 bilinear, any other (the program passes 6) high-quality bicubic. */
void *GetResizedHbitmapOfImage(void *hdc, void *inbmp, int newWidth, int newHeight, int typeOfResample)
{
	int interpolation = GP_INTERPOLATION_HQ_BICUBIC;
	(void)hdc;
	if (!inbmp)
	{
		return NULL;
	}
	oblaria_gdi32_register_bitmap(inbmp);
	if (typeOfResample == 1)
	{
		interpolation = GP_INTERPOLATION_NEAREST;
	}
	else if (typeOfResample == 2)
	{
		interpolation = GP_INTERPOLATION_BILINEAR;
	}
	return render(inbmp, newWidth, newHeight, interpolation);
}

/* The cell picture for the saved mosaic: hBitmap scaled to koeff x koeff, then turned clockwise
 * by rotation degrees when that is 90, 180 or 270 (the program passes the cell's MaxRaznost,
 * which stays 0). Name1 (the tile's file), rr1..rr3 (its top-left pixel as R*2, G*3, B*4) and
 * the licence strings do not change the picture. */
static void *adaptation(void *hBitmap, int koeff, int rotation)
{
	void *result;
	if (!hBitmap)
	{
		return NULL;
	}
	oblaria_gdi32_register_bitmap(hBitmap);
	result = render(hBitmap, koeff, koeff, GP_INTERPOLATION_HQ_BICUBIC);
	if (result && (rotation == 90 || rotation == 180 || rotation == 270))
	{
		/* RotateFlipType: 1 = 90, 2 = 180, 3 = 270 degrees clockwise. */
		GdipImageRotateFlip(result, rotation / 90);
	}
	return result;
}

/* Declared with CharSet.Auto: under Mono its strings arrive as UTF-8. */
void *GetAdaptationHbitmapOfImage(void *hdc, void *hBitmap, int koeff, int rotation, const char *Name1,
	int rr1, int rr2, int rr3, const char *license_key, const char *special_hash)
{
	(void)hdc;
	(void)Name1;
	(void)rr1;
	(void)rr2;
	(void)rr3;
	(void)license_key;
	(void)special_hash;
	return adaptation(hBitmap, koeff, rotation);
}

/* Declared with CharSet.Unicode: its strings arrive as UTF-16. */
void *GetAdaptationHbitmapOfImage2(void *hdc, void *hBitmap, int koeff, int rotation, const WCHAR16 *Name1,
	int rr1, int rr2, int rr3, const WCHAR16 *license_key, const WCHAR16 *special_hash)
{
	(void)hdc;
	(void)Name1;
	(void)rr1;
	(void)rr2;
	(void)rr3;
	(void)license_key;
	(void)special_hash;
	return adaptation(hBitmap, koeff, rotation);
}

/* The program is never registered here. */
int IsRegisteredFunction(const void *m_Key, const void *m_Hash)
{
	(void)m_Key;
	(void)m_Hash;
	return 0;
}

int IsValidKeyFunction(const void *Key, const void *Hash)
{
	(void)Key;
	(void)Hash;
	return 0;
}
