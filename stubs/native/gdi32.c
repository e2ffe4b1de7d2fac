/* Stand-in for gdi32.dll, written for oblaria: the calls of RubberbandRectangle (pens, brushes,
 * SelectObject, Rectangle, MoveToEx/LineTo, SetROP2, GetStockObject) and DeleteObject.
 *
 * Under Mono an HDC from Graphics.GetHdc() is the libgdiplus GpGraphics*, so the drawing is done
 * on it with libgdiplus. Raster-op modes are not emulated: every mode draws like R2_COPYPEN.
 * DeleteObject frees only what the stand-ins handed out or took in (pens, brushes, bitmaps of
 * CxImageFrame and the Bitmap.GetHbitmap() clones given to it); anything else, an HDC among
 * them, is left alone. */
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include "gdiplus_flat.h"

#define KIND_PEN 1
#define KIND_BRUSH 2
#define KIND_BITMAP 3

#define PS_NULL 5
#define NULL_BRUSH 5
#define WHITE_PEN 6
#define BLACK_PEN 7
#define NULL_PEN 8
#define STOCK_COUNT 9
#define R2_COPYPEN 13

/* A pen or a brush; gp is NULL for the null pen and the null brush. */
struct gdi_object
{
	int kind;
	int stock;
	void *gp;
};

/* Drawing state of one HDC while the caller has its own pen or brush selected. */
struct dc_state
{
	void *hdc;
	struct gdi_object *pen;
	struct gdi_object *brush;
	int x;
	int y;
};

typedef struct
{
	int32_t x;
	int32_t y;
} POINT32;

#define BUCKETS 1024
#define MAX_DC 64

struct entry
{
	void *handle;
	int kind;
	struct entry *next;
};

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static struct entry *table[BUCKETS];
static struct gdi_object stock[STOCK_COUNT];
static struct dc_state dcs[MAX_DC];
static int next_dc_slot;

static unsigned bucket_of(void *handle)
{
	uintptr_t v = (uintptr_t)handle;
	return (unsigned)((v >> 4) ^ (v >> 14)) % BUCKETS;
}

/* Called with lock held. */
static int registry_find(void *handle)
{
	struct entry *e;
	for (e = table[bucket_of(handle)]; e; e = e->next)
	{
		if (e->handle == handle)
		{
			return e->kind;
		}
	}
	return 0;
}

/* Called with lock held. */
static void registry_add(void *handle, int kind)
{
	struct entry *e;
	unsigned b;
	if (registry_find(handle))
	{
		return;
	}
	e = malloc(sizeof(*e));
	if (!e)
	{
		return;
	}
	b = bucket_of(handle);
	e->handle = handle;
	e->kind = kind;
	e->next = table[b];
	table[b] = e;
}

/* Called with lock held; answers the kind the handle had, 0 when it was not entered. */
static int registry_remove(void *handle)
{
	struct entry **p;
	for (p = &table[bucket_of(handle)]; *p; p = &(*p)->next)
	{
		if ((*p)->handle == handle)
		{
			struct entry *e = *p;
			int kind = e->kind;
			*p = e->next;
			free(e);
			return kind;
		}
	}
	return 0;
}

void oblaria_gdi32_register_bitmap(void *bitmap)
{
	if (!bitmap)
	{
		return;
	}
	pthread_mutex_lock(&lock);
	registry_add(bitmap, KIND_BITMAP);
	pthread_mutex_unlock(&lock);
}

/* COLORREF is 0x00BBGGRR; GDI+ wants opaque 0xAARRGGBB. */
static uint32_t argb_of(int colorref)
{
	uint32_t c = (uint32_t)colorref;
	return 0xFF000000u | ((c & 0xFF) << 16) | (c & 0xFF00) | ((c >> 16) & 0xFF);
}

static int is_stock(void *handle)
{
	return (struct gdi_object *)handle >= &stock[0] && (struct gdi_object *)handle < &stock[STOCK_COUNT];
}

/* Called with lock held: a pen or brush handle, or NULL when the handle is none of those. */
static struct gdi_object *object_of(void *handle)
{
	if (!handle)
	{
		return NULL;
	}
	if (is_stock(handle))
	{
		struct gdi_object *o = handle;
		return o->kind ? o : NULL;
	}
	int kind = registry_find(handle);
	if (kind == KIND_PEN || kind == KIND_BRUSH)
	{
		return handle;
	}
	return NULL;
}

/* Called with lock held: stock objects 0-4 (brushes), 5 (null brush), 6-7 (pens), 8 (null pen). */
static struct gdi_object *stock_object(int index)
{
	static const uint32_t brush_colors[5] = { 0xFFFFFFFFu, 0xFFC0C0C0u, 0xFF808080u, 0xFF404040u, 0xFF000000u };
	struct gdi_object *o;
	if (index < 0 || index >= STOCK_COUNT)
	{
		return NULL;
	}
	o = &stock[index];
	if (!o->kind)
	{
		o->stock = 1;
		if (index < 5)
		{
			o->kind = KIND_BRUSH;
			GdipCreateSolidFill(brush_colors[index], &o->gp);
		}
		else if (index == NULL_BRUSH)
		{
			o->kind = KIND_BRUSH;
		}
		else if (index == NULL_PEN)
		{
			o->kind = KIND_PEN;
		}
		else
		{
			o->kind = KIND_PEN;
			GdipCreatePen1(index == WHITE_PEN ? 0xFFFFFFFFu : 0xFF000000u, 1.0f, GP_UNIT_WORLD, &o->gp);
		}
	}
	return o;
}

/* Called with lock held. A DC without an entry has the stock black pen and white brush. */
static struct dc_state *dc_find(void *hdc, int create)
{
	int i;
	for (i = 0; i < MAX_DC; i++)
	{
		if (dcs[i].hdc == hdc)
		{
			return &dcs[i];
		}
	}
	if (!create)
	{
		return NULL;
	}
	for (i = 0; i < MAX_DC; i++)
	{
		if (!dcs[i].hdc)
		{
			break;
		}
	}
	if (i == MAX_DC)
	{
		i = next_dc_slot;
		next_dc_slot = (next_dc_slot + 1) % MAX_DC;
	}
	dcs[i].hdc = hdc;
	dcs[i].pen = stock_object(BLACK_PEN);
	dcs[i].brush = stock_object(0);
	dcs[i].x = 0;
	dcs[i].y = 0;
	return &dcs[i];
}

/* libgdiplus refuses to draw on a Graphics whose HDC is out (GetHdc marks it busy), so the HDC
 * is handed back for the drawing call and taken again afterwards. */
static int dc_unlock(void *hdc)
{
	return GdipReleaseDC(hdc, hdc) == GP_OK;
}

static void dc_relock(void *hdc, int was_locked)
{
	void *again;
	if (was_locked)
	{
		GdipGetDC(hdc, &again);
	}
}

void *CreatePen(int style, int width, int color)
{
	struct gdi_object *o = calloc(1, sizeof(*o));
	if (!o)
	{
		return NULL;
	}
	o->kind = KIND_PEN;
	if (style != PS_NULL)
	{
		if (GdipCreatePen1(argb_of(color), width < 1 ? 1.0f : (float)width, GP_UNIT_WORLD, &o->gp) != GP_OK)
		{
			free(o);
			return NULL;
		}
		/* PS_SOLID, PS_DASH, PS_DOT, PS_DASHDOT, PS_DASHDOTDOT share GDI+'s DashStyle numbers. */
		if (style >= 1 && style <= 4)
		{
			GdipSetPenDashStyle(o->gp, style);
		}
	}
	pthread_mutex_lock(&lock);
	registry_add(o, KIND_PEN);
	pthread_mutex_unlock(&lock);
	return o;
}

void *CreateSolidBrush(int color)
{
	struct gdi_object *o = calloc(1, sizeof(*o));
	if (!o)
	{
		return NULL;
	}
	o->kind = KIND_BRUSH;
	if (GdipCreateSolidFill(argb_of(color), &o->gp) != GP_OK)
	{
		free(o);
		return NULL;
	}
	pthread_mutex_lock(&lock);
	registry_add(o, KIND_BRUSH);
	pthread_mutex_unlock(&lock);
	return o;
}

void *GetStockObject(int index)
{
	struct gdi_object *o;
	pthread_mutex_lock(&lock);
	o = stock_object(index);
	pthread_mutex_unlock(&lock);
	return o;
}

/* Selects a pen or brush into the DC and answers the one it replaces (NULL for anything else). */
void *SelectObject(void *hdc, void *handle)
{
	struct gdi_object *o;
	struct gdi_object *old = NULL;
	struct dc_state *dc;
	pthread_mutex_lock(&lock);
	o = object_of(handle);
	if (hdc && o)
	{
		dc = dc_find(hdc, 1);
		if (o->kind == KIND_PEN)
		{
			old = dc->pen;
			dc->pen = o;
		}
		else
		{
			old = dc->brush;
			dc->brush = o;
		}
		/* Back to the defaults: the entry is not needed any more. */
		if (dc->pen == stock_object(BLACK_PEN) && dc->brush == stock_object(0))
		{
			dc->hdc = NULL;
		}
	}
	pthread_mutex_unlock(&lock);
	return old;
}

int SetROP2(void *hdc, int mode)
{
	(void)hdc;
	(void)mode;
	return R2_COPYPEN;
}

/* Fills the inside with the selected brush and outlines it with the selected pen; as in GDI, the
 * right and bottom edges are X2 - 1 and Y2 - 1. */
void Rectangle(void *hdc, int x1, int y1, int x2, int y2)
{
	struct dc_state *dc;
	struct gdi_object *pen;
	struct gdi_object *brush;
	int locked;
	if (!hdc)
	{
		return;
	}
	pthread_mutex_lock(&lock);
	dc = dc_find(hdc, 0);
	pen = dc ? dc->pen : stock_object(BLACK_PEN);
	brush = dc ? dc->brush : stock_object(0);
	locked = dc_unlock(hdc);
	if (brush && brush->gp && x2 > x1 && y2 > y1)
	{
		GdipFillRectangleI(hdc, brush->gp, x1, y1, x2 - x1, y2 - y1);
	}
	if (pen && pen->gp)
	{
		GdipDrawRectangleI(hdc, pen->gp, x1, y1, x2 - x1 - 1, y2 - y1 - 1);
	}
	dc_relock(hdc, locked);
	pthread_mutex_unlock(&lock);
}

void MoveToEx(void *hdc, int x, int y, POINT32 *previous)
{
	struct dc_state *dc;
	if (!hdc)
	{
		return;
	}
	pthread_mutex_lock(&lock);
	dc = dc_find(hdc, 1);
	if (previous)
	{
		previous->x = dc->x;
		previous->y = dc->y;
	}
	dc->x = x;
	dc->y = y;
	pthread_mutex_unlock(&lock);
}

/* Draws with the selected pen from the current position to (x, y), which becomes current. */
void LineTo(void *hdc, int x, int y)
{
	struct dc_state *dc;
	int locked;
	if (!hdc)
	{
		return;
	}
	pthread_mutex_lock(&lock);
	dc = dc_find(hdc, 1);
	if (dc->pen && dc->pen->gp)
	{
		locked = dc_unlock(hdc);
		GdipDrawLineI(hdc, dc->pen->gp, dc->x, dc->y, x, y);
		dc_relock(hdc, locked);
	}
	dc->x = x;
	dc->y = y;
	pthread_mutex_unlock(&lock);
}

/* Frees a pen, a brush or a bitmap the stand-ins know of; stock objects and unknown handles
 * (an HDC, say) are left alone and answer 0. */
int DeleteObject(void *handle)
{
	int kind;
	int i;
	if (!handle || is_stock(handle))
	{
		return 0;
	}
	pthread_mutex_lock(&lock);
	kind = registry_remove(handle);
	if (kind == KIND_PEN || kind == KIND_BRUSH)
	{
		struct gdi_object *o = handle;
		for (i = 0; i < MAX_DC; i++)
		{
			if (dcs[i].hdc && dcs[i].pen == o)
			{
				dcs[i].pen = stock_object(BLACK_PEN);
			}
			if (dcs[i].hdc && dcs[i].brush == o)
			{
				dcs[i].brush = stock_object(0);
			}
		}
		if (o->gp)
		{
			if (kind == KIND_PEN)
			{
				GdipDeletePen(o->gp);
			}
			else
			{
				GdipDeleteBrush(o->gp);
			}
		}
		free(o);
	}
	else if (kind == KIND_BITMAP)
	{
		GdipDisposeImage(handle);
	}
	pthread_mutex_unlock(&lock);
	return kind != 0;
}
