/* Stand-in for the DR030 dose reader's native library doseReaderDR030DLL.dll (a device):
   getSingleReport reads the device's single report from the file named by DR030_REPORT_FILE.
   No such file, as with no device attached: -1. */
#include <stdio.h>
#include <stdlib.h>

int getSingleReport(unsigned char *buffer, int *read_count)
{
    const char *path = getenv("DR030_REPORT_FILE");
    FILE *file = path ? fopen(path, "rb") : NULL;
    if (file == NULL)
    {
        return -1;
    }
    *read_count = (int)fread(buffer, 1, 1160, file);
    fclose(file);
    return 0;
}
