/* Stand-in for the Windows shell (shell32, comctl32, user32) behind EvteNex.FileBrowser under
   Mono: the system image list, its icons, SHGetFileInfo's icon index and names. The shell's
   folder enumeration is not stood in for: SHGetDesktopFolder answers E_NOTIMPL. */
#include <stdint.h>
#include <string.h>
#include <sys/stat.h>

#define E_NOTIMPL ((int32_t)0x80004001)
#define SHGFI_USEFILEATTRIBUTES 0x10
#define SHGFI_DISPLAYNAME 0x200
#define SHGFI_TYPENAME 0x400
#define SHGFI_SYSICONINDEX 0x4000
#define FILE_ATTRIBUTE_DIRECTORY 0x10
#define MAX_TYPES 64

/* SHFILEINFO as Mono marshals CharSet.Auto on Linux: one byte a character */
struct shfileinfo { void *icon; int32_t index; uint32_t attributes; char name[260]; char type[80]; };

/* the system image list: a COM object (IUnknown) whose icons are counted, not drawn */
struct image_list { void **vtable; int32_t references, count; char types[MAX_TYPES][16]; };

static int32_t query_interface(struct image_list *list, const void *iid, void **out) { *out = list; list->references++; return 0; }
static uint32_t add_ref(struct image_list *list) { return ++list->references; }
static uint32_t release(struct image_list *list) { return --list->references; }
static void *image_list_vtable[] = { query_interface, add_ref, release };
static struct image_list system_list = { image_list_vtable, 1, 3 };   /* 0 file, 1 folder, 2 drive */

int32_t SHGetDesktopFolder(void **folder)
{
    *folder = 0;
    return E_NOTIMPL;
}

int32_t SHGetImageList(int32_t size, const void *iid, void **list)
{
    system_list.references++;
    *list = &system_list;
    return 0;
}

int32_t ImageList_ReplaceIcon(struct image_list *list, int32_t index, void *icon)
{
    if (list != &system_list || index < -1 || index >= list->count) return -1;
    return index == -1 ? list->count++ : index;
}

int DestroyIcon(void *icon) { return icon != 0; }

intptr_t SendMessageA(void *window, uint32_t message, uintptr_t wparam, intptr_t lparam) { return 0; }

/* the icon of a file type, one a file extension, added to the list the first time it is asked for */
static int32_t type_icon(const char *ext)
{
    for (int i = 3; i < system_list.count; i++)
        if (!strcmp(system_list.types[i], ext)) return i;
    if (system_list.count == MAX_TYPES) return 0;
    strncpy(system_list.types[system_list.count], ext, 15);
    return system_list.count++;
}

void *SHGetFileInfoA(const char *path, uint32_t attributes, struct shfileinfo *info, uint32_t size, uint32_t flags)
{
    struct stat st;
    const char *name = strrchr(path, '/'), *ext;
    int folder = (flags & SHGFI_USEFILEATTRIBUTES) ? (attributes & FILE_ATTRIBUTE_DIRECTORY) != 0
                                                   : stat(path, &st) == 0 && S_ISDIR(st.st_mode);
    if (!(flags & SHGFI_USEFILEATTRIBUTES) && stat(path, &st) != 0) return 0;
    name = name && name[1] ? name + 1 : path;
    ext = strrchr(name, '.');
    if (flags & SHGFI_SYSICONINDEX)
        info->index = !strcmp(path, "/") ? 2 : folder ? 1 : ext ? type_icon(ext) : 0;
    if (flags & SHGFI_DISPLAYNAME)
        strncpy(info->name, name, sizeof info->name - 1);
    if (flags & SHGFI_TYPENAME)
        strncpy(info->type, folder ? "File folder" : "File", sizeof info->type - 1);
    return (flags & SHGFI_SYSICONINDEX) ? (void *)&system_list : (void *)1;
}
