/*
 * Gmc.c - stand-in for the native Windows library Gmc.dll (GDF binary maker
 * + Windows Game Explorer registration), so GameManager can run under Mono.
 *
 * Build: cc -shared -fPIC -O2 -o libGmc.so Gmc.c
 *
 * What it does here:
 *  - MakeGDF / BreakDownGDF pack the GDF XML (and optional thumbnail image)
 *    into / out of a simple container file.  The container is NOT a PE DLL:
 *    the resource-only DLL that Windows builds is beyond this stand-in.
 *    Layout: "GMCGDF1\0" (8 bytes), uint32 LE XML length, XML bytes,
 *            uint32 LE image length, image bytes (length 0 = no image).
 *  - AddGame / UpdateGame / RemoveGame keep the Game Explorer key
 *    SOFTWARE\Microsoft\Windows\CurrentVersion\GameUX\Games\<installID>
 *    in Mono's on-disk registry (HKCU: $HOME/.mono/registry/CurrentUser,
 *    HKLM: $MONO_REGISTRY_PATH/LocalMachine or /etc/mono/registry/LocalMachine;
 *    one lower-case folder per key, values in values.xml).
 * Strings arrive as zero-terminated UTF-16LE and are used as UTF-8 paths.
 */
#define _XOPEN_SOURCE 700
#include <ctype.h>
#include <errno.h>
#include <ftw.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

enum { NoError, OpenXmlFailed, SaveXmlFailed, OpenImageFailed, SaveImageFailed,
       OpenDllFailed, SaveDllFailed, InvalidDll, OpenExeFailed };

static const char MAGIC[8] = "GMCGDF1";   /* + terminating NUL = 8 bytes */
static const char *KEY = "/software/microsoft/windows/currentversion/gameux/games/";

/* ---- growable byte buffer (always NUL-terminated) ---- */
typedef struct { char *p; size_t n, cap; } Buf;

static void put(Buf *b, const void *s, size_t n)
{
    if (b->n + n + 1 > b->cap) {
        b->cap = (b->n + n + 1) * 2;
        b->p = realloc(b->p, b->cap);
        if (!b->p) abort();
    }
    memcpy(b->p + b->n, s, n);
    b->n += n;
    b->p[b->n] = 0;
}
static void puts_(Buf *b, const char *s) { put(b, s, strlen(s)); }
static char *take(Buf *b) { if (!b->p) put(b, "", 0); return b->p; }

static void put_cp(Buf *b, uint32_t c)   /* one code point as UTF-8 */
{
    static const unsigned char lead[] = { 0, 0, 0xC0, 0xE0, 0xF0 };
    unsigned char u[4];
    if ((c >= 0xD800 && c < 0xE000) || c > 0x10FFFF) c = 0xFFFD;
    int n = c < 0x80 ? 1 : c < 0x800 ? 2 : c < 0x10000 ? 3 : 4;
    for (int i = n - 1; i > 0; i--, c >>= 6) u[i] = 0x80 | (c & 63);
    u[0] = lead[n] | c;
    put(b, u, n);
}

/* UTF-16 units -> UTF-8 (surrogate pairs joined, lone ones become U+FFFD) */
static void put16(Buf *b, const uint16_t *s, size_t n)
{
    for (size_t i = 0; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        put_cp(b, c);
    }
}

static char *u8(const uint16_t *s)   /* zero-terminated UTF-16 string -> malloc'd UTF-8 */
{
    Buf b = {0};
    size_t n = 0;
    while (s && s[n]) n++;
    if (s) put16(&b, s, n);
    return take(&b);
}

/* ---- files ---- */
static int read_file(const char *path, Buf *b)
{
    char tmp[65536];
    size_t n;
    FILE *f = *path ? fopen(path, "rb") : NULL;
    if (!f) return 0;
    *b = (Buf){0};
    while ((n = fread(tmp, 1, sizeof tmp, f)) > 0) put(b, tmp, n);
    int ok = !ferror(f);
    fclose(f);
    take(b);
    if (!ok) { free(b->p); *b = (Buf){0}; }
    return ok;
}

static int write_file(const char *path, const void *p, size_t n)
{
    FILE *f = *path ? fopen(path, "wb") : NULL;
    if (!f) return 0;
    int ok = fwrite(p, 1, n, f) == n;
    return (fclose(f) == 0) && ok;
}

static uint32_t rd32(const unsigned char *p) { return p[0] | p[1] << 8 | p[2] << 16 | (uint32_t)p[3] << 24; }
static void put32(Buf *b, uint32_t v) { unsigned char u[4] = { v, v >> 8, v >> 16, v >> 24 }; put(b, u, 4); }

/* Check the container; point xml/img into it. */
static int parse_gdf(const Buf *b, const unsigned char **xml, size_t *xl, const unsigned char **img, size_t *il)
{
    const unsigned char *p = (const unsigned char *)b->p;
    if (b->n < 16 || memcmp(p, MAGIC, 8)) return 0;
    *xl = rd32(p + 8);
    if (*xl > b->n - 16) return 0;
    *xml = p + 12;
    *il = rd32(p + 12 + *xl);
    if (*il != b->n - 16 - *xl) return 0;
    *img = p + 16 + *xl;
    return 1;
}

unsigned int MakeGDF(const uint16_t *xmlPath, const uint16_t *imagePath, const uint16_t *exePath, const uint16_t *dllPath)
{
    char *xp = u8(xmlPath), *ip = u8(imagePath), *ep = u8(exePath), *dp = u8(dllPath);
    Buf xml = {0}, img = {0}, out = {0};
    FILE *f;
    unsigned int r = NoError;
    if (!read_file(xp, &xml)) r = OpenXmlFailed;
    else if (*ip && !read_file(ip, &img)) r = OpenImageFailed;
    else if (*ep && !(f = fopen(ep, "rb"))) r = OpenExeFailed;
    else {
        if (*ep) fclose(f);
        put(&out, MAGIC, 8);
        put32(&out, xml.n); put(&out, xml.p, xml.n);
        put32(&out, img.n); if (img.n) put(&out, img.p, img.n);
        if (!write_file(dp, out.p, out.n)) r = SaveDllFailed;
    }
    free(xml.p); free(img.p); free(out.p); free(xp); free(ip); free(ep); free(dp);
    return r;
}

unsigned int BreakDownGDF(const uint16_t *dllPath, const uint16_t *xmlPath, const uint16_t *imagePath)
{
    char *dp = u8(dllPath), *xp = u8(xmlPath), *ip = u8(imagePath);
    Buf in = {0};
    const unsigned char *xml, *img;
    size_t xl, il;
    unsigned int r = NoError;
    if (!read_file(dp, &in)) r = OpenDllFailed;
    else if (!parse_gdf(&in, &xml, &xl, &img, &il)) r = InvalidDll;
    else if (!write_file(xp, xml, xl)) r = SaveXmlFailed;
    else if (il && *ip && !write_file(ip, img, il)) r = SaveImageFailed;
    free(in.p); free(dp); free(xp); free(ip);
    return r;
}

/* ---- minimal XML helpers ---- */

/* First start tag "<name" (whole name) in [s,e); returns pointer to '<'. */
static const char *find_tag(const char *s, const char *e, const char *name)
{
    size_t l = strlen(name);
    while (s < e && (s = memchr(s, '<', e - s))) {
        if ((size_t)(e - s) > l + 1 && !memcmp(s + 1, name, l) && s[l + 1] && strchr(" \t\r\n/>", s[l + 1]))
            return s;
        s++;
    }
    return NULL;
}

/* The '>' closing the tag starting at s (quotes respected). */
static const char *tag_end(const char *s, const char *e)
{
    char q = 0;
    for (; s < e; s++) {
        if (q) { if (*s == q) q = 0; }
        else if (*s == '"' || *s == '\'') q = *s;
        else if (*s == '>') return s;
    }
    return NULL;
}

/* Raw (still escaped) value of attribute `name` in the tag [s,e), malloc'd, or NULL. */
static char *attr(const char *p, const char *e, const char *name)
{
    size_t l = strlen(name);
    while (p < e && !isspace((unsigned char)*p) && *p != '>' && *p != '/') p++;   /* "<tag" */
    for (;;) {
        while (p < e && isspace((unsigned char)*p)) p++;
        const char *n = p;
        while (p < e && !isspace((unsigned char)*p) && !strchr("=/>", *p)) p++;
        size_t nl = p - n;
        while (p < e && isspace((unsigned char)*p)) p++;
        if (!nl || p >= e || *p++ != '=') return NULL;
        while (p < e && isspace((unsigned char)*p)) p++;
        if (p >= e || (*p != '"' && *p != '\'')) return NULL;
        char q = *p++;
        const char *v = p;
        while (p < e && *p != q) p++;
        if (p >= e) return NULL;
        if (nl == l && !memcmp(n, name, l)) return strndup(v, p - v);
        p++;
    }
}

/* Text of the element whose start tag begins at s (raw, malloc'd); "" if self-closing. */
static char *elem_text(const char *s, const char *e, const char *name)
{
    const char *te = tag_end(s, e), *c;
    if (!te || te[-1] == '/') return strdup("");
    Buf b = {0};
    puts_(&b, "</"); puts_(&b, name);
    c = strstr(te + 1, b.p);
    free(b.p);
    return strndup(te + 1, (c && c < e ? c : te + 1) - (te + 1));
}

/* Decode &amp; &lt; &gt; &quot; &apos; &#N; &#xN; (CRLF -> LF) */
static char *unesc(const char *s)
{
    static const char *ent[] = { "amp;&", "lt;<", "gt;>", "quot;\"", "apos;'" };
    Buf b = {0};
    while (*s) {
        const char *semi = *s == '&' ? strchr(s, ';') : NULL;
        size_t i, l;
        if (semi && s[1] == '#') {
            int hex = s[2] == 'x' || s[2] == 'X';
            char *end;
            unsigned long c = strtoul(s + 2 + hex, &end, hex ? 16 : 10);
            if (end == semi && isxdigit((unsigned char)s[2 + hex])) { put_cp(&b, c); s = semi + 1; continue; }
        } else if (semi) {
            for (i = 0; i < 5; i++) {
                l = strlen(ent[i]) - 1;
                if (!strncmp(s + 1, ent[i], l)) { put(&b, ent[i] + l, 1); s += l + 1; break; }
            }
            if (i < 5) continue;
        }
        if (*s != '\r' || s[1] != '\n') put(&b, s, 1);   /* XML line-end normalisation */
        s++;
    }
    return take(&b);
}

static void esc(Buf *b, const char *s)
{
    static const char ch[] = "&<>\"'", *ent[] = { "&amp;", "&lt;", "&gt;", "&quot;", "&apos;" };
    for (const char *c; *s; s++)
        if ((c = strchr(ch, *s))) puts_(b, ent[c - ch]); else put(b, s, 1);
}

/* GDF XML bytes (UTF-16LE with BOM, or UTF-8) -> malloc'd UTF-8 */
static char *xml_utf8(const unsigned char *p, size_t n)
{
    Buf b = {0};
    if (n >= 2 && ((p[0] == 0xFF && p[1] == 0xFE) || (p[0] == '<' && p[1] == 0))) {
        size_t skip = p[0] == 0xFF, m = n / 2 - skip;
        uint16_t *u = malloc(m * 2 + 2);
        for (size_t i = 0; i < m; i++) u[i] = p[2 * (i + skip)] | p[2 * (i + skip) + 1] << 8;
        put16(&b, u, m);
        free(u);
    } else {
        if (n >= 3 && !memcmp(p, "\xEF\xBB\xBF", 3)) p += 3, n -= 3;
        put(&b, p, n);
    }
    return take(&b);
}

/* Read the container at path; out[0..2] = escaped Title, Description, ApplicationId. */
static int gdf_info(const char *path, char *out[3])
{
    Buf in = {0};
    const unsigned char *x, *img;
    size_t xl, il;
    if (!read_file(path, &in)) return 0;
    if (!parse_gdf(&in, &x, &xl, &img, &il)) { free(in.p); return 0; }
    char *xml = xml_utf8(x, xl), *end = xml + strlen(xml), *raw[3] = { NULL, NULL, NULL };
    const char *gd = find_tag(xml, end, "GameDefinition"), *gde = gd ? tag_end(gd, end) : NULL;
    if (gde) {
        const char *ge = strstr(gde, "</GameDefinition"), *t;
        if (!ge) ge = end;
        if ((t = find_tag(gde, ge, "Name"))) raw[0] = elem_text(t, ge, "Name");
        if ((t = find_tag(gde, ge, "Description"))) raw[1] = elem_text(t, ge, "Description");
        raw[2] = attr(gd, gde, "gameID");
    }
    for (int i = 0; i < 3; i++) {
        char *u = unesc(raw[i] ? raw[i] : "");
        Buf b = {0};
        esc(&b, u);
        out[i] = take(&b);
        free(u); free(raw[i]);
    }
    free(xml); free(in.p);
    return 1;
}

/* ---- Mono registry key (values.xml) ---- */
typedef struct { char *name, *raw; } Val;       /* name as written (escaped), raw element */
typedef struct { Val *v; size_t n; } Vals;

static void vals_free(Vals *vs)
{
    for (size_t i = 0; i < vs->n; i++) { free(vs->v[i].name); free(vs->v[i].raw); }
    free(vs->v);
    *vs = (Vals){0};
}

static void vals_add(Vals *vs, char *name, char *raw)
{
    vs->v = realloc(vs->v, (vs->n + 1) * sizeof *vs->v);
    if (!vs->v) abort();
    vs->v[vs->n++] = (Val){ name, raw };
}

/* Load every <value> element verbatim; missing file fails (caller may ignore). */
static int vals_load(const char *dir, Vals *vs)
{
    Buf b = {0}, path = {0};
    puts_(&path, dir); puts_(&path, "/values.xml");
    int ok = read_file(path.p, &b);
    free(path.p);
    if (!ok) return 0;
    const char *p = b.p, *e = b.p + b.n, *te, *end;
    while ((p = find_tag(p, e, "value")) && (te = tag_end(p, e))) {
        if (te[-1] == '/') end = te + 1;
        else if ((end = strstr(te, "</value>"))) end += 8;
        else break;
        char *n = attr(p, te, "name");
        vals_add(vs, n ? n : strdup(""), strndup(p, end - p));
        p = end;
    }
    free(b.p);
    return 1;
}

/* Replace or add value `name` with already escaped text. */
static void vals_set(Vals *vs, const char *name, const char *type, const char *text)
{
    Buf b = {0};
    puts_(&b, "<value name=\""); puts_(&b, name); puts_(&b, "\"\ntype=\""); puts_(&b, type);
    if (*text) { puts_(&b, "\">"); puts_(&b, text); puts_(&b, "</value>"); }
    else puts_(&b, "\"/>");
    for (size_t i = 0; i < vs->n; i++)
        if (!strcmp(vs->v[i].name, name)) { free(vs->v[i].raw); vs->v[i].raw = b.p; return; }
    vals_add(vs, strdup(name), b.p);
}

static int vals_save(const char *dir, const Vals *vs)
{
    Buf b = {0}, path = {0}, tmp = {0};
    char pid[32];
    puts_(&b, "<values>\n");
    for (size_t i = 0; i < vs->n; i++) { puts_(&b, vs->v[i].raw); puts_(&b, "\n"); }
    puts_(&b, "</values>\n");
    puts_(&path, dir); puts_(&path, "/values.xml");
    snprintf(pid, sizeof pid, ".%ld.tmp", (long)getpid());
    puts_(&tmp, path.p); puts_(&tmp, pid);
    int ok = write_file(tmp.p, b.p, b.n) && rename(tmp.p, path.p) == 0;
    if (!ok) unlink(tmp.p);
    free(b.p); free(path.p); free(tmp.p);
    return ok;
}

/* Key folder for installID in HKCU (lm=0) or HKLM (lm=1); NULL if unusable. */
static char *key_dir(int lm, const char *id)
{
    const char *root = lm ? getenv("MONO_REGISTRY_PATH") : getenv("HOME");
    if (lm && !root) root = "/etc/mono/registry";
    if (!root || !*id || strchr(id, '/') || !strcmp(id, ".") || !strcmp(id, "..")) return NULL;
    Buf b = {0};
    puts_(&b, root);
    puts_(&b, lm ? "/LocalMachine" : "/.mono/registry/CurrentUser");
    puts_(&b, KEY);
    for (; *id; id++) { char c = tolower((unsigned char)*id); put(&b, &c, 1); }
    return b.p;
}

static char *find_key(const char *id)   /* HKCU first, then HKLM */
{
    struct stat st;
    for (int lm = 0; lm < 2; lm++) {
        char *d = key_dir(lm, id);
        if (d && stat(d, &st) == 0 && S_ISDIR(st.st_mode)) return d;
        free(d);
    }
    return NULL;
}

static int mkdir_p(char *path)
{
    for (char *p = path + 1; ; p++)
        if (*p == '/' || !*p) {
            char c = *p;
            *p = 0;
            int ok = mkdir(path, 0755) == 0 || errno == EEXIST;
            *p = c;
            if (!ok) return 0;
            if (!c) return 1;
        }
}

/* Write Title/Description/ApplicationId (+ install values when game != NULL). */
static int store_game(const char *dir, Vals *vs, char *info[3], const char *gdf, const char *game)
{
    vals_set(vs, "Title", "string", info[0]);
    vals_set(vs, "Description", "string", info[1]);
    vals_set(vs, "ApplicationId", "string", info[2]);
    if (game) {
        Buf a = {0}, g = {0};
        esc(&a, game); esc(&g, gdf);
        vals_set(vs, "ConfigApplicationPath", "string", take(&a));
        vals_set(vs, "ConfigGDFBinaryPath", "string", take(&g));
        vals_set(vs, "ConfigInstallType", "int", "1");
        free(a.p); free(g.p);
    }
    return vals_save(dir, vs);
}

unsigned int AddGame(const uint16_t *gdfPath, const uint16_t *gamePath, int forAllUsers, const uint16_t *installID)
{
    char *gdf = u8(gdfPath), *game = u8(gamePath), *id = u8(installID), *dir = NULL, *info[3] = {0};
    Vals vs = {0};
    int ok = gdf_info(gdf, info) && (dir = key_dir(forAllUsers != 0, id)) && mkdir_p(dir);
    if (ok) {
        vals_load(dir, &vs);   /* keep other values of an existing key */
        ok = store_game(dir, &vs, info, gdf, game);
    }
    vals_free(&vs);
    for (int i = 0; i < 3; i++) free(info[i]);
    free(gdf); free(game); free(id); free(dir);
    return ok ? 1 : 0;
}

unsigned int UpdateGame(const uint16_t *installID)
{
    char *id = u8(installID), *dir = find_key(id), *gdf = NULL, *info[3] = {0};
    Vals vs = {0};
    int ok = dir && vals_load(dir, &vs);
    for (size_t i = 0; ok && !gdf && i < vs.n; i++)
        if (!strcmp(vs.v[i].name, "ConfigGDFBinaryPath")) {
            const char *raw = vs.v[i].raw;
            char *t = elem_text(raw, raw + strlen(raw), "value");
            gdf = unesc(t);
            free(t);
        }
    ok = ok && gdf && gdf_info(gdf, info) && store_game(dir, &vs, info, NULL, NULL);
    vals_free(&vs);
    for (int i = 0; i < 3; i++) free(info[i]);
    free(id); free(dir); free(gdf);
    return ok ? 1 : 0;
}

static int rm_entry(const char *path, const struct stat *st, int flag, struct FTW *ftw)
{ (void)st; (void)flag; (void)ftw; return remove(path); }

unsigned int RemoveGame(const uint16_t *installID)
{
    char *id = u8(installID), *dir = find_key(id);
    int ok = dir && nftw(dir, rm_entry, 16, FTW_DEPTH | FTW_PHYS) == 0;
    free(id); free(dir);
    return ok ? 1 : 0;
}
