/*
 * Stand-in for user32.dll (Windows window manager) under Mono, where the WinForms windows are
 * X11 windows with no Win32 window list behind them.
 * evleLor (002): ShowWindow, which every hidden task form calls on its own handle: the form is
 * never shown under Mono, so there is nothing to hide; answers 0 ("was not visible").
 * MultiProgressForm (007, linked into 002): EnumWindows, GetWindowText, GetWindowTextLength,
 * IsWindowVisible, GetShellWindow, GetWindowRect, SetWindowPos, used to stack the progress popups:
 * there is no Win32 window list here, so the enumeration finds no window and the popup takes the
 * first slot.
 * Build: gcc -shared -fPIC -o out/user32.so stubs/native/user32.c
 */
#include <stddef.h>

typedef int (*EnumWindowsProc)(void *hWnd, int lParam);

int ShowWindow(void *hWnd, int nCmdShow)
{
    (void)hWnd;
    (void)nCmdShow;
    return 0;
}

int EnumWindows(EnumWindowsProc enumFunc, int lParam)
{
    (void)enumFunc;
    (void)lParam;
    return 1;
}

int GetWindowText(void *hWnd, void *lpString, int nMaxCount)
{
    (void)hWnd;
    if (lpString != NULL && nMaxCount > 0)
    {
        *(char *)lpString = 0;
    }
    return 0;
}

int GetWindowTextLength(void *hWnd)
{
    (void)hWnd;
    return 0;
}

int IsWindowVisible(void *hWnd)
{
    (void)hWnd;
    return 0;
}

void *GetShellWindow(void)
{
    return NULL;
}

int GetWindowRect(void *hWnd, void *lpRect)
{
    (void)hWnd;
    (void)lpRect;
    return 0;
}

int SetWindowPos(void *hWnd, int hWndInsertAfter, int x, int y, int cx, int cy, int wFlags)
{
    (void)hWnd;
    (void)hWndInsertAfter;
    (void)x;
    (void)y;
    (void)cx;
    (void)cy;
    (void)wFlags;
    return 0;
}
