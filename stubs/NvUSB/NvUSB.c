/*
 * Stand-in for the scanner's native library Data\Bin\NvUSB.dll (the USB scanner module), as
 * RendaLio.DAL.NvUsbHelper imports it. One device is present; its handle is 1.
 *
 * Paper: a page is an image file in the folder named by the environment variable NVUSB_FEED_DIR
 * (read at every state poll). Files ending in .bmp (uncompressed 24/32-bit), .ppm (P6) or .pgm (P5)
 * count, other names are ignored; the oldest by name order is scanned first and the file is
 * deleted after its last strip was read (an unreadable one is deleted at once).
 * While a page comes in the state is SCAN and the data info is READY with one strip; a strip is
 * consumed by NvUSB_MemoryRead at its address; after the last strip the state is IDEL again.
 * Memory holds the page as the sensor delivers it for the default (left-right) feed: sensor line k
 * is column k of the page, top to bottom, so the programs' Rotate90FlipX shows the page as fed.
 * Colour lines are planar R, G, B (Width bytes each), grey lines one byte a pixel.
 * Commands: GRAY/COLOR set the colour mode and LOW/HIGH the reported resolution of the next page,
 * STOP ejects the page being scanned. The verification challenge is taken, but no answer is
 * given: the stand-in knows no secret.
 * Values are those of RendaLio.DATA (VianoModuleApi.cs, MSDC_VENDOR_*_ENUM.cs).
 */
#include <ctype.h>
#include <dirent.h>
#include <limits.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>

typedef int BOOL;
#define TRUE 1
#define FALSE 0

enum { GET_STATE = 0, GET_DATA_INFO = 1, GET_VERIFY_DATA = 2, GET_VERSION = 3 };
enum { SET_COMMAND = 0, SET_VERIFY_DATA = 1 };
enum { STATE_IDEL = 0, STATE_SCAN = 1 };
enum { DATA_NOT_READY = 0, DATA_READY = 1 };
enum { COLOR_GRAY = 0, COLOR_COLOR = 1 };
enum { DPI_L = 0, DPI_M = 1 };
enum { CMD_SCAN = 0, CMD_STOP = 1, CMD_AUTOCAL = 2, CMD_GRAY = 3, CMD_COLOR = 4, CMD_LOW = 5, CMD_HIGH = 6 };

/* MSDC_VENDOR_DATAINFO_STRUCT */
typedef struct {
    int32_t Status, Color, Dpi, Width, Height, Addr;
    int32_t CropEnable, CropXStart, CropXEnd, CropYStart, CropYEnd;
} DATAINFO;

#define DEVICE_HANDLE 1
#define STRIP_LINES 64
/* Device addresses of the page memory start here. */
#define MEMORY_BASE 0x100000

static int connected;
static int colorMode = COLOR_COLOR;
static int dpiMode = DPI_M;
static int32_t verifyChallenge;

/* The page coming in. */
static char pagePath[PATH_MAX];
static unsigned char *memory;      /* lines * lineBytes */
static int pageColor, pageDpi;
static int lineWidth, lineCount;   /* pixels a sensor line, lines a page */
static int lineBytes;
static int nextLine;               /* first line of the next strip */

static void EndPage(void)
{
    free(memory);
    memory = NULL;
    if (pagePath[0])
        unlink(pagePath);
    pagePath[0] = 0;
}

static int HasExtension(const char *name, const char *ext)
{
    size_t n = strlen(name), e = strlen(ext);
    return n > e && strcasecmp(name + n - e, ext) == 0;
}

/* Reads whitespace and # comments, then a decimal number of a PNM header. */
static int PnmNumber(FILE *f)
{
    int c, v = 0;
    while ((c = fgetc(f)) != EOF)
    {
        if (c == '#')
            while ((c = fgetc(f)) != EOF && c != '\n')
                ;
        else if (!isspace(c))
            break;
    }
    if (c == EOF || !isdigit(c))
        return -1;
    while (c != EOF && isdigit(c))
    {
        v = v * 10 + (c - '0');
        c = fgetc(f);
    }
    return v; /* the single whitespace after the number is consumed */
}

static uint32_t Le(const unsigned char *p, int n)
{
    uint32_t v = 0;
    while (n--)
        v = (v << 8) | p[n];
    return v;
}

/* Loads an image file as top-down RGB, 3 bytes a pixel. */
static unsigned char *LoadImage(const char *path, int *w, int *h)
{
    FILE *f = fopen(path, "rb");
    unsigned char *rgb = NULL, head[54];
    if (!f)
        return NULL;
    if (HasExtension(path, ".bmp"))
    {
        if (fread(head, 1, 54, f) == 54 && head[0] == 'B' && head[1] == 'M')
        {
            uint32_t offset = Le(head + 10, 4), comp = Le(head + 30, 4);
            int32_t width = (int32_t)Le(head + 18, 4), height = (int32_t)Le(head + 22, 4);
            int bpp = (int)Le(head + 28, 2), topDown = height < 0;
            if (topDown)
                height = -height;
            if ((bpp == 24 || bpp == 32) && (comp == 0 || comp == 3) && width > 0 && height > 0
                && width < 65536 && height < 65536 && fseek(f, (long)offset, SEEK_SET) == 0)
            {
                int px = bpp / 8, stride = (width * px + 3) & ~3, y, x;
                unsigned char *row = malloc(stride);
                rgb = malloc((size_t)width * height * 3);
                for (y = 0; rgb && row && y < height; y++)
                {
                    unsigned char *d = rgb + (size_t)(topDown ? y : height - 1 - y) * width * 3;
                    if (fread(row, 1, stride, f) != (size_t)stride)
                    {
                        free(rgb);
                        rgb = NULL;
                        break;
                    }
                    for (x = 0; x < width; x++)
                    {
                        d[x * 3] = row[x * px + 2];
                        d[x * 3 + 1] = row[x * px + 1];
                        d[x * 3 + 2] = row[x * px];
                    }
                }
                free(row);
                *w = width;
                *h = height;
            }
        }
    }
    else
    {
        int magic1 = fgetc(f), magic2 = fgetc(f);
        int width = PnmNumber(f), height = PnmNumber(f), maxval = PnmNumber(f);
        int channels = magic2 == '6' ? 3 : 1;
        if (magic1 == 'P' && (magic2 == '5' || magic2 == '6') && width > 0 && height > 0
            && width < 65536 && height < 65536 && maxval > 0 && maxval < 256)
        {
            size_t n = (size_t)width * height, i;
            rgb = malloc(n * 3);
            if (rgb && fread(rgb, channels, n, f) == n)
            {
                for (i = n; i-- > 0;)
                {
                    unsigned char *s = rgb + i * channels, *d = rgb + i * 3;
                    unsigned r = s[0], g = s[channels > 1], b = s[channels > 1 ? 2 : 0];
                    d[0] = (unsigned char)(r * 255 / maxval);
                    d[1] = (unsigned char)(g * 255 / maxval);
                    d[2] = (unsigned char)(b * 255 / maxval);
                }
                *w = width;
                *h = height;
            }
            else
            {
                free(rgb);
                rgb = NULL;
            }
        }
    }
    fclose(f);
    return rgb;
}

/* Takes the oldest page of the feed folder into device memory; FALSE when there is none. */
static int TakePage(void)
{
    const char *dir = getenv("NVUSB_FEED_DIR");
    char best[NAME_MAX + 1] = "";
    struct dirent *e;
    DIR *d;
    unsigned char *rgb;
    int w = 0, h = 0, x, y;

    if (!dir || !*dir || !(d = opendir(dir)))
        return FALSE;
    while ((e = readdir(d)) != NULL)
    {
        if ((HasExtension(e->d_name, ".bmp") || HasExtension(e->d_name, ".ppm") || HasExtension(e->d_name, ".pgm"))
            && (!best[0] || strcmp(e->d_name, best) < 0))
            snprintf(best, sizeof best, "%s", e->d_name);
    }
    closedir(d);
    if (!best[0])
        return FALSE;
    snprintf(pagePath, sizeof pagePath, "%s/%s", dir, best);
    rgb = LoadImage(pagePath, &w, &h);
    if (!rgb)
    {
        fprintf(stderr, "NvUSB stand-in: cannot read page %s, ejected\n", pagePath);
        EndPage();
        return FALSE;
    }

    /* Sensor line x is page column x, its pixels running down the page. */
    pageColor = colorMode;
    pageDpi = dpiMode;
    lineWidth = h;
    lineCount = w;
    lineBytes = pageColor == COLOR_COLOR ? 3 * h : h;
    memory = malloc((size_t)lineBytes * lineCount);
    if (!memory)
    {
        free(rgb);
        EndPage();
        return FALSE;
    }
    for (x = 0; x < w; x++)
    {
        unsigned char *line = memory + (size_t)x * lineBytes;
        for (y = 0; y < h; y++)
        {
            const unsigned char *p = rgb + ((size_t)y * w + x) * 3;
            if (pageColor == COLOR_COLOR)
            {
                line[y] = p[0];
                line[h + y] = p[1];
                line[2 * h + y] = p[2];
            }
            else
                line[y] = (unsigned char)((299 * p[0] + 587 * p[1] + 114 * p[2] + 500) / 1000);
        }
    }
    free(rgb);
    nextLine = 0;
    return TRUE;
}

static int Ours(short hDevice)
{
    return hDevice == DEVICE_HANDLE && connected;
}

short NvUSB_GetFirstAvailableDevice(void)
{
    return DEVICE_HANDLE;
}

BOOL NvUSB_ConnectToDevice(short hDevice)
{
    if (hDevice != DEVICE_HANDLE)
        return FALSE;
    connected = 1;
    return TRUE;
}

BOOL NvUSB_ConnectIsAvailable(short hDevice)
{
    return Ours(hDevice);
}

BOOL NvUSB_VenderCmd_GetData(short hDevice, unsigned char iCmd, void *pData, int nBytes)
{
    if (!Ours(hDevice) || !pData)
        return FALSE;
    switch (iCmd)
    {
    case GET_STATE:
    {
        int32_t state;
        if (nBytes < 4)
            return FALSE;
        state = memory || TakePage() ? STATE_SCAN : STATE_IDEL;
        memcpy(pData, &state, 4);
        return TRUE;
    }
    case GET_DATA_INFO:
    {
        DATAINFO info;
        if (nBytes < (int)sizeof info)
            return FALSE;
        memset(&info, 0, sizeof info);
        info.Status = DATA_NOT_READY;
        info.Color = memory ? pageColor : colorMode;
        info.Dpi = memory ? pageDpi : dpiMode;
        if (memory)
        {
            int lines = lineCount - nextLine < STRIP_LINES ? lineCount - nextLine : STRIP_LINES;
            info.Status = DATA_READY;
            info.Width = lineWidth;
            info.Height = lines;
            info.Addr = MEMORY_BASE + nextLine * lineBytes;
        }
        memcpy(pData, &info, sizeof info);
        return TRUE;
    }
    case GET_VERSION:
    {
        static const char version[] = "2026/12/14 00:00 V1.0";
        int n = nBytes < (int)sizeof version ? nBytes : (int)sizeof version;
        if (n <= 0)
            return FALSE;
        memcpy(pData, version, n);
        ((char *)pData)[n - 1] = 0;
        return TRUE;
    }
    default: /* GET_VERIFY_DATA: no secret, no answer */
        return FALSE;
    }
}

BOOL NvUSB_VenderCmd_SetData(short hDevice, unsigned char iCmd, void *pData, int nBytes)
{
    int32_t value;
    if (!Ours(hDevice) || !pData || nBytes < 4)
        return FALSE;
    memcpy(&value, pData, 4);
    if (iCmd == SET_VERIFY_DATA)
    {
        verifyChallenge = value;
        return TRUE;
    }
    if (iCmd != SET_COMMAND)
        return FALSE;
    switch (value)
    {
    case CMD_GRAY: colorMode = COLOR_GRAY; break;
    case CMD_COLOR: colorMode = COLOR_COLOR; break;
    case CMD_LOW: dpiMode = DPI_L; break;
    case CMD_HIGH: dpiMode = DPI_M; break;
    case CMD_STOP: if (memory) EndPage(); break;
    case CMD_SCAN: case CMD_AUTOCAL: break;
    default: return FALSE;
    }
    return TRUE;
}

/* Checks that [dwAddr, dwAddr + nBytes) lies in the page memory; gives the offset. */
static int InMemory(int dwAddr, int nBytes, size_t *offset)
{
    size_t size = (size_t)lineBytes * lineCount;
    if (!memory || nBytes < 0 || dwAddr < MEMORY_BASE)
        return FALSE;
    *offset = (size_t)(dwAddr - MEMORY_BASE);
    return *offset + (size_t)nBytes <= size;
}

BOOL NvUSB_MemoryRead(short hDevice, int dwAddr, int nBytes, void *pBuf)
{
    size_t offset;
    if (!Ours(hDevice) || !pBuf || !InMemory(dwAddr, nBytes, &offset))
        return FALSE;
    memcpy(pBuf, memory + offset, nBytes);
    /* Reading the current strip consumes it. */
    if (offset == (size_t)nextLine * lineBytes && nBytes > 0)
    {
        nextLine += (nBytes + lineBytes - 1) / lineBytes;
        if (nextLine >= lineCount)
            EndPage();
    }
    return TRUE;
}

BOOL NvUSB_MemoryWrite(short hDevice, int dwAddr, int nBytes, void *pBuf)
{
    size_t offset;
    if (!Ours(hDevice) || !pBuf || !InMemory(dwAddr, nBytes, &offset))
        return FALSE;
    memcpy(memory + offset, pBuf, nBytes);
    return TRUE;
}
