/* Stand-in for the Win32 functions the programs import from kernel32.dll (INI files and
 * OutputDebugString) and for the licence library reg\RegKern.dll. INI files are read and written
 * for real; a '\' in a path is a folder separator. The licence library always refuses: this
 * machine is never registered and no serial number is accepted. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

static void unix_path(const char *in, char *out, size_t n)
{
    size_t i;
    for (i = 0; in[i] && i + 1 < n; i++)
        out[i] = in[i] == '\\' ? '/' : in[i];
    out[i] = 0;
}

static char *trim(char *s)
{
    char *e;
    while (isspace((unsigned char)*s))
        s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1]))
        *--e = 0;
    return s;
}

/* Reads the whole file; returns NULL when it does not exist. */
static char *read_all(const char *path)
{
    FILE *f = fopen(path, "rb");
    char *buf;
    long len;
    if (!f)
        return NULL;
    fseek(f, 0, SEEK_END);
    len = ftell(f);
    fseek(f, 0, SEEK_SET);
    buf = malloc(len + 1);
    len = (long)fread(buf, 1, len, f);
    buf[len] = 0;
    fclose(f);
    return buf;
}

/* Is this line "[section]"? */
static int is_section(char *line, const char *section)
{
    char *s = trim(line), *e;
    if (*s != '[' || !(e = strchr(s, ']')))
        return 0;
    *e = 0;
    return strcasecmp(trim(s + 1), section) == 0;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *ret, int size, const char *file)
{
    char path[4096], line[4096], *text, *p, *next;
    const char *val = def ? def : "";
    int in = 0;
    unix_path(file, path, sizeof path);
    if ((text = read_all(path)) != NULL) {
        for (p = text; p && *p; p = next) {
            next = strchr(p, '\n');
            if (next)
                *next++ = 0;
            strncpy(line, p, sizeof line - 1);
            line[sizeof line - 1] = 0;
            if (trim(line)[0] == '[') {
                in = is_section(line, section);
            } else if (in) {
                char *eq = strchr(line, '=');
                if (eq) {
                    *eq = 0;
                    if (strcasecmp(trim(line), key) == 0) {
                        val = trim(eq + 1);
                        break;
                    }
                }
            }
        }
    }
    if (size > 0) {
        strncpy(ret, val, size - 1);
        ret[size - 1] = 0;
    }
    free(text);
    return size > 0 ? (int)strlen(ret) : 0;
}

int GetPrivateProfileStringA(const char *s, const char *k, const char *d, char *r, int n, const char *f)
{
    return GetPrivateProfileString(s, k, d, r, n, f);
}

int WritePrivateProfileString(const char *section, const char *key, const char *value, const char *file)
{
    char path[4096], line[4096], *text, *p, *next;
    int in = 0, done = 0, seen = 0;
    FILE *out;
    unix_path(file, path, sizeof path);
    text = read_all(path);
    if (!(out = fopen(path, "wb"))) {
        free(text);
        return 0;
    }
    for (p = text; p && *p; p = next) {
        next = strchr(p, '\n');
        if (next)
            *next++ = 0;
        strncpy(line, p, sizeof line - 1);
        line[sizeof line - 1] = 0;
        if (trim(line)[0] == '[') {
            if (in && !done && value) {
                fprintf(out, "%s=%s\n", key, value);
                done = 1;
            }
            in = is_section(line, section);
            seen |= in;
        } else if (in && !done) {
            char *eq = strchr(line, '=');
            if (eq) {
                *eq = 0;
                if (strcasecmp(trim(line), key) == 0) {
                    if (value)
                        fprintf(out, "%s=%s\n", key, value);
                    done = 1;
                    continue;
                }
            }
        }
        fprintf(out, "%s\n", p);
    }
    if (!done && value) {
        if (!seen)
            fprintf(out, "[%s]\n", section);
        fprintf(out, "%s=%s\n", key, value);
    }
    fclose(out);
    free(text);
    return 1;
}

int WritePrivateProfileStringA(const char *s, const char *k, const char *v, const char *f)
{
    return WritePrivateProfileString(s, k, v, f);
}

unsigned int OutputDebugString(const char *msg)
{
    fprintf(stderr, "%s\n", msg);
    return 0;
}

unsigned int OutputDebugStringA(const char *msg)
{
    return OutputDebugString(msg);
}

/* reg\RegKern.dll: 1 means "not registered". */
int QueryRegisterEx(int *leftDay, int regId, int regType, int regVersion)
{
    *leftDay = 0;
    return 1;
}

int QueryRegister(int *leftDay)
{
    *leftDay = 0;
    return 1;
}

int RegisterProductEx(int productId, int productType, int version, const char *guid, const char *user,
                      const char *company, const char *serial, int checkSN)
{
    return 0;
}
