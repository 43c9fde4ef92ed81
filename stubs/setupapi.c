/* Stand-in for the Windows device manager (setupapi, cfgmgr32) under Mono: the USB devices
   of the emulated panel PC (the description's "usb" lines), for HMI.CWin32.File.Native and
   HMI.USBLib. A device's DevInst is its place in the description, counted from 1. */
#include <errno.h>
#include <string.h>
#include <strings.h>
#include "panelpc.h"

#define ERROR_INVALID_DATA 13
#define ERROR_NO_MORE_ITEMS 259
#define CR_NO_SUCH_DEVNODE 13
#define SPDRP_DEVICEDESC 0
#define SPDRP_FRIENDLYNAME 1
#define SPDRP_COMPATIBLEIDS 2
#define SPDRP_ADDRESS 0x1C
#define REG_SZ 1
#define REG_DWORD 4
#define REG_MULTI_SZ 7
#define MAX_SETS 16

/* SP_DEVINFO_DATA as this (64-bit) process lays it out */
struct devinfo_data { uint32_t size; uint8_t class_guid[16]; uint32_t devinst; void *reserved; };

/* the device information sets handed out: their handles are their place here, counted from 1 */
static struct { int used, count; uint32_t devinst[MAX_ITEMS]; } sets[MAX_SETS];

/* the place of a set handed out, or -1 */
static int set_index(void *set)
{
    intptr_t s = (intptr_t)set - 1;
    return s >= 0 && s < MAX_SETS && sets[s].used ? (int)s : -1;
}

static struct usb_device *device(void *set, struct devinfo_data *data)
{
    struct panel *p = panel();
    if (set_index(set) < 0 || data->devinst < 1 || data->devinst > (uint32_t)p->nusb) return 0;
    return &p->usb[data->devinst - 1];
}

void *SetupDiGetClassDevsA(int32_t class_guid, const char *enumerator, void *parent, uint32_t flags)
{
    struct panel *p = panel();
    size_t length = enumerator ? strlen(enumerator) : 0;
    for (int s = 0; s < MAX_SETS; s++)
        if (!sets[s].used) {
            sets[s].used = 1;
            sets[s].count = 0;
            for (int i = 0; i < p->nusb; i++)
                if (!enumerator || (!strncasecmp(p->usb[i].id, enumerator, length) && p->usb[i].id[length] == '\\'))
                    sets[s].devinst[sets[s].count++] = i + 1;
            return (void *)(intptr_t)(s + 1);
        }
    errno = ERROR_INVALID_PARAMETER;
    return (void *)(intptr_t)-1;
}

int SetupDiEnumDeviceInfo(void *set, int32_t index, struct devinfo_data *data)
{
    int s = set_index(set);
    if (s < 0) return fail(ERROR_INVALID_HANDLE);
    if (index < 0 || index >= sets[s].count) return fail(ERROR_NO_MORE_ITEMS);
    data->devinst = sets[s].devinst[index];
    return 1;
}

int SetupDiDestroyDeviceInfoList(void *set)
{
    int s = set_index(set);
    if (s < 0) return fail(ERROR_INVALID_HANDLE);
    sets[s].used = 0;
    return 1;
}

static int answer(const void *value, uint32_t length, void *buffer, uint32_t size, uint32_t *required)
{
    if (required) *required = length;
    if (size < length) return fail(ERROR_INSUFFICIENT_BUFFER);
    memcpy(buffer, value, length);
    return 1;
}

int SetupDiGetDeviceInstanceIdA(void *set, struct devinfo_data *data, char *id, uint32_t size, uint32_t *required)
{
    struct usb_device *d = device(set, data);
    return d ? answer(d->id, strlen(d->id) + 1, id, size, required) : fail(ERROR_INVALID_PARAMETER);
}

int SetupDiGetDeviceRegistryPropertyA(void *set, struct devinfo_data *data, uint32_t property, uint32_t *type,
                                      void *buffer, uint32_t size, uint32_t *required)
{
    struct usb_device *d = device(set, data);
    const char *text = 0;
    if (!d) return fail(ERROR_INVALID_PARAMETER);
    if (property == SPDRP_ADDRESS) {
        if (type) *type = REG_DWORD;
        return answer(&d->port, 4, buffer, size, required);
    }
    if (property == SPDRP_DEVICEDESC) text = d->desc;
    if (property == SPDRP_FRIENDLYNAME) text = d->friendly;
    if (property == SPDRP_COMPATIBLEIDS) text = d->compat;
    if (!text || !*text) return fail(ERROR_INVALID_DATA);
    if (type) *type = property == SPDRP_COMPATIBLEIDS ? REG_MULTI_SZ : REG_SZ;
    if (property == SPDRP_COMPATIBLEIDS) {
        char multi[NAME_LEN + 1] = { 0 };
        strcpy(multi, text);
        return answer(multi, strlen(text) + 2, buffer, size, required);
    }
    return answer(text, strlen(text) + 1, buffer, size, required);
}

uint32_t CM_Get_Parent(uint32_t *parent, uint32_t devinst, uint32_t flags)
{
    struct panel *p = panel();
    if (devinst < 1 || devinst > (uint32_t)p->nusb) return CR_NO_SUCH_DEVNODE;
    for (int i = 0; i < p->nusb; i++)
        if (!strcasecmp(p->usb[i].id, p->usb[devinst - 1].parent)) {
            *parent = i + 1;
            return 0;
        }
    return CR_NO_SUCH_DEVNODE;
}
