/*
 * Stands in for the Win32 DLLs that GDIDraw_grid calls through DllImport, which Mono on
 * Linux does not have: kernel32's GetPrivateProfileString, read from the file with Windows'
 * rules, and the GDI calls of gdi32 and user32, handed on to libgdiplus. On Mono the HDC
 * from Graphics.GetHdc() is libgdiplus's graphics, and the font from Font.ToHfont() is its
 * GpFont. App.config maps kernel32, gdi32 and user32 to this library.
 */
#include <ctype.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef struct
{
	float x, y, width, height;
} RectF;

typedef struct
{
	int left, top, right, bottom;
} RECT;

/* libgdiplus */
int GdipCreateFromHDC(void *hdc, void **graphics);
int GdipDeleteGraphics(void *graphics);
int GdipFlush(void *graphics, int intention);
int GdipCreatePen1(uint32_t argb, float width, int unit, void **pen);
int GdipDeletePen(void *pen);
int GdipDrawLineI(void *graphics, void *pen, int x1, int y1, int x2, int y2);
int GdipCreateSolidFill(uint32_t argb, void **brush);
int GdipDeleteBrush(void *brush);
int GdipFillRectangleI(void *graphics, void *brush, int x, int y, int width, int height);
int GdipMeasureString(void *graphics, const uint16_t *text, int length, void *font, const RectF *layout, void *format, RectF *bounds, int *fitted, int *lines);
int GdipDrawString(void *graphics, const uint16_t *text, int length, void *font, const RectF *layout, void *format, void *brush);
/* glib, which libgdiplus uses */
uint16_t *g_utf8_to_utf16(const char *text, long length, long *read, long *written, void **error);
void g_free(void *memory);

enum { TRANSPARENT = 1, OPAQUE = 2 };
enum { PEN, BRUSH };

/* a pen or a brush made here */
typedef struct gdiobj
{
	int kind;
	uint32_t color;
	int width;
	struct gdiobj *next;
} gdiobj;

static gdiobj stockPen = { PEN, 0, 1, NULL };
static gdiobj *objects;

/* the state of the DC last drawn on; a new DC starts with Windows' defaults */
static struct
{
	void *hdc;
	gdiobj *pen;
	void *font;
	uint32_t bkColor;
	uint32_t textColor;
	int bkMode;
	int x, y;
} dc;

static void *Dc(void *hdc)
{
	if(dc.hdc != hdc)
	{
		dc.hdc = hdc;
		dc.pen = &stockPen;
		dc.font = NULL;
		dc.bkColor = 0xFFFFFF;
		dc.textColor = 0;
		dc.bkMode = OPAQUE;
		dc.x = dc.y = 0;
	}
	return hdc;
}

/* COLORREF 0x00BBGGRR to ARGB 0xFFRRGGBB */
static uint32_t Argb(uint32_t color)
{
	return 0xFF000000 | (color & 0xFF) << 16 | (color & 0xFF00) | (color >> 16 & 0xFF);
}

static gdiobj *Created(void *handle)
{
	gdiobj *obj;
	for(obj = objects; obj != NULL && obj != handle; obj = obj->next)
		;
	return obj;
}

static gdiobj *Create(int kind, uint32_t color, int width)
{
	gdiobj *obj = malloc(sizeof(gdiobj));
	obj->kind = kind;
	obj->color = color;
	obj->width = width;
	obj->next = objects;
	objects = obj;
	return obj;
}

void *CreatePen(int style, int width, uint32_t color)
{
	return Create(PEN, color, width < 1 ? 1 : width);
}

void *CreateSolidBrush(uint32_t color)
{
	return Create(BRUSH, color, 0);
}

/* frees only a pen or brush made here */
int DeleteObject(void *handle)
{
	gdiobj **link;
	for(link = &objects; *link != NULL; link = &(*link)->next)
	{
		if(*link == handle)
		{
			*link = (*link)->next;
			free(handle);
			return 1;
		}
	}
	return 0;
}

/* selects a pen, or else a font, and returns the one selected before */
void *SelectObject(void *hdc, void *handle)
{
	void *old;
	gdiobj *obj = Created(handle);
	Dc(hdc);
	if(handle == &stockPen || (obj != NULL && obj->kind == PEN))
	{
		old = dc.pen;
		dc.pen = handle;
	}
	else
	{
		old = dc.font;
		dc.font = handle;
	}
	return old;
}

uint32_t SetBkColor(void *hdc, uint32_t color)
{
	uint32_t old;
	Dc(hdc);
	old = dc.bkColor;
	dc.bkColor = color;
	return old;
}

uint32_t SetTextColor(void *hdc, uint32_t color)
{
	uint32_t old;
	Dc(hdc);
	old = dc.textColor;
	dc.textColor = color;
	return old;
}

int SetBkMode(void *hdc, int mode)
{
	int old;
	Dc(hdc);
	old = dc.bkMode;
	dc.bkMode = mode;
	return old;
}

int MoveToEx(void *hdc, int x, int y, int *previous)
{
	Dc(hdc);
	if(previous != NULL)
	{
		previous[0] = dc.x;
		previous[1] = dc.y;
	}
	dc.x = x;
	dc.y = y;
	return 1;
}

int LineTo(void *hdc, int x, int y)
{
	void *graphics, *pen;
	if(GdipCreateFromHDC(Dc(hdc), &graphics) != 0)
	{
		return 0;
	}
	GdipCreatePen1(Argb(dc.pen->color), dc.pen->width, 0, &pen);
	GdipDrawLineI(graphics, pen, dc.x, dc.y, x, y);
	GdipDeletePen(pen);
	GdipFlush(graphics, 0);
	GdipDeleteGraphics(graphics);
	dc.x = x;
	dc.y = y;
	return 1;
}

static void Fill(void *graphics, uint32_t color, int x, int y, int width, int height)
{
	void *brush;
	GdipCreateSolidFill(Argb(color), &brush);
	GdipFillRectangleI(graphics, brush, x, y, width, height);
	GdipDeleteBrush(brush);
}

int FillRect(void *hdc, const RECT *rect, void *handle)
{
	void *graphics;
	gdiobj *brush = Created(handle);
	if(brush == NULL || brush->kind != BRUSH || GdipCreateFromHDC(hdc, &graphics) != 0)
	{
		return 0;
	}
	Fill(graphics, brush->color, rect->left, rect->top, rect->right - rect->left, rect->bottom - rect->top);
	GdipFlush(graphics, 0);
	GdipDeleteGraphics(graphics);
	return 1;
}

/* Mono passes the text as UTF-8; count is its length in UTF-16 characters */
int TextOut(void *hdc, int x, int y, const char *text, int count)
{
	void *graphics, *brush;
	long length;
	RectF layout = { x, y, 0, 0 }, bounds;
	uint16_t *wide = g_utf8_to_utf16(text, -1, NULL, &length, NULL);
	Dc(hdc);
	if(wide == NULL || dc.font == NULL || GdipCreateFromHDC(hdc, &graphics) != 0)
	{
		g_free(wide);
		return 0;
	}
	if(count < length)
	{
		length = count;
	}
	if(dc.bkMode != TRANSPARENT)
	{
		GdipMeasureString(graphics, wide, length, dc.font, &layout, NULL, &bounds, NULL, NULL);
		Fill(graphics, dc.bkColor, x, y, (int)bounds.width, (int)bounds.height);
	}
	GdipCreateSolidFill(Argb(dc.textColor), &brush);
	GdipDrawString(graphics, wide, length, dc.font, &layout, NULL, brush);
	GdipDeleteBrush(brush);
	GdipFlush(graphics, 0);
	GdipDeleteGraphics(graphics);
	g_free(wide);
	return 1;
}

static char *Trim(char *text)
{
	char *end = text + strlen(text);
	while(isspace((unsigned char)*text))
	{
		text++;
	}
	while(end > text && isspace((unsigned char)end[-1]))
	{
		*--end = '\0';
	}
	return text;
}

/* the value of key in section, both found without regard to case, or the default */
int GetPrivateProfileString(const char *section, const char *key, const char *def, char *result, unsigned size, const char *filename)
{
	char line[1024], *text, *equals;
	const char *value = def != NULL ? def : "";
	int inSection = 0;
	size_t length;
	FILE *file = fopen(filename, "r");
	while(file != NULL && fgets(line, sizeof line, file) != NULL)
	{
		text = Trim(line);
		length = strlen(text);
		if(*text == '[' && text[length - 1] == ']')
		{
			text[length - 1] = '\0';
			inSection = strcasecmp(Trim(text + 1), section) == 0;
		}
		else if(inSection && (equals = strchr(text, '=')) != NULL)
		{
			*equals = '\0';
			if(strcasecmp(Trim(text), key) == 0)
			{
				value = Trim(equals + 1);
				break;
			}
		}
	}
	if(size == 0)
	{
		length = 0;
	}
	else
	{
		length = strlen(value);
		if(length > size - 1)
		{
			length = size - 1;
		}
		memmove(result, value, length);
		result[length] = '\0';
	}
	if(file != NULL)
	{
		fclose(file);
	}
	return (int)length;
}
