/*
 * A stand-in for Windows' user32.dll, for running the skin engine under Mono on X11.
 *
 * Mono loads it as libuser32.dll.so, found beside IrisSkin4.dll, for the engine's
 * DllImport("user32.dll") calls, and it holds only the functions that NativeMethods.cs declares.
 * They are answered from the X server, from libgdiplus (the graphics behind Mono's
 * System.Drawing) and from Mono's own window layer, System.Windows.Forms.XplatUI, which is called
 * through the embedding functions that the running mono runtime exports.
 *
 * Under Mono each control has two X windows: the whole window, which carries the border Mono
 * draws, and inside it the client window, whose id is Control.Handle. GetWindowDC, GetWindowRect
 * and GetParent work on the whole window, the X parent of the handle, as Windows' own work on the
 * window with its border.
 *
 * Build (the library's project does this on each build):
 *   gcc -shared -fPIC -o libuser32.dll.so user32.c -lX11 -lgdiplus
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>

/* The mono runtime's embedding functions; the process that loads this library exports them. */
typedef struct _MonoObject MonoObject;
extern void *mono_get_root_domain(void);
extern void *mono_domain_get(void);
extern void *mono_thread_attach(void *domain);
extern void *mono_image_loaded(const char *name);
extern void *mono_class_from_name(void *image, const char *name_space, const char *name);
extern void *mono_class_get_method_from_name(void *klass, const char *name, int param_count);
extern void *mono_class_get_field_from_name(void *klass, const char *name);
extern void *mono_class_vtable(void *domain, void *klass);
extern void mono_field_static_get_value(void *vtable, void *field, void *value);
extern MonoObject *mono_runtime_invoke(void *method, void *obj, void **params, MonoObject **exc);
extern void *mono_object_unbox(MonoObject *obj);
extern uint32_t mono_gchandle_new(MonoObject *obj, int pinned);
extern MonoObject *mono_gchandle_get_target(uint32_t handle);
extern void mono_gchandle_free(uint32_t handle);

/* libgdiplus: a graphics object on an X drawable is what Mono's Graphics.FromHdc takes as HDC. */
extern int GdipCreateFromXDrawable_linux(Drawable d, Display *dpy, void **graphics);
extern int GdipDeleteGraphics(void *graphics);

typedef struct { int left, top, right, bottom; } RECT;
typedef struct { int x, y; } POINT;

typedef struct {
	void *hdc;
	int fErase;
	RECT rcPaint;
	int fRestore;
	int fIncUpdate;
	unsigned char rgbReserved[32];
} PAINTSTRUCT;

#define WM_PAINT 0x000F
#define WM_ERASEBKGND 0x0014
#define WM_NCPAINT 0x0085

/* Mono's System.Windows.Forms, after attaching the calling thread to the runtime if it is not. */
static void *swf(void)
{
	static void *image;

	if (!mono_domain_get())
		mono_thread_attach(mono_get_root_domain());
	if (!image)
		image = mono_image_loaded("System.Windows.Forms");
	return image;
}

/* Calls a method of a System.Windows.Forms class; NULL when it is missing or throws. */
static MonoObject *call(const char *klass, const char *method, int argc, void *obj, void **args)
{
	void *k = swf() ? mono_class_from_name(swf(), "System.Windows.Forms", klass) : NULL;
	void *m = k ? mono_class_get_method_from_name(k, method, argc) : NULL;
	MonoObject *exc = NULL;
	MonoObject *result;

	if (!m)
		return NULL;
	result = mono_runtime_invoke(m, obj, args, &exc);
	return exc ? NULL : result;
}

/*
 * Mono's own display connection in the calling application domain, so that what is drawn here
 * keeps its order with Mono's drawing.
 */
static Display *display(void)
{
	static Display *dpy;
	static void *domain;
	void *k;

	if (dpy && domain == mono_domain_get())
		return dpy;
	dpy = NULL;
	k = swf() ? mono_class_from_name(swf(), "System.Windows.Forms", "XplatUIX11") : NULL;
	domain = mono_domain_get();
	if (k)
	{
		void *field = mono_class_get_field_from_name(k, "DisplayHandle");
		if (field)
			mono_field_static_get_value(mono_class_vtable(domain, k), field, &dpy);
	}
	if (!dpy)
		dpy = XOpenDisplay(NULL);
	return dpy;
}

static Window parent_of(Window w)
{
	Window root, parent = 0, *children = NULL;
	unsigned int n;

	if (!XQueryTree(display(), w, &root, &parent, &children, &n))
		return 0;
	if (children)
		XFree(children);
	return parent;
}

/* The whole window of a control: the X parent of its client window. */
static Window whole_window(void *hWnd)
{
	return parent_of((Window)hWnd);
}

/* A Message for hWnd, made by Message.Create; the box stays on the caller's stack. */
static void *message(MonoObject **box, void *hWnd, int msg)
{
	void *zero = NULL;
	void *args[] = { &hWnd, &msg, &zero, &zero };

	*box = call("Message", "Create", 4, NULL, args);
	return *box ? mono_object_unbox(*box) : NULL;
}

/* ---- painting ---- */

/*
 * A window DC draws on the whole window, the client window included, as Windows' does. It is a
 * graphics object on a pixmap that starts as a copy of what the window shows; ReleaseDC copies
 * the pixels that the drawing changed back over the window and its children, and leaves the rest,
 * which may have been drawn on the window meanwhile, as it is. Windows paints a window's frame
 * before its client area; Mono may still hold the frame's WM_NCPAINT when a skin draws over the
 * frame after WM_PAINT, so GetWindowDC delivers it first.
 */
typedef struct {
	void *graphics;
	Window window;
	Pixmap pixmap;
	XImage *before;
	GC gc;
	unsigned int width, height;
} WindowDC;

static WindowDC dcs[16];

static intptr_t send(void *hWnd, uint32_t msg, intptr_t wParam, intptr_t lParam);

/* Whether Mono has the window's frame still to paint. */
static int frame_pending(void *hWnd)
{
	void *args[] = { &hWnd };
	MonoObject *hwnd = call("Hwnd", "ObjectFromHandle", 1, NULL, args);
	MonoObject *pending = hwnd ? call("Hwnd", "get_NCExposePending", 0, hwnd, NULL) : NULL;

	return pending && *(unsigned char *)mono_object_unbox(pending);
}

void *GetWindowDC(void *hWnd)
{
	Display *dpy = display();
	Window w = whole_window(hWnd);
	XWindowAttributes a;
	XGCValues v;
	WindowDC *dc = NULL;
	int i;

	for (i = 0; i < 16 && !dc; i++)
		if (!dcs[i].graphics)
			dc = &dcs[i];
	if (!dc || !w || !XGetWindowAttributes(dpy, w, &a))
		return NULL;
	if (frame_pending(hWnd))
		send(hWnd, WM_NCPAINT, 0, 0);
	dc->window = w;
	dc->width = a.width > 0 ? a.width : 1;
	dc->height = a.height > 0 ? a.height : 1;
	v.subwindow_mode = IncludeInferiors;
	v.graphics_exposures = False;
	dc->gc = XCreateGC(dpy, w, GCSubwindowMode | GCGraphicsExposures, &v);
	dc->pixmap = XCreatePixmap(dpy, w, dc->width, dc->height, a.depth);
	XCopyArea(dpy, w, dc->pixmap, dc->gc, 0, 0, dc->width, dc->height, 0, 0);
	dc->before = XGetImage(dpy, dc->pixmap, 0, 0, dc->width, dc->height, AllPlanes, ZPixmap);
	if (!dc->before || GdipCreateFromXDrawable_linux(dc->pixmap, dpy, &dc->graphics) != 0)
	{
		if (dc->before)
			XDestroyImage(dc->before);
		XFreePixmap(dpy, dc->pixmap);
		XFreeGC(dpy, dc->gc);
		dc->graphics = NULL;
	}
	return dc->graphics;
}

int ReleaseDC(void *hWnd, void *hDC)
{
	Display *dpy = display();
	WindowDC *dc = NULL;
	XImage *after;
	XRectangle *runs;
	int i, n = 0;
	unsigned int x, y, start;

	for (i = 0; i < 16 && !dc; i++)
		if (hDC && dcs[i].graphics == hDC)
			dc = &dcs[i];
	if (!dc)
		return 0;
	GdipDeleteGraphics(dc->graphics);
	dc->graphics = NULL;
	after = XGetImage(dpy, dc->pixmap, 0, 0, dc->width, dc->height, AllPlanes, ZPixmap);
	runs = after ? malloc(sizeof *runs * (dc->width / 2 + 1) * dc->height) : NULL;
	/* The changed pixels, as runs along each row. */
	for (y = 0; runs && y < dc->height; y++)
	{
		for (x = 0; x < dc->width; x++)
		{
			if (XGetPixel(after, x, y) == XGetPixel(dc->before, x, y))
				continue;
			for (start = x; x < dc->width && XGetPixel(after, x, y) != XGetPixel(dc->before, x, y); x++)
				;
			runs[n].x = start;
			runs[n].y = y;
			runs[n].width = x - start;
			runs[n++].height = 1;
		}
	}
	if (n > 0)
	{
		XSetClipRectangles(dpy, dc->gc, 0, 0, runs, n, YXBanded);
		XCopyArea(dpy, dc->pixmap, dc->window, dc->gc, 0, 0, dc->width, dc->height, 0, 0);
	}
	free(runs);
	if (after)
		XDestroyImage(after);
	XDestroyImage(dc->before);
	XFreePixmap(dpy, dc->pixmap);
	XFreeGC(dpy, dc->gc);
	XFlush(dpy);
	return 1;
}

/*
 * BeginPaint and EndPaint run Mono's own paint start and end for the client window
 * (XplatUI.PaintEventStart and PaintEventEnd), which clear the pending paint that would otherwise
 * bring WM_PAINT back again and again. The hdc is a graphics object on the client window and
 * rcPaint the area Mono had to paint. As Windows' BeginPaint does, it sends WM_ERASEBKGND when
 * there is such an area: Mono keeps no erase mark, so every paint is taken to need it, and a
 * BeginPaint made while that message is handled finds nothing left to paint.
 */
static struct { void *hWnd; uint32_t paint; } paints[16];
static int paint_count;

void *BeginPaint(void *hWnd, PAINTSTRUCT *ps)
{
	MonoObject *box, *paint, *clip;
	unsigned char client = 1;
	int *area;
	void *args[3];

	memset(ps, 0, sizeof *ps);
	args[0] = message(&box, hWnd, WM_PAINT);
	args[1] = &hWnd;
	args[2] = &client;
	paint = args[0] ? call("XplatUI", "PaintEventStart", 3, NULL, args) : NULL;
	if (!paint)
		return NULL;
	if (paint_count < 16)
	{
		paints[paint_count].hWnd = hWnd;
		paints[paint_count++].paint = mono_gchandle_new(paint, 0);
	}
	GdipCreateFromXDrawable_linux((Window)hWnd, display(), &ps->hdc);
	clip = call("PaintEventArgs", "get_ClipRectangle", 0, paint, NULL);
	if (clip)
	{
		area = mono_object_unbox(clip);
		ps->rcPaint.left = area[0];
		ps->rcPaint.top = area[1];
		ps->rcPaint.right = area[0] + area[2];
		ps->rcPaint.bottom = area[1] + area[3];
		if (area[2] > 0 && area[3] > 0)
			ps->fErase = send(hWnd, WM_ERASEBKGND, (intptr_t)ps->hdc, 0) == 0;
	}
	return ps->hdc;
}

int EndPaint(void *hWnd, PAINTSTRUCT *ps)
{
	MonoObject *box;
	unsigned char client = 1;
	void *args[4];
	int i;

	if (ps->hdc)
		GdipDeleteGraphics(ps->hdc);
	ps->hdc = NULL;
	for (i = paint_count - 1; i >= 0; i--)
	{
		if (paints[i].hWnd != hWnd)
			continue;
		args[0] = message(&box, hWnd, WM_PAINT);
		args[1] = &hWnd;
		args[2] = &client;
		args[3] = mono_gchandle_get_target(paints[i].paint);
		if (args[0])
			call("XplatUI", "PaintEventEnd", 4, NULL, args);
		mono_gchandle_free(paints[i].paint);
		for (paint_count--; i < paint_count; i++)
			paints[i] = paints[i + 1];
		break;
	}
	XFlush(display());
	return 1;
}

/* ---- window geometry and the pointer ---- */

int GetWindowRect(void *hWnd, RECT *rect)
{
	Display *dpy = display();
	Window w = whole_window(hWnd), child;
	XWindowAttributes a;
	int x, y;

	if (!w || !XGetWindowAttributes(dpy, w, &a))
		return 0;
	XTranslateCoordinates(dpy, w, a.root, 0, 0, &x, &y, &child);
	rect->left = x;
	rect->top = y;
	rect->right = x + a.width;
	rect->bottom = y + a.height;
	return 1;
}

int ScreenToClient(void *hWnd, POINT *pt)
{
	Display *dpy = display();
	Window child;

	return XTranslateCoordinates(dpy, DefaultRootWindow(dpy), (Window)hWnd, pt->x, pt->y, &pt->x, &pt->y, &child);
}

int GetCursorPos(POINT *pt)
{
	Display *dpy = display();
	Window root, child;
	int x, y;
	unsigned int mask;

	return XQueryPointer(dpy, DefaultRootWindow(dpy), &root, &child, &pt->x, &pt->y, &x, &y, &mask);
}

/* The pointer's screen position now; Mono keeps no position per message. */
int GetMessagePos(void)
{
	POINT pt = { 0, 0 };

	GetCursorPos(&pt);
	return ((pt.y & 0xFFFF) << 16) | (pt.x & 0xFFFF);
}

/* The parent control's client window: the X parent of the whole window, none at the root. */
void *GetParent(void *hWnd)
{
	Window w = whole_window(hWnd);
	Window parent = w ? parent_of(w) : 0;

	return parent && parent != DefaultRootWindow(display()) ? (void *)parent : NULL;
}

/* Mono's controls carry no dialog ids. */
int GetDlgCtrlID(void *hWnd)
{
	return 0;
}

/* ---- messages and capture, through Mono's window layer ---- */

static intptr_t send(void *hWnd, uint32_t msg, intptr_t wParam, intptr_t lParam)
{
	void *args[] = { &hWnd, &msg, &wParam, &lParam };
	MonoObject *result = call("XplatUI", "SendMessage", 4, NULL, args);

	return result ? *(intptr_t *)mono_object_unbox(result) : 0;
}

/*
 * The callers also declare int and uint forms of wParam and lParam, which leave the upper half of
 * the register undefined; every value they send fits in 32 bits, so both are taken from the lower
 * half.
 */
intptr_t SendMessage(void *hWnd, uint32_t msg, intptr_t wParam, intptr_t lParam)
{
	return send(hWnd, msg, (int32_t)wParam, (int32_t)lParam);
}

int PostMessage(void *hWnd, uint32_t msg, intptr_t wParam, intptr_t lParam)
{
	intptr_t wp = (int32_t)wParam, lp = (int32_t)lParam;
	void *args[] = { &hWnd, &msg, &wp, &lp };
	MonoObject *result = call("XplatUI", "PostMessage", 4, NULL, args);

	return result ? *(unsigned char *)mono_object_unbox(result) : 0;
}

/* The window holding Mono's pointer grab, or none. */
static void *grab_window(void)
{
	void *hWnd = NULL;
	unsigned char confined;
	int bounds[4];
	void *args[] = { &hWnd, &confined, bounds };

	call("XplatUI", "GrabInfo", 3, NULL, args);
	return hWnd;
}

/*
 * Capture goes through the control's Capture property, so that Mono knows of it and lets it go on
 * the button's release as Windows does; a window without a control is grabbed directly.
 */
static void capture(void *hWnd, unsigned char on)
{
	void *handle_args[] = { &hWnd };
	MonoObject *control = call("Control", "FromHandle", 1, NULL, handle_args);
	void *capture_args[] = { &on };
	void *zero = NULL;
	void *grab_args[] = { &hWnd, &zero };

	if (control)
		call("Control", "set_Capture", 1, control, capture_args);
	else if (on)
		call("XplatUI", "GrabWindow", 2, NULL, grab_args);
	else
		call("XplatUI", "UngrabWindow", 1, NULL, handle_args);
}

void *SetCapture(void *hWnd)
{
	void *previous = grab_window();

	capture(hWnd, 1);
	return previous;
}

int ReleaseCapture(void)
{
	void *hWnd = grab_window();

	if (hWnd)
		capture(hWnd, 0);
	return 1;
}

/* ---- scroll bars: Mono's controls have no native ones ---- */

int GetScrollBarInfo(void *hWnd, uint32_t idObject, void *psbi)
{
	return 0;
}

int GetScrollInfo(void *hWnd, int fnBar, void *lpsi)
{
	return 0;
}

/* ---- system values ---- */

/*
 * The system colours (0x00BBGGRR) by COLOR_ index: the plain defaults of Windows' classic look,
 * as no desktop here has a colour scheme.
 */
static const uint32_t sys_colors[] = {
	0xC8D0D4, 0xA56E3A, 0x6A240A, 0x808080, 0xC8D0D4, 0xFFFFFF, 0x000000, 0x000000,
	0x000000, 0xFFFFFF, 0xC8D0D4, 0xC8D0D4, 0x808080, 0x6A240A, 0xFFFFFF, 0xC8D0D4,
	0x808080, 0x808080, 0x000000, 0xC8D0D4, 0xFFFFFF, 0x404040, 0xC8D0D4, 0x000000,
	0xE1FFFF, 0xB5B5B5, 0x800000, 0xF0CAA6, 0xC0C0C0, 0x6A240A, 0xC8D0D4
};

int GetSysColor(int nIndex)
{
	return nIndex >= 0 && nIndex < (int)(sizeof sys_colors / sizeof *sys_colors) ? (int)sys_colors[nIndex] : 0;
}

/* SM_CXVSCROLL and SM_CXHSCROLL: the width of Mono's scroll bars and of their arrows. */
int GetSystemMetrics(int nIndex)
{
	switch (nIndex)
	{
	case 2:
	case 21:
		return 16;
	default:
		return 0;
	}
}

/* ---- window longs: a value per window and index, 0 until set ---- */

static struct { void *hWnd; int index; uint32_t value; } longs[256];
static int long_count;

uint32_t GetWindowLong(void *hWnd, int nIndex)
{
	int i;

	for (i = 0; i < long_count; i++)
		if (longs[i].hWnd == hWnd && longs[i].index == nIndex)
			return longs[i].value;
	return 0;
}

uint32_t SetWindowLong(void *hWnd, int nIndex, uint32_t dwNewLong)
{
	uint32_t previous;
	int i;

	for (i = 0; i < long_count; i++)
	{
		if (longs[i].hWnd == hWnd && longs[i].index == nIndex)
		{
			previous = longs[i].value;
			longs[i].value = dwNewLong;
			return previous;
		}
	}
	if (long_count < 256)
	{
		longs[long_count].hWnd = hWnd;
		longs[long_count].index = nIndex;
		longs[long_count++].value = dwNewLong;
	}
	return 0;
}

/* ---- MessageBox: there is no native one; the text goes to stderr and the answer is IDOK ---- */

int MessageBox(void *hWnd, const char *text, const char *caption, uint32_t type)
{
	fprintf(stderr, "%s: %s\n", caption ? caption : "", text ? text : "");
	return 1;
}
