/* Stand-in for the coredll.dll call of the scan demo's Common (014_MiveRix):
   - SystemParametersInfo(SPI_GETPLATFORMTYPE, ...): this machine is no Windows CE platform, so
     the call fails (FALSE) and leaves the buffer; the caller then keeps its default platform.
   GetAsyncKeyState (Decode's continuous scan) is served by raldanex.c. */
int SystemParametersInfo(unsigned action, unsigned param, void *buffer, unsigned winIni) { return 0; }
