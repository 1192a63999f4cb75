/* Stand-in for user32.dll's AnimateWindow: window animation is the Windows desktop's; here the form shows itself.
   The program's build compiles this into libuser32.so beside the exe, where Mono looks first. */
int AnimateWindow(void *hwnd, int dwTime, int dwFlags)
{
    return 1;
}
