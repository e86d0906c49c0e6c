/* Stand-in for the Windows gdi32.dll call the code makes (BitBlt, a copy between window device
 * contexts). It is a window-system call: it copies nothing and reports failure. */
int BitBlt(void *hdcDest, int x, int y, int width, int height, void *hdcSrc, int xSrc, int ySrc, int rop)
{
    return 0;
}
