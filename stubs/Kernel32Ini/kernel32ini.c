/* Stand-in for kernel32.dll's GetPrivateProfileString (ANSI) under Mono: reads one value from an INI file as Windows does. */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* Cuts leading and trailing whitespace in place and returns the start. */
static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s))
        s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1]))
        end--;
    *end = '\0';
    return s;
}

/* Copies at most nSize - 1 bytes and a terminating zero; returns the count copied. */
static int copy_out(const char *value, size_t length, char *lpReturnedString, int nSize)
{
    if (nSize <= 0)
        return 0;
    if (length > (size_t)nSize - 1)
        length = (size_t)nSize - 1;
    memcpy(lpReturnedString, value, length);
    lpReturnedString[length] = '\0';
    return (int)length;
}

int GetPrivateProfileString(const char *lpAppName, const char *lpKeyName, const char *lpDefault,
                            char *lpReturnedString, int nSize, const char *lpFileName)
{
    char *line = NULL, *name, *eq;
    size_t capacity = 0, length;
    int in_section = 0, count;
    FILE *file = fopen(lpFileName, "r");

    if (file != NULL)
    {
        while (getline(&line, &capacity, file) != -1)
        {
            name = trim(line);
            if (*name == '[')
            {
                eq = strchr(name, ']');
                if (eq != NULL)
                    *eq = '\0';
                in_section = strcasecmp(trim(name + 1), lpAppName) == 0;
            }
            else if (in_section && *name != ';' && (eq = strchr(name, '=')) != NULL)
            {
                *eq = '\0';
                if (strcasecmp(trim(name), lpKeyName) == 0)
                {
                    name = trim(eq + 1);
                    count = copy_out(name, strlen(name), lpReturnedString, nSize);
                    free(line);
                    fclose(file);
                    return count;
                }
            }
        }
        free(line);
        fclose(file);
    }

    /* Windows drops trailing blanks of the default. */
    if (lpDefault == NULL)
        lpDefault = "";
    length = strlen(lpDefault);
    while (length > 0 && lpDefault[length - 1] == ' ')
        length--;
    return copy_out(lpDefault, length, lpReturnedString, nSize);
}
