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
    say("editor_shutdown_engine");
}

void editor_set_tilesize(int32_t tile_size) { say("editor_set_tilesize %d", tile_size); }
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

/* The map, its layers and objects: kept from the next issue on; until then nothing is held. */
void editor_create_tilemap(int32_t tile_width, int32_t tile_height, const uint8_t *data, uint32_t size)
{
    (void)data;
    say("editor_create_tilemap %d %d %u", tile_width, tile_height, size);
}
void editor_clean_tilemap(void) { say("editor_clean_tilemap"); }
void editor_addlayer(const uint8_t *data, uint32_t size) { (void)data; say("editor_addlayer %u", size); }
void editor_update_layer(const uint8_t *data, uint32_t size) { (void)data; say("editor_update_layer %u", size); }
void editor_update_layercontent(const uint8_t *data, uint32_t size) { (void)data; say("editor_update_layercontent %u", size); }
void editor_get_tilearray(int32_t *array, const char *layer_id, const char *map_id) { (void)array; (void)layer_id; (void)map_id; }
void editor_getcollisions_array(int32_t *array, const char *map_id) { (void)array; (void)map_id; }
void editor_update_tilemap(int32_t *array, const char *layer_id) { (void)array; say("editor_update_tilemap \"%s\"", layer_id); }
void editor_update_collisions_data(int32_t *array) { (void)array; say("editor_update_collisions_data"); }
void editor_get_tile(int32_t *tile, int32_t pos, const char *layer_id) { (void)pos; (void)layer_id; tile[0] = -1; }
void editor_change_tile(int32_t tile, int32_t pos, const char *layer_id) { say("editor_change_tile %d %d \"%s\"", tile, pos, layer_id); }
void editor_getcollision(int32_t *value, int32_t pos) { (void)pos; value[0] = -1; }
void editor_change_collision(int32_t value, int32_t pos) { say("editor_change_collision %d %d", value, pos); }
void editor_changecollisionsvisibility(int32_t visible) { say("editor_changecollisionsvisibility %d", visible); }
void editor_changelayer_visibility(int32_t visible, const char *layer_id) { say("editor_changelayer_visibility %d \"%s\"", visible, layer_id); }
void editor_entity_set_visible(const char *id, int32_t visible, int32_t type) { say("editor_entity_set_visible \"%s\" %d %d", id, visible, type); }
void editor_setcursor_pos(int32_t x, int32_t y, int32_t endcursor_only, int32_t move_multi_selection)
{
    say("editor_setcursor_pos %d %d %d %d", x, y, endcursor_only, move_multi_selection);
}
int32_t editor_get_num_multi_tiles(void) { return 0; }
void editor_get_multi_tiles(int32_t *tiles, const char *layer_id) { (void)tiles; (void)layer_id; }
void editor_get_select_rectangle(int32_t *rect) { rect[0] = rect[1] = rect[2] = rect[3] = 0; }
void editor_change_multi_tile(int32_t *tiles, int32_t start_pos, const char *layer_id) { (void)tiles; say("editor_change_multi_tile %d \"%s\"", start_pos, layer_id); }
void editor_selectentity_pos(int32_t x, int32_t y, int32_t z_order, int32_t add_to_selection)
{
    say("editor_selectentity_pos %d %d %d %d", x, y, z_order, add_to_selection);
}
int32_t editor_get_num_selection(void) { return 0; }
int32_t editor_entity_get_selection(char *buffer, int32_t num) { (void)num; buffer[0] = 0; return 0; }
void editor_entity_unselect(void) { say("editor_entity_unselect"); }
