#!/usr/bin/python3
"""Stand-in for one ESxxx device, run by stubs/lan in the network namespace es-dev.

Usage: device.py [model] [interface]; the model defaults to the one in src/settings/sysconfig.cfg.
- UDP 55954: "SEARCH" is answered to its sender with
  "INFO;MODEL=..;MAC=..;IP=..;MASK=..;GATEWAY=..;HOST=..;AP=..";
  "CHANGE;MAC=..;USER=..;PASSWORD=..;IP=..;MASK=..;GATEWAY=..;HOST=.." is applied when MAC, user
  and password match.
- TCP 55955, one command a connection, one line: "SET_DEF INFO" gives "Cfgver <v>" and
  "Lanver <v>"; "SET_DEF <KEY> <value>" gives "<KEY> OK" and is kept until "SET_DEF RELOAD", which
  applies the kept values; "SET_DEF RESTOREALL" gives "RESTOREALL OK" and goes back to the
  defaults. A new address is moved onto the interface in es-dev.
- FTP 21 (pyftpdlib) with ftpusername, ftppassword and the folder ftpfolder of sysconfig.cfg.
Every command is logged to stdout.
"""
import os, socket, socketserver, subprocess, sys, tempfile, threading
from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer

here = os.path.dirname(os.path.abspath(__file__))
config = {}
with open(os.path.join(here, '..', 'src', 'settings', 'sysconfig.cfg')) as f:
    for line in f:
        if line.strip() and not line.startswith('//'):
            key, value = line.split('=', 1)
            config[key.strip().lower()] = value.strip()

MODEL = sys.argv[1] if len(sys.argv) > 1 else config['model']
INTERFACE = sys.argv[2] if len(sys.argv) > 2 else 'veth-dev'
DEFAULTS = {'MAC': '0060E9000001', 'IP': '10.0.21.100', 'NETMASK': '255.255.0.0',
            'GATEWAY': '10.0.0.254', 'DNS': '168.95.1.1', 'DHCP': '0', 'USERN': 'admin',
            'PSWD': 'admin', 'HOST': MODEL, 'AP': '0', 'CFGVER': '1.0', 'LANVER': '1.0'}
state = dict(DEFAULTS)
pending = {}
lock = threading.Lock()


def log(*words):
    print(*words, flush=True)


def mac12(mac):
    return mac.replace(':', '').replace('-', '').upper()


def apply(values):
    """Takes the new values; moves the device's address when IP or mask changed."""
    old = '%s/%d' % (state['IP'], prefix(state['NETMASK']))
    state.update(values)
    new = '%s/%d' % (state['IP'], prefix(state['NETMASK']))
    if new != old:
        # Taking the last address off drops the on-link default route, so it is put back.
        subprocess.run(['ip', 'addr', 'flush', 'dev', INTERFACE])
        subprocess.run(['ip', 'addr', 'add', new, 'dev', INTERFACE])
        subprocess.run(['ip', 'route', 'replace', 'default', 'dev', INTERFACE])
        log('address', old, '->', new)


def prefix(mask):
    return sum(bin(int(part)).count('1') for part in mask.split('.'))


def udp():
    sock = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
    sock.setsockopt(socket.SOL_SOCKET, socket.SO_BROADCAST, 1)
    sock.bind(('0.0.0.0', 55954))
    while True:
        data, sender = sock.recvfrom(2048)
        message = data.decode('ascii', 'replace')
        log('udp', sender[0], message)
        fields = message.split(';')
        with lock:
            if fields[0] == 'SEARCH':
                mac = ':'.join(state['MAC'][i:i + 2] for i in range(0, 12, 2))
                reply = 'INFO;MODEL=%s;MAC=%s;IP=%s;MASK=%s;GATEWAY=%s;HOST=%s;AP=%s' % (
                    MODEL, mac, state['IP'], state['NETMASK'], state['GATEWAY'], state['HOST'], state['AP'])
                sock.sendto(reply.encode('ascii'), sender)
            elif fields[0] == 'CHANGE':
                values = dict(field.split('=', 1) for field in fields[1:] if '=' in field)
                if (mac12(values.get('MAC', '')) == state['MAC'] and values.get('USER') == state['USERN']
                        and values.get('PASSWORD') == state['PSWD']):
                    names = {'IP': 'IP', 'MASK': 'NETMASK', 'GATEWAY': 'GATEWAY', 'HOST': 'HOST'}
                    apply({names[k]: v for k, v in values.items() if k in names and v})
                else:
                    log('change refused')


class Commands(socketserver.StreamRequestHandler):
    def handle(self):
        words = self.rfile.readline().decode('ascii', 'replace').split()
        log('tcp', self.client_address[0], ' '.join(words))
        if len(words) < 2 or words[0] != 'SET_DEF':
            return
        key = words[1].upper()
        after = None
        with lock:
            if key == 'INFO':
                reply = 'Cfgver %s\r\nLanver %s\r\n' % (state['CFGVER'], state['LANVER'])
            elif key == 'RELOAD':
                reply, after = 'RELOAD OK\r\n', dict(pending)
                pending.clear()
            elif key == 'RESTOREALL':
                reply, after = 'RESTOREALL OK\r\n', dict(DEFAULTS)
                pending.clear()
            elif key in DEFAULTS and len(words) > 2:
                pending[key] = mac12(words[2]) if key == 'MAC' else words[2]
                reply = '%s OK\r\n' % key
            else:
                reply = '%s ERROR\r\n' % key
        try:
            self.wfile.write(reply.encode('ascii'))
            self.wfile.flush()
        except OSError:
            pass
        if after is not None:
            # As the device restarts: the reply's connection ends before the address moves.
            threading.Timer(0.5, locked_apply, [after]).start()


def locked_apply(values):
    with lock:
        apply(values)


def ftp():
    root = tempfile.mkdtemp(prefix='es-dev-')
    os.makedirs(os.path.join(root, config['ftpfolder']), exist_ok=True)
    authorizer = DummyAuthorizer()
    authorizer.add_user(config['ftpusername'], config['ftppassword'], root, perm='elradfmwMT')
    handler = FTPHandler
    handler.authorizer = authorizer
    handler.auth_failed_timeout = 0
    log('ftp root', root)
    FTPServer(('0.0.0.0', 21), handler).serve_forever()


socketserver.ThreadingTCPServer.allow_reuse_address = True
threading.Thread(target=udp, daemon=True).start()
threading.Thread(target=ftp, daemon=True).start()
log('device', MODEL, 'at', state['IP'])
socketserver.ThreadingTCPServer(('0.0.0.0', 55955), Commands).serve_forever()
