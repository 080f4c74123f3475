/* 替身: Windows 的 user32 MessageBox 与 shell32 ShellExecute, 只把参数打印到标准输出 */
#include <stdio.h>
int MessageBox(int hwnd, const char *text, const char *caption, int type)
{
    printf("MessageBox: %s: %s\n", caption, text);
    fflush(stdout);
    return 1;//IDOK
}
int ShellExecute(int hwnd, const char *operation, const char *file, const char *parameters, const char *directory, int show)
{
    printf("ShellExecute: %s %s %s\n", operation, file, parameters);
    fflush(stdout);
    return 42;//大于32为成功
}
