/* Stand-in for the three window functions of the Windows user32.dll that NSCommon.Common imports:
 * FindWindow, ShowWindow and SetForegroundWindow. Under Mono a program cannot reach another
 * process's window, so FindWindow finds none and the other two do nothing and report that.
 * Built into libuser32.so; NSCommon.dll.config maps user32(.dll) to it. */
#include <stddef.h>

void *FindWindow(const void *className, const void *windowName) { return NULL; }

int ShowWindow(void *hWnd, int nCmdShow) { return 0; }

int SetForegroundWindow(void *hWnd) { return 0; }
