/*
 * A stand-in for kernel32's two profile-string calls that OpenIni makes, for machines that are not
 * Windows. Built into libkernel32.so beside Commondll.dll, where Mono finds it for
 * DllImport("kernel32"). It reads and writes a real INI file: a backslash in the path is a folder
 * separator, and section and key names match without regard to case, as on Windows.
 */
#define _GNU_SOURCE
#include <ctype.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* The path with every backslash turned into a slash; the caller frees it. */
static char *unix_path(const char *path)
{
    char *p = strdup(path);
    for (char *c = p; *c; c++)
    {
        if (*c == '\\')
        {
            *c = '/';
        }
    }
    return p;
}

/* Cuts the white space at both ends of s in place. */
static char *trim(char *s)
{
    while (isspace((unsigned char)*s))
    {
        s++;
    }
    char *end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1]))
    {
        *--end = '\0';
    }
    return s;
}

/* 1 when line opens a section, with its name matched against section into *match. */
static int is_section(const char *line, const char *section, int *match)
{
    char *copy = strdup(line);
    char *s = trim(copy);
    char *end = strchr(s, ']');
    int found = *s == '[' && end != NULL;
    if (found)
    {
        *end = '\0';
        *match = strcasecmp(trim(s + 1), section) == 0;
    }
    free(copy);
    return found;
}

/* The value of line when it holds key=value for key, else NULL; the caller frees it. */
static char *key_value(const char *line, const char *key)
{
    char *copy = strdup(line);
    char *eq = strchr(copy, '=');
    char *value = NULL;
    if (eq != NULL)
    {
        *eq = '\0';
        if (strcasecmp(trim(copy), key) == 0)
        {
            value = strdup(trim(eq + 1));
        }
    }
    free(copy);
    return value;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *buffer, int size, const char *path)
{
    char *p = unix_path(path);
    FILE *f = fopen(p, "r");
    char *line = NULL, *found = NULL;
    size_t cap = 0;
    int in_section = 0;
    while (f != NULL && found == NULL && getline(&line, &cap, f) != -1)
    {
        if (!is_section(line, section, &in_section) && in_section)
        {
            found = key_value(line, key);
        }
    }
    if (f != NULL)
    {
        fclose(f);
    }
    const char *value = found != NULL ? found : (def != NULL ? def : "");
    int n = 0;
    if (size > 0)
    {
        n = (int)strlen(value) < size - 1 ? (int)strlen(value) : size - 1;
        memcpy(buffer, value, n);
        buffer[n] = '\0';
    }
    free(line);
    free(found);
    free(p);
    return n;
}

int64_t WritePrivateProfileString(const char *section, const char *key, const char *value, const char *path)
{
    char *p = unix_path(path);
    FILE *f = fopen(p, "r");
    char *text = NULL, *line = NULL;
    size_t length = 0, cap = 0;
    FILE *out = open_memstream(&text, &length);
    int in_section = 0, done = 0;
    while (f != NULL && getline(&line, &cap, f) != -1)
    {
        int was_in = in_section;
        if (is_section(line, section, &in_section))
        {
            if (was_in && !done)
            {
                /* The key is missing from its section: it goes at the section's end. */
                fprintf(out, "%s=%s\n", key, value);
                done = 1;
            }
        }
        else if (in_section && !done)
        {
            char *old = key_value(line, key);
            if (old != NULL)
            {
                free(old);
                fprintf(out, "%s=%s\n", key, value);
                done = 1;
                continue;
            }
        }
        fputs(line, out);
        if (line[strlen(line) - 1] != '\n')
        {
            fputc('\n', out);
        }
    }
    if (f != NULL)
    {
        fclose(f);
    }
    if (!done)
    {
        if (!in_section)
        {
            fprintf(out, "[%s]\n", section);
        }
        fprintf(out, "%s=%s\n", key, value);
    }
    fclose(out);
    f = fopen(p, "w");
    int64_t ok = f != NULL && fwrite(text, 1, length, f) == length;
    if (f != NULL && fclose(f) != 0)
    {
        ok = 0;
    }
    free(line);
    free(text);
    free(p);
    return ok;
}
