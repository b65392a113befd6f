/* Stand-in for Windows' user32.dll: the window calls that CUnityHelper and FrmMain make.
   Under X11 there are no foreign child windows to find, move or message, so the calls do nothing. */
#include <stdint.h>

typedef int (*WindowEnumProc)(intptr_t hwnd, intptr_t lparam);

intptr_t SendMessage(intptr_t hwnd, int msg, intptr_t wparam, intptr_t lparam) { return 0; }

int MoveWindow(intptr_t hwnd, int x, int y, int width, int height, int redraw) { return 1; }

int EnumChildWindows(intptr_t hwnd, WindowEnumProc func, intptr_t lparam) { return 0; }
