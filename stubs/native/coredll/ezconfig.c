/* Stand-in for coredll.dll's SetCleanRebootFlag, called by 002_EZConfigEditor's Cold Boot
   before a warm reset. It marks the next boot as clean on the device; here it prints the call
   and nothing boots. */
#include <stdio.h>

void SetCleanRebootFlag(void)
{
	printf("coredll: SetCleanRebootFlag asked for; stand-in, nothing is rebooted.\n");
	fflush(stdout);
}
