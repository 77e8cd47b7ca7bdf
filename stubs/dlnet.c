/*
 * Stand-in for dlnet.dll, the Windows network library the program calls (built as libdlnet.so).
 * Only the members the program calls: InitLib, FreeLib, SetSocketUDP, SendPacketUDP,
 * ReceivePacketUDP and CloseSock, over plain BSD sockets.
 */
#include <arpa/inet.h>
#include <errno.h>
#include <netinet/in.h>
#include <poll.h>
#include <stdint.h>
#include <string.h>
#include <sys/socket.h>
#include <unistd.h>

#define RX_SIZE 2048

void InitLib(void)
{
}

void FreeLib(void)
{
}

/* A UDP socket bound to any address on port, so that, as on Windows, it also hears its own
 * broadcast. The caller does not end iface with a NUL, so it is not read. */
intptr_t SetSocketUDP(int port, const char *iface)
{
    int one = 1;
    struct sockaddr_in a;
    int s = socket(AF_INET, SOCK_DGRAM, 0);

    (void)iface;
    if (s < 0)
        return -1;
    setsockopt(s, SOL_SOCKET, SO_REUSEADDR, &one, sizeof one);
    setsockopt(s, SOL_SOCKET, SO_BROADCAST, &one, sizeof one);
    memset(&a, 0, sizeof a);
    a.sin_family = AF_INET;
    a.sin_addr.s_addr = htonl(INADDR_ANY);
    a.sin_port = htons((uint16_t)port);
    bind(s, (struct sockaddr *)&a, sizeof a);
    return s;
}

/* Sends len bytes to the dotted address in ip; the bytes sent, or -1 with *err = errno. */
int SendPacketUDP(const unsigned char *tx, intptr_t s, const char *ip, int port, int len, uint16_t *err)
{
    struct sockaddr_in a;
    ssize_t n;

    memset(&a, 0, sizeof a);
    a.sin_family = AF_INET;
    a.sin_port = htons((uint16_t)port);
    if (inet_pton(AF_INET, ip, &a.sin_addr) != 1) {
        *err = EINVAL;
        return -1;
    }
    n = sendto((int)s, tx, (size_t)len, 0, (struct sockaddr *)&a, sizeof a);
    if (n < 0) {
        *err = (uint16_t)errno;
        return -1;
    }
    return (int)n;
}

/* Waits up to timeout_ms for one datagram; its length, 0 on timeout, -1 with *err on error.
 * The sender's dotted address goes into ip (16 bytes) and its port into *port. */
int ReceivePacketUDP(intptr_t s, unsigned char *rx, int timeout_ms, char *ip, int *port, uint16_t *err)
{
    struct pollfd p = { (int)s, POLLIN, 0 };
    struct sockaddr_in a;
    socklen_t alen = sizeof a;
    ssize_t n;
    int r = poll(&p, 1, timeout_ms);

    if (r == 0)
        return 0;
    if (r < 0) {
        *err = (uint16_t)errno;
        return -1;
    }
    n = recvfrom((int)s, rx, RX_SIZE, 0, (struct sockaddr *)&a, &alen);
    if (n < 0) {
        *err = (uint16_t)errno;
        return -1;
    }
    inet_ntop(AF_INET, &a.sin_addr, ip, 16);
    *port = ntohs(a.sin_port);
    return (int)n;
}

void CloseSock(intptr_t s)
{
    close((int)s);
}
