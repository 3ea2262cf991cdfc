/* Stand-in for firmware_upgrade_x86.dll, the chip maker's upgrade library behind
 * src/firmware_update/jl_io.cs. It keeps the loaded image and checksums it; the chip
 * itself is a device not rebuilt here, so talking to it fails with JL_ERROR_OPEN_DEVICE. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define JL_ERROR_SUCCESS          0
#define JL_ERROR_OPEN_DEVICE      (-5)
#define JL_ERROR_ALLOC_MEMORY     (-7)
#define JL_ERROR_INVALID_PARAMS   (-8)
#define JL_ERROR_NO_FIRMWARE      (-18)

typedef void (*JL_PROGRESS_CALLBACK)(uint32_t progress);

static uint8_t *ufw;
static uint32_t ufw_len;

int JL_loadUfwData(const uint8_t *data, uint32_t len)
{
    uint8_t *copy;

    if (!data || !len)
        return JL_ERROR_INVALID_PARAMS;
    copy = malloc(len);
    if (!copy)
        return JL_ERROR_ALLOC_MEMORY;
    memcpy(copy, data, len);
    free(ufw);
    ufw = copy;
    ufw_len = len;
    return JL_ERROR_SUCCESS;
}

/* CRC16 CCITT/XMODEM (poly 0x1021, init 0) and CRC32 (reflected 0xEDB88320) of the image. */
int JL_getUfwCrc(uint16_t *crc16, uint32_t *crc32)
{
    uint16_t c16 = 0;
    uint32_t c32 = 0xFFFFFFFFu;
    uint32_t i;
    int b;

    if (!ufw)
        return JL_ERROR_NO_FIRMWARE;
    for (i = 0; i < ufw_len; i++) {
        c16 ^= (uint16_t)(ufw[i] << 8);
        c32 ^= ufw[i];
        for (b = 0; b < 8; b++) {
            c16 = (c16 & 0x8000) ? (uint16_t)((c16 << 1) ^ 0x1021) : (uint16_t)(c16 << 1);
            c32 = (c32 & 1) ? (c32 >> 1) ^ 0xEDB88320u : c32 >> 1;
        }
    }
    if (crc16)
        *crc16 = c16;
    if (crc32)
        *crc32 = c32 ^ 0xFFFFFFFFu;
    return JL_ERROR_SUCCESS;
}

/* The image's PID/VID lie in the maker's own image format, which is not rebuilt here:
 * with an image loaded this succeeds and leaves both buffers empty. */
int JL_getUfwPidVid(uint8_t *pid, uint32_t pid_len, uint8_t *vid, uint32_t vid_len)
{
    if (!ufw)
        return JL_ERROR_NO_FIRMWARE;
    if (pid && pid_len)
        memset(pid, 0, pid_len);
    if (vid && vid_len)
        memset(vid, 0, vid_len);
    return JL_ERROR_SUCCESS;
}

int JL_queryDevicePidVid(char drive, uint8_t *pid, uint32_t pid_len, uint8_t *vid, uint32_t vid_len)
{
    return JL_ERROR_OPEN_DEVICE;
}

int JL_upgradeDevice(char drive, int erase_all_flash, int reset, JL_PROGRESS_CALLBACK callback)
{
    return JL_ERROR_OPEN_DEVICE;
}
