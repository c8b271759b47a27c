#!/usr/bin/env python3
# Stand-in for the SMTP server the PelroRo report e-mail goes to (YapPelroRo SMTP_Address/SMTP_Port,
# 005 DeviceDataImporter.RaportGeneruj -> 013 EmailSender -> stubs/easendmail -> System.Net.Mail).
# A small SMTP server (python3 standard library) on 127.0.0.1: it accepts any login (AUTH PLAIN/LOGIN),
# keeps every message it receives as <maildir>/<n>.eml (with X-Sink-From/X-Sink-To/X-Sink-User headers)
# and lists them in <maildir>/index.txt. It offers no STARTTLS, so clients fall back to plain text.
import argparse, base64, os, socketserver, threading

lock = threading.Lock()


class Handler(socketserver.StreamRequestHandler):
    def send(self, line):
        self.wfile.write((line + "\r\n").encode("utf-8"))
        self.wfile.flush()

    def readline(self):
        line = self.rfile.readline()
        if not line:
            raise EOFError
        return line.decode("utf-8", "replace").rstrip("\r\n")

    def reset(self):
        self.mail_from, self.rcpt = None, []

    def handle(self):
        self.user = ""
        self.reset()
        self.send("220 127.0.0.1 smtp-sink ready")
        try:
            while True:
                line = self.readline()
                cmd, _, arg = line.partition(" ")
                cmd = cmd.upper()
                if cmd == "EHLO":
                    self.send("250-127.0.0.1 hello " + arg)
                    self.send("250-AUTH PLAIN LOGIN")
                    self.send("250 8BITMIME")
                elif cmd == "HELO":
                    self.send("250 127.0.0.1 hello " + arg)
                elif cmd == "AUTH":
                    self.auth(arg)
                elif cmd == "MAIL":
                    self.reset()
                    self.mail_from = arg.split(":", 1)[1].strip().strip("<>") if ":" in arg else ""
                    self.send("250 OK")
                elif cmd == "RCPT":
                    if self.mail_from is None:
                        self.send("503 MAIL first")
                        continue
                    self.rcpt.append(arg.split(":", 1)[1].strip().strip("<>") if ":" in arg else "")
                    self.send("250 OK")
                elif cmd == "DATA":
                    if not self.rcpt:
                        self.send("503 RCPT first")
                        continue
                    self.send("354 End data with <CR><LF>.<CR><LF>")
                    self.data()
                elif cmd == "RSET":
                    self.reset()
                    self.send("250 OK")
                elif cmd == "NOOP":
                    self.send("250 OK")
                elif cmd == "QUIT":
                    self.send("221 Bye")
                    return
                else:
                    self.send("502 Command not implemented")
        except (EOFError, ConnectionError):
            return

    def auth(self, arg):
        mech, _, initial = arg.partition(" ")
        mech = mech.upper()
        if mech == "PLAIN":
            if not initial:
                self.send("334 ")
                initial = self.readline()
            parts = base64.b64decode(initial).split(b"\0")
            self.user = parts[1].decode("utf-8", "replace") if len(parts) > 1 else ""
            self.send("235 Authentication successful")
        elif mech == "LOGIN":
            if initial:
                user = initial
            else:
                self.send("334 " + base64.b64encode(b"Username:").decode())
                user = self.readline()
            self.send("334 " + base64.b64encode(b"Password:").decode())
            self.readline()
            self.user = base64.b64decode(user).decode("utf-8", "replace")
            self.send("235 Authentication successful")
        else:
            self.send("504 Unrecognized authentication type")

    def data(self):
        lines = []
        while True:
            line = self.rfile.readline()
            if not line:
                raise EOFError
            if line.rstrip(b"\r\n") == b".":
                break
            if line.startswith(b".."):
                line = line[1:]
            lines.append(line)
        head = ("X-Sink-From: %s\r\nX-Sink-To: %s\r\nX-Sink-User: %s\r\n" % (self.mail_from, ", ".join(self.rcpt), self.user)).encode()
        with lock:
            n = len([f for f in os.listdir(self.server.maildir) if f.endswith(".eml")]) + 1
            name = "%d.eml" % n
            with open(os.path.join(self.server.maildir, name), "wb") as f:
                f.write(head + b"".join(lines))
            with open(os.path.join(self.server.maildir, "index.txt"), "a") as f:
                f.write("%s\t%s\t%s\n" % (name, self.mail_from, ",".join(self.rcpt)))
        self.send("250 OK: queued as %d" % n)
        self.reset()


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


def main():
    p = argparse.ArgumentParser()
    p.add_argument("--host", default="127.0.0.1")
    p.add_argument("--port", type=int, default=2525)
    p.add_argument("--maildir", default="/tmp/smtp-sink/mail")
    a = p.parse_args()
    if not a.host.startswith("127."):
        raise SystemExit("smtp-sink listens on 127.0.0.x only")
    os.makedirs(a.maildir, exist_ok=True)
    srv = Server((a.host, a.port), Handler)
    srv.maildir = a.maildir
    print("smtp-sink on %s:%d, mail in %s" % (a.host, a.port, a.maildir), flush=True)
    srv.serve_forever()


if __name__ == "__main__":
    main()
