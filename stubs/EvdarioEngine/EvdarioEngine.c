/*
 * Stand-in for EvdarioEngine, the native game engine and renderer that the MiriVia editor
 * drives through NativeFunc (003_MiriVia/src/MiriVia/NativeFunc.cs). The real engine can't be
 * had and isn't rebuilt: this library exports only the functions the editor's code calls, with
 * NativeFunc's signatures, and draws nothing. Each call that hands it data or changes its state
 * prints one line to standard output, its name and arguments (byte buffers as their length),
 * so that a person sees what the editor asked of the engine. Queries answer from its own state.
 */
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static void say(const char *fmt, ...)
{
    va_list args;
    va_start(args, fmt);
    vprintf(fmt, args);
    va_end(args);
    putchar('\n');
    fflush(stdout);
}

static void clean_map(void);

/* textures added by editor_addtextureresx */
static char **textures;
static int texture_count;
static float scroll_x, scroll_y;

void editor_start_engine(intptr_t hwnd, int32_t width, int32_t height, int32_t player_start_x, int32_t player_start_y,
                         int32_t startX, int32_t startY, const char *asset_path, const char *game_dll_path, const char *font,
                         const char *prog_light, const char *prog_shadows, const char *prog_mask, const char *raw_assets_path)
{
    say("editor_start_engine %ld %d %d %d %d %d %d \"%s\" \"%s\" \"%s\" \"%s\" \"%s\" \"%s\" \"%s\"", (long)hwnd, width, height,
        player_start_x, player_start_y, startX, startY, asset_path, game_dll_path, font, prog_light, prog_shadows, prog_mask, raw_assets_path);
}

void editor_shutdown_engine(void)
{
    for (int i = 0; i < texture_count; i++)
        free(textures[i]);
    free(textures);
    textures = NULL;
    texture_count = 0;
    scroll_x = scroll_y = 0;
    clean_map();
    say("editor_shutdown_engine");
}

void editor_resize_screen(int32_t width, int32_t height) { say("editor_resize_screen %d %d", width, height); }
void editor_setzoom(int32_t width, int32_t height, float zoom) { say("editor_setzoom %d %d %g", width, height, zoom); }
void editor_change_color(float r, float g, float b, float a) { say("editor_change_color %g %g %g %g", r, g, b, a); }
void editor_grid_visibility(int32_t show, float r, float g, float b, float a) { say("editor_grid_visibility %d %g %g %g %g", show, r, g, b, a); }
void editor_set_selectioncolor(float r, float g, float b, float a) { say("editor_set_selectioncolor %g %g %g %g", r, g, b, a); }
void editor_setcursor_color(float r, float g, float b, float a) { say("editor_setcursor_color %g %g %g %g", r, g, b, a); }
void editor_setfps_color(float r, float g, float b, float a) { say("editor_setfps_color %g %g %g %g", r, g, b, a); }
void editor_set_ambientcolor(float r, float g, float b, float a) { say("editor_set_ambientcolor %g %g %g %g", r, g, b, a); }
void editor_draw_debug_collisions(int32_t show) { say("editor_draw_debug_collisions %d", show); }
void editor_setenable_lighting(int32_t enable) { say("editor_setenable_lighting %d", enable); }
void editor_setsoundvolume(int16_t music_volume, int16_t sfx_volume) { say("editor_setsoundvolume %d %d", music_volume, sfx_volume); }
void editor_draw_frame(void) {}
void editor_Tilemap_TextureChanged(void) { say("editor_Tilemap_TextureChanged"); }
void editor_change_mode(int32_t mode) { say("editor_change_mode %d", mode); }
void editor_settargetpos(int32_t x, int32_t y) { say("editor_settargetpos %d %d", x, y); }
void editor_click(float x, float y, int32_t button) { say("editor_click %g %g %d", x, y, button); }
void editor_endclick(float x, float y, int32_t button) { say("editor_endclick %g %g %d", x, y, button); }
float editor_getscrollX(void) { return scroll_x; }
float editor_getscrollY(void) { return scroll_y; }

int32_t editor_resx_exist(const char *name)
{
    for (int i = 0; i < texture_count; i++)
        if (strcmp(textures[i], name) == 0)
            return 1;
    return 0;
}

void editor_addtextureresx(const char *name, int32_t width, int32_t height, const uint8_t *data, uint32_t size)
{
    (void)data;
    if (!editor_resx_exist(name)) {
        textures = realloc(textures, sizeof(char *) * (texture_count + 1));
        textures[texture_count++] = strdup(name);
    }
    say("editor_addtextureresx \"%s\" %d %d %u", name, width, height, size);
}

void editor_updatetextureresx(const char *name, int32_t width, int32_t height, const uint8_t *data, uint32_t size)
{
    (void)data;
    say("editor_updatetextureresx \"%s\" %d %d %u", name, width, height, size);
}

/*
 * The map: its size, collision values, tile layers and objects, read from the protobuf bytes of
 * PBInterface.Map and PBInterface.Layer with a few lines of decoding (varints and
 * length-delimited fields are all these messages use). A position outside the map reads as -1.
 */
typedef struct { const uint8_t *p, *end; } pb_t;
typedef struct { char id[256]; int type, x, y, w, h; } object_t;
typedef struct { char id[256]; int order, type, editor_order, frame_count, tile_count, object_count; int *tiles; object_t *objects; } layer_t;

enum { GT_ENTITY, GT_TRIGGER, GT_TEXT, GT_SOUND, GT_LIGHT };
static int tile_size = 32, cols, rows, layer_count, *collisions;
static layer_t *layers;
static int cursor_x0, cursor_y0, cursor_x1, cursor_y1;
static object_t *selection[64];
static int selection_count;

static uint64_t pb_varint(pb_t *b)
{
    uint64_t v = 0;
    for (int shift = 0; b->p < b->end && shift < 64; shift += 7) {
        uint8_t c = *b->p++;
        v |= (uint64_t)(c & 0x7F) << shift;
        if (!(c & 0x80))
            break;
    }
    return v;
}

/* Reads the next field: its number, and either its varint value or its bytes; returns its wire
 * type plus one, or 0 at the end. */
static int pb_next(pb_t *b, int *field, int32_t *value, pb_t *bytes)
{
    if (b->p >= b->end)
        return 0;
    uint64_t key = pb_varint(b);
    *field = (int)(key >> 3);
    bytes->p = bytes->end = NULL;
    switch (key & 7) {
    case 0: *value = (int32_t)pb_varint(b); break;
    case 1: b->p += 8; break;
    case 2: {
        uint64_t len = pb_varint(b);
        bytes->p = b->p;
        bytes->end = b->p + len > b->end ? b->end : b->p + len;
        b->p = bytes->end;
        break;
    }
    case 5: b->p += 4; break;
    default: b->p = b->end; return 0;
    }
    return (int)(key & 7) + 1;
}

static void pb_string(pb_t *bytes, char *out)
{
    size_t len = (size_t)(bytes->end - bytes->p) < 255 ? (size_t)(bytes->end - bytes->p) : 255;
    memcpy(out, bytes->p, len);
    out[len] = 0;
}

/* One value of a repeated int field; a packed field holds several (wire type 2). */
static void pb_add_ints(int **array, int *count, int wire, int32_t value, pb_t *bytes)
{
    while (wire != 3 || bytes->p < bytes->end) {
        *array = realloc(*array, sizeof(int) * (*count + 1));
        (*array)[(*count)++] = wire == 3 ? (int32_t)pb_varint(bytes) : value;
        if (wire != 3)
            break;
    }
}

/* entity, trigger, text_object, SoundSource or LightSource: id, position, width and height */
static void read_object(pb_t b, int type, object_t *o)
{
    int field, pos_field = type == GT_ENTITY ? 8 : type >= GT_SOUND ? 3 : 2, w_field = type == GT_ENTITY ? 9 : 3;
    int32_t value = 0;
    pb_t bytes = { 0 };
    memset(o, 0, sizeof *o);
    o->type = type;
    o->w = o->h = 32;
    while (pb_next(&b, &field, &value, &bytes)) {
        if (field == 1)
            pb_string(&bytes, o->id);
        else if (field == pos_field) {
            int f;
            int32_t v = 0;
            pb_t unused;
            while (pb_next(&bytes, &f, &v, &unused))
                *(f == 1 ? &o->x : &o->y) = v;
        } else if (type < GT_SOUND && field == w_field)
            o->w = value;
        else if (type < GT_SOUND && field == w_field + 1)
            o->h = value;
    }
}

static void read_layer(pb_t b, layer_t *l)
{
    int field, wire;
    int32_t value = 0;
    pb_t bytes = { 0 };
    static const int object_fields[] = { 10, 11, 12, 21, 22 }, object_types[] = { GT_ENTITY, GT_TRIGGER, GT_TEXT, GT_SOUND, GT_LIGHT };
    memset(l, 0, sizeof *l);
    while ((wire = pb_next(&b, &field, &value, &bytes))) {
        if (field == 1)
            pb_string(&bytes, l->id);
        else if (field == 2)
            l->order = value;
        else if (field == 3)
            pb_add_ints(&l->tiles, &l->tile_count, wire, value, &bytes);
        else if (field == 4)
            l->type = value;
        else if (field == 5)
            l->editor_order = value;
        else if (field == 14)
            l->frame_count++;
        for (int i = 0; i < 5; i++)
            if (field == object_fields[i]) {
                l->objects = realloc(l->objects, sizeof(object_t) * (l->object_count + 1));
                read_object(bytes, object_types[i], &l->objects[l->object_count++]);
            }
    }
}

static void free_layer(layer_t *l)
{
    free(l->tiles);
    free(l->objects);
}

static void clean_map(void)
{
    for (int i = 0; i < layer_count; i++)
        free_layer(&layers[i]);
    free(layers);
    free(collisions);
    layers = NULL;
    collisions = NULL;
    layer_count = cols = rows = selection_count = 0;
}

static layer_t *find_layer(const char *id)
{
    for (int i = 0; i < layer_count; i++)
        if (strcmp(layers[i].id, id) == 0)
            return &layers[i];
    return NULL;
}

/* Adds a layer, or replaces the one of the same id. */
static layer_t *store_layer(const uint8_t *data, uint32_t size)
{
    layer_t l;
    read_layer((pb_t){ data, data + size }, &l);
    layer_t *old = find_layer(l.id);
    if (old) {
        selection_count = 0;
        free_layer(old);
        *old = l;
        return old;
    }
    layers = realloc(layers, sizeof(layer_t) * (layer_count + 1));
    layers[layer_count] = l;
    return &layers[layer_count++];
}

static int in_map(int pos) { return pos >= 0 && pos < cols * rows; }

static int get_tile(const char *layer_id, int pos)
{
    layer_t *l = find_layer(layer_id);
    return l && in_map(pos) && pos < l->tile_count ? l->tiles[pos] : -1;
}

static void set_tile(const char *layer_id, int pos, int tile)
{
    layer_t *l = find_layer(layer_id);
    if (!l || !in_map(pos))
        return;
    if (l->tile_count < cols * rows) {
        l->tiles = realloc(l->tiles, sizeof(int) * cols * rows);
        for (int i = l->tile_count; i < cols * rows; i++)
            l->tiles[i] = -1;
        l->tile_count = cols * rows;
    }
    l->tiles[pos] = tile;
}

void editor_create_tilemap(int32_t tile_width, int32_t tile_height, const uint8_t *data, uint32_t size)
{
    pb_t b = { data, data + size }, bytes;
    int field, wire, count = 0;
    int32_t value = 0;
    clean_map();
    while ((wire = pb_next(&b, &field, &value, &bytes))) {
        if (field == 2)
            cols = value;
        else if (field == 3)
            rows = value;
        else if (field == 6)
            store_layer(bytes.p, (uint32_t)(bytes.end - bytes.p));
        else if (field == 7)
            pb_add_ints(&collisions, &count, wire, value, &bytes);
    }
    collisions = realloc(collisions, sizeof(int) * (cols * rows + 1));
    for (int i = count; i < cols * rows; i++)
        collisions[i] = 0;
    say("editor_create_tilemap %d %d %u: %d x %d, %d layer(s)", tile_width, tile_height, size, cols, rows, layer_count);
}

void editor_clean_tilemap(void)
{
    clean_map();
    say("editor_clean_tilemap");
}

void editor_addlayer(const uint8_t *data, uint32_t size)
{
    layer_t *l = store_layer(data, size);
    say("editor_addlayer %u: \"%s\" %d tile(s) %d frame(s)", size, l->id, l->tile_count, l->frame_count);
}

void editor_update_layer(const uint8_t *data, uint32_t size)
{
    layer_t *l = store_layer(data, size);
    say("editor_update_layer %u: \"%s\" %d tile(s) %d frame(s)", size, l->id, l->tile_count, l->frame_count);
}

void editor_update_layercontent(const uint8_t *data, uint32_t size)
{
    layer_t *l = store_layer(data, size);
    say("editor_update_layercontent %u: \"%s\" %d tile(s) %d frame(s)", size, l->id, l->tile_count, l->frame_count);
}

void editor_get_tile(int32_t *tile, int32_t pos, const char *layer_id) { tile[0] = get_tile(layer_id, pos); }

void editor_change_tile(int32_t tile, int32_t pos, const char *layer_id)
{
    set_tile(layer_id, pos, tile);
    say("editor_change_tile %d %d \"%s\"", tile, pos, layer_id);
}

void editor_get_tilearray(int32_t *array, const char *layer_id, const char *map_id)
{
    (void)map_id;
    for (int i = 0; i < cols * rows; i++)
        array[i] = get_tile(layer_id, i);
}

void editor_update_tilemap(int32_t *array, const char *layer_id)
{
    for (int i = 0; i < cols * rows; i++)
        set_tile(layer_id, i, array[i]);
    say("editor_update_tilemap \"%s\"", layer_id);
}

void editor_getcollision(int32_t *value, int32_t pos) { value[0] = in_map(pos) ? collisions[pos] : -1; }

void editor_change_collision(int32_t value, int32_t pos)
{
    if (in_map(pos))
        collisions[pos] = value;
    say("editor_change_collision %d %d", value, pos);
}

void editor_getcollisions_array(int32_t *array, const char *map_id)
{
    (void)map_id;
    memcpy(array, collisions, sizeof(int) * cols * rows);
}

void editor_update_collisions_data(int32_t *array)
{
    memcpy(collisions, array, sizeof(int) * cols * rows);
    say("editor_update_collisions_data");
}

void editor_changecollisionsvisibility(int32_t visible) { say("editor_changecollisionsvisibility %d", visible); }
void editor_changelayer_visibility(int32_t visible, const char *layer_id) { say("editor_changelayer_visibility %d \"%s\"", visible, layer_id); }
void editor_entity_set_visible(const char *id, int32_t visible, int32_t type) { say("editor_entity_set_visible \"%s\" %d %d", id, visible, type); }

void editor_set_tilesize(int32_t size)
{
    tile_size = size;
    say("editor_set_tilesize %d", size);
}

/* The cursor rectangle, in tiles: from (cursor_x0, cursor_y0) to (cursor_x1, cursor_y1). */
void editor_setcursor_pos(int32_t x, int32_t y, int32_t endcursor_only, int32_t move_multi_selection)
{
    int cx = x / tile_size, cy = y / tile_size;
    if (move_multi_selection) {
        cursor_x1 += cx - cursor_x0;
        cursor_y1 += cy - cursor_y0;
    }
    if (!endcursor_only) {
        cursor_x0 = cx;
        cursor_y0 = cy;
    }
    if (!move_multi_selection) {
        cursor_x1 = cx;
        cursor_y1 = cy;
    }
    say("editor_setcursor_pos %d %d %d %d", x, y, endcursor_only, move_multi_selection);
}

void editor_get_select_rectangle(int32_t *rect)
{
    rect[0] = cursor_x0 < cursor_x1 ? cursor_x0 : cursor_x1;
    rect[1] = cursor_y0 < cursor_y1 ? cursor_y0 : cursor_y1;
    rect[2] = abs(cursor_x1 - cursor_x0) + 1;
    rect[3] = abs(cursor_y1 - cursor_y0) + 1;
}

int32_t editor_get_num_multi_tiles(void) { return (abs(cursor_x1 - cursor_x0) + 1) * (abs(cursor_y1 - cursor_y0) + 1); }

/* The layer's tiles under the cursor rectangle, row by row from its corner. */
void editor_get_multi_tiles(int32_t *tiles, const char *layer_id)
{
    int32_t r[4];
    editor_get_select_rectangle(r);
    for (int j = 0; j < r[3]; j++)
        for (int i = 0; i < r[2]; i++)
            tiles[j * r[2] + i] = r[0] + i < cols ? get_tile(layer_id, (r[1] + j) * cols + r[0] + i) : -1;
}

/* Writes a block of the cursor rectangle's size at start_pos, in the order editor_get_multi_tiles reads. */
void editor_change_multi_tile(int32_t *tiles, int32_t start_pos, const char *layer_id)
{
    int32_t r[4];
    editor_get_select_rectangle(r);
    for (int j = 0; j < r[3] && cols > 0; j++)
        for (int i = 0; i < r[2]; i++)
            if (start_pos % cols + i < cols)
                set_tile(layer_id, start_pos + j * cols + i, tiles[j * r[2] + i]);
    say("editor_change_multi_tile %d \"%s\" %d x %d", start_pos, layer_id, r[2], r[3]);
}

/* Selects the object of the layer of order z_order whose box holds the point. */
void editor_selectentity_pos(int32_t x, int32_t y, int32_t z_order, int32_t add_to_selection)
{
    object_t *hit = NULL;
    for (int i = 0; i < layer_count; i++)
        for (int k = 0; layers[i].order == z_order && k < layers[i].object_count; k++) {
            object_t *o = &layers[i].objects[k];
            if (x >= o->x && x < o->x + o->w && y >= o->y && y < o->y + o->h)
                hit = o;
        }
    if (!add_to_selection)
        selection_count = 0;
    for (int i = 0; i < selection_count; i++)
        if (selection[i] == hit)
            hit = NULL;
    if (hit && selection_count < 64)
        selection[selection_count++] = hit;
    say("editor_selectentity_pos %d %d %d %d: %d selected", x, y, z_order, add_to_selection, selection_count);
}

int32_t editor_get_num_selection(void) { return selection_count; }

int32_t editor_entity_get_selection(char *buffer, int32_t num)
{
    if (num < 0 || num >= selection_count) {
        buffer[0] = 0;
        return 0;
    }
    strcpy(buffer, selection[num]->id);
    return selection[num]->type;
}

void editor_entity_unselect(void)
{
    selection_count = 0;
    say("editor_entity_unselect");
}
