#!/usr/bin/python3
"""Stand-in for the FTP server of the scales (DPS, SMFTP, RM5800, DEL700, SM5500/PC-scale) that the
device drivers and the model detectors log in to. Debian's python3-pyftpdlib on 127.0.0.x.

Users are the ones the drivers log in with (each with its own home folder under the data dir and
write rights). A user may have more than one password: the drivers of different folders use
different ones for the same user.

Settings (environment):
  FTP_STUB_HOST  address to listen on (127.0.0.x only), default 127.0.0.1
  FTP_STUB_PORT  port, default 2121 (the drivers' default is 21: start a second one with FTP_STUB_PORT=21)
  FTP_STUB_ROOT  data dir, default /tmp/synenia-ftp; a user's home is <root>/<user>

Scale behaviour of the DPS scales (anonymous login; class ScaleStore, section "DPS scale side"):
an uploaded data file <prefix>D<device no.|ALL>.CSV/.BIN is taken into the scale's store and the
matching read-back file <prefix>UALL.CSV/.BIN is rewritten from it, so that what a driver sends it
can read back (PLU0D001.CSV and PLU0DALL.CSV -> PLU0UALL.CSV); deleting a data file
(DELE <prefix>D...) empties the store of that prefix (the drivers' "delete all"). ScaleStore takes
any prefix, so <prefix>0DALL.CSV -> <prefix>0UALL.CSV works the same way; the SMFTP / RM5800
logins use their own store (smftp_store.py, section "SMFTP / RM5800 scale side").
"""
import logging
import os
import re
import sys

from pyftpdlib.authorizers import AuthenticationFailed, DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer

# user -> passwords the drivers use (None: anonymous, any password)
USERS = {
    "anonymous": None,                      # DPS, DPS3600, DPS5600 drivers, DPS detector
    "admin": ["admin",                      # SMFTP and RM5800 drivers
              "FTP_PASSWORD_PLACEHOLDER"],  # SMFTP model detector (021)
    "administrator": ["admin"],             # RM5800 second login (FtpUsername2)
    "root": ["FTP_PASSWORD_PLACEHOLDER",    # PC-scale model detector (021)
             "DEVICE_PASSWORD_PLACEHOLDER",  # SM5500 char size job (031)
             "YOUR_FTP_PASSWORD"],          # SM5500 multi-language job (031)
    "Del700": ["Del700"],                   # DEL700 driver (007)
}
PERMISSIONS = "elradfmwMT"


class MultiPasswordAuthorizer(DummyAuthorizer):
    """DummyAuthorizer whose users may have several valid passwords."""

    def __init__(self):
        DummyAuthorizer.__init__(self)
        self.passwords = {}

    def add_user_passwords(self, username, passwords, homedir):
        if passwords is None:
            self.add_anonymous(homedir, perm=PERMISSIONS)
        else:
            self.add_user(username, passwords[0], homedir, perm=PERMISSIONS)
            self.passwords[username] = list(passwords)

    def validate_authentication(self, username, password, handler):
        if username == "anonymous":
            if self.has_user("anonymous"):
                return
            raise AuthenticationFailed("Anonymous access not allowed.")
        if password not in self.passwords.get(username, ()):
            raise AuthenticationFailed("Authentication failed.")


class ScaleStore:
    """The scale's record store, kept in its read-back files.

    A CSV data file holds one record per line: date, type, line number, record number, delete
    flag (1 = delete), then the fields of the record type. A record is keyed by its record number
    and line number; a line with the delete flag set removes every line of that record number.
    The read-back file lists the kept lines ordered by record number. A BIN data file (label
    formats) is binary without record keys: the read-back file becomes its content.
    """

    DATA_FILE = re.compile(r"^(?P<prefix>.+?)D(?P<device>\d{3}|ALL)\.(?P<ext>CSV|BIN)$", re.IGNORECASE)
    NUMBER, LINE, DELETE_FLAG = 3, 2, 4

    @classmethod
    def match(cls, path):
        return cls.DATA_FILE.match(os.path.basename(path))

    @classmethod
    def readback_path(cls, path, m):
        return os.path.join(os.path.dirname(path), "%sUALL.%s" % (m.group("prefix"), m.group("ext")))

    @classmethod
    def take_in(cls, path):
        """Takes an uploaded data file into the store; returns the read-back file written."""
        m = cls.match(path)
        if not m:
            return None
        target = cls.readback_path(path, m)
        with open(path, "rb") as f:
            data = f.read()
        if m.group("ext").upper() == "BIN":
            with open(target, "wb") as f:
                f.write(data)
            return target
        records = {}
        if os.path.exists(target):
            with open(target, "rb") as f:
                for line in f.read().splitlines():
                    key = cls.key(line)
                    if key is not None:
                        records[key] = line
        for line in data.splitlines():
            key = cls.key(line)
            if key is None:
                continue
            fields = line.split(b",")
            if fields[cls.DELETE_FLAG].strip() == b"1":
                records = {k: v for k, v in records.items() if k[0] != key[0]}
            else:
                records[key] = line
        with open(target, "wb") as f:
            f.write(b"".join(records[k] + b"\r\n" for k in sorted(records)))
        return target

    @classmethod
    def key(cls, line):
        fields = line.split(b",")
        if len(fields) <= cls.DELETE_FLAG:
            return None
        try:
            return (int(fields[cls.NUMBER]), int(fields[cls.LINE] or 0))
        except ValueError:
            return None

    @classmethod
    def clear(cls, path):
        """A data file was deleted (delete all): empties the read-back file of its prefix."""
        m = cls.match(path)
        if not m:
            return None
        target = cls.readback_path(path, m)
        open(target, "wb").close()
        return target


class ScaleFtpHandler(FTPHandler):
    """FTP session of one client. The scale's own behaviour hooks in here."""

    def on_file_received(self, file):
        """A client finished uploading `file` (absolute path). Scale side: take it into the store."""
        logging.info("received %s", file)

    def on_file_sent(self, file):
        """A client finished downloading `file` (absolute path)."""
        logging.info("sent %s", file)


def build_server(host, port, root, handler_class=ScaleFtpHandler):
    authorizer = MultiPasswordAuthorizer()
    for user, passwords in USERS.items():
        home = os.path.join(root, user)
        os.makedirs(home, exist_ok=True)
        authorizer.add_user_passwords(user, passwords, home)
    handler_class.authorizer = authorizer
    handler_class.banner = "Scale FTP stand-in ready."
    handler_class.permit_foreign_addresses = False
    return FTPServer((host, port), handler_class)


def main():
    host = os.environ.get("FTP_STUB_HOST", "127.0.0.1")
    if not host.startswith("127."):
        sys.exit("FTP_STUB_HOST must be a 127.0.0.x address")
    port = int(os.environ.get("FTP_STUB_PORT", "2121"))
    root = os.environ.get("FTP_STUB_ROOT", "/tmp/synenia-ftp")
    logging.basicConfig(level=logging.INFO, format="%(asctime)s %(message)s")
    build_server(host, port, root).serve_forever()


# ==== SMFTP / RM5800 scale side: CSV store behind <PFX>0DALL.CSV / <PFX>0UALL.CSV,
# RM5800's media folders; see smftp_store.py ====
sys.path.insert(0, os.path.dirname(os.path.abspath(__file__)))
import smftp_store  # noqa: E402

_build_server_without_smftp = build_server


def build_server(host, port, root, handler_class=ScaleFtpHandler):
    server = _build_server_without_smftp(host, port, root, handler_class)
    smftp_store.install(handler_class, handler_class.authorizer, root)
    return server
# ==== end of SMFTP / RM5800 scale side ====


# ==== DPS scale side: ScaleStore for the DPS drivers' login (anonymous); uploads and
# deletes of the other logins go on to the SMFTP / RM5800 scale side above ====
DPS_USERS = ("anonymous",)
_build_server_without_dps = build_server


def install_dps(handler_class):
    if getattr(handler_class, "_dps_store_installed", False):
        return
    handler_class._dps_store_installed = True
    on_file_received = handler_class.on_file_received
    ftp_dele = handler_class.ftp_DELE
    ftp_retr = handler_class.ftp_RETR

    def dps_file(self, path):
        return self.username in DPS_USERS and ScaleStore.match(path) is not None

    def on_file_received_dps(self, file):
        if self.username not in DPS_USERS:
            return on_file_received(self, file)
        logging.info("received %s", file)
        target = ScaleStore.take_in(file)
        if target:
            logging.info("dps store %s -> %s", os.path.basename(file), os.path.basename(target))

    def ftp_dele_dps(self, path):
        # deleting a data file clears the records of its prefix, also when none was sent since
        if not dps_file(self, path):
            return ftp_dele(self, path)
        if os.path.exists(path):
            os.remove(path)
        logging.info("dps store cleared %s", os.path.basename(ScaleStore.clear(path)))
        self.respond("250 File removed.")
        return path

    def ftp_retr_dps(self, file):
        # the scale has a read-back file for every CSV prefix, empty while nothing is stored
        m = re.match(r"^(.+?)UALL\.CSV$", os.path.basename(file), re.IGNORECASE)
        if self.username in DPS_USERS and m and not os.path.exists(file):
            open(file, "wb").close()
        return ftp_retr(self, file)

    handler_class.on_file_received = on_file_received_dps
    handler_class.ftp_DELE = ftp_dele_dps
    handler_class.ftp_RETR = ftp_retr_dps


def build_server(host, port, root, handler_class=ScaleFtpHandler):
    server = _build_server_without_dps(host, port, root, handler_class)
    install_dps(handler_class)
    return server
# ==== end of DPS scale side ====


if __name__ == "__main__":
    main()
