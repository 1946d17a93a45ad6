/*
 * Stand-in for kernel32.dll's GetPrivateProfileInt, which Mono on Linux does not have. The build
 * compiles this file into libkernel32.so beside AsposeHoster.exe, and AsposeHoster.exe.config maps
 * the kernel32.dll import to it.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* Cuts the white space from both ends of text in place. */
static char *trim(char *text)
{
    char *end;
    while (isspace((unsigned char)*text))
        text++;
    end = text + strlen(text);
    while (end > text && isspace((unsigned char)end[-1]))
        *--end = '\0';
    return text;
}

/*
 * Returns the integer value of key under [section] in the INI file, or nDefault where the file,
 * the section or the key is missing. Section and key names ignore case.
 */
unsigned int GetPrivateProfileInt(const char *section, const char *key, int nDefault, const char *fileName)
{
    char line[1024];
    int inSection = 0;
    unsigned int value = (unsigned int)nDefault;
    FILE *file = fopen(fileName, "r");
    if (file == NULL)
        return value;

    while (fgets(line, sizeof line, file) != NULL)
    {
        char *text = trim(line);
        char *equals;
        if (*text == '[')
        {
            char *close = strchr(text, ']');
            if (close != NULL)
                *close = '\0';
            inSection = strcasecmp(trim(text + 1), section) == 0;
        }
        else if (inSection && (equals = strchr(text, '=')) != NULL)
        {
            *equals = '\0';
            if (strcasecmp(trim(text), key) == 0)
            {
                value = (unsigned int)strtol(trim(equals + 1), NULL, 10);
                break;
            }
        }
    }
    fclose(file);
    return value;
}
