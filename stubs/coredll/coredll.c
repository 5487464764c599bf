/* Stand-in for the Windows CE system libraries coredll.dll and toolhelp.dll, with the calls that
 * ValriTro makes (005_ValriTro/src/uWMSUtils.cs), on Linux: the process list is /proc; a
 * process's module file name is the managed program it runs when it is a mono process, else
 * /proc/<pid>/exe; a process handle is its pid; TerminateProcess is SIGKILL; the free disk space
 * comes from statvfs. ValriTro.exe.config maps both DLL names to this library with <dllmap>. */
#include <dirent.h>
#include <limits.h>
#include <signal.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/statvfs.h>
#include <unistd.h>

/* CE's PROCESSENTRY as Mono marshals ValriTro's declaration (ByValTStr, ANSI). */
typedef struct {
    uint32_t dwSize, cntUsage, th32ProcessID, th32DefaultHeapID, th32ModuleID, cntThreads,
             th32ParentProcessID;
    int32_t pcPriClassBase;
    uint32_t dwFlags;
    char szExeFile[260];
    uint32_t th32MemoryBase, th32AccessKey;
} PROCESSENTRY;

/* On CE ValriTro passes a process id as hModule. */
int GetModuleFileName(void *hModule, char *name, int size)
{
    char path[64], buf[4096], cwd[PATH_MAX], full[PATH_MAX + 4096], real[PATH_MAX], *arg = buf, *prog = NULL;
    int pid = (int)(intptr_t)hModule;
    snprintf(path, sizeof path, "/proc/%d/cmdline", pid);
    FILE *f = fopen(path, "r");
    size_t n = f ? fread(buf, 1, sizeof buf - 1, f) : 0;
    if (f) fclose(f);
    buf[n] = '\0';
    const char *base = strrchr(buf, '/') ? strrchr(buf, '/') + 1 : buf;
    if (n > 0 && strncmp(base, "mono", 4) == 0)   /* mono [--options] program.exe [args] */
        for (arg += strlen(arg) + 1; arg < buf + n; arg += strlen(arg) + 1)
            if (arg[0] != '-') { prog = arg; break; }
    if (prog && prog[0] != '/') {
        snprintf(path, sizeof path, "/proc/%d/cwd", pid);
        ssize_t m = readlink(path, cwd, sizeof cwd - 1);
        cwd[m > 0 ? m : 0] = '\0';
        snprintf(full, sizeof full, "%s/%s", cwd, prog);
        prog = full;
    }
    if (prog && realpath(prog, real))
        prog = real;
    if (!prog) {
        snprintf(path, sizeof path, "/proc/%d/exe", pid);
        ssize_t m = readlink(path, buf, sizeof buf - 1);
        if (m <= 0) return 0;
        buf[m] = '\0';
        prog = buf;
    }
    snprintf(name, size, "%s", prog);
    return (int)strlen(name);
}

void *CreateToolhelp32Snapshot(uint32_t flags, uint32_t processID)
{
    DIR *d = opendir("/proc");
    return d ? (void *)d : (void *)(intptr_t)-1;
}

int CloseToolhelp32Snapshot(void *snapshot)
{
    return closedir((DIR *)snapshot) == 0;
}

int Process32Next(void *snapshot, PROCESSENTRY *pe)
{
    struct dirent *e;
    char name[PATH_MAX], *end;
    while ((e = readdir((DIR *)snapshot)) != NULL) {
        long pid = strtol(e->d_name, &end, 10);
        if (*end == '\0' && pid > 0) {
            pe->th32ProcessID = (uint32_t)pid;
            name[0] = '\0';
            GetModuleFileName((void *)(intptr_t)pid, name, sizeof name);
            snprintf(pe->szExeFile, sizeof pe->szExeFile, "%.259s", strrchr(name, '/') ? strrchr(name, '/') + 1 : name);
            return 1;
        }
    }
    return 0;
}

int Process32First(void *snapshot, PROCESSENTRY *pe)
{
    rewinddir((DIR *)snapshot);
    return Process32Next(snapshot, pe);
}

void *OpenProcess(int flags, int inherit, int pid)
{
    return kill(pid, 0) == 0 ? (void *)(intptr_t)pid : NULL;
}

int TerminateProcess(void *process, uint32_t exitCode)
{
    return kill((int)(intptr_t)process, SIGKILL) == 0;
}

int CloseHandle(void *handle)
{
    return 1;
}

/* The path is a CE one, with '\' separators. */
int GetDiskFreeSpaceEx(const char *directory, uint64_t *freeAvailable, uint64_t *total, uint64_t *totalFree)
{
    char path[PATH_MAX];
    struct statvfs s;
    snprintf(path, sizeof path, "%s", directory);
    for (char *p = path; *p; p++)
        if (*p == '\\') *p = '/';
    if (statvfs(path, &s) != 0)
        return 0;
    *freeAvailable = (uint64_t)s.f_bavail * s.f_frsize;
    *total = (uint64_t)s.f_blocks * s.f_frsize;
    *totalFree = (uint64_t)s.f_bfree * s.f_frsize;
    return 1;
}
