/* Stand-in for the Windows DLLs user32, kernel32.dll and Wintrust.dll, which the program imports
 * (src/NativeMethods.cs, src/Authenticode.cs) and this machine lacks. Mono maps those names to
 * this library through the <dllmap> entries of stubs/mono.config, the exe's .config on
 * non-Windows builds; the project's build compiles it with cc there (see README). */
#include <dlfcn.h>
#include <stddef.h>
#include <stdint.h>
#include <strings.h>

#define TRUST_E_NOSIGNATURE 0x800B0100u
#define WTD_STATEACTION_VERIFY 1

/* The same name gives the same message id, 0xC000 to 0xFFFF, in every process (FNV-1a hash). */
int RegisterWindowMessage(const char *name)
{
    uint32_t hash = 2166136261u;
    for (; *name; name++)
        hash = (hash ^ (unsigned char)*name) * 16777619u;
    return 0xC000 + (int)(hash % 0x4000);
}

/* Nothing here receives a broadcast, so no message is posted. */
int PostMessage(void *hwnd, int msg, void *wparam, void *lparam)
{
    return 0;
}

int ChangeWindowMessageFilterEx(void *hwnd, int message, int action, void *change_filter)
{
    return 1;
}

/* wpcap.dll, the Windows packet capture library, is libpcap here. */
void *LoadLibrary(const char *name)
{
    if (strcasecmp(name, "wpcap.dll") == 0)
        name = "libpcap.so.0.8";
    return dlopen(name, RTLD_NOW);
}

int FreeLibrary(void *module)
{
    return dlclose(module) == 0;
}

/* WINTRUST_DATA up to the member read here. */
struct wintrust_data {
    int32_t cbStruct;
    void *pPolicyCallbackData;
    void *pSIPClientData;
    int32_t dwUIChoice;
    int32_t fdwRevocationChecks;
    int32_t dwUnionChoice;
    void *pFile;
    int32_t dwStateAction;
};

/* There is no Authenticode here: no file carries a signature that can be verified, and closing
 * the verification succeeds. */
uint32_t WinVerifyTrust(void *hwnd, void *action_id, struct wintrust_data *data)
{
    return data->dwStateAction == WTD_STATEACTION_VERIFY ? TRUST_E_NOSIGNATURE : 0;
}

void *WTHelperProvDataFromStateData(void *state_data)
{
    return NULL;
}

void *WTHelperGetProvSignerFromChain(void *prov_data, int32_t signer, int counter_signer, int32_t counter_signer_index)
{
    return NULL;
}

void *WTHelperGetProvCertFromChain(void *signer, int32_t cert)
{
    return NULL;
}
