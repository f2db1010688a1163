/* Stand-in for FlexDll.dll, the licence library that Form1 and LicHelp call, which can't be had
   here. It plays a licence server that always refuses: no feature is ever checked out. */
#include <stdio.h>

int Initialize(void)
{
    return 0;
}

/* outMsg is the caller's buffer of 200 characters. */
int CheckOut(const char *feature, char *outMsg)
{
    snprintf(outMsg, 200, "%s refused: no licence server.", feature);
    return 1;
}

/* Nothing is ever checked out, so there is nothing to check in. */
int CheckIn(const char *feature)
{
    (void)feature;
    return 1;
}

int CleanUp(void)
{
    return 0;
}
