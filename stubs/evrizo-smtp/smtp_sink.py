#!/usr/bin/env python3
"""Stands in for the mail server of EvriZo's SendMail (System.Net.Mail.SmtpClient, port 25).

A small SMTP server that offers AUTH LOGIN/PLAIN, accepts mail only after a login with a known user,
and keeps every message it takes: <spool>/<n>.eml (the DATA as sent) and <n>.json (envelope sender,
recipients, user). A wrong user or password is answered with 535.
Usage: smtp_sink.py [host] [port] [spool]   (default 127.0.0.25 25 /tmp/evrizo-smtp)
"""
import base64, json, os, socketserver, sys, threading, itertools

USERS = {"sklep@example.test": "mailhaslo"}
SEQ = itertools.count(1)
LOCK = threading.Lock()
SPOOL = "/tmp/evrizo-smtp"


class Handler(socketserver.StreamRequestHandler):
    def send(self, line):
        self.wfile.write((line + "\r\n").encode("utf-8"))

    def readline(self):
        return self.rfile.readline().decode("utf-8", "replace").rstrip("\r\n")

    def login(self, user, password):
        if USERS.get(user) == password:
            self.user = user
            self.send("235 2.7.0 Authentication successful")
        else:
            self.send("535 5.7.8 Authentication credentials invalid")

    def handle(self):
        self.user, sender, rcpts = None, None, []
        self.send("220 evrizo-smtp ESMTP")
        while True:
            line = self.readline()
            if not line and self.rfile.closed:
                return
            cmd = line.split(" ", 1)[0].upper()
            arg = line[len(cmd):].strip()
            if cmd == "EHLO":
                self.send("250-evrizo-smtp")
                self.send("250-AUTH LOGIN PLAIN")
                self.send("250 8BITMIME")
            elif cmd == "HELO":
                self.send("250 evrizo-smtp")
            elif cmd == "AUTH":
                parts = arg.split()
                if parts[0].upper() == "PLAIN":
                    if len(parts) > 1:
                        raw = parts[1]
                    else:
                        self.send("334 ")
                        raw = self.readline()
                    _, user, password = base64.b64decode(raw).decode("utf-8").split("\0")
                    self.login(user, password)
                elif parts[0].upper() == "LOGIN":
                    if len(parts) > 1:
                        user = base64.b64decode(parts[1]).decode("utf-8")
                    else:
                        self.send("334 VXNlcm5hbWU6")
                        user = base64.b64decode(self.readline()).decode("utf-8")
                    self.send("334 UGFzc3dvcmQ6")
                    self.login(user, base64.b64decode(self.readline()).decode("utf-8"))
                else:
                    self.send("504 5.5.4 Unrecognized authentication type")
            elif cmd == "MAIL":
                if self.user is None:
                    self.send("530 5.7.0 Authentication required")
                else:
                    sender, rcpts = arg.split(":", 1)[1].strip(), []
                    self.send("250 2.1.0 OK")
            elif cmd == "RCPT":
                rcpts.append(arg.split(":", 1)[1].strip())
                self.send("250 2.1.5 OK")
            elif cmd == "DATA":
                if not rcpts:
                    self.send("503 5.5.1 No recipients")
                    continue
                self.send("354 End data with <CR><LF>.<CR><LF>")
                lines = []
                while True:
                    l = self.rfile.readline().decode("utf-8", "replace")
                    if l.rstrip("\r\n") == "." or not l:
                        break
                    lines.append(l[1:] if l.startswith("..") else l)
                with LOCK:
                    n = next(SEQ)
                    while os.path.exists(os.path.join(SPOOL, "%d.eml" % n)):
                        n = next(SEQ)
                    with open(os.path.join(SPOOL, "%d.eml" % n), "w") as f:
                        f.write("".join(lines))
                    with open(os.path.join(SPOOL, "%d.json" % n), "w") as f:
                        json.dump({"from": sender, "to": rcpts, "user": self.user}, f)
                self.send("250 2.0.0 Queued as %d" % n)
            elif cmd == "RSET":
                sender, rcpts = None, []
                self.send("250 2.0.0 OK")
            elif cmd == "NOOP":
                self.send("250 2.0.0 OK")
            elif cmd == "QUIT":
                self.send("221 2.0.0 Bye")
                return
            elif cmd == "":
                return
            else:
                self.send("502 5.5.2 Command not recognized")


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


if __name__ == "__main__":
    host = sys.argv[1] if len(sys.argv) > 1 else "127.0.0.25"
    port = int(sys.argv[2]) if len(sys.argv) > 2 else 25
    SPOOL = sys.argv[3] if len(sys.argv) > 3 else SPOOL
    os.makedirs(SPOOL, exist_ok=True)
    Server((host, port), Handler).serve_forever()
