/*
 * Stand-in for VALVIVO11Com.DLL, the native library that talks to the client PCs of a room.
 * The real library cannot be had; this one simulates the client PCs listed in the text file named by
 * the environment variable VALVIVO_CLIENTS (see clients.txt), with only the entry points that the
 * console calls. Set calls change the simulated state and print each change on standard output;
 * a call on an unknown or offline client answers with an error code and its message. Every licence
 * entry point refuses.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define CLIENTNOTFOUND 1001
#define CLIENTNOTONLINE 1002

#define USB_BLOCKED 0x00000100ULL
#define INTERNET_BLOCKED 0x00001000ULL
#define DARKENED_SCREEN 0x00004000ULL
#define MUTED_SOUND 0x00010000ULL
#define PRINTERS_BLOCKED 0x00040000ULL

#pragma pack(push, 1)
typedef struct {
    uint8_t NameLen; char Name[50];
    uint8_t SignatureLen; char Signature[32];
    uint8_t PWDLen; char PWD[64];
    uint8_t MacLen; char Mac[17];
    uint8_t IPLen; char IP[64];
    uint64_t ClientReference;
    int32_t Online;
    uint64_t RENLETIAStatus;
    int32_t Version;
    uint8_t AdminPWD[32];
    uint8_t MasterPWD[32];
    uint8_t SeminarPWD[32];
    int32_t productState;
} tClientDataDefault;

typedef struct {
    uint32_t OnlineTime, Idle, osMajorVersion, osMinorVersion, osBuildNr;
    uint8_t osServer, osX64;
    uint8_t CurrentUser[128];
    uint8_t AdvStatus;
} tGALDEVEX11AdvInfoStrk;
#pragma pack(pop)

typedef void (*ClientCallback)(tClientDataDefault *record);

typedef struct {
    tClientDataDefault record;
    char user[128];
    uint8_t usbMode;
} Client;

static Client clients[64];
static int clientCount;
static ClientCallback callback;

static void setText(uint8_t *len, char *field, int size, const char *text)
{
    int n = (int)strlen(text);
    if (n > size) n = size;
    memset(field, 0, size);
    memcpy(field, text, n);
    *len = (uint8_t)n;
}

static void loadClients(void)
{
    const char *path = getenv("VALVIVO_CLIENTS");
    FILE *f = path ? fopen(path, "r") : NULL;
    char line[512];
    clientCount = 0;
    if (!f) {
        fprintf(stderr, "VALVIVO11Com stand-in: no clients file (VALVIVO_CLIENTS=%s)\n", path ? path : "");
        return;
    }
    while (fgets(line, sizeof line, f) && clientCount < 64) {
        char name[64], ip[64], mac[32], signature[40], user[128] = "-";
        int online, version;
        unsigned long long reference, status = 0;
        if (line[0] == '#' || sscanf(line, "%63s %63s %31s %d %39s %d %llu %127s %llx", name, ip, mac, &online, signature, &version, &reference, user, &status) < 7)
            continue;
        Client *c = &clients[clientCount++];
        memset(c, 0, sizeof *c);
        setText(&c->record.NameLen, c->record.Name, 50, name);
        setText(&c->record.IPLen, c->record.IP, 64, ip);
        setText(&c->record.MacLen, c->record.Mac, 17, mac);
        setText(&c->record.SignatureLen, c->record.Signature, 32, strcmp(signature, "-") ? signature : "");
        c->record.Online = online;
        c->record.Version = version;
        c->record.ClientReference = reference;
        c->record.RENLETIAStatus = status;
        c->usbMode = (status & USB_BLOCKED) ? 3 : 0;
        strncpy(c->user, strcmp(user, "-") ? user : "", sizeof c->user - 1);
    }
    fclose(f);
}

static void report(Client *c)
{
    if (callback)
        callback(&c->record);
}

static void setError(uint16_t *buffer, uint32_t size, const char *text)
{
    uint32_t i;
    if (!buffer || size == 0) return;
    for (i = 0; text[i] && i + 1 < size; i++)
        buffer[i] = (uint16_t)(unsigned char)text[i];
    buffer[i] = 0;
}

/* Finds an online client by reference, else writes the error message and returns NULL. */
static Client *onlineClient(uint64_t reference, uint32_t *error, uint16_t *errMsg, uint32_t errLen)
{
    char text[128];
    for (int i = 0; i < clientCount; i++) {
        if (clients[i].record.ClientReference != reference) continue;
        if (clients[i].record.Online) return &clients[i];
        snprintf(text, sizeof text, "%.50s is not online", clients[i].record.Name);
        setError(errMsg, errLen, text);
        *error = CLIENTNOTONLINE;
        return NULL;
    }
    snprintf(text, sizeof text, "No client with reference %llu", (unsigned long long)reference);
    setError(errMsg, errLen, text);
    *error = CLIENTNOTFOUND;
    return NULL;
}

static uint32_t setBit(uint64_t reference, uint64_t bit, int32_t on, const char *what, uint16_t *errMsg, uint32_t errLen)
{
    uint32_t error = 0;
    Client *c = onlineClient(reference, &error, errMsg, errLen);
    if (!c) return error;
    if (on) c->record.RENLETIAStatus |= bit; else c->record.RENLETIAStatus &= ~bit;
    printf("%.50s %s %s\n", c->record.Name, what, on ? "on" : "off");
    fflush(stdout);
    report(c);
    return 0;
}

static uint32_t getBit(uint64_t reference, uint64_t bit, int32_t *mode, int32_t *defaultMode)
{
    uint32_t error = 0;
    Client *c = onlineClient(reference, &error, NULL, 0);
    if (!c) return error;
    *mode = (c->record.RENLETIAStatus & bit) != 0;
    *defaultMode = 0;
    return 0;
}

uint32_t VALVIVOMulticastServerInit(ClientCallback inCallback)
{
    loadClients();
    callback = inCallback;
    for (int i = 0; i < clientCount; i++)
        report(&clients[i]);
    return 0;
}

uint32_t VALVIVOSetActInternetBlock(uint64_t ref, uint8_t *pwd, int32_t mode, uint16_t *err, uint32_t len)
{ return setBit(ref, INTERNET_BLOCKED, mode, "internet block", err, len); }
uint32_t VALVIVOGetInternetBlock(uint64_t ref, int32_t *mode, int32_t *def)
{ return getBit(ref, INTERNET_BLOCKED, mode, def); }
uint32_t VALVIVOSetActDarkenScreen(uint64_t ref, uint8_t *pwd, int32_t mode, uint16_t *err, uint32_t len)
{ return setBit(ref, DARKENED_SCREEN, mode, "darken screen", err, len); }
uint32_t VALVIVOGetDarkenScreen(uint64_t ref, int32_t *mode, int32_t *def)
{ return getBit(ref, DARKENED_SCREEN, mode, def); }
uint32_t VALVIVOSetActMute(uint64_t ref, uint8_t *pwd, int32_t mode, uint16_t *err, uint32_t len)
{ return setBit(ref, MUTED_SOUND, mode, "mute", err, len); }
uint32_t VALVIVOGetMute(uint64_t ref, int32_t *mode, int32_t *def)
{ return getBit(ref, MUTED_SOUND, mode, def); }
uint32_t VALVIVOSetActPrintersBlock(uint64_t ref, uint8_t *pwd, int32_t mode, uint16_t *err, uint32_t len)
{ return setBit(ref, PRINTERS_BLOCKED, mode, "printer block", err, len); }
uint32_t VALVIVOGetPrintersBlock(uint64_t ref, int32_t *mode, int32_t *def)
{ return getBit(ref, PRINTERS_BLOCKED, mode, def); }

uint32_t VALVIVOSetActUSBMode(uint64_t ref, uint8_t *pwd, uint8_t mode, uint16_t *err, uint32_t len)
{
    uint32_t error = setBit(ref, USB_BLOCKED, mode != 0, "usb block", err, len);
    for (int i = 0; !error && i < clientCount; i++)
        if (clients[i].record.ClientReference == ref) clients[i].usbMode = mode;
    return error;
}

uint32_t VALVIVOGetUSBMode(uint64_t ref, uint8_t *mode, uint8_t *def)
{
    uint32_t error = 0;
    Client *c = onlineClient(ref, &error, NULL, 0);
    if (!c) return error;
    *mode = c->usbMode;
    *def = 0;
    return 0;
}

/* Wakes the offline client with this MAC (or IP). */
uint32_t HDMWOLClient(const char *mac, const char *ip)
{
    for (int i = 0; i < clientCount; i++) {
        Client *c = &clients[i];
        if (strcmp(c->record.Mac, mac ? mac : "") && strcmp(c->record.IP, ip ? ip : "")) continue;
        if (!c->record.Online) {
            c->record.Online = 1;
            printf("%.50s woken\n", c->record.Name);
            fflush(stdout);
            report(c);
        }
        return 0;
    }
    return CLIENTNOTFOUND;
}

uint32_t VALVIVOShutdownClientPC(uint64_t ref, uint8_t *pwd, uint16_t *err, uint32_t len)
{
    uint32_t error = 0;
    Client *c = onlineClient(ref, &error, err, len);
    if (!c) return error;
    c->record.Online = 0;
    printf("%.50s shut down\n", c->record.Name);
    fflush(stdout);
    report(c);
    return 0;
}

uint32_t VALVIVOGetAdvInfoEx(uint64_t ref, tGALDEVEX11AdvInfoStrk *info)
{
    uint32_t error = 0;
    Client *c = onlineClient(ref, &error, NULL, 0);
    if (!c) return error;
    memset(info, 0, sizeof *info);
    strncpy((char *)info->CurrentUser, c->user, sizeof info->CurrentUser - 1);
    return 0;
}

/* A 32x24 bitmap of the client's screen: a blue desktop, black while the screen is darkened.
 * With too small a buffer the needed size is returned in inBufSize. */
uint32_t VALVIVOGetClientScreen(uint64_t ref, uint8_t *pwd, int32_t *inBufSize, uint8_t *outPicture)
{
    enum { W = 32, H = 24, SIZE = 54 + W * H * 3 };
    uint32_t error = 0;
    Client *c = onlineClient(ref, &error, NULL, 0);
    if (!c) return error;
    if (!outPicture || *inBufSize < SIZE) {
        *inBufSize = SIZE;
        return CLIENTNOTFOUND;
    }
    uint8_t header[54] = { 'B', 'M', SIZE & 0xff, (SIZE >> 8) & 0xff, 0, 0, 0, 0, 0, 0, 54, 0, 0, 0,
                           40, 0, 0, 0, W, 0, 0, 0, H, 0, 0, 0, 1, 0, 24 };
    memcpy(outPicture, header, 54);
    int dark = (c->record.RENLETIAStatus & DARKENED_SCREEN) != 0;
    for (int p = 0; p < W * H; p++) {
        outPicture[54 + p * 3] = dark ? 0 : 200;
        outPicture[55 + p * 3] = dark ? 0 : 120;
        outPicture[56 + p * 3] = dark ? 0 : 40;
    }
    *inBufSize = SIZE;
    return 0;
}

/* Licence entry points: every serial and every activation is refused. */
int32_t CheckNewSerial(const char *serial, void *serialInfo, uint32_t *customerProductNumber, uint64_t productType)
{ return 0; }
uint32_t isRENLETIASerialConform(const char *serial, int32_t version, void *serialStrk)
{ return 3; }
uint8_t LocalGenerateActivationRequest(const uint8_t *serial, void *request)
{ return 0; }
uint8_t LocalRGenerateActivationRequest(const uint8_t *serial, void *request)
{ return 0; }
int32_t LocalCheckActivationAnswer(const void *answer, int32_t length, const uint8_t *serial, void *serialInfo)
{ return 0; }
int32_t LocalRCheckActivationAnswer(const void *answer, int32_t length, const uint8_t *serial, void *serialInfo)
{ return 0; }
