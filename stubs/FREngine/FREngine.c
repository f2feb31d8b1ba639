/* Stand-in for the FineReader engine's native loader (FREngine.dll): GetEngineObject and
 * DeinitializeEngine. No licence exists here, so GetEngineObject always refuses it with an error
 * HRESULT and hands out no engine; DeinitializeEngine has nothing to tear down. */
#include <stdint.h>
#include <stddef.h>

/* FACILITY_ITF error: the licence is missing or not valid. */
#define FRE_E_NO_LICENSE ((int32_t)0x80040001u)

int32_t GetEngineObject(const uint16_t *devSN, const uint16_t *reserved1, const uint16_t *reserved2, void **engine)
{
    (void)devSN; (void)reserved1; (void)reserved2;
    if (engine != NULL)
        *engine = NULL;
    return FRE_E_NO_LICENSE;
}

int32_t DeinitializeEngine(void)
{
    return 0;
}
