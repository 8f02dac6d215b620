/*
 * Stand-in for galefile.dll, the native Windows reader of GraphicsGale .gal files that
 * GaleReader (001_MiriVia/src/MiriVia/PBMapEditor.cs) calls. The real library can't be had;
 * this one exports only the 12 functions GaleReader declares and reads, instead of the real
 * format, a small text file:
 *
 *   # comment (blank lines are ignored too)
 *   frame <name> <delay> <transparent colour>
 *   layer <name> <visible 0|1> <opacity 0-255> <transparent colour> <image.png> [<alpha.png>]
 *
 * Fields are separated by blanks. A colour is RRGGBB in hex, or -1 for none. Each layer line
 * belongs to the frame line above it; the PNG files are named relative to the .gal file.
 * Width and height are the size of the first layer's image. Bitmaps are made with libgdiplus,
 * so that Mono's Image.FromHbitmap takes them as the HBITMAP; they are freed by ggClose.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>

typedef struct { uint32_t version; void *callback; int suppress_thread; int suppress_codecs; } GdiplusStartupInput;
extern int GdiplusStartup(uintptr_t *token, const GdiplusStartupInput *input, void *output);
extern int GdipCreateBitmapFromFile(const uint16_t *filename, void **bitmap);
extern int GdipGetImageWidth(void *image, unsigned int *width);
extern int GdipGetImageHeight(void *image, unsigned int *height);
extern int GdipDisposeImage(void *image);

typedef struct { char name[200]; int visible, opacity, color; char image[1024], alpha[1024]; } layer_t;
typedef struct { char name[200]; int delay, color, layer_count; layer_t *layers; } frame_t;
typedef struct { char dir[1024]; int frame_count, width, height, bitmap_count; frame_t *frames; void **bitmaps; } gal_t;

static int parse_color(const char *s) { return strcmp(s, "-1") == 0 ? -1 : (int)strtol(s, NULL, 16); }

static void free_gal(gal_t *g)
{
    for (int i = 0; i < g->bitmap_count; i++)
        GdipDisposeImage(g->bitmaps[i]);
    for (int i = 0; i < g->frame_count; i++)
        free(g->frames[i].layers);
    free(g->bitmaps);
    free(g->frames);
    free(g);
}

/* Loads a PNG named relative to the .gal file; the bitmap is kept until ggClose. */
static void *load_bitmap(gal_t *g, const char *file)
{
    char path[2048];
    uint16_t wpath[2048];
    int n = 0;
    void *bmp = NULL;
    snprintf(path, sizeof path, "%s%s", file[0] == '/' ? "" : g->dir, file);
    /* UTF-8 to UTF-16, as GDI+ takes file names */
    for (const unsigned char *p = (const unsigned char *)path; *p && n < 2046; ) {
        uint32_t c = *p++;
        int extra = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        c &= extra ? 0x3F >> extra : 0x7F;
        while (extra-- && *p) c = (c << 6) | (*p++ & 0x3F);
        if (c >= 0x10000) { c -= 0x10000; wpath[n++] = 0xD800 | (c >> 10); c = 0xDC00 | (c & 0x3FF); }
        wpath[n++] = (uint16_t)c;
    }
    wpath[n] = 0;
    if (GdipCreateBitmapFromFile(wpath, &bmp) != 0)
        return NULL;
    g->bitmaps = realloc(g->bitmaps, sizeof(void *) * (g->bitmap_count + 1));
    g->bitmaps[g->bitmap_count++] = bmp;
    return bmp;
}

static layer_t *get_layer(gal_t *g, int frame, int layer)
{
    if (!g || frame < 0 || frame >= g->frame_count || layer < 0 || layer >= g->frames[frame].layer_count)
        return NULL;
    return &g->frames[frame].layers[layer];
}

void *ggOpen(const char *path)
{
    static uintptr_t token;
    GdiplusStartupInput input = { 1, NULL, 0, 0 };
    char line[4096], kind[16], name[200], c1[32], c2[32], c3[32], img[1024], alpha[1024];
    FILE *f = fopen(path, "r");
    if (!f)
        return NULL;
    if (!token)
        GdiplusStartup(&token, &input, NULL);
    gal_t *g = calloc(1, sizeof(gal_t));
    const char *slash = strrchr(path, '/');
    if (slash)
        snprintf(g->dir, sizeof g->dir, "%.*s/", (int)(slash - path), path);
    int ok = 1;
    while (ok && fgets(line, sizeof line, f)) {
        if (sscanf(line, "%15s", kind) != 1 || kind[0] == '#')
            continue;
        if (strcmp(kind, "frame") == 0 && sscanf(line, "%*s %199s %31s %31s", name, c1, c2) == 3) {
            g->frames = realloc(g->frames, sizeof(frame_t) * (g->frame_count + 1));
            frame_t *fr = &g->frames[g->frame_count++];
            memset(fr, 0, sizeof *fr);
            strcpy(fr->name, name);
            fr->delay = atoi(c1);
            fr->color = parse_color(c2);
        } else if (strcmp(kind, "layer") == 0 && g->frame_count > 0) {
            alpha[0] = 0;
            if (sscanf(line, "%*s %199s %31s %31s %31s %1023s %1023s", name, c1, c2, c3, img, alpha) < 5) {
                ok = 0;
                break;
            }
            frame_t *fr = &g->frames[g->frame_count - 1];
            fr->layers = realloc(fr->layers, sizeof(layer_t) * (fr->layer_count + 1));
            layer_t *l = &fr->layers[fr->layer_count++];
            strcpy(l->name, name);
            l->visible = atoi(c1);
            l->opacity = atoi(c2);
            l->color = parse_color(c3);
            strcpy(l->image, img);
            strcpy(l->alpha, alpha);
        } else
            ok = 0;
    }
    fclose(f);
    void *first = ok && g->frame_count > 0 && g->frames[0].layer_count > 0 ? load_bitmap(g, g->frames[0].layers[0].image) : NULL;
    unsigned int w = 0, h = 0;
    if (!first || GdipGetImageWidth(first, &w) != 0 || GdipGetImageHeight(first, &h) != 0) {
        free_gal(g);
        return NULL;
    }
    g->width = (int)w;
    g->height = (int)h;
    return g;
}

int ggClose(void *file)
{
    if (!file)
        return 0;
    free_gal(file);
    return 1;
}

unsigned int ggGetFrameCount(void *file) { return file ? ((gal_t *)file)->frame_count : 0; }

int ggGetFrameName(void *file, int frame, char *name, int len)
{
    gal_t *g = file;
    if (!g || frame < 0 || frame >= g->frame_count || len <= 0)
        return 0;
    snprintf(name, len, "%s", g->frames[frame].name);
    return (int)strlen(name);
}

int ggGetInfo(void *file, int id)
{
    gal_t *g = file;
    if (!g)
        return 0;
    return id == 5 ? g->width : id == 6 ? g->height : 0;
}

int ggGetFrameInfo(void *file, int frame, int id)
{
    gal_t *g = file;
    if (!g || frame < 0 || frame >= g->frame_count)
        return 0;
    return id == 1 ? g->frames[frame].color : id == 2 ? g->frames[frame].delay : 0;
}

unsigned int ggGetLayerCount(void *file, int frame)
{
    gal_t *g = file;
    return g && frame >= 0 && frame < g->frame_count ? g->frames[frame].layer_count : 0;
}

int ggGetLayerInfo(void *file, int frame, int layer, int id)
{
    layer_t *l = get_layer(file, frame, layer);
    if (!l)
        return 0;
    switch (id) {
    case 1: return l->visible;
    case 2: return l->color;
    case 3: return l->opacity;
    case 4: return l->alpha[0] != 0;
    }
    return 0;
}

int ggGetLayerName(void *file, int frame, int layer, char *name, int len)
{
    layer_t *l = get_layer(file, frame, layer);
    if (!l || len <= 0)
        return 0;
    snprintf(name, len, "%s", l->name);
    return (int)strlen(name);
}

void *ggGetBitmap(void *file, int frame, int layer)
{
    layer_t *l = get_layer(file, frame, layer);
    return l ? load_bitmap(file, l->image) : NULL;
}

void *ggGetAlphaChannel(void *file, int frame, int layer)
{
    layer_t *l = get_layer(file, frame, layer);
    return l && l->alpha[0] ? load_bitmap(file, l->alpha) : NULL;
}
