/* Stand-in for the Advantech panel PC's hardware: loads the description of the emulated
   board, and stands in for the kernel32 calls of Advantech.Win32.Driver.CommFunction on the
   EC driver devices \\.\AdvBrightnessDev, \\.\AdvECBrightnessDev and \\.\AdvLmDev. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <libgen.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include "panelpc.h"

#define ERROR_INVALID_FUNCTION 1
#define ERROR_FILE_NOT_FOUND 2
#define ERROR_MORE_DATA 234
#define HANDLE_BASE 0x100
#define LABEL_SIZE 64

static struct panel board;
static char loaded_path[4096];
static time_t loaded_time;

static char *field(char **line)
{
    char *f = strsep(line, "|");
    if (!f) return "";
    f[strcspn(f, "\r\n")] = 0;
    return f;
}

static void copy(char *to, const char *from)
{
    snprintf(to, NAME_LEN, "%s", from);
}

static void load(const char *path)
{
    char buf[1024];
    FILE *f = fopen(path, "r");
    memset(&board, 0, sizeof board);
    if (!f) return;
    while (fgets(buf, sizeof buf, f)) {
        char *line = buf, *kind = field(&line);
        if (!strcmp(kind, "device") && board.ndevices < MAX_ITEMS)
            copy(board.devices[board.ndevices++], field(&line));
        else if (!strcmp(kind, "backlight")) {
            board.backlight = strtoul(field(&line), 0, 0);
            board.backlight_min = strtoul(field(&line), 0, 0);
            board.backlight_max = strtoul(field(&line), 0, 0);
        } else if (!strcmp(kind, "autobrightness"))
            board.auto_brightness = strtoul(field(&line), 0, 0);
        else if (!strcmp(kind, "chip"))
            copy(board.chip, field(&line));
        else if (!strcmp(kind, "sensor") && board.nsensors < MAX_ITEMS) {
            struct sensor *s = &board.sensors[board.nsensors++];
            s->type = strtoul(field(&line), 0, 0);
            copy(s->label, field(&line));
            s->value = strtol(field(&line), 0, 0);
        } else if (!strcmp(kind, "eapi") && board.nvalues < MAX_ITEMS) {
            board.values[board.nvalues].id = strtoul(field(&line), 0, 0);
            board.values[board.nvalues++].value = strtoul(field(&line), 0, 0);
        } else if (!strcmp(kind, "usb") && board.nusb < MAX_ITEMS) {
            struct usb_device *d = &board.usb[board.nusb++];
            copy(d->id, field(&line));
            copy(d->parent, field(&line));
            d->port = strtoul(field(&line), 0, 0);
            copy(d->desc, field(&line));
            copy(d->friendly, field(&line));
            copy(d->compat, field(&line));
        }
    }
    fclose(f);
}

struct panel *panel(void)
{
    char path[4096];
    struct stat st;
    const char *env = getenv("PANELPC");
    if (env && *env)
        snprintf(path, sizeof path, "%s", env);
    else {
        Dl_info info;
        char self[4096];
        dladdr((void *)panel, &info);
        snprintf(self, sizeof self, "%s", info.dli_fname);
        snprintf(path, sizeof path, "%s/panelpc.txt", dirname(self));
    }
    if (stat(path, &st) != 0) st.st_mtime = 0;
    if (strcmp(path, loaded_path) || st.st_mtime != loaded_time) {
        load(path);
        snprintf(loaded_path, sizeof loaded_path, "%s", path);
        loaded_time = st.st_mtime;
    }
    return &board;
}

int fail(int error)
{
    errno = error;
    return 0;
}

static uint32_t ctl_code(uint32_t type, uint32_t function, uint32_t method, uint32_t access)
{
    return (type << 16) | (access << 14) | (function << 2) | method;
}

void *CreateFileA(const char *name, uint32_t access, uint32_t share, void *security,
                  uint32_t disposition, uint32_t flags, void *template_file)
{
    struct panel *p = panel();
    for (int i = 0; i < p->ndevices; i++)
        if (!strcmp(p->devices[i], name))
            return (void *)(intptr_t)(HANDLE_BASE + i);
    errno = ERROR_FILE_NOT_FOUND;
    return (void *)(intptr_t)-1;
}

int CloseHandle(void *handle)
{
    intptr_t i = (intptr_t)handle - HANDLE_BASE;
    return i >= 0 && i < panel()->ndevices ? 1 : fail(ERROR_INVALID_HANDLE);
}

static int backlight_control(struct panel *p, uint32_t code, uint32_t *in, uint32_t in_size,
                             uint32_t *out, uint32_t out_size, uint32_t *returned)
{
    if (code == ctl_code(34, 0x9B0, 0, 2)) {
        if (out_size < 12) return fail(ERROR_INSUFFICIENT_BUFFER);
        out[0] = p->backlight; out[1] = p->backlight_min; out[2] = p->backlight_max;
        *returned = 12;
        return 1;
    }
    if (code == ctl_code(34, 0x9B1, 0, 2)) {
        if (in_size < 4) return fail(ERROR_INVALID_PARAMETER);
        p->backlight = in[0];
        return 1;
    }
    if (code == ctl_code(34, 0x9C1, 0, 2) || code == ctl_code(34, 0x9C2, 0, 2)) {
        if (in_size < 8 || in[0] != 1) return fail(ERROR_INVALID_PARAMETER);
        if (code == ctl_code(34, 0x9C2, 0, 2)) {
            p->auto_brightness = in[1];
            return 1;
        }
        if (out_size < 8) return fail(ERROR_INSUFFICIENT_BUFFER);
        out[0] = 1; out[1] = p->auto_brightness;
        *returned = 8;
        return 1;
    }
    return fail(ERROR_INVALID_FUNCTION);
}

/* the values of the first `count` sensors of a resource type */
static void sensor_list(struct panel *p, uint32_t type, uint32_t *out, int count)
{
    memset(out, 0, count * 4);
    for (int i = 0, n = 0; i < p->nsensors && n < count; i++)
        if (p->sensors[i].type == type)
            out[n++] = p->sensors[i].value;
}

static void utf16(uint8_t *to, const char *from, int size)
{
    for (int i = 0; from[i] && 2 * i + 1 < size; i++)
        to[2 * i] = from[i];
}

static int sensor_control(struct panel *p, uint32_t code, uint32_t *in, uint32_t in_size,
                          uint8_t *out, uint32_t out_size, uint32_t *returned)
{
    if (code == ctl_code(34, 0x900, 0, 2) || code == ctl_code(34, 0x901, 0, 2)) {
        int temps = code == ctl_code(34, 0x900, 0, 2), count = temps ? 3 : 5;
        if (out_size < count * 4u) return fail(ERROR_INSUFFICIENT_BUFFER);
        sensor_list(p, temps ? 4 : 1, (uint32_t *)out, count);
        *returned = count * 4;
        return 1;
    }
    if (code == ctl_code(34, 0x903, 0, 0)) {
        int at = 0;
        if (out_size < 384) return fail(ERROR_INSUFFICIENT_BUFFER);
        memset(out, 0, 384);
        utf16(out, p->chip, 256);
        for (int i = 0; i < p->nsensors; i++)
            if (p->sensors[i].type == 1) {
                utf16(out + 256 + at, p->sensors[i].label, 128 - at - 2);
                at += 2 * strlen(p->sensors[i].label) + 2;
                if (at >= 126) break;
            }
        *returned = 384;
        return 1;
    }
    if (code == ctl_code(34, 0x920, 0, 0) || code == ctl_code(34, 0x921, 0, 0)) {
        int labels = code == ctl_code(34, 0x920, 0, 0), size = labels ? LABEL_SIZE : 4;
        uint32_t count = 0, n = 0;
        if (in_size < 4) return fail(ERROR_INVALID_PARAMETER);
        for (int i = 0; i < p->nsensors; i++)
            count += p->sensors[i].type == in[0];
        if (count == 0) return fail(ERROR_INVALID_PARAMETER);
        *returned = count * size;
        if (out_size < count * size) return fail(ERROR_MORE_DATA);
        memset(out, 0, count * size);
        for (int i = 0; i < p->nsensors; i++)
            if (p->sensors[i].type == in[0]) {
                if (labels) strncpy((char *)out + LABEL_SIZE * n++, p->sensors[i].label, LABEL_SIZE - 1);
                else memcpy(out + 4 * n++, &p->sensors[i].value, 4);
            }
        return 1;
    }
    return fail(ERROR_INVALID_FUNCTION);
}

int DeviceIoControl(void *handle, uint32_t code, void *in, uint32_t in_size, void *out,
                    uint32_t out_size, uint32_t *returned, void *overlapped)
{
    struct panel *p = panel();
    intptr_t i = (intptr_t)handle - HANDLE_BASE;
    *returned = 0;
    if (i < 0 || i >= p->ndevices) return fail(ERROR_INVALID_HANDLE);
    if (strstr(p->devices[i], "Brightness"))
        return backlight_control(p, code, in, in_size, out, out_size, returned);
    return sensor_control(p, code, in, in_size, out, out_size, returned);
}
