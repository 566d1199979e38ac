/* Stand-in for the ICMP echo calls of Windows CE iphlpapi.dll that the MiveRix library's
   SocketCommunication.PingAddress makes (signature program, scan demo): a real ICMP echo to the
   address, through an unprivileged ICMP datagram socket, else a raw socket. Returns the number of
   replies (0 or 1) within the timeout; the reply buffer is left as it is (the caller ignores it). */
#include <netinet/in.h>
#include <netinet/ip.h>
#include <netinet/ip_icmp.h>
#include <poll.h>
#include <stdint.h>
#include <string.h>
#include <sys/socket.h>
#include <sys/time.h>
#include <unistd.h>

intptr_t IcmpCreateFile(void) { return 1; }
int IcmpCloseHandle(intptr_t handle) { return 1; }

static uint16_t checksum(const unsigned char *p, int n)
{
    uint32_t sum = 0;
    for (; n > 1; p += 2, n -= 2)
        sum += (p[0] << 8) | p[1];
    if (n)
        sum += p[0] << 8;
    while (sum >> 16)
        sum = (sum & 0xffff) + (sum >> 16);
    return htons(~sum & 0xffff);
}

static long now_ms(void)
{
    struct timeval tv;
    gettimeofday(&tv, NULL);
    return tv.tv_sec * 1000L + tv.tv_usec / 1000;
}

unsigned IcmpSendEcho(intptr_t handle, uint32_t dest, const void *data, uint16_t size,
                      void *options, void *reply, unsigned replySize, unsigned timeout)
{
    unsigned char pkt[8 + 512], buf[1500];
    struct icmphdr *icmp = (struct icmphdr *)pkt;
    struct sockaddr_in to;
    uint16_t id = getpid() & 0xffff, seq = (uint16_t)now_ms();
    int raw = 0, got = 0;
    long end = now_ms() + timeout;
    int fd = socket(AF_INET, SOCK_DGRAM, IPPROTO_ICMP);
    if (fd < 0) {
        fd = socket(AF_INET, SOCK_RAW, IPPROTO_ICMP);
        raw = 1;
    }
    if (fd < 0)
        return 0;
    if (size > 512)
        size = 512;
    memset(pkt, 0, sizeof pkt);
    icmp->type = ICMP_ECHO;
    icmp->un.echo.id = htons(id);
    icmp->un.echo.sequence = htons(seq);
    memcpy(pkt + 8, data, size);
    icmp->checksum = checksum(pkt, 8 + size);
    memset(&to, 0, sizeof to);
    to.sin_family = AF_INET;
    to.sin_addr.s_addr = dest; /* already in network byte order */
    if (sendto(fd, pkt, 8 + size, 0, (struct sockaddr *)&to, sizeof to) < 0) {
        close(fd);
        return 0;
    }
    while (!got) {
        struct pollfd p = { fd, POLLIN, 0 };
        struct sockaddr_in from;
        socklen_t fromLen = sizeof from;
        long left = end - now_ms();
        ssize_t n;
        if (left <= 0 || poll(&p, 1, (int)left) <= 0)
            break;
        n = recvfrom(fd, buf, sizeof buf, 0, (struct sockaddr *)&from, &fromLen);
        if (n <= 0 || from.sin_addr.s_addr != dest)
            continue;
        {
            int off = raw ? (buf[0] & 0x0f) * 4 : 0;
            struct icmphdr *r = (struct icmphdr *)(buf + off);
            if (n < off + 8 || r->type != ICMP_ECHOREPLY || ntohs(r->un.echo.sequence) != seq)
                continue;
            if (raw && ntohs(r->un.echo.id) != id)
                continue;
            got = 1;
        }
    }
    close(fd);
    return got;
}
