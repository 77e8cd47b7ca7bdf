/*
 * Stand-in for eflash.exe, the tool that flashes a unit's firmware, started by the program from
 * its own folder: eflash -i IP --mac=XX.XX.XX.XX.XX.XX FILE
 * It flashes nothing: it checks FILE and prints one line with the IP, the MAC, the file and its
 * size. Bad arguments or a missing file: a message and exit code 1.
 */
#include <stdio.h>
#include <string.h>
#include <sys/stat.h>

int main(int argc, char **argv)
{
    const char *ip = NULL, *mac = NULL, *file = NULL;
    struct stat st;
    int i;

    for (i = 1; i < argc; i++) {
        if (strcmp(argv[i], "-i") == 0 && i + 1 < argc)
            ip = argv[++i];
        else if (strncmp(argv[i], "--mac=", 6) == 0)
            mac = argv[i] + 6;
        else if (!file)
            file = argv[i];
        else
            ip = NULL;
    }
    if (!ip || !mac || !file) {
        fprintf(stderr, "usage: eflash -i IP --mac=XX.XX.XX.XX.XX.XX FILE\n");
        return 1;
    }
    if (stat(file, &st) != 0 || !S_ISREG(st.st_mode)) {
        fprintf(stderr, "eflash: cannot read %s\n", file);
        return 1;
    }
    printf("eflash: %s %s %s %lld bytes\n", ip, mac, file, (long long)st.st_size);
    return 0;
}
