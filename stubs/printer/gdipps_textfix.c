/* Stand-in fix for the printer path: a preload library (LD_PRELOAD) that corrects libgdiplus's text
 * placement on PostScript printer surfaces. libgdiplus 6.1's pango text backend lays out and places
 * DrawString text in page units (hundredths of an inch) taken as PostScript points, while lines get
 * converted; so printed text lands 100/72 too far right and down (and too large). On PostScript
 * targets only, this draws the layout scaled by 0.72 about the user-space origin, which puts it where
 * a line drawn at the same x/y lands. Everything else goes to the real pango_cairo_show_layout.
 * The cairo functions are looked up at call time, so processes without cairo/pango are unaffected.
 * It also gives PostScript pages the queue's paper where Mono hands libgdiplus its built-in A4
 * fallback (827 x 1169 hundredths = 595 x 841 points): Mono reads the queue's default paper (Letter,
 * set by start_printer) only for the first PrinterSettings of a process and caches the rest without it. */
#define _GNU_SOURCE
#include <dlfcn.h>

typedef struct _cairo cairo_t;
typedef struct _cairo_surface cairo_surface_t;
typedef struct _PangoLayout PangoLayout;
enum { CAIRO_SURFACE_TYPE_PS = 2 }; /* cairo_surface_type_t: IMAGE = 0, PDF = 1, PS = 2 */

#define CAIRO(ret, name, ...) ret (*name)(__VA_ARGS__) = (ret (*)(__VA_ARGS__))dlsym(RTLD_DEFAULT, #name)

void pango_cairo_show_layout(cairo_t *cr, PangoLayout *layout)
{
    static void (*real)(cairo_t *, PangoLayout *);
    if (!real)
        real = (void (*)(cairo_t *, PangoLayout *))dlsym(RTLD_NEXT, "pango_cairo_show_layout");
    CAIRO(cairo_surface_t *, cairo_get_target, cairo_t *);
    CAIRO(int, cairo_surface_get_type, cairo_surface_t *);
    CAIRO(int, cairo_has_current_point, cairo_t *);
    CAIRO(void, cairo_get_current_point, cairo_t *, double *, double *);
    CAIRO(void, cairo_save, cairo_t *);
    CAIRO(void, cairo_restore, cairo_t *);
    CAIRO(void, cairo_scale, cairo_t *, double, double);
    CAIRO(void, cairo_move_to, cairo_t *, double, double);
    double x, y;
    if (!cairo_get_target || !cairo_surface_get_type || !cairo_has_current_point || !cairo_get_current_point
        || !cairo_save || !cairo_restore || !cairo_scale || !cairo_move_to
        || cairo_surface_get_type(cairo_get_target(cr)) != CAIRO_SURFACE_TYPE_PS || !cairo_has_current_point(cr)) {
        real(cr, layout);
        return;
    }
    cairo_get_current_point(cr, &x, &y); /* user space: page units taken as points */
    cairo_save(cr);
    cairo_scale(cr, 0.72, 0.72);
    cairo_move_to(cr, x, y);             /* (x, y) in the scaled space = (0.72x, 0.72y) before it */
    real(cr, layout);
    cairo_restore(cr);
}

cairo_surface_t *cairo_ps_surface_create(const char *filename, double width, double height)
{
    static cairo_surface_t *(*real)(const char *, double, double);
    if (!real)
        real = (cairo_surface_t *(*)(const char *, double, double))dlsym(RTLD_NEXT, "cairo_ps_surface_create");
    if (width == 595 && height == 841) {        /* portrait */
        width = 612;
        height = 792;
    } else if (width == 841 && height == 595) { /* landscape */
        width = 792;
        height = 612;
    }
    return real(filename, width, height);
}
