/* Stand-in for the native side of the iOS app, a host that can't be had here: the three functions
 * that UnitySendToiOS reaches through DllImport("__Internal"), each printing its own name. The
 * build makes lib__Internal.so of it, beside the programs, where .NET's loader finds it. No
 * advertisement is shown. */
#include <stdio.h>

static void say(const char *name)
{
    puts(name);
    fflush(stdout);
}

void _callFromUnity(void) { say("_callFromUnity"); }
void _initInterstitial(void) { say("_initInterstitial"); }
void _showInterstitial(void) { say("_showInterstitial"); }
