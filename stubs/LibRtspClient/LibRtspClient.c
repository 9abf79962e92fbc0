/*
 * Stand-in for the native RTSP/ONVIF player LibRtspClient.dll (a renderer, not to be had here).
 * It exports the functions that WrpRtspClient.LibRtspClientWrapper declares and keeps the state
 * its callers imply: a handle per CreateRtspPlayer with its play state and URL, and ONVIF
 * clients by id whose callback is called with a DeviceInfo. Nothing is rendered or streamed.
 */
#include <string.h>

#define MAX_PLAYERS 64
#define MAX_CLIENTS 64
#define STR_SIZE    300

typedef struct
{
    char m_strStreamUri[STR_SIZE];
    int  m_nWidth;
    int  m_nHeight;
    int  m_nPtzEnalbe;
    char m_strManufacturer[STR_SIZE];
    char m_strModel[STR_SIZE];
    char m_strFirmwareVersion[STR_SIZE];
} DeviceInfo;

typedef void (*GETDEVINFO_CALLBACK)(int nID, DeviceInfo *pDeviceInfo);

typedef struct { int used; int playing; char url[STR_SIZE]; } Player;
typedef struct { int used; int id; char user[STR_SIZE]; char password[STR_SIZE]; } OnvifClient;

static Player      players[MAX_PLAYERS];
static OnvifClient clients[MAX_CLIENTS];

static void copy_str(char *dst, const char *src)
{
    dst[0] = 0;
    if (src) { strncpy(dst, src, STR_SIZE - 1); dst[STR_SIZE - 1] = 0; }
}

static Player *find_player(int nHandle)
{
    return (nHandle > 0 && nHandle <= MAX_PLAYERS && players[nHandle - 1].used) ? &players[nHandle - 1] : 0;
}

static OnvifClient *find_client(int nID)
{
    for (int i = 0; i < MAX_CLIENTS; i++)
        if (clients[i].used && clients[i].id == nID) return &clients[i];
    return 0;
}

void InitRtspPlayer(void) { }

void ExitRtspPlayer(void) { }

/* Handles start at 1, so 0 stays "no player" as RtspVideoForm uses it; 0 when all are taken. */
int CreateRtspPlayer(void *hWndParent)
{
    for (int i = 0; i < MAX_PLAYERS; i++)
    {
        if (!players[i].used)
        {
            memset(&players[i], 0, sizeof(Player));
            players[i].used = 1;
            return i + 1;
        }
    }
    return 0;
}

void DestroyRtspPlayer(int nHandle)
{
    Player *p = find_player(nHandle);
    if (p) memset(p, 0, sizeof(Player));
}

void PlayRtspPlayer(int nHandle, const char *szUrl, const char *szID, const char *szPassword)
{
    Player *p = find_player(nHandle);
    if (p) { copy_str(p->url, szUrl); p->playing = 1; }
}

void StopRtspPlayer(int nHandle)
{
    Player *p = find_player(nHandle);
    if (p) p->playing = 0;
}

/* Not declared by the wrapper: lets a caller read a handle's state. Returns -1 for an unknown
 * handle, else 1 while playing and 0 when stopped, with the last URL copied into szUrl. */
int GetRtspPlayerState(int nHandle, char *szUrl, int nSize)
{
    Player *p = find_player(nHandle);
    if (!p) return -1;
    if (szUrl && nSize > 0) { strncpy(szUrl, p->url, nSize - 1); szUrl[nSize - 1] = 0; }
    return p->playing;
}

void InitOnvifClient(void) { }

void RemoveAllOnvifClients(void) { memset(clients, 0, sizeof(clients)); }

void ExitOnvifClient(void) { RemoveAllOnvifClients(); }

/* Registers (or replaces) client nID and reports its device at once through the callback. */
void SetOnvifClient(int nID, const char *szIP, int nPort, const char *szUsername, const char *szPassword,
                    const char *szUrl, GETDEVINFO_CALLBACK pGetDevInfoCallback)
{
    OnvifClient *c = find_client(nID);
    for (int i = 0; !c && i < MAX_CLIENTS; i++)
        if (!clients[i].used) c = &clients[i];
    if (!c) return;

    c->used = 1;
    c->id = nID;
    copy_str(c->user, szUsername);
    copy_str(c->password, szPassword);

    if (pGetDevInfoCallback)
    {
        DeviceInfo info;
        memset(&info, 0, sizeof(info));
        copy_str(info.m_strStreamUri, szUrl);
        info.m_nWidth = 1920;
        info.m_nHeight = 1080;
        info.m_nPtzEnalbe = 1;
        copy_str(info.m_strManufacturer, "LibRtspClient stand-in");
        copy_str(info.m_strModel, szIP);
        copy_str(info.m_strFirmwareVersion, "0");
        pGetDevInfoCallback(nID, &info);
    }
}

int RemoveOnvifClient(int nID)
{
    OnvifClient *c = find_client(nID);
    if (!c) return 0;
    memset(c, 0, sizeof(OnvifClient));
    return 1;
}

/* PTZ commands are accepted for a known client and have nothing to move. */
void PTZMove(int nID, int nPan, int nTilt) { (void)find_client(nID); }

void PTZZoom(int nID, int nZoom) { (void)find_client(nID); }

void PTZStop(int nID) { (void)find_client(nID); }

int SetUser(int nID, const char *szUsername, const char *szPassword)
{
    OnvifClient *c = find_client(nID);
    if (!c) return 0;
    copy_str(c->user, szUsername);
    copy_str(c->password, szPassword);
    return 1;
}
