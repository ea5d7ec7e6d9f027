#!/usr/bin/env python3
"""Stand-in for the CDMA modem that MsgSenderDeviceRun (NSMsgSenderRun) sends SMS through.

Makes a pseudo-terminal, links its name to LINK (default /dev/ttyUSB-cdma0, a name that Mono's
SerialPort.GetPortNames lists, so the SMS settings dialog offers it; put that path in the .mml
DEVICE/COMPORT@number) and answers the SMS text-mode AT commands: AT, ATE0/ATE1, AT+CMGF=0/1,
AT+CMGS="<number>",<type> then the text up to Ctrl-Z (ESC cancels). Each message it is given is
appended to LOG as "time<TAB>number<TAB>type<TAB>text" (CR/LF as \\r \\n) and answered with
"+CMGS: <n>" and OK; a number that is not digits (or '-', '+') gets "+CMS ERROR: 305".
Run:  python3 bin/cdma_modem.py [LINK] [LOG]     (stops with Ctrl-C or kill)
"""
import os, pty, re, sys, time, tty

link = sys.argv[1] if len(sys.argv) > 1 else '/dev/ttyUSB-cdma0'
log = sys.argv[2] if len(sys.argv) > 2 else 'cdma_modem.log'
master, slave = pty.openpty()
tty.setraw(slave)
if os.path.lexists(link):
    os.remove(link)
os.symlink(os.ttyname(slave), link)
print('%s -> %s, log %s' % (link, os.ttyname(slave), log), flush=True)

echo, text_mode, pending, buf = True, False, None, b''
sent = 0

def say(s):
    os.write(master, s.encode('ascii'))

def command(line):
    global echo, text_mode, pending
    up = line.upper()
    if up in ('AT', ''):
        return '\r\nOK\r\n' if up else ''
    if up in ('ATE0', 'ATE1'):
        echo = up == 'ATE1'
        return '\r\nOK\r\n'
    if up in ('AT+CMGF=0', 'AT+CMGF=1'):
        text_mode = up.endswith('1')
        return '\r\nOK\r\n'
    m = re.match(r'AT\+CMGS="([^"]*)"(?:,(\d+))?$', line, re.I)
    if m:
        if not text_mode:
            return '\r\n+CMS ERROR: 302\r\n'
        if not re.match(r'^\+?[0-9-]+$', m.group(1)):
            return '\r\n+CMS ERROR: 305\r\n'
        pending = (m.group(1), m.group(2) or '')
        return '\r\n> '
    return '\r\nERROR\r\n'

while True:
    buf += os.read(master, 4096)
    while True:
        if pending:
            i = min([k for k in (buf.find(b'\x1a'), buf.find(b'\x1b')) if k >= 0], default=-1)
            if i < 0:
                break
            body, end, buf = buf[:i], buf[i:i + 1], buf[i + 1:]
            if end == b'\x1a':
                sent += 1
                text = body.decode('euc-kr', 'replace').replace('\r', '\\r').replace('\n', '\\n')
                with open(log, 'a', encoding='utf-8') as f:
                    f.write('%s\t%s\t%s\t%s\n' % (time.strftime('%Y-%m-%d %H:%M:%S'), pending[0], pending[1], text))
                say('\r\n+CMGS: %d\r\n\r\nOK\r\n' % (sent % 256))
            else:
                say('\r\nOK\r\n')
            pending = None
        else:
            i = buf.find(b'\r')
            if i < 0:
                break
            line, buf = buf[:i].decode('ascii', 'replace').strip(), buf[i + 1:]
            if echo:
                say(line + '\r')
            say(command(line))
