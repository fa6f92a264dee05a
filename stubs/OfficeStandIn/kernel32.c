/* Stand-in for Windows' kernel32.dll, built as libkernel32.so: the one function the add-in calls.
   No process here runs under WOW64, so a 64-bit system always runs 64-bit processes. */
int IsWow64Process(void *process, int *wow64Process)
{
    *wow64Process = 0;
    return 1;
}
