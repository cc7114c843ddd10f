/*
 * Stand-in for the Win32 DLLs the program declares (Gdi32, user32, setupapi, kernel32), which
 * do not exist under Mono. RenlaNex.exe.config maps those DLL names to this library; Windows
 * ignores the map and uses the real DLLs. Only the functions the code declares are here.
 */
#include <stdint.h>
#include <stddef.h>

/* libgdiplus, already loaded by System.Drawing under Mono. */
typedef void GpPath;
typedef void GpRegion;
extern int GdipCreatePath(int fillMode, GpPath **path);
extern int GdipAddPathArcI(GpPath *path, int x, int y, int w, int h, float start, float sweep);
extern int GdipClosePathFigure(GpPath *path);
extern int GdipCreateRegionPath(GpPath *path, GpRegion **region);
extern int GdipDeletePath(GpPath *path);

/* Gdi32 CreateRoundRectRgn: Mono's Region.FromHrgn takes the handle as a GDI+ region. */
void *CreateRoundRectRgn(int left, int top, int right, int bottom, int wEllipse, int hEllipse)
{
    GpPath *path = NULL;
    GpRegion *region = NULL;
    int w = wEllipse > right - left ? right - left : wEllipse;
    int h = hEllipse > bottom - top ? bottom - top : hEllipse;
    if (w < 1) w = 1;
    if (h < 1) h = 1;
    if (GdipCreatePath(0, &path) != 0)
        return NULL;
    GdipAddPathArcI(path, left, top, w, h, 180, 90);
    GdipAddPathArcI(path, right - w, top, w, h, 270, 90);
    GdipAddPathArcI(path, right - w, bottom - h, w, h, 0, 90);
    GdipAddPathArcI(path, left, bottom - h, w, h, 90, 90);
    GdipClosePathFigure(path);
    GdipCreateRegionPath(path, &region);
    GdipDeletePath(path);
    return region;
}
