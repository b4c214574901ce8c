/* Stands in for Windows' GDI (gdi32.dll) CreateRoundRectRgn and DeleteObject: a rectangular libgdiplus region, as Mono's Region.FromHrgn expects, and its deletion. */
#include <dlfcn.h>

typedef struct { int X, Y, Width, Height; } GpRect;
typedef int (*CreateRegionRectI)(const GpRect *rect, void **region);
typedef int (*DeleteRegion)(void *region);

void *CreateRoundRectRgn(int left, int top, int right, int bottom, int w, int h)
{
    GpRect rect = { left, top, right - left, bottom - top };
    void *region = 0;
    void *lib = dlopen("libgdiplus.so.0", RTLD_LAZY);
    CreateRegionRectI create = lib ? (CreateRegionRectI)dlsym(lib, "GdipCreateRegionRectI") : 0;
    if (create)
        create(&rect, &region);
    return region;
}

/* The only objects made here are regions. */
int DeleteObject(void *region)
{
    void *lib = dlopen("libgdiplus.so.0", RTLD_LAZY);
    DeleteRegion remove = lib ? (DeleteRegion)dlsym(lib, "GdipDeleteRegion") : 0;
    return region && remove && remove(region) == 0;
}
