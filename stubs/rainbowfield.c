/*
 * Stand-in for "Rainbow Field" units, the devices the program configures, one for each loopback
 * address given: rainbowfield [--password PW] ADDR...  Run in the program's working folder.
 * Unit k (from 1) has MAC CC:C8:D7:00:00:0k, title "Rainbow Field k" and version 123 (1.23):
 *  - discovery on UDP 23 (its own address and 127.255.255.255),
 *  - framed commands (RainbowPrt frames) on TCP 65534,
 *  - the "$" console on TCP 65529,
 *  - a serial line: a pty whose slave is linked as COM<k> in the working folder.
 * Each unit prints one line for each command it gets.
 */
#define _GNU_SOURCE
#include <arpa/inet.h>
#include <fcntl.h>
#include <netinet/in.h>
#include <poll.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <sys/time.h>
#include <termios.h>
#include <unistd.h>
#include "rainbowprt.h"

#define MAX_UNITS 8
#define UDP_PORT 23
#define FRAME_PORT 65534
#define CONSOLE_PORT 65529
#define CAMERAS 4
#define EMPTY_CAMERA_LEN 23

struct unit {
    int k;
    struct in_addr addr;
    uint8_t mac[6];
    int udp, bcast, frames, console, serial;
    uint8_t camera[CAMERAS][RNB_MAX_PAYLOAD];
    int camera_len[CAMERAS];
};

static struct unit units[MAX_UNITS];
static int nunits;
static const char *password = "rainbow";

static int open_socket(int type, struct in_addr addr, int port)
{
    int one = 1;
    struct sockaddr_in a;
    int s = socket(AF_INET, type, 0);

    setsockopt(s, SOL_SOCKET, SO_REUSEADDR, &one, sizeof one);
    memset(&a, 0, sizeof a);
    a.sin_family = AF_INET;
    a.sin_addr = addr;
    a.sin_port = htons((uint16_t)port);
    if (bind(s, (struct sockaddr *)&a, sizeof a) < 0 || (type == SOCK_STREAM && listen(s, 4) < 0)) {
        fprintf(stderr, "rainbowfield: cannot bind %s:%d\n", inet_ntoa(addr), port);
        exit(1);
    }
    return s;
}

static void reset_cameras(struct unit *u)
{
    int n;

    memset(u->camera, 0, sizeof u->camera);
    for (n = 0; n < CAMERAS; n++) {
        u->camera[n][0] = (uint8_t)n;
        u->camera_len[n] = EMPTY_CAMERA_LEN;
    }
}

static void open_serial(struct unit *u)
{
    char name[16];
    struct termios t;
    int slave;

    u->serial = posix_openpt(O_RDWR | O_NOCTTY);
    grantpt(u->serial);
    unlockpt(u->serial);
    /* Kept open so the line stays up between the program's openings. */
    slave = open(ptsname(u->serial), O_RDWR | O_NOCTTY);
    tcgetattr(slave, &t);
    cfmakeraw(&t);
    tcsetattr(slave, TCSANOW, &t);
    snprintf(name, sizeof name, "COM%d", u->k);
    unlink(name);
    if (symlink(ptsname(u->serial), name) < 0)
        perror("rainbowfield: symlink");
}

static void discovery(struct unit *u, int s)
{
    uint8_t rx[64], tx[52];
    struct sockaddr_in from;
    socklen_t flen = sizeof from;
    char title[32];
    int i, sum = 0;
    ssize_t n = recvfrom(s, rx, sizeof rx, 0, (struct sockaddr *)&from, &flen);

    if (n != 4 || rx[0] != 0xFF || rx[1] != 0x04 || rx[2] != 0x02 || rx[3] != 0xFB)
        return;
    printf("unit %d: discovery from %s\n", u->k, inet_ntoa(from.sin_addr));
    memset(tx, 0, sizeof tx);
    tx[0] = 0xFE;
    tx[1] = sizeof tx;
    tx[2] = 0x02;
    tx[3] = 0x00;                       /* board type */
    tx[4] = (uint8_t)u->k;              /* board ID */
    memcpy(tx + 5, &from.sin_addr, 4);  /* client IP */
    memcpy(tx + 9, u->mac, 6);
    tx[15] = 123;                       /* version, little-endian */
    snprintf(title, sizeof title, "Rainbow Field %d", u->k);
    memcpy(tx + 19, title, strlen(title));
    for (i = 0; i < (int)sizeof tx - 1; i++)
        sum += tx[i];
    tx[sizeof tx - 1] = (uint8_t)(256 - (sum & 0xFF));
    sendto(u->udp, tx, sizeof tx, 0, (struct sockaddr *)&from, flen);
}

static int read_all(int c, uint8_t *p, int len)
{
    int got = 0;

    while (got < len) {
        ssize_t n = read(c, p + got, (size_t)(len - got));
        if (n <= 0)
            return 0;
        got += (int)n;
    }
    return 1;
}

static void answer(int c, uint16_t type, const uint8_t *payload, int len)
{
    uint8_t tx[RNB_HEADER_LEN + RNB_MAX_PAYLOAD + 2], token[16] = { 0 };
    uint16_t n = BuildRainbowData(tx, type, 0, 0, payload, 0, (uint16_t)len, 0, 0, 0, 0, token, 0);

    write(c, tx, n);
}

/* One frame after another on a connection, until the client closes it. */
static void frames(struct unit *u, int c)
{
    static uint8_t rx[RNB_HEADER_LEN + RNB_MAX_PAYLOAD + 2];
    static rainbow_data d;
    uint8_t err, token[16] = { 0 }, cam;
    int n;

    while (read_all(c, rx, RNB_HEADER_LEN)) {
        n = (rx[24] << 8) | rx[25];
        if (n > RNB_MAX_PAYLOAD || !read_all(c, rx + RNB_HEADER_LEN, n + 2)) {
            printf("unit %d: bad frame\n", u->k);
            answer(c, RNB_ERROR, NULL, 0);
            return;
        }
        switch (UnpackRainbowData(rx, (uint16_t)(RNB_HEADER_LEN + n + 2), &d, 0, &err, 0, token)) {
        case RNB_LOCAL_SET_MAC:
            if (d.Payload_Length != 30)
                goto error;
            memcpy(u->mac, d.Payload, 6);
            printf("unit %d: set MAC %02X:%02X:%02X:%02X:%02X:%02X\n", u->k,
                   u->mac[0], u->mac[1], u->mac[2], u->mac[3], u->mac[4], u->mac[5]);
            answer(c, RNB_LOCAL_ANSWER, (const uint8_t *)"A", 1);
            break;
        case RNB_LOCAL_TEST:
            printf("unit %d: test, MAC written to COM%d\n", u->k, u->k);
            write(u->serial, u->mac, 6);
            answer(c, RNB_LOCAL_ANSWER, (const uint8_t *)"A", 1);
            break;
        case RNB_LOCAL_RESET_DEFAULT:
            printf("unit %d: reset to default\n", u->k);
            reset_cameras(u);
            answer(c, RNB_ACK, NULL, 0);
            break;
        case RNB_LOCAL_CAMERA_REQUEST:
            cam = d.Payload[0];
            if (d.Payload_Length < 1 || cam >= CAMERAS)
                goto error;
            printf("unit %d: camera %d requested\n", u->k, cam + 1);
            answer(c, RNB_LOCAL_GET_CAMERA_PARAM, u->camera[cam], u->camera_len[cam]);
            break;
        case RNB_LOCAL_GET_CAMERA_PARAM:
            cam = d.Payload[0];
            if (d.Payload_Length < 1 || cam >= CAMERAS)
                goto error;
            printf("unit %d: camera %d set\n", u->k, cam + 1);
            memcpy(u->camera[cam], d.Payload, d.Payload_Length);
            u->camera_len[cam] = d.Payload_Length;
            answer(c, RNB_ACK, NULL, 0);
            break;
        case RNB_IMAGE_STREAM_REQUEST:
            if (d.Payload_Length < 1)
                goto error;
            printf("unit %d: image requested from camera %d\n", u->k, d.Payload[0] + 1);
            answer(c, RNB_ACK, NULL, 0);
            break;
        default:
        error:
            printf("unit %d: refused frame\n", u->k);
            answer(c, RNB_ERROR, NULL, 0);
        }
        fflush(stdout);
    }
}

/* Lines ended by CR: a login, then one command that is printed before the connection closes. */
static void console(struct unit *u, int c)
{
    char line[128], login[128];
    int len = 0, logged = 0;
    char ch;

    snprintf(login, sizeof login, "$login%02x%02x%s", u->mac[4], u->mac[5], password);
    while (read(c, &ch, 1) == 1) {
        if (ch != '\r') {
            if (len < (int)sizeof line - 1)
                line[len++] = ch;
            continue;
        }
        line[len] = 0;
        len = 0;
        if (!logged) {
            logged = strcmp(line, login) == 0;
            printf("unit %d: %s\n", u->k, logged ? "login" : "wrong login");
            if (logged)
                write(c, "OK\r\n", 4);
        } else {
            printf("unit %d: %s\n", u->k, line);
            return;
        }
        fflush(stdout);
    }
}

static void serve(struct unit *u, int listener, void (*handle)(struct unit *, int))
{
    struct timeval tv = { 10, 0 };
    int c = accept(listener, NULL, NULL);

    if (c < 0)
        return;
    setsockopt(c, SOL_SOCKET, SO_RCVTIMEO, &tv, sizeof tv);
    handle(u, c);
    fflush(stdout);
    close(c);
}

int main(int argc, char **argv)
{
    struct pollfd p[MAX_UNITS * 4];
    struct in_addr bcast;
    int i, j;

    inet_pton(AF_INET, "127.255.255.255", &bcast);
    for (i = 1; i < argc; i++) {
        if (strcmp(argv[i], "--password") == 0 && i + 1 < argc) {
            password = argv[++i];
            continue;
        }
        if (nunits == MAX_UNITS)
            break;
        struct unit *u = &units[nunits];
        u->k = ++nunits;
        if (inet_pton(AF_INET, argv[i], &u->addr) != 1 || (ntohl(u->addr.s_addr) >> 24) != 127) {
            fprintf(stderr, "rainbowfield: %s is not a loopback address\n", argv[i]);
            return 1;
        }
        memcpy(u->mac, "\xCC\xC8\xD7\x00\x00", 5);
        u->mac[5] = (uint8_t)u->k;
        u->udp = open_socket(SOCK_DGRAM, u->addr, UDP_PORT);
        u->bcast = open_socket(SOCK_DGRAM, bcast, UDP_PORT);
        u->frames = open_socket(SOCK_STREAM, u->addr, FRAME_PORT);
        u->console = open_socket(SOCK_STREAM, u->addr, CONSOLE_PORT);
        reset_cameras(u);
        open_serial(u);
        printf("unit %d: %s ready\n", u->k, argv[i]);
    }
    if (nunits == 0) {
        fprintf(stderr, "usage: rainbowfield [--password PW] ADDR...\n");
        return 1;
    }
    fflush(stdout);
    for (;;) {
        for (i = 0; i < nunits; i++) {
            p[4 * i] = (struct pollfd){ units[i].udp, POLLIN, 0 };
            p[4 * i + 1] = (struct pollfd){ units[i].bcast, POLLIN, 0 };
            p[4 * i + 2] = (struct pollfd){ units[i].frames, POLLIN, 0 };
            p[4 * i + 3] = (struct pollfd){ units[i].console, POLLIN, 0 };
        }
        if (poll(p, (nfds_t)(4 * nunits), -1) < 0)
            continue;
        /* As over a network, the units answer a search after the asker has its own broadcast
         * back (the program throws its first datagram away), and they answer in their order. */
        usleep(50000);
        poll(p, (nfds_t)(4 * nunits), 0);
        for (i = 0; i < nunits; i++)
            for (j = 0; j < 4; j++) {
                if (!(p[4 * i + j].revents & POLLIN))
                    continue;
                if (j < 2)
                    discovery(&units[i], p[4 * i + j].fd);
                else
                    serve(&units[i], p[4 * i + j].fd, j == 2 ? frames : console);
                fflush(stdout);
            }
    }
}
