/* Stand-in for the two INI-file functions of the Windows kernel32.dll that NSCommon.Common imports:
 * GetPrivateProfileString and WritePrivateProfileString. Mono has neither. They read and write
 * real INI files ("[Section]" lines, "key=value" lines, ';' comments; section and key names match
 * without regard to case). A '\' in the file path is taken as '/'. Built into libkernel32.so;
 * NSCommon.dll.config maps kernel32.dll to it. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

static char *unix_path(const char *p)
{
    char *s = strdup(p ? p : ""), *c;
    for (c = s; *c; c++)
        if (*c == '\\') *c = '/';
    return s;
}

static char *trim(char *s)
{
    char *e;
    while (isspace((unsigned char)*s)) s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
    return s;
}

/* Is this line "[section]"? Then return the trimmed name in buf. */
static int section_name(const char *line, char *buf, size_t n)
{
    char tmp[1024], *s, *e;
    snprintf(tmp, sizeof tmp, "%s", line);
    s = trim(tmp);
    if (*s != '[' || !(e = strchr(s, ']'))) return 0;
    *e = 0;
    snprintf(buf, n, "%s", trim(s + 1));
    return 1;
}

/* Is this line "key=value" with the given key? Then return a pointer to the trimmed value. */
static char *key_value(char *line, const char *key)
{
    char *eq = strchr(line, '='), *k;
    if (!eq || *trim(line) == ';') return NULL;
    *eq = 0;
    k = trim(line);
    if (strcasecmp(k, key) != 0) { *eq = '='; return NULL; }
    return trim(eq + 1);
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *ret, int size, const char *path)
{
    char *p = unix_path(path), line[1024], name[1024], *val;
    const char *found = def ? def : "";
    char value[1024];
    int in = 0, n;
    FILE *f = fopen(p, "r");
    free(p);
    if (f) {
        while (fgets(line, sizeof line, f)) {
            if (section_name(line, name, sizeof name)) { in = strcasecmp(name, section) == 0; continue; }
            if (in && (val = key_value(line, key))) {
                n = strlen(val);
                if (n >= 2 && (val[0] == '"' || val[0] == '\'') && val[n - 1] == val[0]) { val[n - 1] = 0; val++; }
                snprintf(value, sizeof value, "%s", val);
                found = value;
                break;
            }
        }
        fclose(f);
    }
    if (size <= 0) return 0;
    n = strlen(found);
    if (n > size - 1) n = size - 1;
    memcpy(ret, found, n);
    ret[n] = 0;
    return n;
}

int WritePrivateProfileString(const char *section, const char *key, const char *val, const char *path)
{
    char *p = unix_path(path), line[1024], copy[1024], name[1024];
    char *out = NULL;
    size_t len = 0;
    int in = 0, seen = 0, done = 0;
    FILE *f = fopen(p, "r"), *o = open_memstream(&out, &len);
    if (f) {
        while (fgets(line, sizeof line, f)) {
            if (section_name(line, name, sizeof name)) {
                if (in && !done) { fprintf(o, "%s=%s\n", key, val); done = 1; }
                in = strcasecmp(name, section) == 0;
                seen |= in;
            } else if (in && !done) {
                snprintf(copy, sizeof copy, "%s", line);
                if (key_value(copy, key)) { fprintf(o, "%s=%s\n", key, val); done = 1; continue; }
            }
            fputs(line, o);
            if (line[strlen(line) - 1] != '\n') fputc('\n', o);
        }
        fclose(f);
    }
    if (!done) {
        if (!seen) fprintf(o, "[%s]\n", section);
        fprintf(o, "%s=%s\n", key, val);
    }
    fclose(o);
    f = fopen(p, "w");
    free(p);
    if (!f) { free(out); return 0; }
    fwrite(out, 1, len, f);
    fclose(f);
    free(out);
    return 1;
}
