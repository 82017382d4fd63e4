#!/usr/bin/env python3
"""Stand-in for the "Virtual V-Tap" Windows service (see README). It serves the service's pipe
"VVTapSG" on a sequenced-packet Unix socket at the path of Mono's pipes, one message to a packet as
in a message-mode pipe, and keeps a TCP connection to the server named in config.ini, whose state
it sends as connection_status messages (UTF-16, as the program reads them) to each client: on a
"connection_status" request, and unasked whenever the state changes. "reconfig" reads config.ini
again and connects anew. It captures no packets."""
import os
import re
import socket
import threading

CONFIG = '/usr/share/Dallevik/Virtual V-Tap/config.ini'
PIPE = os.path.join(os.environ.get('TMPDIR', '/tmp'), 'CoreFxPipe_VVTapSG')

lock = threading.Lock()
connecting = threading.Lock()
clients = set()
server = None
status = 'type:connection_status\r\nstatus:connecting'


def read_server():
    section, values = None, {}
    with open(CONFIG, encoding='utf-8-sig') as f:
        for line in f:
            line = line.strip()
            if line.startswith('[') and line.endswith(']'):
                section = line[1:-1].lower()
            elif section == 'server' and '=' in line:
                key, value = line.split('=', 1)
                values[key.lower()] = value
    if not values.get('address'):
        raise ValueError('No server address is set')
    return values['address'], int(values.get('port', '2016'))


def report(message):
    global status
    with lock:
        status = message
        for client in clients:
            try:
                client.send(message.encode('utf-16-le'))
            except OSError:
                pass


def connect():
    global server
    with connecting:
        if server:
            server.close()
            server = None
        report('type:connection_status\r\nstatus:connecting')
        try:
            server = socket.create_connection(read_server(), timeout=5)
        except (OSError, ValueError) as e:
            # A colon would end the reason early: the program drops lines with two colons.
            reason = (getattr(e, 'strerror', None) or str(e)).replace(':', ' ')
            report('type:connection_status\r\nstatus:disconnected\r\nreason:' + reason)
            return
        report('type:connection_status\r\nstatus:connected')


def serve_client(conn):
    with lock:
        clients.add(conn)
    try:
        while True:
            data = conn.recv(512)
            if not data:
                break
            for request in re.findall('connection_status|reconfig', data.decode('utf-16-le', 'ignore')):
                if request == 'reconfig':
                    connect()
                else:
                    with lock:
                        conn.send(status.encode('utf-16-le'))
    except OSError:
        pass
    with lock:
        clients.discard(conn)
    conn.close()


def serve():
    if os.path.exists(PIPE):
        os.unlink(PIPE)
    listener = socket.socket(socket.AF_UNIX, socket.SOCK_SEQPACKET)
    listener.bind(PIPE)
    listener.listen(5)
    threading.Thread(target=connect, daemon=True).start()
    while True:
        conn, _ = listener.accept()
        threading.Thread(target=serve_client, args=(conn,), daemon=True).start()


if __name__ == '__main__':
    serve()
