/*
 * edsdk_stub.c - a stand-in for the camera maker's native imaging SDK ("EDSDKDll2.7/EDSDK.dll").
 *
 * This is NOT the maker's SDK. It was written only from what the program's callers need
 * (CameraController.ReadCameraInfo and its wrappers in src/CameraInterop/CameraController.cs and
 * the declarations in src/CameraSdk/CameraApi.cs), on top of libexif and libjpeg. It reads JPEG
 * files only: exposure settings come from the file's EXIF block and the thumbnail is decoded
 * from the JPEG itself. Raw files would need the maker's SDK. The other SDK entry points the
 * program declares (camera list, sessions, downloads...) are not provided.
 *
 * Build: gcc -shared -fPIC -O2 -Wall -o EDSDK.dll edsdk_stub.c -lexif -ljpeg
 * and place the result at EDSDKDll2.7/EDSDK.dll relative to where Mono looks for it.
 */
#define _POSIX_C_SOURCE 200809L                        /* strdup */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <errno.h>
#include <stdint.h>
#include <setjmp.h>
#include <jpeglib.h>
#include <libexif/exif-data.h>
#include <libexif/exif-loader.h>

/* Error codes, numbered as the EDS_ERR_* constants in CameraApi.cs. */
#define EDS_ERR_OK                       0x00
#define EDS_ERR_INTERNAL_ERROR           0x02
#define EDS_ERR_MEM_ALLOC_FAILED         0x03
#define EDS_ERR_NOT_SUPPORTED            0x07
#define EDS_ERR_FILE_NOT_FOUND           0x22
#define EDS_ERR_FILE_OPEN_ERROR          0x23
#define EDS_ERR_FILE_PERMISSION_ERROR    0x29
#define EDS_ERR_FILE_FORMAT_UNRECOGNIZED 0x2C
#define EDS_ERR_FILE_DATA_CORRUPT        0x2D
#define EDS_ERR_PROPERTIES_UNAVAILABLE   0x50
#define EDS_ERR_INVALID_PARAMETER        0x60
#define EDS_ERR_INVALID_HANDLE           0x61
#define EDS_ERR_INVALID_POINTER          0x62
#define EDS_ERR_INVALID_LENGTH           0x64

#define EXPORT __attribute__((visibility("default")))

/* Every handle starts with a tag, so a handle of the wrong kind is refused. */
enum { TAG_FILE = 0x4546494CU, TAG_IMAGE = 0x45494D47U, TAG_MEM = 0x454D454DU };

typedef struct { uint32_t tag; char *path; } FileStream;
typedef struct { uint32_t tag; void *buf; uint32_t size; } MemStream;
typedef struct { uint32_t tag; char *path; ExifData *exif; unsigned width, height; } Image;

typedef struct { int32_t Left, Top, Right, Bottom; } Rect2;
typedef struct { int32_t Width, Height; } Dimension;
typedef struct { int32_t Numerator; uint32_t Denominator; } PropertyValue;
typedef struct { uint32_t Width, Height, ComponentCount, ComponentDepth; Rect2 Bounds; uint32_t Flags, Count; } ShutterInfo;

static void *checked(void *ref, uint32_t tag)
{
    return (ref != NULL && *(uint32_t *)ref == tag) ? ref : NULL;
}

/* Files are opened only between EdsInitializeSDK and EdsTerminateSDK. */
static int initialized;
EXPORT uint32_t EdsInitializeSDK(void) { initialized = 1; return EDS_ERR_OK; }
EXPORT uint32_t EdsTerminateSDK(void) { initialized = 0; return EDS_ERR_OK; }

/* Read-only: opens an existing file (disposition and access are not used to create or write). */
EXPORT uint32_t EdsCreateFileStream(const char *fileName, uint32_t disposition, uint32_t access, void **outStream)
{
    FileStream *s;
    FILE *f;
    (void)disposition; (void)access;
    if (outStream == NULL) return EDS_ERR_INVALID_POINTER;
    *outStream = NULL;
    if (!initialized) return EDS_ERR_INTERNAL_ERROR;
    if (fileName == NULL) return EDS_ERR_INVALID_PARAMETER;
    if ((f = fopen(fileName, "rb")) == NULL)
        return errno == ENOENT ? EDS_ERR_FILE_NOT_FOUND
             : errno == EACCES ? EDS_ERR_FILE_PERMISSION_ERROR : EDS_ERR_FILE_OPEN_ERROR;
    fclose(f);
    if ((s = malloc(sizeof *s)) == NULL || (s->path = strdup(fileName)) == NULL) {
        free(s);
        return EDS_ERR_MEM_ALLOC_FAILED;
    }
    s->tag = TAG_FILE;
    *outStream = s;
    return EDS_ERR_OK;
}

/* libjpeg reports fatal errors through error_exit; jump back instead of exiting the process. */
typedef struct { struct jpeg_error_mgr pub; jmp_buf jump; } JpegErr;
static void jpeg_fail(j_common_ptr c) { longjmp(((JpegErr *)c->err)->jump, 1); }
static void jpeg_quiet(j_common_ptr c) { (void)c; }

/* Reads the JPEG's size into *w, *h. If dst is not NULL also decodes it and writes dw x dh
 * RGB pixels (nearest neighbour, rows top to bottom, no padding) into dst. */
static uint32_t read_jpeg(const char *path, unsigned *w, unsigned *h, unsigned char *dst, unsigned dw, unsigned dh)
{
    struct jpeg_decompress_struct cinfo;
    JpegErr jerr;
    JSAMPARRAY row;
    FILE *volatile f;
    unsigned x, y, r, denom;

    if ((f = fopen(path, "rb")) == NULL) return EDS_ERR_FILE_OPEN_ERROR;
    cinfo.err = jpeg_std_error(&jerr.pub);
    jerr.pub.error_exit = jpeg_fail;
    jerr.pub.output_message = jpeg_quiet;
    jpeg_create_decompress(&cinfo);
    if (setjmp(jerr.jump)) {
        jpeg_destroy_decompress(&cinfo);
        fclose(f);
        return EDS_ERR_FILE_DATA_CORRUPT;
    }
    jpeg_stdio_src(&cinfo, f);
    jpeg_read_header(&cinfo, TRUE);
    *w = cinfo.image_width;
    *h = cinfo.image_height;
    if (dst != NULL) {
        cinfo.out_color_space = JCS_RGB;            /* greyscale and YCbCr both come out as RGB */
        cinfo.scale_num = 1;                          /* decode at 1/8, 1/4 or 1/2 when big enough */
        for (denom = 8; denom > 1; denom /= 2)
            if ((*w + denom - 1) / denom >= dw && (*h + denom - 1) / denom >= dh) break;
        cinfo.scale_denom = denom;
        jpeg_start_decompress(&cinfo);
        row = (*cinfo.mem->alloc_sarray)((j_common_ptr)&cinfo, JPOOL_IMAGE,
                                          cinfo.output_width * cinfo.output_components, 1);
        r = 0;
        while (cinfo.output_scanline < cinfo.output_height && r < dh) {
            y = cinfo.output_scanline;
            jpeg_read_scanlines(&cinfo, row, 1);
            /* fill every destination row whose centre falls on this source row */
            for (; r < dh && (unsigned)(((2ULL * r + 1) * cinfo.output_height) / (2ULL * dh)) == y; r++)
                for (x = 0; x < dw; x++) {
                    unsigned sx = (unsigned)(((2ULL * x + 1) * cinfo.output_width) / (2ULL * dw));
                    memcpy(dst + 3 * ((size_t)r * dw + x), row[0] + 3 * sx, 3);
                }
        }
        jpeg_abort_decompress(&cinfo);                /* rows after the last one needed are skipped */
    }
    jpeg_destroy_decompress(&cinfo);
    fclose(f);
    return EDS_ERR_OK;
}

EXPORT uint32_t EdsCreateImageRef(void *stream, void **outImage)
{
    FileStream *s = checked(stream, TAG_FILE);
    Image *img;
    FILE *f;
    unsigned char soi[2] = { 0, 0 };
    const unsigned char *buf;
    unsigned int len;
    ExifLoader *loader;
    uint32_t err;

    if (outImage == NULL) return EDS_ERR_INVALID_POINTER;
    *outImage = NULL;
    if (s == NULL) return EDS_ERR_INVALID_HANDLE;
    if ((f = fopen(s->path, "rb")) == NULL) return EDS_ERR_FILE_OPEN_ERROR;
    len = (unsigned)fread(soi, 1, 2, f);
    fclose(f);
    if (len != 2 || soi[0] != 0xFF || soi[1] != 0xD8) return EDS_ERR_FILE_FORMAT_UNRECOGNIZED;

    if ((img = calloc(1, sizeof *img)) == NULL) return EDS_ERR_MEM_ALLOC_FAILED;
    img->tag = TAG_IMAGE;
    if ((img->path = strdup(s->path)) == NULL || (img->exif = exif_data_new()) == NULL) {
        free(img->path); free(img);
        return EDS_ERR_MEM_ALLOC_FAILED;
    }
    if ((err = read_jpeg(img->path, &img->width, &img->height, NULL, 0, 0)) != EDS_ERR_OK) {
        exif_data_unref(img->exif); free(img->path); free(img);
        return err;
    }
    /* Load EXIF without libexif's "follow specification" fix-ups, which would add default
     * values for mandatory tags the file does not have. */
    exif_data_unset_option(img->exif, EXIF_DATA_OPTION_FOLLOW_SPECIFICATION);
    if ((loader = exif_loader_new()) != NULL) {
        exif_loader_write_file(loader, img->path);
        exif_loader_get_buf(loader, &buf, &len);
        if (buf != NULL && len > 0) exif_data_load_data(img->exif, buf, len);
        exif_loader_unref(loader);
    }
    *outImage = img;
    return EDS_ERR_OK;
}

EXPORT uint32_t EdsRelease(void *ref)
{
    FileStream *s = checked(ref, TAG_FILE);
    Image *img = checked(ref, TAG_IMAGE);
    MemStream *m = checked(ref, TAG_MEM);

    if (s != NULL) { free(s->path); s->tag = 0; free(s); }
    else if (img != NULL) { exif_data_unref(img->exif); free(img->path); img->tag = 0; free(img); }
    else if (m != NULL) { m->tag = 0; free(m); }     /* the buffer belongs to the caller */
    else return EDS_ERR_INVALID_HANDLE;
    return EDS_ERR_OK;
}

/* Finds an EXIF-IFD entry of the given format with at least one value. */
static ExifEntry *exif_find(Image *img, ExifTag tag, ExifFormat format)
{
    ExifEntry *e = exif_content_get_entry(img->exif->ifd[EXIF_IFD_EXIF], tag);
    if (e == NULL || e->format != format || e->components < 1
        || e->size < exif_format_get_size(format)) return NULL;
    return e;
}

/* Writes num/den reduced by their gcd, the sign on the numerator and the denominator positive. */
static uint32_t put_ratio(long long num, long long den, int size, void *out)
{
    PropertyValue pv;
    long long a, b, t;
    if (den == 0) return EDS_ERR_PROPERTIES_UNAVAILABLE;    /* 0 denominator: "unknown" in EXIF */
    if (den < 0) { num = -num; den = -den; }
    for (a = llabs(num), b = den; b != 0; t = a % b, a = b, b = t) ;
    num /= a; den /= a;
    if (num > INT32_MAX || num < INT32_MIN || den > UINT32_MAX) return EDS_ERR_PROPERTIES_UNAVAILABLE;
    if (size < (int)sizeof pv) return EDS_ERR_INVALID_LENGTH;
    pv.Numerator = (int32_t)num;
    pv.Denominator = (uint32_t)den;
    memcpy(out, &pv, sizeof pv);
    return EDS_ERR_OK;
}

static uint32_t put_uint(uint32_t v, int size, void *out)
{
    if (size < (int)sizeof v) return EDS_ERR_INVALID_LENGTH;
    memcpy(out, &v, sizeof v);
    return EDS_ERR_OK;
}

/* param is not used: every property here has a single value. */
EXPORT uint32_t EdsGetPropertyData(void *image, uint32_t propertyId, int32_t param, int32_t size, void *out)
{
    Image *img = checked(image, TAG_IMAGE);
    ExifEntry *e;
    ExifByteOrder bo;
    ExifRational ur;
    ExifSRational sr;
    (void)param;

    if (img == NULL) return EDS_ERR_INVALID_HANDLE;
    if (out == NULL) return EDS_ERR_INVALID_POINTER;
    bo = exif_data_get_byte_order(img->exif);
    switch (propertyId) {
    case 0x406:                                          /* Tv: ExposureTime, e.g. 1/250 */
    case 0x405:                                          /* Av: FNumber, e.g. 28/5 */
        e = exif_find(img, propertyId == 0x406 ? EXIF_TAG_EXPOSURE_TIME : EXIF_TAG_FNUMBER, EXIF_FORMAT_RATIONAL);
        if (e == NULL) return EDS_ERR_PROPERTIES_UNAVAILABLE;
        ur = exif_get_rational(e->data, bo);
        return put_ratio(ur.numerator, ur.denominator, size, out);
    case 0x407:                                          /* exposure compensation, e.g. -2/3 */
        if ((e = exif_find(img, EXIF_TAG_EXPOSURE_BIAS_VALUE, EXIF_FORMAT_SRATIONAL)) == NULL)
            return EDS_ERR_PROPERTIES_UNAVAILABLE;
        sr = exif_get_srational(e->data, bo);
        return put_ratio(sr.numerator, sr.denominator, size, out);
    case 0x402:                                          /* ISO speed */
        if ((e = exif_find(img, EXIF_TAG_ISO_SPEED_RATINGS, EXIF_FORMAT_SHORT)) != NULL)
            return put_uint(exif_get_short(e->data, bo), size, out);
        if ((e = exif_find(img, EXIF_TAG_ISO_SPEED_RATINGS, EXIF_FORMAT_LONG)) != NULL)
            return put_uint(exif_get_long(e->data, bo), size, out);
        return EDS_ERR_PROPERTIES_UNAVAILABLE;
    case 0x106:                                          /* white balance: EXIF 0 auto, 1 manual */
        if ((e = exif_find(img, EXIF_TAG_WHITE_BALANCE, EXIF_FORMAT_SHORT)) == NULL)
            return EDS_ERR_PROPERTIES_UNAVAILABLE;
        switch (exif_get_short(e->data, bo)) {
        case 0: return put_uint(0, size, out);           /* caller's "Auto" */
        case 1: return put_uint(6, size, out);           /* caller's "Manual" */
        default: return EDS_ERR_PROPERTIES_UNAVAILABLE;
        }
    default:
        return EDS_ERR_NOT_SUPPORTED;                    /* not a property this stand-in knows */
    }
}

/* Size the picture is delivered at: full size (source 0) or a thumbnail (source 1) whose
 * longest side is 160. */
static uint32_t output_size(Image *img, uint32_t source, unsigned *w, unsigned *h)
{
    unsigned long long W = img->width, H = img->height;
    if (W == 0 || H == 0) return EDS_ERR_FILE_DATA_CORRUPT;
    if (source == 0) { *w = img->width; *h = img->height; return EDS_ERR_OK; }
    if (source != 1) return EDS_ERR_NOT_SUPPORTED;
    if (W >= H) { *w = 160; *h = (unsigned)((H * 160 + W / 2) / W); }
    else        { *h = 160; *w = (unsigned)((W * 160 + H / 2) / H); }
    if (*w < 1) *w = 1;
    if (*h < 1) *h = 1;
    return EDS_ERR_OK;
}

EXPORT uint32_t EdsGetImageInfo(void *image, uint32_t source, ShutterInfo *out)
{
    Image *img = checked(image, TAG_IMAGE);
    unsigned w, h;
    uint32_t err;
    if (img == NULL) return EDS_ERR_INVALID_HANDLE;
    if (out == NULL) return EDS_ERR_INVALID_POINTER;
    if ((err = output_size(img, source, &w, &h)) != EDS_ERR_OK) return err;
    memset(out, 0, sizeof *out);
    out->Width = w;
    out->Height = h;
    out->ComponentCount = 3;
    out->ComponentDepth = 8;
    out->Bounds.Right = (int32_t)w;
    out->Bounds.Bottom = (int32_t)h;
    return EDS_ERR_OK;
}

EXPORT uint32_t EdsCreateMemoryStreamFromPointer(void *buffer, uint32_t size, void **outStream)
{
    MemStream *m;
    if (outStream == NULL) return EDS_ERR_INVALID_POINTER;
    *outStream = NULL;
    if (buffer == NULL) return EDS_ERR_INVALID_POINTER;
    if ((m = malloc(sizeof *m)) == NULL) return EDS_ERR_MEM_ALLOC_FAILED;
    m->tag = TAG_MEM;
    m->buf = buffer;
    m->size = size;
    *outStream = m;
    return EDS_ERR_OK;
}

EXPORT uint32_t EdsGetPointer(void *stream, void **outPointer)
{
    MemStream *m = checked(stream, TAG_MEM);
    if (outPointer == NULL) return EDS_ERR_INVALID_POINTER;
    if (m == NULL) return EDS_ERR_INVALID_HANDLE;
    *outPointer = m->buf;
    return EDS_ERR_OK;
}

/* Writes dstSize.Width x dstSize.Height RGB pixels scaled from the whole picture into the
 * memory stream; srcRect is not used (the whole picture is always taken). */
EXPORT uint32_t EdsGetImage(void *image, uint32_t source, uint32_t fileFormat, Rect2 srcRect,
                            Dimension dstSize, void *outStream)
{
    Image *img = checked(image, TAG_IMAGE);
    MemStream *m = checked(outStream, TAG_MEM);
    unsigned w, h;
    (void)srcRect;
    if (img == NULL || m == NULL) return EDS_ERR_INVALID_HANDLE;
    if (source > 1) return EDS_ERR_NOT_SUPPORTED;
    if (fileFormat != 9) return EDS_ERR_NOT_SUPPORTED;   /* FileFormat.RGB, 8 bits per component */
    if (dstSize.Width <= 0 || dstSize.Height <= 0) return EDS_ERR_INVALID_PARAMETER;
    if (3ULL * (unsigned)dstSize.Width * (unsigned)dstSize.Height > m->size) return EDS_ERR_INVALID_LENGTH;
    return read_jpeg(img->path, &w, &h, m->buf, (unsigned)dstSize.Width, (unsigned)dstSize.Height);
}
