/*
 * Stand-in for the one Gdi32.dll call of the agent's main window (001 lorreBex):
 * CreateRoundRectRgn, whose handle the window passes to Region.FromHrgn. Under Mono a region
 * handle is a libgdiplus GpRegion, so the stand-in builds that region (a rectangle with rounded
 * corners) with libgdiplus itself; 0 when libgdiplus cannot be had.
 * Build: gcc -shared -fPIC -o out/Gdi32.so stubs/native/Gdi32.c
 */
#include <dlfcn.h>
#include <stddef.h>

typedef int (*CreatePath_t)(int, void **);
typedef int (*AddPathArc_t)(void *, float, float, float, float, float, float);
typedef int (*AddPathLine_t)(void *, float, float, float, float);
typedef int (*ClosePathFigure_t)(void *);
typedef int (*CreateRegionPath_t)(void *, void **);
typedef int (*DeletePath_t)(void *);

void *CreateRoundRectRgn(int x1, int y1, int x2, int y2, int w, int h)
{
    static void *lib = NULL;
    if (lib == NULL)
    {
        lib = dlopen("libgdiplus.so.0", RTLD_LAZY);
        if (lib == NULL)
            lib = dlopen("libgdiplus.so", RTLD_LAZY);
        if (lib == NULL)
            return NULL;
    }
    CreatePath_t createPath = (CreatePath_t)dlsym(lib, "GdipCreatePath");
    AddPathArc_t addArc = (AddPathArc_t)dlsym(lib, "GdipAddPathArc");
    ClosePathFigure_t closeFigure = (ClosePathFigure_t)dlsym(lib, "GdipClosePathFigure");
    CreateRegionPath_t createRegion = (CreateRegionPath_t)dlsym(lib, "GdipCreateRegionPath");
    DeletePath_t deletePath = (DeletePath_t)dlsym(lib, "GdipDeletePath");
    if (!createPath || !addArc || !closeFigure || !createRegion || !deletePath)
        return NULL;

    float left = x1, top = y1, right = x2, bottom = y2;
    float ew = w > 0 ? w : 1, eh = h > 0 ? h : 1;
    void *path = NULL, *region = NULL;
    if (createPath(0 /* FillModeAlternate */, &path) != 0)
        return NULL;
    addArc(path, left, top, ew, eh, 180, 90);
    addArc(path, right - ew, top, ew, eh, 270, 90);
    addArc(path, right - ew, bottom - eh, ew, eh, 0, 90);
    addArc(path, left, bottom - eh, ew, eh, 90, 90);
    closeFigure(path);
    if (createRegion(path, &region) != 0)
        region = NULL;
    deletePath(path);
    return region;
}
