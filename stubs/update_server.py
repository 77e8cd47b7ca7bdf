#!/usr/bin/env python3
"""Stand-in for the camera database update server (https://www.camera-updates.example).

    update_server.py FOLDER [PORT]

An http proxy on 127.0.0.1:PORT (default 8123; 0 picks a free one), which the program reaches
through its http_proxy setting. It answers CONNECT www.camera-updates.example:443 with 200, then
speaks TLS under a certificate for that name, made with openssl at start and trusted by Mono
through `cert-sync --user` (kept in ~/.cache/update-server and made again only when missing or
about to expire: Mono's store keeps one certificate for a name), and serves GET /dbv (three lines: name, version, date) and
GET /cameras.mdb from FOLDER. Anything else is refused. Prints the port it listens on.
"""
import os
import socketserver
import ssl
import subprocess
import sys

HOST = 'www.camera-updates.example'
FILES = {'/dbv': 'dbv', '/cameras.mdb': 'cameras.mdb'}


def make_certificate():
    folder = os.path.expanduser('~/.cache/update-server')
    os.makedirs(folder, exist_ok=True)
    cert, key = os.path.join(folder, 'cert.pem'), os.path.join(folder, 'key.pem')
    if subprocess.run(['openssl', 'x509', '-checkend', '3600', '-noout', '-in', cert],
                      stdout=subprocess.DEVNULL, stderr=subprocess.DEVNULL).returncode != 0:
        subprocess.run(['openssl', 'req', '-x509', '-newkey', 'rsa:2048', '-nodes', '-days', '30',
                        '-keyout', key, '-out', cert, '-subj', '/CN=' + HOST,
                        '-addext', 'subjectAltName=DNS:' + HOST],
                       check=True, stdout=subprocess.DEVNULL, stderr=subprocess.DEVNULL)
    # Where a new certificate replaces one of the same name, cert-sync's first pass drops both.
    for _ in range(2):
        subprocess.run(['cert-sync', '--user', cert], check=True, stdout=subprocess.DEVNULL)
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(cert, key)
    return context


def read_head(stream):
    """The request line and the header lines, up to the blank line."""
    lines = []
    while True:
        line = stream.readline()
        if not line or line in (b'\r\n', b'\n'):
            return lines
        lines.append(line.decode('latin-1').strip())


class Proxy(socketserver.StreamRequestHandler):
    def handle(self):
        head = read_head(self.rfile)
        if not head or head[0].split()[:2] != ['CONNECT', HOST + ':443']:
            print('refused:', head[0] if head else '(nothing)', flush=True)
            self.wfile.write(b'HTTP/1.1 403 Forbidden\r\nContent-Length: 0\r\n\r\n')
            return
        self.wfile.write(b'HTTP/1.1 200 Connection established\r\n\r\n')
        self.wfile.flush()
        with self.server.context.wrap_socket(self.connection, server_side=True) as tls:
            stream = tls.makefile('rwb')
            head = read_head(stream)
            if not head:
                return
            method, path = head[0].split()[:2]
            print(method, path, flush=True)
            name = FILES.get(path)
            if method != 'GET' or name is None or not os.path.isfile(os.path.join(self.server.folder, name)):
                stream.write(b'HTTP/1.1 404 Not Found\r\nContent-Length: 0\r\nConnection: close\r\n\r\n')
            else:
                with open(os.path.join(self.server.folder, name), 'rb') as f:
                    body = f.read()
                stream.write(b'HTTP/1.1 200 OK\r\nContent-Type: application/octet-stream\r\n'
                             b'Content-Length: %d\r\nConnection: close\r\n\r\n' % len(body) + body)
            stream.flush()


def main():
    if len(sys.argv) not in (2, 3):
        sys.exit(__doc__)
    socketserver.ThreadingTCPServer.allow_reuse_address = True
    server = socketserver.ThreadingTCPServer(('127.0.0.1', int(sys.argv[2]) if len(sys.argv) == 3 else 8123), Proxy)
    server.daemon_threads = True
    server.folder = sys.argv[1]
    server.context = make_certificate()
    print('listening on 127.0.0.1:%d' % server.server_address[1], flush=True)
    server.serve_forever()


if __name__ == '__main__':
    main()
