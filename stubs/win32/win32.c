/* Stand-in for the Windows API the program imports (kernel32, user32, gdi32, setupapi),
 * for Mono on Linux through <dllmap>. The device tree and the volume namespace are
 * Windows host parts not rebuilt here: their calls find nothing and fail as Windows
 * does for a missing device. Names are the plain ones; Mono looks those up first. */
#include <dlfcn.h>
#include <errno.h>
#include <stdint.h>
#include <time.h>

#define ERROR_FILE_NOT_FOUND    2
#define ERROR_INVALID_HANDLE    6
#define ERROR_NOT_SUPPORTED     50
#define ERROR_NO_MORE_ITEMS     259
#define LOGPIXELSX              88
#define LOGPIXELSY              90
#define INVALID_HANDLE_VALUE    ((void *)(intptr_t)-1)

/* Mono reads errno as the "last Win32 error" of a SetLastError import. */
#define FAIL(err) (errno = (err), 0)

static int dummy_dc, dummy_notify, dummy_devinfo;

/* kernel32 */

uint32_t GetTickCount(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return (uint32_t)((uint64_t)ts.tv_sec * 1000u + (uint64_t)ts.tv_nsec / 1000000u);
}

void *CreateFile(const void *name, uint32_t access, uint32_t share, void *security,
                 uint32_t disposition, uint32_t flags, void *template_file)
{
    errno = ERROR_FILE_NOT_FOUND;
    return INVALID_HANDLE_VALUE;
}

int DeviceIoControl(void *device, uint32_t code, void *in, uint32_t in_size,
                    void *out, uint32_t out_size, uint32_t *returned, void *overlapped)
{
    if (returned)
        *returned = 0;
    return FAIL(ERROR_INVALID_HANDLE);
}

int CloseHandle(void *handle)
{
    return FAIL(ERROR_INVALID_HANDLE);   /* CreateFile hands out no handles */
}

uint32_t QueryDosDevice(const void *device_name, void *target, uint32_t max)
{
    return FAIL(ERROR_FILE_NOT_FOUND);
}

/* user32 / gdi32 */

void *GetDC(void *hwnd)
{
    return &dummy_dc;
}

int ReleaseDC(void *hwnd, void *hdc)
{
    return 1;
}

void *RegisterDeviceNotification(void *recipient, void *filter, int flags)
{
    return &dummy_notify;
}

int GetDeviceCaps(void *hdc, int index)
{
    return index == LOGPIXELSX || index == LOGPIXELSY ? 96 : 0;
}

/* Mono's Bitmap.GetHbitmap hands out a libgdiplus bitmap (the only objects the program
 * deletes): free it as libgdiplus does. */
int DeleteObject(void *object)
{
    static int (*dispose_image)(void *);
    if (!dispose_image) {
        void *gdiplus = dlopen("libgdiplus.so.0", RTLD_LAZY);
        if (gdiplus)
            dispose_image = (int (*)(void *))dlsym(gdiplus, "GdipDisposeImage");
    }
    return object && dispose_image && dispose_image(object) == 0;
}

/* setupapi */

void *SetupDiGetClassDevs(const void *class_guid, const void *enumerator, void *hwnd, uint32_t flags)
{
    return &dummy_devinfo;
}

int SetupDiEnumDeviceInterfaces(void *devinfo, void *devinfo_data, const void *guid,
                                uint32_t index, void *interface_data)
{
    return FAIL(ERROR_NO_MORE_ITEMS);
}

int SetupDiGetDeviceInterfaceDetail(void *devinfo, void *interface_data, void *detail,
                                    uint32_t detail_size, uint32_t *required, void *devinfo_data)
{
    if (required)
        *required = 0;
    return FAIL(ERROR_NO_MORE_ITEMS);
}

int SetupDiGetDeviceRegistryProperty(void *devinfo, void *devinfo_data, uint32_t property,
                                     uint32_t *reg_type, void *buffer, uint32_t buffer_size,
                                     uint32_t *required)
{
    if (reg_type)
        *reg_type = 0;
    if (required)
        *required = 0;
    return FAIL(ERROR_NO_MORE_ITEMS);
}

int SetupDiDestroyDeviceInfoList(void *devinfo)
{
    return 1;
}
