/*
 * Stand-in for the Windows kernel32 / user32 calls that ImagePro imports with [DllImport]
 * (ClassLibrary/clsINI.cs, MainForm.cs, ToolText.cs). Windows is the host these belong to; under
 * Mono on Linux the <dllmap> lines in ImagePro.exe.config (src/App.config) send them here.
 *   kernel32: GetPrivateProfileString, WritePrivateProfileString, GetPrivateProfileSection
 *             (UTF-16 strings, as CharSet.Unicode passes them; the ini file is read and written
 *             for real: UTF-16LE with BOM kept as such, anything else read and written as UTF-8),
 *             SetCalendarInfo (answers "not done").
 *   user32:   mouse_event (no-op: there is no Windows input queue to post a click to).
 * Section and key names match without regard to ASCII case, as on Windows. A backslash in the
 * file name is taken as a path separator.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>

typedef uint16_t wch;

typedef struct { wch *s; size_t n, cap; } wbuf;

static void wb_put(wbuf *b, const wch *s, size_t n)
{
    if (b->n + n + 1 > b->cap) {
        b->cap = (b->n + n + 1) * 2;
        b->s = realloc(b->s, b->cap * sizeof(wch));
    }
    memcpy(b->s + b->n, s, n * sizeof(wch));
    b->n += n;
    b->s[b->n] = 0;
}

static size_t wlen(const wch *s) { size_t n = 0; while (s && s[n]) n++; return n; }

static void wb_puts(wbuf *b, const wch *s) { wb_put(b, s, wlen(s)); }

static void wb_putascii(wbuf *b, const char *a)
{
    while (*a) { wch c = (unsigned char)*a++; wb_put(b, &c, 1); }
}

static wch fold(wch c) { return (c >= 'A' && c <= 'Z') ? c + 32 : c; }

static int weq(const wch *a, size_t an, const wch *b)
{
    size_t bn = wlen(b);
    if (an != bn) return 0;
    for (size_t i = 0; i < an; i++) if (fold(a[i]) != fold(b[i])) return 0;
    return 1;
}

static int isspc(wch c) { return c == ' ' || c == '\t' || c == '\r' || c == '\n'; }

/* UTF-16 text to UTF-8; with slash set, '\\' becomes '/' (for file names). */
static char *to_utf8(const wch *w, size_t n, int slash)
{
    char *p = malloc(n * 3 + 1), *o = p;
    for (size_t i = 0; i < n; i++) {
        uint32_t c = w[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n) c = 0x10000 + ((c - 0xD800) << 10) + (w[++i] - 0xDC00);
        if (slash && c == '\\') c = '/';
        if (c < 0x80) *o++ = (char)c;
        else if (c < 0x800) { *o++ = 0xC0 | (c >> 6); *o++ = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { *o++ = 0xE0 | (c >> 12); *o++ = 0x80 | ((c >> 6) & 0x3F); *o++ = 0x80 | (c & 0x3F); }
        else { *o++ = 0xF0 | (c >> 18); *o++ = 0x80 | ((c >> 12) & 0x3F); *o++ = 0x80 | ((c >> 6) & 0x3F); *o++ = 0x80 | (c & 0x3F); }
    }
    *o = 0;
    return p;
}

static char *path_of(const wch *w) { return to_utf8(w, wlen(w), 1); }

/* Reads the whole file as UTF-16 text; *utf16 tells whether it was stored that way. */
static int load(const wch *file, wbuf *t, int *utf16)
{
    char *path = path_of(file);
    FILE *f = fopen(path, "rb");
    free(path);
    t->s = NULL; t->n = t->cap = 0; *utf16 = 0;
    wb_put(t, NULL, 0);
    if (!f) return 0;
    fseek(f, 0, SEEK_END);
    long len = ftell(f);
    fseek(f, 0, SEEK_SET);
    unsigned char *d = malloc(len + 1);
    len = (long)fread(d, 1, len, f);
    fclose(f);
    long i = 0;
    if (len >= 2 && d[0] == 0xFF && d[1] == 0xFE) {
        *utf16 = 1;
        for (i = 2; i + 1 < len; i += 2) { wch c = d[i] | (d[i + 1] << 8); wb_put(t, &c, 1); }
    } else {
        if (len >= 3 && d[0] == 0xEF && d[1] == 0xBB && d[2] == 0xBF) i = 3;
        while (i < len) {
            uint32_t c = d[i];
            int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
            if (more && i + more < len) {
                c &= (0x3F >> more);
                for (int k = 1; k <= more; k++) c = (c << 6) | (d[i + k] & 0x3F);
                i += more + 1;
            } else i++;
            if (c >= 0x10000) {
                wch hi = 0xD800 + ((c - 0x10000) >> 10), lo = 0xDC00 + ((c - 0x10000) & 0x3FF);
                wb_put(t, &hi, 1); wb_put(t, &lo, 1);
            } else { wch w = (wch)c; wb_put(t, &w, 1); }
        }
    }
    free(d);
    return 1;
}

static int save(const wch *file, const wbuf *t, int utf16)
{
    char *path = path_of(file);
    FILE *f = fopen(path, "wb");
    free(path);
    if (!f) return 0;
    if (utf16) {
        fputc(0xFF, f); fputc(0xFE, f);
        for (size_t i = 0; i < t->n; i++) { fputc(t->s[i] & 0xFF, f); fputc(t->s[i] >> 8, f); }
    } else {
        char *u = to_utf8(t->s, t->n, 0);
        fputs(u, f);
        free(u);
    }
    fclose(f);
    return 1;
}

/* One line of the text: [b, e) without the line break; next = start of the following line. */
typedef struct { size_t b, e, next; } line_t;

static int next_line(const wbuf *t, size_t pos, line_t *l)
{
    if (pos >= t->n) return 0;
    l->b = pos;
    while (pos < t->n && t->s[pos] != '\n') pos++;
    l->next = pos < t->n ? pos + 1 : pos;
    if (pos > l->b && t->s[pos - 1] == '\r') pos--;
    l->e = pos;
    return 1;
}

static void trim(const wch *s, size_t *b, size_t *e)
{
    while (*b < *e && isspc(s[*b])) (*b)++;
    while (*e > *b && isspc(s[*e - 1])) (*e)--;
}

/* Section header? Gives the name range. */
static int is_section(const wbuf *t, const line_t *l, size_t *nb, size_t *ne)
{
    size_t b = l->b, e = l->e;
    trim(t->s, &b, &e);
    if (b >= e || t->s[b] != '[') return 0;
    size_t c = b + 1;
    while (c < e && t->s[c] != ']') c++;
    *nb = b + 1; *ne = c;
    trim(t->s, nb, ne);
    return 1;
}

/* key=value line? Gives key and value ranges (trimmed). */
static int is_entry(const wbuf *t, const line_t *l, size_t *kb, size_t *ke, size_t *vb, size_t *ve)
{
    size_t b = l->b, e = l->e;
    trim(t->s, &b, &e);
    if (b >= e || t->s[b] == ';' || t->s[b] == '[') return 0;
    size_t q = b;
    while (q < e && t->s[q] != '=') q++;
    *kb = b; *ke = q; trim(t->s, kb, ke);
    *vb = q < e ? q + 1 : e; *ve = e; trim(t->s, vb, ve);
    return 1;
}

/* Finds the section: *first = first line after its header, *end = start of the next header. */
static int find_section(const wbuf *t, const wch *section, size_t *head, size_t *first, size_t *end)
{
    line_t l; size_t pos = 0, nb, ne; int in = 0;
    while (next_line(t, pos, &l)) {
        if (is_section(t, &l, &nb, &ne)) {
            if (in) { *end = l.b; return 1; }
            if (weq(t->s + nb, ne - nb, section)) { in = 1; *head = l.b; *first = l.next; }
        }
        pos = l.next;
    }
    if (in) { *end = t->n; return 1; }
    return 0;
}

/* Copies a list of strings (double-null ended) into out of size chars, as Windows does. */
static uint32_t put_list(wch *out, uint32_t size, const wbuf *list)
{
    if (!out || size == 0) return 0;
    if (size < 2 || list->n == 0) { out[0] = 0; if (size > 1) out[1] = 0; return 0; }
    if (list->n + 1 <= size) {
        memcpy(out, list->s, list->n * sizeof(wch));
        out[list->n] = 0;
        return (uint32_t)list->n;
    }
    memcpy(out, list->s, (size - 2) * sizeof(wch));
    out[size - 2] = 0; out[size - 1] = 0;
    return size - 2;
}

static uint32_t put_text(wch *out, uint32_t size, const wch *s, size_t n)
{
    if (!out || size == 0) return 0;
    if (n > size - 1) n = size - 1;
    memcpy(out, s, n * sizeof(wch));
    out[n] = 0;
    return (uint32_t)n;
}

uint32_t GetPrivateProfileString(const wch *section, const wch *key, const wch *def,
                                  wch *out, uint32_t size, const wch *file)
{
    wbuf t; int u; line_t l; size_t pos, nb, ne, kb, ke, vb, ve, head, first, end;
    uint32_t r;
    load(file, &t, &u);
    if (!section) {                                   /* all section names */
        wbuf list = {0}; wb_put(&list, NULL, 0);
        for (pos = 0; next_line(&t, pos, &l); pos = l.next)
            if (is_section(&t, &l, &nb, &ne)) { wb_put(&list, t.s + nb, ne - nb); wb_put(&list, (wch[]){0}, 1); }
        r = put_list(out, size, &list); free(list.s); free(t.s); return r;
    }
    if (find_section(&t, section, &head, &first, &end)) {
        if (!key) {                                   /* all key names of the section */
            wbuf list = {0}; wb_put(&list, NULL, 0);
            for (pos = first; pos < end && next_line(&t, pos, &l); pos = l.next)
                if (is_entry(&t, &l, &kb, &ke, &vb, &ve)) { wb_put(&list, t.s + kb, ke - kb); wb_put(&list, (wch[]){0}, 1); }
            r = put_list(out, size, &list); free(list.s); free(t.s); return r;
        }
        for (pos = first; pos < end && next_line(&t, pos, &l); pos = l.next) {
            if (is_entry(&t, &l, &kb, &ke, &vb, &ve) && weq(t.s + kb, ke - kb, key)) {
                if (ve - vb >= 2 && (t.s[vb] == '"' || t.s[vb] == '\'') && t.s[ve - 1] == t.s[vb]) { vb++; ve--; }
                r = put_text(out, size, t.s + vb, ve - vb);
                free(t.s); return r;
            }
        }
    }
    free(t.s);
    size_t dn = wlen(def);
    while (dn > 0 && def[dn - 1] == ' ') dn--;
    return put_text(out, size, def, dn);
}

uint32_t GetPrivateProfileSection(const wch *section, wch *out, uint32_t size, const wch *file)
{
    wbuf t, list = {0}; int u; line_t l; size_t pos, kb, ke, vb, ve, head, first, end;
    load(file, &t, &u);
    wb_put(&list, NULL, 0);
    if (section && find_section(&t, section, &head, &first, &end))
        for (pos = first; pos < end && next_line(&t, pos, &l); pos = l.next)
            if (is_entry(&t, &l, &kb, &ke, &vb, &ve)) {
                wb_put(&list, t.s + kb, ke - kb);
                wb_put(&list, (wch[]){'='}, 1);
                wb_put(&list, t.s + vb, ve - vb);
                wb_put(&list, (wch[]){0}, 1);
            }
    uint32_t r = put_list(out, size, &list);
    free(list.s); free(t.s);
    return r;
}

int64_t WritePrivateProfileString(const wch *section, const wch *key, const wch *value, const wch *file)
{
    wbuf t, o = {0}; int u; line_t l; size_t pos, kb, ke, vb, ve, head, first, end;
    static const wch crlf[] = {'\r', '\n'};
    if (!section || !file) return 0;
    load(file, &t, &u);
    wb_put(&o, NULL, 0);
    if (!find_section(&t, section, &head, &first, &end)) {
        if (key && value) {
            wb_put(&o, t.s, t.n);
            if (t.n && t.s[t.n - 1] != '\n') wb_put(&o, crlf, 2);
            wb_putascii(&o, "["); wb_puts(&o, section); wb_putascii(&o, "]\r\n");
            wb_puts(&o, key); wb_putascii(&o, "="); wb_puts(&o, value); wb_put(&o, crlf, 2);
        } else { free(t.s); free(o.s); return 1; }
    } else if (!key) {                               /* remove the whole section */
        wb_put(&o, t.s, head);
        wb_put(&o, t.s + end, t.n - end);
    } else {
        size_t at = (size_t)-1, at_end = 0, last = first;
        for (pos = first; pos < end && next_line(&t, pos, &l); pos = l.next) {
            if (is_entry(&t, &l, &kb, &ke, &vb, &ve)) {
                last = l.next;
                if (at == (size_t)-1 && weq(t.s + kb, ke - kb, key)) { at = l.b; at_end = l.next; }
            }
        }
        if (at != (size_t)-1) {
            wb_put(&o, t.s, at);
            if (value) { wb_puts(&o, key); wb_putascii(&o, "="); wb_puts(&o, value); wb_put(&o, crlf, 2); }
            wb_put(&o, t.s + at_end, t.n - at_end);
        } else if (value) {
            wb_put(&o, t.s, last);
            if (last && t.s[last - 1] != '\n') wb_put(&o, crlf, 2);
            wb_puts(&o, key); wb_putascii(&o, "="); wb_puts(&o, value); wb_put(&o, crlf, 2);
            wb_put(&o, t.s + last, t.n - last);
        } else { free(t.s); free(o.s); return 1; }
    }
    int ok = save(file, &o, u);
    free(t.s); free(o.s);
    return ok;
}

int SetCalendarInfo(uint32_t locale, uint32_t calendar, uint32_t caltype, const wch *data)
{
    return 0;
}

void mouse_event(uint32_t flags, uint32_t dx, uint32_t dy, uint32_t buttons, uintptr_t extra)
{
}
