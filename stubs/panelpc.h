/* Stand-in for the Advantech panel PC's hardware: the emulated board that the native
   stand-ins (kernel32 devices, EAPI, SetupAPI, shell) answer from. It is read from a
   plain-text description: $PANELPC, else panelpc.txt beside this library. */
#include <stdint.h>

#define ERROR_INVALID_HANDLE 6
#define ERROR_INVALID_PARAMETER 87
#define ERROR_INSUFFICIENT_BUFFER 122
#define MAX_ITEMS 64
#define NAME_LEN 128

struct sensor { uint32_t type; char label[NAME_LEN]; int32_t value; };
struct board_value { uint32_t id, value; };
struct usb_device { char id[NAME_LEN], parent[NAME_LEN], desc[NAME_LEN], friendly[NAME_LEN], compat[NAME_LEN]; uint32_t port; };

struct panel {
    char devices[MAX_ITEMS][NAME_LEN]; int ndevices;
    uint32_t backlight, backlight_min, backlight_max, auto_brightness;
    char chip[NAME_LEN];
    struct sensor sensors[MAX_ITEMS]; int nsensors;
    struct board_value values[MAX_ITEMS]; int nvalues;
    struct usb_device usb[MAX_ITEMS]; int nusb;
};

struct panel *panel(void);
int fail(int error);   /* sets the Windows error that Mono reads as the last error; returns FALSE */
