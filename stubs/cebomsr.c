/*
 * Stand-in for the native measuring library (cebomsr-1.6) and its devices: a small bench of
 * simulated devices behind the entry points that the library's jobs call, so that Device and
 * Trigger can run where neither the real library nor a device can be had. The signatures follow
 * the DllImport lines in src/SystemConnector.cs (Cdecl, single-byte strings).
 */
#include <stdint.h>
#include <stdio.h>
#include <string.h>

#define TYPE_ALL 0xCEB00000u
#define TYPE_USB 0xCEB00001u
#define TYPE_CEBO_LC 0xCEB00010u
#define TYPE_CEBO_STICK 0xCEB00011u
#define PARAMETER_TRIGGER_COUNT 5u
#define IO_ID_TRIGGER0 0xCEB01600u
#define TRIGGER_OUTPUT_PULSE 0xCEB01900u
#define TRIGGER_INPUT_ALTERNATING 0xCEB01904u
#define MAX_TRIGGERS 4

/* Error codes: the top byte is the class that SystemConnector.CheckError maps to an exception. */
#define ERROR_HANDLE_NOT_OPEN 0x20000001u
#define ERROR_ALREADY_OPEN 0x20000002u
#define ERROR_NOT_A_TRIGGER 0x80000001u
#define ERROR_INVALID_TRIGGER_MODE 0x80000002u
#define ERROR_UNKNOWN_PARAMETER 0x80000003u
#define ERROR_ENUMERATION_INDEX 0x40000001u
#define ERROR_NOT_ATTACHED 0x10000001u

struct device
{
    const char *identifier;
    uint32_t type;
    const char *version;
    uint32_t trigger_count;
    uint32_t handle; /* 0 while closed */
    int trigger_enabled[MAX_TRIGGERS];
    uint32_t trigger_config[MAX_TRIGGERS];
};

static struct device bench[] =
{
    { "CEBO-LC-0001", TYPE_CEBO_LC, "1.0", 2, 0, { 0 }, { TRIGGER_OUTPUT_PULSE, TRIGGER_OUTPUT_PULSE } },
    { "CEBO-STICK-0002", TYPE_CEBO_STICK, "1.1", 1, 0, { 0 }, { TRIGGER_OUTPUT_PULSE } },
};
#define BENCH_SIZE ((int)(sizeof(bench) / sizeof(bench[0])))

static uint32_t next_handle = 1;
static int enumerated[BENCH_SIZE];
static int enumerated_count = 0;

static const char *error_message(uint32_t code)
{
    switch (code)
    {
    case ERROR_HANDLE_NOT_OPEN: return "The handle does not belong to an open device.";
    case ERROR_ALREADY_OPEN: return "The device is already open.";
    case ERROR_NOT_A_TRIGGER: return "The io id is not a trigger of this device.";
    case ERROR_INVALID_TRIGGER_MODE: return "The trigger mode is not valid.";
    case ERROR_UNKNOWN_PARAMETER: return "The device parameter id is not supported.";
    case ERROR_ENUMERATION_INDEX: return "The enumeration index is out of range.";
    case ERROR_NOT_ATTACHED: return "No device with this identifier is attached.";
    default: return "Unknown error.";
    }
}

int CeboMsrGetErrorLength(uint32_t code)
{
    return (int)strlen(error_message(code)) + 1;
}

void CeboMsrGetError(uint32_t code, char *message)
{
    strcpy(message, error_message(code));
}

uint32_t CeboMsrBeginEnumerate(int *count, uint32_t msrType)
{
    enumerated_count = 0;
    for (int i = 0; i < BENCH_SIZE; i++)
    {
        if (msrType == TYPE_ALL || msrType == TYPE_USB || msrType == bench[i].type)
            enumerated[enumerated_count++] = i;
    }
    *count = enumerated_count;
    return 0;
}

uint32_t CeboMsrGetIdentifier(int id, char *ident, uint32_t *msrType, char *version)
{
    if (id < 0 || id >= enumerated_count)
        return ERROR_ENUMERATION_INDEX;
    struct device *device = &bench[enumerated[id]];
    strcpy(ident, device->identifier);
    *msrType = device->type;
    strcpy(version, device->version);
    return 0;
}

uint32_t CeboMsrOpen(const char *ident, uint32_t *handle)
{
    for (int i = 0; i < BENCH_SIZE; i++)
    {
        if (strcmp(bench[i].identifier, ident) != 0)
            continue;
        if (bench[i].handle != 0)
            return ERROR_ALREADY_OPEN;
        bench[i].handle = next_handle++;
        *handle = bench[i].handle;
        return 0;
    }
    return ERROR_NOT_ATTACHED;
}

static struct device *open_device(uint32_t handle)
{
    for (int i = 0; i < BENCH_SIZE; i++)
    {
        if (handle != 0 && bench[i].handle == handle)
            return &bench[i];
    }
    return NULL;
}

uint32_t CeboMsrClose(uint32_t handle)
{
    struct device *device = open_device(handle);
    if (device == NULL)
        return ERROR_HANDLE_NOT_OPEN;
    device->handle = 0;
    return 0;
}

uint32_t CeboMsrGetDeviceParameter(uint32_t handle, uint32_t id, int *value)
{
    struct device *device = open_device(handle);
    if (device == NULL)
        return ERROR_HANDLE_NOT_OPEN;
    if (id != PARAMETER_TRIGGER_COUNT)
        return ERROR_UNKNOWN_PARAMETER;
    *value = (int)device->trigger_count;
    return 0;
}

/* Finds the device of handle and the number of its trigger ioId; returns an error code or 0. */
static uint32_t find_trigger(uint32_t handle, uint32_t ioId, struct device **device, uint32_t *number)
{
    *device = open_device(handle);
    if (*device == NULL)
        return ERROR_HANDLE_NOT_OPEN;
    *number = ioId - IO_ID_TRIGGER0;
    if (ioId < IO_ID_TRIGGER0 || *number >= (*device)->trigger_count)
        return ERROR_NOT_A_TRIGGER;
    return 0;
}

uint32_t CeboMsrGetPeripheralName(uint32_t handle, uint32_t ioId, char *name)
{
    struct device *device;
    uint32_t number;
    uint32_t error = find_trigger(handle, ioId, &device, &number);
    if (error == 0)
        sprintf(name, "TRG%u", number);
    return error;
}

uint32_t CeboMsrSetTriggerEnable(uint32_t handle, uint32_t ioId, int enabled)
{
    struct device *device;
    uint32_t number;
    uint32_t error = find_trigger(handle, ioId, &device, &number);
    if (error == 0)
        device->trigger_enabled[number] = enabled;
    return error;
}

uint32_t CeboMsrGetTriggerEnable(uint32_t handle, uint32_t ioId, int *enabled)
{
    struct device *device;
    uint32_t number;
    uint32_t error = find_trigger(handle, ioId, &device, &number);
    if (error == 0)
        *enabled = device->trigger_enabled[number];
    return error;
}

uint32_t CeboMsrSetTriggerConfig(uint32_t handle, uint32_t ioId, uint32_t config)
{
    struct device *device;
    uint32_t number;
    uint32_t error = find_trigger(handle, ioId, &device, &number);
    if (error == 0 && (config < TRIGGER_OUTPUT_PULSE || config > TRIGGER_INPUT_ALTERNATING))
        error = ERROR_INVALID_TRIGGER_MODE;
    if (error == 0)
        device->trigger_config[number] = config;
    return error;
}

uint32_t CeboMsrGetTriggerConfig(uint32_t handle, uint32_t ioId, uint32_t *config)
{
    struct device *device;
    uint32_t number;
    uint32_t error = find_trigger(handle, ioId, &device, &number);
    if (error == 0)
        *config = device->trigger_config[number];
    return error;
}
