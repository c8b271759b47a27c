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

Scale behaviour (an uploaded data file taken into the scale's store, read-back files rewritten)
is added on top by overriding ScaleFtpHandler.on_file_received / ScaleFtpHandler.on_file_sent.
"""
import logging
import os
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


if __name__ == "__main__":
    main()
