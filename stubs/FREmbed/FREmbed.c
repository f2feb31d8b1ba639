/*
 * Stand-in for the embedded OCR engine Data\Bin\FREmbed.dll that RendaLio.DAL.FREmbedHelper drives.
 * Only the functions FREmbedHelper imports, with the signatures its DllImports imply (cdecl,
 * UTF-16 strings, int32 enums), and the layouts of the managed structs in 008 DATA/wgOCREngine.cs.
 *
 * Licence: FineAddCustomerKey refuses every key (no key exists and none is made). The one extra
 * export FineStandInGrantLicense, called only by tests, licenses the engine for the rest of the
 * process. Nothing else (no setting, variable or file) does.
 *
 * Recognition is handed to Debian's tesseract command line (TSV output); a language it has no
 * data for is read as English. Every block handed out lies below 2 GiB (mmap MAP_32BIT), because
 * FREmbedHelper walks the buffers with IntPtr.ToInt32().
 */
#define _GNU_SOURCE
#include <errno.h>
#include <fcntl.h>
#include <pthread.h>
#include <spawn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/mman.h>
#include <sys/wait.h>
#include <unistd.h>

extern char **environ;

#define EXPORT __attribute__((visibility("default")))

/* FINE_ERROR_CODE */
enum { ERR_NONE = 0, ERR_NOT_INITIALIZED = 1, ERR_LICENSE = 2, ERR_INVALID_ARGUMENT = 3,
       ERR_NOT_ENOUGH_MEMORY = 5, ERR_INTERNAL = 6, ERR_TERMINATED = 7 };
/* TBCRFieldType */
enum { BFT_Phone, BFT_Fax, BFT_Mobile, BFT_Email, BFT_Web, BFT_Address, BFT_Name, BFT_Company,
       BFT_Job, BFT_Text, BFT_Count };

/* Layouts of the managed structs (LayoutKind.Sequential; FINE_TEXT_CHARACTER explicit, 32 bytes) */
typedef struct { int32_t left, top, right, bottom; } FINE_RECT;
typedef struct { int32_t ImageWidth, ImageHeight, ImageByteWidth, BitsPerPixel, Resolution; uint8_t *Image; } FINE_IMAGE;
typedef struct { int32_t Numerator, Denominator; } FINE_IMAGE_TRANSFORMATION_INFO;
typedef struct __attribute__((packed)) {
    uint16_t Unicode;       /* 0 */
    int32_t SmallLetterHeight; /* 2 */
    FINE_RECT Rect;         /* 6 */
    uint8_t Attributes;     /* 22 (the managed IntPtr at 22 overlaps the bytes below) */
    uint8_t Quality;        /* 23 */
    uint8_t Reserved[8];    /* to the managed size, 32 */
} FINE_TEXT_CHARACTER;
typedef struct { FINE_TEXT_CHARACTER *Chars; int32_t CharCount; void *ReservedPointer; int32_t ReservedInteger; FINE_RECT Rect; } FINE_TEXT_LINE;
typedef struct { FINE_TEXT_LINE *Lines; int32_t LinesCount; FINE_RECT *RegionRects; int32_t RegionRectsCount; int32_t Attributes; } FINE_TEXT_BLOCK;
typedef struct { FINE_RECT *RectsPtrs; int32_t RectsCount; } FINE_RECTS;
typedef struct { FINE_TEXT_BLOCK *TextBlocks; int32_t TextBlocksCount; } FINE_LAYOUT;
typedef struct { int32_t Type; int32_t TextLinesCount; FINE_TEXT_LINE *TextLines; int32_t ComponentsCount; void *Components; } FINE_BCR_FIELD;
typedef struct { FINE_BCR_FIELD *Fields; int32_t FieldsCount; } FINE_BUSINESS_CARD;

typedef int (*TCallback)(int percentage, int warning, void *warningData);

_Static_assert(sizeof(FINE_TEXT_CHARACTER) == 32, "FINE_TEXT_CHARACTER");
_Static_assert(sizeof(FINE_TEXT_LINE) == 48, "FINE_TEXT_LINE");
_Static_assert(sizeof(FINE_TEXT_BLOCK) == 32, "FINE_TEXT_BLOCK");
_Static_assert(sizeof(FINE_BCR_FIELD) == 32, "FINE_BCR_FIELD");
_Static_assert(sizeof(FINE_IMAGE) == 32, "FINE_IMAGE");

static int granted;           /* set only by FineStandInGrantLicense */
static int initCount;
static pthread_mutex_t stateLock = PTHREAD_MUTEX_INITIALIZER;
static __thread char lastError[512];

static int fail(int code, const char *msg)
{
    snprintf(lastError, sizeof lastError, "%s", msg);
    return code;
}

/* ---------- memory: every block below 2 GiB, a 16-byte header at the start of its own mapping */
#define MAGIC 0x46524d454d424544ULL
static void *fine_alloc(size_t size)
{
    size_t total = size + 16;
#ifdef MAP_32BIT
    uint64_t *base = mmap(NULL, total, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS | MAP_32BIT, -1, 0);
#else
    uint64_t *base = mmap((void *)0x10000000, total, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS, -1, 0);
#endif
    if (base == MAP_FAILED)
        return NULL;
    if ((uintptr_t)base + total > 0x7fffffffu) {
        munmap(base, total);
        return NULL;
    }
    base[0] = MAGIC;
    base[1] = total;
    return base + 2;
}

static int fine_free(void *ptr)
{
    uint64_t *base = (uint64_t *)ptr - 2;
    /* our blocks start 16 bytes into a page, so the header read never leaves the page */
    if (((uintptr_t)ptr & 4095) != 16 || base[0] != MAGIC)
        return fail(ERR_INVALID_ARGUMENT, "FineFreeMemory: the pointer was not allocated by the engine.");
    base[0] = 0;
    munmap(base, base[1]);
    return ERR_NONE;
}

static uint16_t *utf16_dup(const char *ascii)
{
    size_t n = strlen(ascii);
    uint16_t *w = fine_alloc((n + 1) * 2);
    if (w) {
        for (size_t i = 0; i <= n; i++)
            w[i] = (unsigned char)ascii[i];
    }
    return w;
}

/* ---------- state and licence */
EXPORT int FineAllocMemory(int size, void **ptr)
{
    if (ptr == NULL || size < 0)
        return fail(ERR_INVALID_ARGUMENT, "FineAllocMemory: invalid size or pointer.");
    *ptr = fine_alloc((size_t)size);
    return *ptr ? ERR_NONE : fail(ERR_NOT_ENOUGH_MEMORY, "FineAllocMemory: not enough memory below 2 GiB.");
}

EXPORT int FineFreeMemory(void *ptr)
{
    return ptr == NULL ? ERR_NONE : fine_free(ptr);
}

EXPORT int FineInitialize(void *allocFunction, void *freeFunction, void *executionLogFunction)
{
    (void)allocFunction; (void)freeFunction; (void)executionLogFunction;
    pthread_mutex_lock(&stateLock);
    initCount++;
    pthread_mutex_unlock(&stateLock);
    return ERR_NONE;
}

EXPORT int FineDeinitialize(void)
{
    int rc = ERR_NONE;
    pthread_mutex_lock(&stateLock);
    if (initCount > 0)
        initCount--;
    else
        rc = fail(ERR_NOT_INITIALIZED, "The OCR engine is not initialized.");
    pthread_mutex_unlock(&stateLock);
    return rc;
}

/* The only way to license the engine: a test's own call. Lasts for the rest of the process. */
EXPORT void FineStandInGrantLicense(void)
{
    __atomic_store_n(&granted, 1, __ATOMIC_SEQ_CST);
}

static int check_ready(void)
{
    int count;
    pthread_mutex_lock(&stateLock);
    count = initCount;
    pthread_mutex_unlock(&stateLock);
    if (count == 0)
        return fail(ERR_NOT_INITIALIZED, "The OCR engine is not initialized.");
    if (!__atomic_load_n(&granted, __ATOMIC_SEQ_CST))
        return fail(ERR_LICENSE, "The OCR engine has no licence: no customer key is valid for this engine.");
    return ERR_NONE;
}

EXPORT int FineAddCustomerKey(const uint16_t *customerKey)
{
    (void)customerKey;
    return check_ready();
}

EXPORT void FineGetVersionInfo(int *major, int *minor, int *modification, int *build)
{
    if (major) *major = 1;
    if (minor) *minor = 0;
    if (modification) *modification = 0;
    if (build) *build = 0;
}

EXPORT int FineGetLicenseInfo(uint16_t **licenseInfo)
{
    int rc = check_ready();
    if (licenseInfo == NULL)
        return fail(ERR_INVALID_ARGUMENT, "FineGetLicenseInfo: invalid pointer.");
    *licenseInfo = NULL;
    if (rc != ERR_NONE)
        return rc;
    *licenseInfo = utf16_dup("FREmbed stand-in: licensed for this process by a test's grant; recognition by tesseract.");
    return *licenseInfo ? ERR_NONE : fail(ERR_NOT_ENOUGH_MEMORY, "Not enough memory.");
}

EXPORT int FineGetLastErrorMessage(uint16_t **log)
{
    if (log == NULL)
        return ERR_INVALID_ARGUMENT;
    *log = utf16_dup(lastError);
    return *log ? ERR_NONE : ERR_NOT_ENOUGH_MEMORY;
}

static int progress(TCallback callback, int percentage)
{
    if (callback != NULL && callback(percentage, 0, NULL) == 0)
        return fail(ERR_TERMINATED, "Stopped by the callback.");
    return ERR_NONE;
}

/* ---------- the input image as grey levels */
static uint8_t *grey_of(const FINE_IMAGE *img)
{
    int w = img->ImageWidth, h = img->ImageHeight;
    uint8_t *g = malloc((size_t)w * h);
    if (g == NULL)
        return NULL;
    for (int y = 0; y < h; y++) {
        const uint8_t *row = img->Image + (size_t)y * img->ImageByteWidth;
        for (int x = 0; x < w; x++) {
            uint8_t v;
            if (img->BitsPerPixel == 24) /* B, G, R as GDI+ locks Format24bppRgb */
                v = (uint8_t)((row[x * 3] * 114 + row[x * 3 + 1] * 587 + row[x * 3 + 2] * 299) / 1000);
            else if (img->BitsPerPixel == 8)
                v = row[x];
            else /* 1 bit, first pixel in the high bit, index 1 is white */
                v = (row[x >> 3] >> (7 - (x & 7)) & 1) ? 255 : 0;
            g[(size_t)y * w + x] = v;
        }
    }
    return g;
}

static int check_image(const FINE_IMAGE *img)
{
    if (img == NULL || img->Image == NULL || img->ImageWidth <= 0 || img->ImageHeight <= 0 ||
        (img->BitsPerPixel != 1 && img->BitsPerPixel != 8 && img->BitsPerPixel != 24) ||
        img->ImageByteWidth < (img->ImageWidth * img->BitsPerPixel + 7) / 8)
        return fail(ERR_INVALID_ARGUMENT, "The image is not a 1, 8 or 24 bits per pixel FINE_IMAGE.");
    return ERR_NONE;
}

/* ---------- tesseract */
typedef struct { int block, count, conf; FINE_RECT rect; char *text; } Word;
typedef struct { Word *words; int count, cap; } Page;

static char installedLangs[4096];
static pthread_once_t langsOnce = PTHREAD_ONCE_INIT;

/* Runs tesseract with argv, returns its standard output (NUL-terminated) or NULL */
static char *run_tesseract(char *const argv[])
{
    int fds[2];
    pid_t pid;
    posix_spawn_file_actions_t fa;
    if (pipe(fds) != 0)
        return NULL;
    posix_spawn_file_actions_init(&fa);
    posix_spawn_file_actions_adddup2(&fa, fds[1], 1);
    posix_spawn_file_actions_addclose(&fa, fds[0]);
    posix_spawn_file_actions_addclose(&fa, fds[1]);
    posix_spawn_file_actions_addopen(&fa, 2, "/dev/null", O_WRONLY, 0);
    int rc = posix_spawnp(&pid, "tesseract", &fa, NULL, argv, environ);
    posix_spawn_file_actions_destroy(&fa);
    close(fds[1]);
    if (rc != 0) {
        close(fds[0]);
        return NULL;
    }
    size_t len = 0, cap = 65536;
    char *out = malloc(cap);
    ssize_t n;
    while (out && (n = read(fds[0], out + len, cap - len - 1)) != 0) {
        if (n < 0) {
            if (errno == EINTR)
                continue;
            break;
        }
        len += (size_t)n;
        if (cap - len < 4096) {
            char *bigger = realloc(out, cap *= 2);
            if (bigger == NULL) { free(out); out = NULL; }
            out = bigger;
        }
    }
    close(fds[0]);
    int status = 0;
    /* the runtime may reap the child itself (ECHILD): the output read to its end decides then */
    if (waitpid(pid, &status, 0) == pid && !(WIFEXITED(status) && WEXITSTATUS(status) == 0)) {
        free(out);
        return NULL;
    }
    if (out)
        out[len] = 0;
    return out;
}

static void read_installed_langs(void)
{
    char *argv[] = { "tesseract", "--list-langs", NULL };
    char *out = run_tesseract(argv);
    if (out) {
        /* first line is a title; then one language per line */
        char *line = strchr(out, '\n');
        size_t pos = 1;
        installedLangs[0] = '\n';
        for (line = line ? line + 1 : NULL; line && *line; ) {
            char *end = strchr(line, '\n');
            size_t n = end ? (size_t)(end - line) : strlen(line);
            if (n > 0 && pos + n + 2 < sizeof installedLangs) {
                memcpy(installedLangs + pos, line, n);
                pos += n;
                installedLangs[pos++] = '\n';
                installedLangs[pos] = 0;
            }
            line = end ? end + 1 : NULL;
        }
        free(out);
    }
}

static int lang_installed(const char *code)
{
    char key[32];
    pthread_once(&langsOnce, read_installed_langs);
    snprintf(key, sizeof key, "\n%s\n", code);
    return strstr(installedLangs, key) != NULL;
}

/* TLanguageID -> tesseract language code */
static const char *tess_code(int lid)
{
    static const struct { int lid; const char *code; } map[] = {
        {0x1, "afr"}, {0x2, "sqi"}, {0x3, "eus"}, {0x4, "bre"}, {0x5, "bul"}, {0x6, "bel"},
        {0x7, "cat"}, {0xa, "hrv"}, {0xb, "ces"}, {0xc, "dan"}, {0xd, "nld"}, {0xe, "nld"},
        {0xf, "eng"}, {0x10, "est"}, {0x12, "fin"}, {0x13, "fra"}, {0x14, "deu"}, {0x15, "deu"},
        {0x16, "ell"}, {0x18, "hun"}, {0x19, "isl"}, {0x1a, "ind"}, {0x1b, "gle"}, {0x1c, "ita"},
        {0x1e, "lat"}, {0x1f, "lav"}, {0x20, "lit"}, {0x21, "mkd"}, {0x22, "msa"}, {0x26, "mon"},
        {0x27, "nor"}, {0x28, "nor"}, {0x29, "nor"}, {0x2b, "pol"}, {0x2c, "por"}, {0x2d, "por"},
        {0x30, "ron"}, {0x31, "rus"}, {0x33, "srp"}, {0x34, "slk"}, {0x35, "slv"}, {0x36, "spa"},
        {0x37, "swa"}, {0x38, "swe"}, {0x39, "tgl"}, {0x3a, "tat"}, {0x3b, "tur"}, {0x3c, "ukr"},
        {0x3d, "cym"}, {0x3e, "yid"}, {0x41, "chi_sim"}, {0x42, "chi_tra"}, {0x43, "jpn"},
        {0x44, "kor"}, {0x45, "kor"},
    };
    for (size_t i = 0; i < sizeof map / sizeof map[0]; i++)
        if (map[i].lid == lid)
            return map[i].code;
    return "eng";
}

/* "-l" argument from a LID_Undefined-terminated list; a language without data is read as English */
static void lang_arg(const int32_t *languages, char *buf, size_t size)
{
    buf[0] = 0;
    for (int i = 0; languages && languages[i] != 0 && i < 16; i++) {
        const char *code = tess_code(languages[i]);
        if (!lang_installed(code))
            code = "eng";
        char key[40];
        snprintf(key, sizeof key, "+%s+", code);
        char have[256];
        snprintf(have, sizeof have, "+%s+", buf);
        if (strstr(have, key) == NULL && strlen(buf) + strlen(code) + 2 < size) {
            if (buf[0])
                strcat(buf, "+");
            strcat(buf, code);
        }
    }
    if (buf[0] == 0)
        snprintf(buf, size, "eng");
}

static void page_free(Page *p)
{
    for (int i = 0; i < p->count; i++)
        free(p->words[i].text);
    free(p->words);
}

/* Recognises the image: the words of every text line, in reading order. Lines are told apart by
   Word.count: the index of the line a word belongs to. */
static int recognize(const FINE_IMAGE *img, const char *langs, Page *page)
{
    char path[] = "/tmp/FREmbedXXXXXX";
    memset(page, 0, sizeof *page);
    uint8_t *g = grey_of(img);
    if (g == NULL)
        return fail(ERR_NOT_ENOUGH_MEMORY, "Not enough memory.");
    int fd = mkstemp(path);
    FILE *f = fd >= 0 ? fdopen(fd, "wb") : NULL;
    if (f == NULL) {
        free(g);
        if (fd >= 0) { close(fd); unlink(path); }
        return fail(ERR_INTERNAL, "Cannot write the page for tesseract.");
    }
    fprintf(f, "P5\n%d %d\n255\n", img->ImageWidth, img->ImageHeight);
    size_t n = (size_t)img->ImageWidth * img->ImageHeight;
    int ok = fwrite(g, 1, n, f) == n;
    ok = (fclose(f) == 0) && ok;
    free(g);
    char dpi[16];
    snprintf(dpi, sizeof dpi, "%d", img->Resolution > 0 ? img->Resolution : 300);
    char *argv[] = { "tesseract", path, "stdout", "-l", (char *)langs, "--dpi", dpi, "--psm", "3", "tsv", NULL };
    char *out = ok ? run_tesseract(argv) : NULL;
    unlink(path);
    if (out == NULL)
        return fail(ERR_INTERNAL, "tesseract could not recognise the page (is /usr/bin/tesseract installed?).");

    int lineIndex = -1, lastKey = -1;
    char *save = NULL;
    for (char *line = strtok_r(out, "\n", &save); line; line = strtok_r(NULL, "\n", &save)) {
        int level, pg, block, par, ln, wn, left, top, width, height;
        float conf;
        int used = 0;
        if (sscanf(line, "%d\t%d\t%d\t%d\t%d\t%d\t%d\t%d\t%d\t%d\t%f\t%n", &level, &pg, &block, &par, &ln,
                   &wn, &left, &top, &width, &height, &conf, &used) < 11 || level != 5 || used == 0)
            continue;
        char *text = line + used;
        size_t tl = strlen(text);
        while (tl > 0 && (text[tl - 1] == ' ' || text[tl - 1] == '\r'))
            text[--tl] = 0;
        if (tl == 0)
            continue;
        int key = (block * 1000 + par) * 1000 + ln;
        if (key != lastKey) {
            lineIndex++;
            lastKey = key;
        }
        if (page->count == page->cap) {
            Word *bigger = realloc(page->words, sizeof(Word) * (page->cap = page->cap ? page->cap * 2 : 64));
            if (bigger == NULL) { free(out); page_free(page); return fail(ERR_NOT_ENOUGH_MEMORY, "Not enough memory."); }
            page->words = bigger;
        }
        Word *w = &page->words[page->count++];
        w->block = block;
        w->count = lineIndex;
        w->conf = conf < 1 ? 1 : conf > 100 ? 100 : (int)conf;
        w->rect = (FINE_RECT){ left, top, left + width, top + height };
        w->text = strdup(text);
    }
    free(out);
    return ERR_NONE;
}

/* ---------- building the returned structures */
static FINE_RECT union_rect(FINE_RECT a, FINE_RECT b)
{
    if (a.right <= a.left) return b;
    return (FINE_RECT){ a.left < b.left ? a.left : b.left, a.top < b.top ? a.top : b.top,
                        a.right > b.right ? a.right : b.right, a.bottom > b.bottom ? a.bottom : b.bottom };
}

/* decodes one UTF-8 sequence, returns its length */
static int utf8_next(const unsigned char *s, uint32_t *cp)
{
    if (s[0] < 0x80) { *cp = s[0]; return 1; }
    if ((s[0] & 0xe0) == 0xc0 && s[1]) { *cp = (s[0] & 0x1f) << 6 | (s[1] & 0x3f); return 2; }
    if ((s[0] & 0xf0) == 0xe0 && s[1] && s[2]) { *cp = (s[0] & 0x0f) << 12 | (s[1] & 0x3f) << 6 | (s[2] & 0x3f); return 3; }
    if ((s[0] & 0xf8) == 0xf0 && s[1] && s[2] && s[3]) {
        *cp = (s[0] & 0x07) << 18 | (s[1] & 0x3f) << 12 | (s[2] & 0x3f) << 6 | (s[3] & 0x3f); return 4;
    }
    *cp = 0xfffd;
    return 1;
}

static int utf16_units(const char *s)
{
    int n = 0;
    uint32_t cp;
    for (const unsigned char *p = (const unsigned char *)s; *p; ) {
        p += utf8_next(p, &cp);
        n += cp > 0xffff ? 2 : 1;
    }
    return n;
}

/* A text line to build: the chosen words of the page */
typedef struct { int *words; int count; } LineSpec;

static int line_chars(const Page *page, const LineSpec *ls)
{
    int n = 0;
    for (int i = 0; i < ls->count; i++)
        n += utf16_units(page->words[ls->words[i]].text) + (i > 0);
    return n;
}

/* Fills *line with its characters, written at *chars (which advances) */
static void fill_line(const Page *page, const LineSpec *ls, FINE_TEXT_LINE *line, FINE_TEXT_CHARACTER **chars)
{
    FINE_TEXT_CHARACTER *c = *chars;
    memset(line, 0, sizeof *line);
    line->Chars = c;
    for (int i = 0; i < ls->count; i++) {
        const Word *w = &page->words[ls->words[i]];
        if (i > 0) { /* the space between two words */
            const Word *prev = &page->words[ls->words[i - 1]];
            memset(c, 0, sizeof *c);
            c->Unicode = ' ';
            c->Rect = (FINE_RECT){ prev->rect.right, w->rect.top, w->rect.left, w->rect.bottom };
            c++;
        }
        int units = utf16_units(w->text), k = 0, width = w->rect.right - w->rect.left;
        uint32_t cp;
        for (const unsigned char *p = (const unsigned char *)w->text; *p; ) {
            p += utf8_next(p, &cp);
            uint16_t u[2];
            int m = 1;
            if (cp > 0xffff) {
                cp -= 0x10000;
                u[0] = (uint16_t)(0xd800 | (cp >> 10));
                u[1] = (uint16_t)(0xdc00 | (cp & 0x3ff));
                m = 2;
            } else
                u[0] = (uint16_t)cp;
            for (int j = 0; j < m; j++, k++, c++) {
                memset(c, 0, sizeof *c);
                c->Unicode = u[j];
                /* the word's box shared out evenly between its characters */
                c->Rect = (FINE_RECT){ w->rect.left + width * k / units, w->rect.top,
                                       w->rect.left + width * (k + 1) / units, w->rect.bottom };
                c->Quality = (uint8_t)w->conf;
            }
        }
        line->Rect = union_rect(line->Rect, w->rect);
    }
    line->CharCount = (int32_t)(c - *chars);
    *chars = c;
}

/* The page's lines, every word of each (one allocation: the lines, then the word indexes) */
static LineSpec *page_lines(const Page *page, int *count)
{
    int n = page->count ? page->words[page->count - 1].count + 1 : 0;
    LineSpec *lines = calloc(1, sizeof(LineSpec) * n + sizeof(int) * page->count + 1);
    if (lines == NULL)
        return NULL;
    int *idx = (int *)(lines + n);
    for (int i = 0; i < page->count; i++) {
        LineSpec *l = &lines[page->words[i].count];
        if (l->words == NULL)
            l->words = idx + i;
        idx[i] = i;
        l->count++;
    }
    *count = n;
    return lines;
}

static const FINE_IMAGE *begin(void *image, int *rc, TCallback callback)
{
    *rc = check_ready();
    if (*rc == ERR_NONE)
        *rc = check_image(image);
    if (*rc == ERR_NONE)
        *rc = progress(callback, 0);
    return image;
}

/* ---------- the engine's jobs */
EXPORT int FinePreprocessImage(void *image, int options, FINE_IMAGE **preprocessedImage,
                               FINE_IMAGE_TRANSFORMATION_INFO **transformationInfo, TCallback callback)
{
    int rc;
    (void)options;
    if (preprocessedImage == NULL || transformationInfo == NULL)
        return fail(ERR_INVALID_ARGUMENT, "FinePreprocessImage: invalid pointer.");
    *preprocessedImage = NULL;
    *transformationInfo = NULL;
    const FINE_IMAGE *img = begin(image, &rc, callback);
    if (rc != ERR_NONE)
        return rc;
    int w = img->ImageWidth, h = img->ImageHeight, stride = (w * 3 + 3) & ~3;
    uint8_t *g = grey_of(img);
    FINE_IMAGE *out = fine_alloc(sizeof(FINE_IMAGE));
    uint8_t *pixels = fine_alloc((size_t)stride * h);
    FINE_IMAGE_TRANSFORMATION_INFO *info = fine_alloc(sizeof *info);
    if (g == NULL || out == NULL || pixels == NULL || info == NULL) {
        free(g);
        if (out) fine_free(out);
        if (pixels) fine_free(pixels);
        if (info) fine_free(info);
        return fail(ERR_NOT_ENOUGH_MEMORY, "Not enough memory.");
    }
    /* grey-levelled, then the contrast stretched between the 1st and 99th percentile */
    size_t hist[256] = { 0 }, n = (size_t)w * h, sum = 0;
    for (size_t i = 0; i < n; i++)
        hist[g[i]]++;
    int lo = 0, hi = 255;
    for (sum = 0; lo < 255 && (sum += hist[lo]) <= n / 100; lo++)
        ;
    for (sum = 0; hi > 0 && (sum += hist[hi]) <= n / 100; hi--)
        ;
    if (hi <= lo) { lo = 0; hi = 255; }
    for (int y = 0; y < h; y++) {
        uint8_t *row = pixels + (size_t)y * stride;
        for (int x = 0; x < w; x++) {
            int v = (g[(size_t)y * w + x] - lo) * 255 / (hi - lo);
            row[x * 3] = row[x * 3 + 1] = row[x * 3 + 2] = (uint8_t)(v < 0 ? 0 : v > 255 ? 255 : v);
        }
    }
    free(g);
    *out = (FINE_IMAGE){ w, h, stride, 24, img->Resolution, pixels };
    *info = (FINE_IMAGE_TRANSFORMATION_INFO){ 0, 1 };
    *preprocessedImage = out;
    *transformationInfo = info;
    return progress(callback, 100);
}

EXPORT int FineGetTextLines(void *image, int options, FINE_RECTS **lines, TCallback callback)
{
    int rc, count = 0;
    Page page;
    (void)options;
    if (lines == NULL)
        return fail(ERR_INVALID_ARGUMENT, "FineGetTextLines: invalid pointer.");
    *lines = NULL;
    const FINE_IMAGE *img = begin(image, &rc, callback);
    if (rc != ERR_NONE || (rc = recognize(img, "eng", &page)) != ERR_NONE)
        return rc;
    LineSpec *specs = page_lines(&page, &count);
    FINE_RECTS *rects = fine_alloc(sizeof *rects);
    FINE_RECT *array = fine_alloc(sizeof(FINE_RECT) * (count ? count : 1));
    if (specs == NULL || rects == NULL || array == NULL) {
        if (rects) fine_free(rects);
        if (array) fine_free(array);
        free(specs);
        page_free(&page);
        return fail(ERR_NOT_ENOUGH_MEMORY, "Not enough memory.");
    }
    for (int i = 0; i < count; i++) {
        array[i] = (FINE_RECT){ 0, 0, 0, 0 };
        for (int j = 0; j < specs[i].count; j++)
            array[i] = union_rect(array[i], page.words[specs[i].words[j]].rect);
    }
    rects->RectsPtrs = array;
    rects->RectsCount = count;
    *lines = rects;
    free(specs);
    page_free(&page);
    return progress(callback, 100);
}

EXPORT int FineRecognizeImage(const int32_t *languages, void *patterns, void **cjkPatterns, void **dictionaries,
                              void *image, int options, int recMode, int confidenceLevel,
                              FINE_LAYOUT **layout, int32_t *rotation, TCallback callback)
{
    int rc, count = 0;
    Page page;
    char langs[256];
    (void)patterns; (void)cjkPatterns; (void)dictionaries; (void)options; (void)recMode; (void)confidenceLevel;
    if (layout == NULL || rotation == NULL)
        return fail(ERR_INVALID_ARGUMENT, "FineRecognizeImage: invalid pointer.");
    *layout = NULL;
    *rotation = 0;
    const FINE_IMAGE *img = begin(image, &rc, callback);
    if (rc != ERR_NONE)
        return rc;
    lang_arg(languages, langs, sizeof langs);
    if ((rc = recognize(img, langs, &page)) != ERR_NONE)
        return rc;
    if ((rc = progress(callback, 50)) != ERR_NONE) {
        page_free(&page);
        return rc;
    }
    LineSpec *specs = page_lines(&page, &count);
    int blocks = 0, chars = 0;
    for (int i = 0; specs && i < count; i++) {
        if (i == 0 || page.words[specs[i].words[0]].block != page.words[specs[i - 1].words[0]].block)
            blocks++;
        chars += line_chars(&page, &specs[i]);
    }
    /* one block holds the block array, their region rectangles, lines and characters: freeing
       TextBlocks, as FREmbedHelper does, frees them all */
    size_t size = sizeof(FINE_TEXT_BLOCK) * blocks + sizeof(FINE_RECT) * blocks +
                  sizeof(FINE_TEXT_LINE) * count + sizeof(FINE_TEXT_CHARACTER) * chars + 1;
    FINE_LAYOUT *out = fine_alloc(sizeof *out);
    uint8_t *mem = fine_alloc(size);
    if (specs == NULL || out == NULL || mem == NULL) {
        if (out) fine_free(out);
        if (mem) fine_free(mem);
        free(specs);
        page_free(&page);
        return fail(ERR_NOT_ENOUGH_MEMORY, "Not enough memory.");
    }
    FINE_TEXT_BLOCK *b = (FINE_TEXT_BLOCK *)mem;
    FINE_RECT *regions = (FINE_RECT *)(b + blocks);
    FINE_TEXT_LINE *l = (FINE_TEXT_LINE *)(regions + blocks);
    FINE_TEXT_CHARACTER *c = (FINE_TEXT_CHARACTER *)(l + count);
    int bi = -1;
    for (int i = 0; i < count; i++) {
        if (i == 0 || page.words[specs[i].words[0]].block != page.words[specs[i - 1].words[0]].block) {
            bi++;
            b[bi] = (FINE_TEXT_BLOCK){ l + i, 0, regions + bi, 1, 0 };
            regions[bi] = (FINE_RECT){ 0, 0, 0, 0 };
        }
        fill_line(&page, &specs[i], &l[i], &c);
        b[bi].LinesCount++;
        regions[bi] = union_rect(regions[bi], l[i].Rect);
    }
    out->TextBlocks = b;
    out->TextBlocksCount = blocks;
    *layout = out;
    free(specs);
    page_free(&page);
    return progress(callback, 100);
}

/* ---------- business card fields by plain rules */
static int has_word(const char *lower, const char *const words[])
{
    for (int i = 0; words[i]; i++) {
        size_t n = strlen(words[i]);
        for (const char *p = strstr(lower, words[i]); p; p = strstr(p + 1, words[i])) {
            int startOk = p == lower || !((p[-1] >= 'a' && p[-1] <= 'z'));
            int endOk = !(p[n] >= 'a' && p[n] <= 'z');
            if ((startOk && endOk) || (unsigned char)words[i][0] >= 0x80)
                return 1;
        }
    }
    return 0;
}

static const char *const faxWords[] = { "fax", "f", "传真", NULL };
static const char *const mobileWords[] = { "mobile", "mob", "cell", "m", "handy", "手机", NULL };
static const char *const phoneWords[] = { "phone", "tel", "ph", "t", "office", "direct", "电话", NULL };
static const char *const streetWords[] = { "street", "st", "road", "rd", "avenue", "ave", "boulevard", "blvd",
    "lane", "ln", "drive", "dr", "way", "suite", "floor", "square", "strasse", "straße", "路", "街", "号", "室", NULL };
static const char *const jobWords[] = { "manager", "director", "engineer", "president", "ceo", "cto", "cfo", "coo",
    "officer", "sales", "developer", "consultant", "founder", "head", "lead", "assistant", "specialist",
    "analyst", "designer", "partner", "chief", "vp", "representative", "secretary", "accountant",
    "经理", "总监", "工程师", "主任", "总裁", NULL };
static const char *const companyWords[] = { "inc", "ltd", "llc", "gmbh", "corp", "corporation", "co", "company",
    "group", "limited", "ag", "sa", "plc", "technologies", "technology", "solutions", "systems", "industries",
    "公司", "集团", NULL };

static int classify(const Page *page, const LineSpec *ls, int *keep)
{
    char lower[1024] = "";
    int digits = 0, phoneChars = 0, other = 0;
    for (int i = 0; i < ls->count; i++) {
        const char *t = page->words[ls->words[i]].text;
        size_t len = strlen(lower);
        snprintf(lower + len, sizeof lower - len, "%s%s", i ? " " : "", t);
        for (const char *p = t; *p; p++) {
            if (*p >= '0' && *p <= '9') digits++;
            else if (strchr("+-()./", *p)) phoneChars++;
            else other++;
        }
        keep[i] = 1;
    }
    for (char *p = lower; *p; p++)
        if (*p >= 'A' && *p <= 'Z') *p += 'a' - 'A';

    int type = -1;
    if (strchr(lower, '@'))
        type = BFT_Email;
    else if (strstr(lower, "www.") || strstr(lower, "http"))
        type = BFT_Web;
    else if (digits >= 6 && has_word(lower, faxWords))
        type = BFT_Fax;
    else if (digits >= 6 && has_word(lower, mobileWords))
        type = BFT_Mobile;
    else if (digits >= 6 && (has_word(lower, phoneWords) || (digits >= 7 && other <= 2)))
        type = BFT_Phone;
    else if (digits > 0 && has_word(lower, streetWords))
        return BFT_Address;
    else if (has_word(lower, jobWords))
        return BFT_Job;
    else if (has_word(lower, companyWords))
        return BFT_Company;
    else
        return -1;
    /* e-mail, web and numbers: the label words in front of them are left out */
    for (int i = 0; i < ls->count; i++) {
        const char *t = page->words[ls->words[i]].text;
        int hasDigit = strpbrk(t, "0123456789") != NULL;
        if (type == BFT_Email) keep[i] = strchr(t, '@') != NULL;
        else if (type == BFT_Web) keep[i] = strcasestr(t, "www.") || strcasestr(t, "http") || strchr(t, '.');
        else if (!hasDigit && strchr("+(", t[0]) == NULL) keep[i] = 0;
        else break;
    }
    return type;
}

EXPORT int FineRecognizeBusinessCard(const int32_t *languages, void *patterns, void **cjkPatterns,
                                     void **dictionaries, void **keywords, void *image, int options,
                                     int recMode, int confidenceLevel, FINE_BUSINESS_CARD **businessCard,
                                     int32_t *rotation, TCallback callback)
{
    int rc, count = 0;
    Page page;
    char langs[256];
    (void)patterns; (void)cjkPatterns; (void)dictionaries; (void)keywords; (void)options; (void)recMode;
    (void)confidenceLevel;
    if (businessCard == NULL || rotation == NULL)
        return fail(ERR_INVALID_ARGUMENT, "FineRecognizeBusinessCard: invalid pointer.");
    *businessCard = NULL;
    *rotation = 0;
    const FINE_IMAGE *img = begin(image, &rc, callback);
    if (rc != ERR_NONE)
        return rc;
    lang_arg(languages, langs, sizeof langs);
    if ((rc = recognize(img, langs, &page)) != ERR_NONE)
        return rc;
    if ((rc = progress(callback, 50)) != ERR_NONE) {
        page_free(&page);
        return rc;
    }
    LineSpec *specs = page_lines(&page, &count);
    int *types = calloc(count ? count : 1, sizeof(int));
    int *keep = calloc(page.count ? page.count : 1, sizeof(int));
    LineSpec *kept = calloc(count ? count : 1, sizeof(LineSpec));
    int *keptIdx = calloc(page.count ? page.count : 1, sizeof(int));
    FINE_BUSINESS_CARD *out = fine_alloc(sizeof *out);
    if (specs == NULL || types == NULL || keep == NULL || kept == NULL || keptIdx == NULL || out == NULL) {
        rc = fail(ERR_NOT_ENOUGH_MEMORY, "Not enough memory.");
        goto done;
    }
    /* typed lines first; the first plain line is the name, the next the company if none was typed */
    int hasCompany = 0, hasName = 0, k = 0;
    for (int i = 0; i < count; i++) {
        int *kp = keep + (specs[i].words - specs[0].words);
        types[i] = classify(&page, &specs[i], kp);
        hasCompany |= types[i] == BFT_Company;
        kept[i].words = keptIdx + k;
        for (int j = 0; j < specs[i].count; j++)
            if (kp[j])
                keptIdx[k++] = specs[i].words[j], kept[i].count++;
    }
    for (int i = 0; i < count; i++) {
        if (types[i] != -1)
            continue;
        if (!hasName) types[i] = BFT_Name, hasName = 1;
        else if (!hasCompany) types[i] = BFT_Company, hasCompany = 1;
        else types[i] = BFT_Text;
    }
    /* one field per type holding its lines, all in the one block that Fields points to */
    int fields = 0, chars = 0;
    for (int t = 0; t < BFT_Count; t++) {
        int used = 0;
        for (int i = 0; i < count; i++)
            if (types[i] == t && kept[i].count > 0)
                used = 1, chars += line_chars(&page, &kept[i]);
        fields += used;
    }
    size_t size = sizeof(FINE_BCR_FIELD) * fields + sizeof(FINE_TEXT_LINE) * count +
                  sizeof(FINE_TEXT_CHARACTER) * chars + 1;
    uint8_t *mem = fine_alloc(size);
    if (mem == NULL) {
        fine_free(out);
        out = NULL;
        rc = fail(ERR_NOT_ENOUGH_MEMORY, "Not enough memory.");
        goto done;
    }
    FINE_BCR_FIELD *f = (FINE_BCR_FIELD *)mem;
    FINE_TEXT_LINE *l = (FINE_TEXT_LINE *)(f + fields);
    FINE_TEXT_CHARACTER *c = (FINE_TEXT_CHARACTER *)(l + count);
    int fi = 0;
    for (int t = 0; t < BFT_Count; t++) {
        FINE_BCR_FIELD field = { t, 0, l, 0, NULL };
        for (int i = 0; i < count; i++)
            if (types[i] == t && kept[i].count > 0)
                fill_line(&page, &kept[i], l++, &c), field.TextLinesCount++;
        if (field.TextLinesCount > 0)
            f[fi++] = field;
    }
    out->Fields = f;
    out->FieldsCount = fields;
    *businessCard = out;
    rc = progress(callback, 100);
done:
    if (rc != ERR_NONE && out && *businessCard == NULL)
        fine_free(out);
    free(types);
    free(keep);
    free(kept);
    free(keptIdx);
    free(specs);
    page_free(&page);
    return rc;
}
