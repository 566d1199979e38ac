/* Stand-in for coredll.dll's SetCleanRebootFlag, called by 002_EZConfigEditor's Cold Boot
   before a warm reset. It marks the next boot as clean on the device; nothing boots here. */
void SetCleanRebootFlag(void)
{
}
