/*
 * Stand-in for the Windows file system's path rules, loaded with LD_PRELOAD beside Mono (the
 * README's start command and tests/run.sh do it). The program names its files the Windows way:
 * "dlls\\LoginSetting.ini", "Label\\System.txt" next to "Label/system.txt". Mono 6.8 maps such
 * names for open() alone (MONO_IOMAP), not for stat, opendir, unlink and the rest, so
 * File.Exists, Directory.GetFiles and File.Delete miss them. Here every path the process hands
 * to those calls has its backslashes turned into slashes, and a relative path (or one that had
 * backslashes) whose exact spelling does not exist is looked up without regard to case, part by
 * part, as Windows does. Nothing else changes.
 */
#define _GNU_SOURCE
#include <dirent.h>
#include <dlfcn.h>
#include <fcntl.h>
#include <limits.h>
#include <stdarg.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <sys/types.h>
#include <unistd.h>
#include <utime.h>
#include <sys/time.h>

#define REAL(name) static __typeof__(name) *real_##name; if (!real_##name) real_##name = (__typeof__(name) *)dlsym(RTLD_NEXT, #name)

static int exists(const char *path)
{
    struct stat st;
    static int (*real_lstat)(const char *, struct stat *);
    if (!real_lstat)
        real_lstat = (int (*)(const char *, struct stat *))dlsym(RTLD_NEXT, "lstat");
    return real_lstat(path, &st) == 0;
}

/* Finds each missing part of the path in its folder without regard to case. */
static void fold_case(char *path)
{
    static DIR *(*real_opendir)(const char *);
    char built[PATH_MAX], *part, *rest, *save = NULL;
    char copy[PATH_MAX];
    size_t len = 0;

    if (!real_opendir)
        real_opendir = (DIR * (*)(const char *)) dlsym(RTLD_NEXT, "opendir");
    strncpy(copy, path, sizeof copy - 1);
    copy[sizeof copy - 1] = 0;
    built[0] = 0;
    if (copy[0] == '/')
        strcpy(built, "/"), len = 1;
    for (part = strtok_r(copy, "/", &save); part; part = rest) {
        rest = strtok_r(NULL, "/", &save);
        if (len + strlen(part) + 2 >= sizeof built)
            return;
        strcpy(built + len, part);
        if (!exists(built[0] ? built : ".")) {
            DIR *dir;
            struct dirent *entry;
            built[len] = 0;
            dir = real_opendir(len ? built : ".");
            if (!dir)
                return;
            while ((entry = readdir(dir)) != NULL)
                if (strcasecmp(entry->d_name, part) == 0) {
                    part = entry->d_name;
                    break;
                }
            strcpy(built + len, part);
            closedir(dir);
        }
        len = strlen(built);
        if (rest)
            built[len++] = '/', built[len] = 0;
    }
    strcpy(path, built);
}

/* Returns the path to use: the caller's own when nothing needs mapping. */
static const char *map(const char *path, char *buffer)
{
    int backslash;
    if (!path)
        return path;
    backslash = strchr(path, '\\') != NULL;
    if (!backslash && (path[0] == '/' || exists(path)))
        return path;
    if (strlen(path) >= PATH_MAX)
        return path;
    strcpy(buffer, path);
    for (char *c = buffer; *c; c++)
        if (*c == '\\')
            *c = '/';
    if (!exists(buffer))
        fold_case(buffer);
    return buffer;
}

int open(const char *path, int flags, ...)
{
    char b[PATH_MAX];
    mode_t mode = 0;
    REAL(open);
    if (flags & (O_CREAT | O_TMPFILE)) {
        va_list ap;
        va_start(ap, flags);
        mode = va_arg(ap, mode_t);
        va_end(ap);
    }
    return real_open(map(path, b), flags, mode);
}

int open64(const char *path, int flags, ...)
{
    char b[PATH_MAX];
    mode_t mode = 0;
    REAL(open64);
    if (flags & (O_CREAT | O_TMPFILE)) {
        va_list ap;
        va_start(ap, flags);
        mode = va_arg(ap, mode_t);
        va_end(ap);
    }
    return real_open64(map(path, b), flags, mode);
}

FILE *fopen(const char *path, const char *mode) { char b[PATH_MAX]; REAL(fopen); return real_fopen(map(path, b), mode); }
FILE *fopen64(const char *path, const char *mode) { char b[PATH_MAX]; REAL(fopen64); return real_fopen64(map(path, b), mode); }
int stat(const char *path, struct stat *st) { char b[PATH_MAX]; REAL(stat); return real_stat(map(path, b), st); }
int lstat(const char *path, struct stat *st) { char b[PATH_MAX]; REAL(lstat); return real_lstat(map(path, b), st); }
int stat64(const char *path, struct stat64 *st) { char b[PATH_MAX]; REAL(stat64); return real_stat64(map(path, b), st); }
int lstat64(const char *path, struct stat64 *st) { char b[PATH_MAX]; REAL(lstat64); return real_lstat64(map(path, b), st); }
int access(const char *path, int mode) { char b[PATH_MAX]; REAL(access); return real_access(map(path, b), mode); }
DIR *opendir(const char *path) { char b[PATH_MAX]; REAL(opendir); return real_opendir(map(path, b)); }
int unlink(const char *path) { char b[PATH_MAX]; REAL(unlink); return real_unlink(map(path, b)); }
int rmdir(const char *path) { char b[PATH_MAX]; REAL(rmdir); return real_rmdir(map(path, b)); }
int mkdir(const char *path, mode_t mode) { char b[PATH_MAX]; REAL(mkdir); return real_mkdir(map(path, b), mode); }
int chmod(const char *path, mode_t mode) { char b[PATH_MAX]; REAL(chmod); return real_chmod(map(path, b), mode); }
int utime(const char *path, const struct utimbuf *t) { char b[PATH_MAX]; REAL(utime); return real_utime(map(path, b), t); }
int utimes(const char *path, const struct timeval t[2]) { char b[PATH_MAX]; REAL(utimes); return real_utimes(map(path, b), t); }
int rename(const char *from, const char *to)
{
    char a[PATH_MAX], b[PATH_MAX];
    REAL(rename);
    return real_rename(map(from, a), map(to, b));
}
