"""Stand-in for the scale side of the SMFTP (SM-120) and RM5800 scales' FTP servers: the store
of records behind their CSV files. Imported by ftp_server.py (section "SMFTP / RM5800 scale side").

- An uploaded `<PFX>0DALL.CSV` (SMFTP; RM5800 uploads `<PFX>0UALL.CSV` itself) is taken into the
  store of that prefix and the upload file is consumed: each line is a record; the record key is
  column 1 (for some prefixes more columns, LAYOUT), the delete flag column 2 (0 = keep). Lines of
  one upload with the same key form one record (multi-line records: ingredients, messages, ...),
  replacing that record in the store; a set delete flag removes it.
- `<PFX>0UALL.CSV` always holds the store (the read-back file); it exists for every prefix, empty
  while nothing was stored.
- DELE of `<PFX>0DALL.CSV` or `<PFX>0UALL.CSV` clears the store of that prefix (delete all) and
  leaves an empty read-back file.
- Only files in the login's home folder count (files in subfolders are plain files).
- RM5800's two logins (admin for CSV, administrator for media) see one file system, with the
  media folders preset/, video/ and image_mg/.
The store lives on disk in `<home>/.scale/<PFX>.CSV`, so it survives a restart.
"""
import csv
import io
import logging
import os
import re
import threading

NAME = re.compile(r"^([A-Z]{3}[0-9])([DU])ALL\.CSV$", re.IGNORECASE)
# prefix -> (key columns, delete flag column), 0-based; the rest: ((0,), 1)
LAYOUT = {
    "PFF0": ((0, 1), 4),   # print format field: format number, field code; flag after Y and its own flag
    "PLL0": ((0, 2), 1),   # RM5800 playlist entry: playlist number, file number
    "PLC0": ((0, 1), 2),   # RM5800 PLU container: main group, PLU
    "TEX0": ((0,), 2),     # text: text number; its line number comes before the flag
}
MEDIA_FOLDERS = ("preset", "video", "image_mg")
_lock = threading.Lock()


def _rows(data):
    # byte-transparent: the store keeps the scale's own code page; as the scale reads the file, a UTF-8
    # byte-order mark (RM5800's writer puts one before its first line) is no part of a record, and only
    # CR/LF end a line (not the byte 0x85 of a UTF-8 character, which latin-1 makes a line break)
    text = data.removeprefix(b"\xef\xbb\xbf").decode("latin-1")
    for line in re.split(r"\r\n|\r|\n", text):
        if line.strip():
            cells = next(csv.reader(io.StringIO(line)), [])
            yield line, cells


def _store_path(folder, prefix):
    return os.path.join(folder, ".scale", prefix.upper() + ".CSV")


def _read(path):
    try:
        with open(path, "rb") as f:
            return f.read()
    except FileNotFoundError:
        return b""


def _write(folder, prefix, lines):
    data = "".join(line + "\r\n" for line in lines).encode("latin-1")
    store = _store_path(folder, prefix)
    os.makedirs(os.path.dirname(store), exist_ok=True)
    for path in (store, os.path.join(folder, prefix.upper() + "UALL.CSV")):
        with open(path, "wb") as f:
            f.write(data)


def received(path):
    """An upload finished; take an SMFTP/RM5800 data file into the store. True if it was one."""
    m = NAME.match(os.path.basename(path))
    if not m:
        return False
    prefix, folder = m.group(1).upper(), os.path.dirname(path)
    keys, flag = LAYOUT.get(prefix, ((0,), 1))
    with _lock:
        records = {}
        for line, cells in _rows(_read(_store_path(folder, prefix))):
            records.setdefault(tuple(cells[k] for k in keys if k < len(cells)), []).append(line)
        upload = {}
        for line, cells in _rows(_read(path)):
            key = tuple(cells[k].strip() for k in keys if k < len(cells))
            deleting = len(cells) > flag and cells[flag].strip() not in ("", "0")
            upload.setdefault(key, [deleting, []])
            upload[key][0] = upload[key][0] or deleting
            upload[key][1].append(line)
        for key, (deleting, lines) in upload.items():
            records.pop(key, None)
            if not deleting:
                records[key] = lines
        if m.group(2).upper() == "D":
            os.remove(path)
        _write(folder, prefix, [line for lines in records.values() for line in lines])
    logging.info("scale store %s: %d records", prefix, len(records))
    return True


def deleted_all(path):
    """DELE of an SMFTP/RM5800 data file: clear the store of its prefix. True if it was one."""
    m = NAME.match(os.path.basename(path))
    if not m:
        return False
    prefix, folder = m.group(1).upper(), os.path.dirname(path)
    with _lock:
        if m.group(2).upper() == "D" and os.path.exists(path):
            os.remove(path)
        _write(folder, prefix, [])
    logging.info("scale store %s: cleared", prefix)
    return True


def install(handler_class, authorizer, root):
    """Hooks the store into the FTP handler and gives RM5800's media login the CSV login's home."""
    admin_home = os.path.join(root, "admin")
    for folder in MEDIA_FOLDERS:
        os.makedirs(os.path.join(admin_home, folder), exist_ok=True)
    if authorizer.has_user("administrator"):
        authorizer.user_table["administrator"]["home"] = admin_home

    if getattr(handler_class, "_smftp_store_installed", False):
        return
    handler_class._smftp_store_installed = True
    on_file_received = handler_class.on_file_received
    ftp_dele = handler_class.ftp_DELE
    ftp_retr = handler_class.ftp_RETR

    def in_home(self, path):
        # only the scale's own files in the login's home folder, not files in subfolders
        return os.path.realpath(os.path.dirname(path)) == os.path.realpath(self.fs.root)

    def on_file_received_with_store(self, file):
        on_file_received(self, file)
        if in_home(self, file):
            received(file)

    def ftp_dele_with_store(self, path):
        if NAME.match(os.path.basename(path)) and in_home(self, path):
            deleted_all(path)
            self.respond("250 File removed.")
            return path
        return ftp_dele(self, path)

    def ftp_retr_with_store(self, file):
        # the scale has a read-back file for every prefix, empty while its store is empty
        m = NAME.match(os.path.basename(file))
        if m and m.group(2).upper() == "U" and in_home(self, file) and not os.path.exists(file):
            with _lock:
                _write(os.path.dirname(file), m.group(1).upper(), [])
        return ftp_retr(self, file)

    handler_class.ftp_RETR = ftp_retr_with_store
    handler_class.on_file_received = on_file_received_with_store
    handler_class.ftp_DELE = ftp_dele_with_store
