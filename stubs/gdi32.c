/* Stand-in for Windows' Gdi32.dll (Mono has none): CreateRoundRectRgn and DeleteObject for its
   regions, built by Stubs.csproj as libGdi32.so next to the program, where Mono finds it for
   [DllImport("Gdi32.dll")]. The rounded rectangle is made as a libgdiplus region, which is what
   Mono's Region.FromHrgn takes as the handle. */
typedef struct GpPath GpPath;
typedef struct GpRegion GpRegion;

int GdipCreatePath(int fillMode, GpPath **path);
int GdipAddPathArcI(GpPath *path, int x, int y, int width, int height, float startAngle, float sweepAngle);
int GdipClosePathFigure(GpPath *path);
int GdipCreateRegionPath(GpPath *path, GpRegion **region);
int GdipDeletePath(GpPath *path);
int GdipDeleteRegion(GpRegion *region);

GpRegion *CreateRoundRectRgn(int left, int top, int right, int bottom, int widthEllipse, int heightEllipse)
{
    GpPath *path;
    GpRegion *region = 0;
    if (GdipCreatePath(0, &path) != 0)
        return 0;
    GdipAddPathArcI(path, left, top, widthEllipse, heightEllipse, 180, 90);
    GdipAddPathArcI(path, right - widthEllipse, top, widthEllipse, heightEllipse, 270, 90);
    GdipAddPathArcI(path, right - widthEllipse, bottom - heightEllipse, widthEllipse, heightEllipse, 0, 90);
    GdipAddPathArcI(path, left, bottom - heightEllipse, widthEllipse, heightEllipse, 90, 90);
    GdipClosePathFigure(path);
    GdipCreateRegionPath(path, &region);
    GdipDeletePath(path);
    return region;
}

int DeleteObject(GpRegion *region)
{
    return GdipDeleteRegion(region) == 0;
}
