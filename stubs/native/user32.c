/* Stand-in for the few user32 (and kernel32) functions that FavoSpeechLib's own WinAPI declares.
   Under Mono there are no Win32 windows: the CBT hook is never installed and never fires,
   window rectangles are empty and moves do nothing, so that the message box helper goes on to
   MessageBox.Show. Built by Stubs.csproj; FavoSpeechLib.dll.config maps the DLL names here. */
#include <stdint.h>
#include <string.h>
#include <unistd.h>
#include <sys/syscall.h>

typedef struct { int32_t left, top, right, bottom; } RECT;

intptr_t GetWindowLong(void *hwnd, int index) { return 0; }
intptr_t GetCurrentThreadId(void) { return (intptr_t)syscall(SYS_gettid); }
intptr_t SetWindowsHookEx(int idHook, void *proc, intptr_t hMod, intptr_t threadId) { return 0; }
intptr_t CallNextHookEx(intptr_t hook, int code, intptr_t wParam, intptr_t lParam) { return 0; }
int UnhookWindowsHookEx(intptr_t hook) { return hook != 0; }
int GetWindowRect(void *hwnd, RECT *rect) { memset(rect, 0, sizeof(RECT)); return 1; }
int SetWindowPos(void *hwnd, intptr_t after, int x, int y, int cx, int cy, uint32_t flags) { return 1; }
