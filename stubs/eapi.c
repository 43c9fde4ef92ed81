/* Stand-in for Advantech's SUSI EAPI library (EAPI.dll) under Mono: the board values
   (the description's "eapi" lines), the hardware monitor's capabilities and fan count,
   and the backlight level of the emulated panel PC. */
#include "panelpc.h"

#define EAPI_STATUS_SUCCESS 0
#define EAPI_STATUS_UNSUPPORTED 0xFFFFFCFF
#define EAPI_ID_BACKLIGHT_1 0
#define EAPI_ID_HWMON_FAN_BASE 0x22000

static struct board_value *find(uint32_t id)
{
    struct panel *p = panel();
    for (int i = 0; i < p->nvalues; i++)
        if (p->values[i].id == id) return &p->values[i];
    return 0;
}

uint32_t EApiBoardGetValue(uint32_t id, uint32_t *value)
{
    struct board_value *v = find(id);
    if (!v) return EAPI_STATUS_UNSUPPORTED;
    *value = v->value;
    return EAPI_STATUS_SUCCESS;
}

uint32_t EApiHWMGetCaps(uint32_t id, uint32_t *capability)
{
    *capability = find(id) != 0;
    return EAPI_STATUS_SUCCESS;
}

uint32_t EApiHWMGetFanCount(uint32_t *count)
{
    *count = 0;
    for (uint32_t id = EAPI_ID_HWMON_FAN_BASE; find(id); id++) ++*count;
    return EAPI_STATUS_SUCCESS;
}

uint32_t EApiVgaGetBacklightLevel(uint32_t id, uint32_t *level)
{
    if (id != EAPI_ID_BACKLIGHT_1) return EAPI_STATUS_UNSUPPORTED;
    *level = panel()->backlight;
    return EAPI_STATUS_SUCCESS;
}

uint32_t EApiVgaSetBacklightLevel(uint32_t id, uint32_t level)
{
    if (id != EAPI_ID_BACKLIGHT_1) return EAPI_STATUS_UNSUPPORTED;
    panel()->backlight = level;
    return EAPI_STATUS_SUCCESS;
}
