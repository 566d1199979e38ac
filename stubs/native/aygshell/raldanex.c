/* Stand-in for the parts of Windows CE aygshell.dll that the handheld program (001_raldanex,
   010_Grid) calls. There is no task bar to hide and no tap-and-hold gesture on the desktop:
   SHFullScreen succeeds doing nothing, SHRecognizeGesture reports no gesture (0). */
int SHFullScreen(void *hwnd, int state) { return 1; }
int SHRecognizeGesture(void *info) { return 0; }
