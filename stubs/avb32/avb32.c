/* Stand-in for the dealer management system's record-file library (avb32.dll), with the Kernel32
   lstrlen the callers run on the strings it returns. Records live in plain text files.
   Build: gcc -shared -fPIC -O2 -o libavb32.so avb32.c

   Paths: '\' becomes '/'; a leading drive, "C:" or the program's "/c" before a '\', becomes
   $AVB_ROOT if set, else "/c" (the letter in lower case); each part of a path is then matched to
   what is on disk without regard to case.

   FID file (field definitions), one entry a line, blank lines and lines starting with '#' skipped:
     NAME[,width[,count]]   a field; count > 1 makes an array (indexes 0..count-1); with a width a
                            shorter value reads back padded with spaces to that width
     KEYn=NAME[+NAME...]    key n (1 is the primary key), after the fields it names: the fields'
                            values, each padded to its width, joined; trailing spaces do not count
   DAT file: one record a line, items separated by '|': NAME=value, or NAME[i]=value for array
   item i (NAME alone is item 0); empty items may be left out; values hold no '|'.
   Records are walked in key order (byte order, equal keys in file order). Posn goes to the first
   record whose key is >= the one given (EXACT: equal; AVBPF_FIRST: the first record); Read loads
   the record there and moves on (NOADVANCE: stays); FirstRecord is both. Write replaces the record
   last read, or adds one after RClear; Free deletes the record last read. Changes are saved at
   once (records in key order). Make creates a missing DAT file and keeps an existing one's
   records (its caller's File.Exists test cannot see backslash paths under Mono). Modes, flags
   and locks are accepted and ignored.
   Packed dates count days from 12/31/1977 (with 512: seconds, returned as text).
   Returned strings live in a ring below 2 GiB, as the callers read the pointers as Int32. */
#define _GNU_SOURCE
#include <ctype.h>
#include <dirent.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/mman.h>
#include <sys/stat.h>

#define MAXF 256
#define MAXK 9
#define ASIZE (1 << 20)

struct fld { char name[32]; int width, count, first; };
struct file {
    char dat[1024];
    int nf, ni, curkey, n, cap, pos;  /* pos: index of the record the next Read loads */
    struct fld f[MAXF];
    int key[MAXK + 1][8], keyn[MAXK + 1];
    char ***r;                        /* records (ni values each), in order of the current key */
    char **buf, **cur;                /* record buffer; record last read */
};

static struct file *files[32768];     /* by file id = instance handle + file number */
static char used[128];                /* instance handles are k * 256 */
static short err;                     /* detail code AVBerr gives */
static char *arena;
static size_t aoff;

static short seterr(short ret, short detail) { err = detail; return ret; }
static struct file *F(short fn) { return fn > 0 ? files[fn] : NULL; }
static const char *val(char **rec, int i) { return rec[i] ? rec[i] : ""; }

static int ret(const char *s, int w)
{
    size_t l = strlen(s), n = (l < (size_t)w ? (size_t)w : l) + 1;
    char *p;
    if (!arena) arena = mmap(NULL, ASIZE, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS | MAP_32BIT, -1, 0);
    if (aoff + n > ASIZE) aoff = 0;
    p = arena + aoff;
    aoff += n;
    memset(p, ' ', n - 1);
    memcpy(p, s, l);
    p[n - 1] = 0;
    return (int)(intptr_t)p;
}

static char *rtrim(char *s)
{
    size_t l = strlen(s);
    while (l && isspace((unsigned char)s[l - 1])) s[--l] = 0;
    return s;
}

static char *trim(char *s)
{
    while (isspace((unsigned char)*s)) s++;
    return rtrim(s);
}

static void mappath(const char *in, char *out)
{
    char p[1024], *s, *c;
    const char *root = getenv("AVB_ROOT");
    struct stat st;
    snprintf(p, sizeof p, "%s", in ? in : "");
    for (s = p; *s; s++) if (*s == '\\') *s = '/';
    s = p;
    out[0] = 0;
    if ((isalpha((unsigned char)p[0]) && p[1] == ':') || (p[0] == '/' && p[1] && in[2] == '\\')) {
        if (root) snprintf(out, 1024, "%s", root);
        else sprintf(out, "/%c", tolower((unsigned char)(p[1] == ':' ? p[0] : p[1])));
        s = p + 2;
    } else if (p[0] != '/') strcpy(out, ".");
    for (c = strtok(s, "/"); c; c = strtok(NULL, "/")) {
        size_t l = strlen(out);
        snprintf(out + l, 1024 - l, "/%s", c);
        if (stat(out, &st) != 0) {
            DIR *d;
            struct dirent *e = NULL;
            out[l] = 0;
            d = opendir(l ? out : "/");
            while (d && (e = readdir(d)) && strcasecmp(e->d_name, c)) ;
            snprintf(out + l, 1024 - l, "/%s", e ? e->d_name : c);
            if (d) closedir(d);
        }
    }
}

static int findfld(struct file *f, const char *name)
{
    int i;
    for (i = 0; i < f->nf; i++) if (!strcasecmp(f->f[i].name, name)) return i;
    return -1;
}

/* Value index of item idx of field name, or -1; *w gets the field's width. */
static int item(struct file *f, const char *name, int idx, int *w)
{
    int i = findfld(f, name ? name : "");
    if (i < 0 || idx < 0 || idx >= f->f[i].count) return -1;
    *w = f->f[i].width;
    return f->f[i].first + idx;
}

static int loadfid(struct file *f, const char *path)
{
    char p[1024], *line = NULL, *s, *t;
    size_t cap = 0;
    FILE *fp;
    mappath(path, p);
    if (!(fp = fopen(p, "r"))) return -1;
    while (getline(&line, &cap, fp) > 0) {
        s = trim(line);
        if (!*s || *s == '#') continue;
        if (!strncasecmp(s, "KEY", 3) && isdigit((unsigned char)s[3]) && s[3] > '0' && s[4] == '=') {
            int k = s[3] - '0';
            for (t = strtok(s + 5, "+"); t && f->keyn[k] < 8; t = strtok(NULL, "+"))
                f->key[k][f->keyn[k]++] = findfld(f, trim(t));
        } else if (f->nf < MAXF) {
            struct fld *d = &f->f[f->nf++];
            snprintf(d->name, sizeof d->name, "%s", trim(strtok(s, ",")));
            d->width = (t = strtok(NULL, ",")) ? atoi(t) : 0;
            d->count = (t = strtok(NULL, ",")) ? atoi(t) : 1;
            if (d->count < 1) d->count = 1;
            d->first = f->ni;
            f->ni += d->count;
        }
    }
    free(line);
    fclose(fp);
    return 0;
}

static void mkkey(struct file *f, char **rec, char *out)
{
    int j, k = f->curkey;
    size_t l = 0;
    out[0] = 0;
    for (j = 0; j < f->keyn[k]; j++) {
        int fi = f->key[k][j];
        if (fi >= 0 && l < 500) l += snprintf(out + l, 512 - l, "%-*s", f->f[fi].width, val(rec, f->f[fi].first));
    }
    rtrim(out);
}

/* First index whose key is >= key (after: > key). */
static int where(struct file *f, const char *key, int after)
{
    int lo = 0, hi = f->n, m, c;
    char k[512];
    while (lo < hi) {
        m = (lo + hi) / 2;
        mkkey(f, f->r[m], k);
        c = strcmp(k, key);
        if (after ? c <= 0 : c < 0) lo = m + 1; else hi = m;
    }
    return lo;
}

static int insert(struct file *f, char **rec)
{
    char k[512];
    int i;
    mkkey(f, rec, k);
    i = where(f, k, 1);
    if (f->n == f->cap) f->r = realloc(f->r, (f->cap = f->cap * 2 + 16) * sizeof *f->r);
    memmove(f->r + i + 1, f->r + i, (f->n - i) * sizeof *f->r);
    f->r[i] = rec;
    f->n++;
    return i;
}

/* Takes out the record last read, keeping the position on the same next record; tells whether
   the position was on the record itself (read with NOADVANCE). */
static int takecur(struct file *f)
{
    int i = 0, at;
    while (f->r[i] != f->cur) i++;
    at = f->pos == i;
    memmove(f->r + i, f->r + i + 1, (f->n - i - 1) * sizeof *f->r);
    f->n--;
    if (f->pos > i) f->pos--;
    return at;
}

static void freerec(struct file *f, char **rec)
{
    int i;
    if (!rec) return;
    for (i = 0; i < f->ni; i++) free(rec[i]);
    free(rec);
}

static void copyrec(struct file *f, char **to, char **from)
{
    int i;
    for (i = 0; i < f->ni; i++) {
        free(to[i]);
        to[i] = from && from[i] ? strdup(from[i]) : NULL;
    }
}

static void parse(struct file *f, char *line, char **rec)
{
    char *s, *eq, *br, *save;
    int i, w;
    for (s = strtok_r(line, "|", &save); s; s = strtok_r(NULL, "|", &save)) {
        if (!(eq = strchr(s, '='))) continue;
        *eq = 0;
        if ((br = strchr(s, '['))) *br = 0;
        if ((i = item(f, trim(s), br ? atoi(br + 1) : 0, &w)) >= 0) {
            free(rec[i]);
            rec[i] = strdup(eq + 1);
        }
    }
}

static short save(struct file *f)
{
    FILE *fp = fopen(f->dat, "w");
    int i, j, k;
    if (!fp) return seterr(20, 4);
    for (i = 0; i < f->n; i++) {
        const char *sep = "";
        for (j = 0; j < f->nf; j++)
            for (k = 0; k < f->f[j].count; k++) {
                const char *v = val(f->r[i], f->f[j].first + k);
                int l = strlen(v);
                while (l && v[l - 1] == ' ') l--;
                if (!l) continue;
                if (k) fprintf(fp, "%s%s[%d]=%.*s", sep, f->f[j].name, k, l, v);
                else fprintf(fp, "%s%s=%.*s", sep, f->f[j].name, l, v);
                sep = "|";
            }
        fputc('\n', fp);
    }
    return fclose(fp) ? seterr(20, 4) : seterr(0, 0);
}

static int closef(short fn)
{
    struct file *f = F(fn);
    int i;
    if (!f) return 0;
    for (i = 0; i < f->n; i++) freerec(f, f->r[i]);
    free(f->r);
    freerec(f, f->buf);
    free(f);
    files[fn] = NULL;
    return 1;
}

static short openf(const char *dname, const char *fname, short fn, int make)
{
    struct file *f;
    FILE *fp;
    char *line = NULL, *s;
    size_t cap = 0;
    if (fn <= 0) return seterr(7, 0);
    closef(fn);
    f = calloc(1, sizeof *f);
    f->curkey = 1;
    if (loadfid(f, fname)) { free(f); return seterr(21, 6); }
    mappath(dname, f->dat);
    if (!(fp = fopen(f->dat, "r")) && !(make && (fp = fopen(f->dat, "w+")))) {
        free(f);
        return make ? seterr(20, 2) : seterr(16, 1);
    }
    while (getline(&line, &cap, fp) > 0) {
        char **rec;
        s = trim(line);
        if (!*s || *s == '#') continue;
        rec = calloc(f->ni + 1, sizeof *rec);
        parse(f, s, rec);
        insert(f, rec);
    }
    free(line);
    fclose(fp);
    f->buf = calloc(f->ni + 1, sizeof *f->buf);
    files[fn] = f;
    return seterr(0, 0);
}

/* AVBinit(0) hands out a free instance handle; AVBinit(handle) frees it and closes its files. */
short AVBinit(short h)
{
    int k, i, pass, busy;
    if (h > 0 && h <= 127 * 256) {
        for (i = 0; i < 256; i++) closef(h + i);
        used[h / 256] = 0;
        return 0;
    }
    for (pass = 0; pass < 2; pass++)
        for (k = 1; k < 128; k++) {
            for (busy = i = 0; i < 256; i++) busy |= files[k * 256 + i] != NULL;
            if (!busy && (pass || !used[k])) { used[k] = 1; return k * 256; }
        }
    return 0;
}

short AVBhost(short avb, const char *host) { return seterr(0, 0); }
int AVBdateform(const char *df) { return ret(df ? df : "", 0); }
short AVBerr(short avb) { return err; }
short AVBisopen(short fn) { return F(fn) ? 1 : 0; }
short AVBopen(const char *d, const char *f, const char *i, short fn, short mode, short flags) { return openf(d, f, fn, 0); }
short AVBmake(const char *d, const char *f, const char *i, short fn, short mode, short flags) { return openf(d, f, fn, 1); }
short AVBclose(short fn) { return closef(fn) ? seterr(0, 0) : seterr(7, 0); }

short AVBposn(short fn, const char *key, short keynum, const char *thread, short flags)
{
    struct file *f = F(fn);
    char k[512], r[512];
    if (!f) return seterr(7, 0);
    if (keynum > 0 && keynum <= MAXK && keynum != f->curkey) {
        char ***old = f->r;
        int i, n = f->n;
        f->curkey = keynum;
        f->r = NULL;
        f->n = f->cap = 0;
        for (i = 0; i < n; i++) insert(f, old[i]);
        free(old);
    }
    snprintf(k, sizeof k, "%s", key ? key : "");
    rtrim(k);
    f->pos = (flags & 0x1) ? 0 : where(f, k, 0);
    if (f->pos < f->n && (flags & 0x100)) {
        mkkey(f, f->r[f->pos], r);
        if (strcmp(r, k)) f->pos = f->n;
    }
    return f->pos < f->n ? seterr(0, 0) : seterr(11, 100);
}

short AVBread(short fn, short flags)
{
    struct file *f = F(fn);
    if (!f) return seterr(7, 0);
    if (f->pos >= f->n) return seterr(11, 100);
    f->cur = f->r[f->pos];
    copyrec(f, f->buf, f->cur);
    if (!(flags & 0x200)) f->pos++;
    return seterr(0, 0);
}

short AVBfirstrec(short fn, short keynum)
{
    AVBposn(fn, "", keynum, "", 0x1);
    return AVBread(fn, 0);
}

short AVBrclear(short fn)
{
    struct file *f = F(fn);
    if (!f) return seterr(7, 0);
    copyrec(f, f->buf, NULL);
    f->cur = NULL;
    return seterr(0, 0);
}

short AVBwrite(short fn, short lfs, short flags)
{
    struct file *f = F(fn);
    char **rec;
    int at = 0, i;
    if (!f) return seterr(7, 0);
    rec = calloc(f->ni + 1, sizeof *rec);
    copyrec(f, rec, f->buf);
    if (f->cur) {
        at = takecur(f);
        freerec(f, f->cur);
    }
    i = insert(f, rec);
    if (at) f->pos = i; else if (i <= f->pos) f->pos++;
    f->cur = rec;
    return save(f);
}

short AVBfree(short fn)
{
    struct file *f = F(fn);
    if (!f) return seterr(7, 0);
    if (!f->cur) return seterr(14, 0);
    takecur(f);
    freerec(f, f->cur);
    f->cur = NULL;
    return save(f);
}

int AVBfiditemstub(const char *name, short fn, int index)
{
    struct file *f = F(fn);
    int i, w;
    if (!f || (i = item(f, name, index, &w)) < 0) return ret("", 0);
    return ret(val(f->buf, i), w);
}

void AVBfput(const char *value, const char *name, short fn, int index, short modif)
{
    struct file *f = F(fn);
    int i, w;
    if (!f || (i = item(f, name, index, &w)) < 0) return;
    free(f->buf[i]);
    f->buf[i] = strdup(value ? value : "");
}

static long days(long y, int m, int d)
{
    long era, yoe, doy;
    y -= m <= 2;
    era = (y >= 0 ? y : y - 399) / 400;
    yoe = y - era * 400;
    doy = (153 * (m + (m > 2 ? -3 : 9)) + 2) / 5 + d - 1;
    return era * 146097 + yoe * 365 + yoe / 4 - yoe / 100 + doy - 719468;
}

static void civil(long z, int *y, int *m, int *d)
{
    long era, doe, yoe, doy, mp;
    z += 719468;
    era = (z >= 0 ? z : z - 146096) / 146097;
    doe = z - era * 146097;
    yoe = (doe - doe / 1460 + doe / 36524 - doe / 146096) / 365;
    doy = doe - (365 * yoe + yoe / 4 - yoe / 100);
    mp = (5 * doy + 2) / 153;
    *d = doy - (153 * mp + 2) / 5 + 1;
    *m = mp < 10 ? mp + 3 : mp - 9;
    *y = yoe + era * 400 + (*m <= 2);
}

#define EPOCH days(1977, 12, 31)

/* "MM/DD/YYYY" gives days; with 512, "MM/DD/YYYY hh:mm:ss" gives seconds as text. */
int AVBjdpack(const char *s, short prc)
{
    int m = 12, d = 31, y = 1977, h = 0, mi = 0, se = 0;
    char out[48];
    long v;
    if (sscanf(s ? s : "", "%d/%d/%d %d:%d:%d", &m, &d, &y, &h, &mi, &se) < 3) m = 12, d = 31, y = 1977;
    v = days(y, m, d) - EPOCH;
    if (!(prc & 512)) return (int)v;
    snprintf(out, sizeof out, "%ld", v * 86400 + h * 3600 + mi * 60 + se);
    return ret(out, 0);
}

int AVBjdunpack(int v, short prc)
{
    long z = v, s = 0;
    int y, m, d;
    char out[48];
    if (prc & 512) {
        s = (z % 86400 + 86400) % 86400;
        z = (z - s) / 86400;
    }
    civil(z + EPOCH, &y, &m, &d);
    if (prc & 512) snprintf(out, sizeof out, "%02d/%02d/%04d %02ld:%02ld:%02ld", m, d, y, s / 3600, s / 60 % 60, s % 60);
    else snprintf(out, sizeof out, "%02d/%02d/%04d", m, d, y);
    return ret(out, 0);
}

/* Kernel32 */
short lstrlen(int p) { return p ? (short)strlen((const char *)(intptr_t)p) : 0; }
