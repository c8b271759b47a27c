#!/usr/bin/env python3
"""Stand-in for the payment operator's SOAP 1.1 services used by QuaraNor (016): coupons
(CouponsServiceSoap), loyalty (LoyaltyWSSoap), e-voucher (eVoucherWSSoap) and certificate issue
(ICertIssue). One HTTP server on 127.0.0.1 (port from argv, default 18300), one path per service:
/coupons, /loyalty, /evoucher, /certissue - the bratevel configuration points app_*_ws_address there.
State (kept while running, in memory): issued/used coupons, loyalty points per card, e-voucher stock
and open transactions (reserved until Confirm/Cancel), the terminals' certificates and e-voucher keys.
Certificates are signed from the terminal's PKCS#10 request with a local CA made at start (openssl),
the e-voucher key goes back RSA-encrypted with the terminal's key; the request MAC is checked
(FNV-1a 64 keyed "TID<tid>", as the PosBridge stand-in computes it)."""
import base64, datetime, hashlib, os, random, subprocess, sys, tempfile, threading, uuid
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

SVC_NS = 'http://paybridge-services.example/'
DATA_NS = 'http://pep.pl/'
WORK = tempfile.mkdtemp(prefix='quaranor-soap-')
lock = threading.Lock()

def openssl(*args, data=None):
    return subprocess.run(['openssl'] + list(args), input=data, capture_output=True, check=True).stdout

# ---- local CA ----
CA_KEY, CA_CRT = os.path.join(WORK, 'ca.key'), os.path.join(WORK, 'ca.crt')
openssl('req', '-x509', '-newkey', 'rsa:2048', '-nodes', '-keyout', CA_KEY, '-out', CA_CRT, '-days', '30', '-subj', '/CN=Stand-in payment CA')
CA_DER = openssl('x509', '-in', CA_CRT, '-outform', 'DER')

# ---- state ----
terminals = {}          # tid -> e-voucher key (16 bytes)
coupons = {}            # barcode -> dict(amount, pattern_id, serial, used, issue_trx, use_trx, valid_from, valid_to)
cards = {}              # pan -> points
loyalty_trx = {}        # trx_uuid -> (pan, points delta)
ev_stock = {'5900000000017': dict(name='Doładowanie 20', denomination=2000, stock=1000),
            '5900000000024': dict(name='Doładowanie 50', denomination=5000, stock=0)}
ev_open = {}            # trx_uuid -> list of (barcode, payment_method)
ev_sold = []            # (tid, barcode, datetime)
stan = [0]
AWARDS = [dict(award_id=1, award_symbol='KUBEK', award_description='Kubek', award_points=50, award_coupon='N'),
          dict(award_id=2, award_symbol='KUPON10', award_description='Kupon 10 zł', award_points=100, award_coupon='Y')]
PROMOTIONS = [dict(pattern_id=1, name='Rabat 10 zł', mode_description='kwota', type_description='MANUAL_AMOUNT'),
              dict(pattern_id=2, name='Rabat 5%', mode_description='procent', type_description='MANUAL_DISCOUNT')]

def next_stan():
    stan[0] += 1
    return stan[0]

def fnv_mac(tid, data):
    h = 1469598103934665603
    for b in b'TID' + tid.encode() + data:
        h = ((h ^ b) * 1099511628211) & 0xFFFFFFFFFFFFFFFF
    return h.to_bytes(8, 'big')

def tdes_ecb(key, data, decrypt=False):
    return subprocess.run(['openssl', 'enc', '-des-ede-ecb', '-K', key.hex(), '-nopad'] + (['-d'] if decrypt else []),
                       input=data, capture_output=True, check=True).stdout

# ---- XML helpers ----
def esc(s):
    return str(s).replace('&', '&amp;').replace('<', '&lt;').replace('>', '&gt;')

def el(name, value):
    """serialize value as the DataContractSerializer expects (dict = data contract in field order)"""
    if value is None:
        return ''
    if isinstance(value, dict):
        return '<%s>%s</%s>' % (name, ''.join(el(k, v) for k, v in value.items()), name)
    if isinstance(value, list):
        return '<%s>%s</%s>' % (name, ''.join(el(item_name, v) for item_name, v in value), name)
    if isinstance(value, bool):
        value = 'true' if value else 'false'
    if isinstance(value, datetime.datetime):
        value = value.strftime('%Y-%m-%dT%H:%M:%S')
    if isinstance(value, bytes):
        value = base64.b64encode(value).decode()
    return '<%s>%s</%s>' % (name, esc(value), name)

def envelope(inner):
    return ('<s:Envelope xmlns:s="http://schemas.xmlsoap.org/soap/envelope/"><s:Body>%s</s:Body></s:Envelope>' % inner).encode('utf-8')

def reply(op, members):
    return envelope('<%sResponse xmlns="%s">%s</%sResponse>' % (op, SVC_NS, ''.join(
        el(k, v).replace('<%s>' % k, '<%s xmlns="%s">' % (k, DATA_NS), 1) for k, v in members), op))

def resp(code='OK', info=None):
    return {'response_code': code, 'error_extended_information': info}

def find(body, name):
    for e in body.iter():
        if e.tag.split('}')[-1] == name:
            return e
    return None

def text(body, name, default=None):
    e = find(body, name)
    if e is None or e.get('{http://www.w3.org/2001/XMLSchema-instance}nil') == 'true':
        return default
    return e.text or ''

def num(body, name):
    v = text(body, name)
    return int(v) if v not in (None, '') else None

# ---- services ----
def coupons_op(op, b):
    tid = text(b, 'tid')
    trx = text(b, 'trx_uuid')
    if op == 'ConnectionTest':
        return [('ConnectionTestResult', resp())]
    if op in ('IssueVoucher2', 'IssueVoucher'):
        pattern = num(b, 'pattern_id') or 1
        amount = (num(b, 'coupon_amount') or 1000) * (num(b, 'amount_multiplier') or 1)
        barcode = '29%011d' % random.randrange(10 ** 10)
        now = datetime.datetime.now().replace(microsecond=0)
        coupons[barcode] = dict(amount=amount, pattern_id=pattern, serial='SN%06d' % (len(coupons) + 1), used=False,
                                issue_trx=trx, use_trx=None, valid_from=now, valid_to=now + datetime.timedelta(days=30), tid=tid)
        c = coupons[barcode]
        v = dict(barcode=barcode, amount=amount, valid_from=c['valid_from'], valid_to=c['valid_to'], serial_nr=c['serial'], footer_text='Kupon ważny 30 dni')
        return [(op + 'Result', resp())] + ([] if op.endswith('2') else [('rrn', '%012d' % next_stan())]) + [('voucher_details', v)]
    if op in ('UseVoucher2', 'UseVoucher'):
        c = coupons.get(text(b, 'barcode'))
        if c is None:
            return [(op + 'Result', resp('TRANSACTION_NOT_FOUND', 'Nieznany kupon'))]
        if c['used']:
            return [(op + 'Result', resp('GENERAL_SYSTEM_ERROR', 'Kupon już wykorzystany'))]
        c['used'], c['use_trx'] = True, trx
        v = dict(barcode=text(b, 'barcode'), amount=c['amount'], valid_from=c['valid_from'], valid_to=c['valid_to'], serial_nr=c['serial'], footer_text=None)
        return [(op + 'Result', resp())] + ([] if op.endswith('2') else [('rrn', '%012d' % next_stan())]) + [('voucher_details', v)]
    if op in ('Cancel2', 'Cancel'):
        for code, c in list(coupons.items()):
            if c['issue_trx'] == trx and not c['used']:
                del coupons[code]
            elif c['use_trx'] == trx:
                c['used'], c['use_trx'] = False, None
        return [(op + 'Result', resp())]
    if op == 'GetPromotionsList':
        now = datetime.datetime.now().replace(microsecond=0)
        lst = [('SPromotionsList', dict(pattern_id=p['pattern_id'], name=p['name'], valid_from=now, valid_to=now + datetime.timedelta(days=90),
                                        mode_description=p['mode_description'], type_description=p['type_description'])) for p in PROMOTIONS]
        return [('GetPromotionsListResult', resp()), ('promotions_list', lst)]
    if op == 'GetReportList':
        return [('GetReportListResult', resp()), ('report_list', [('SReportList', dict(report_id=1, report_type='ISSUED', report_name='Wydane kupony')),
                                                                   ('SReportList', dict(report_id=2, report_type='USED', report_name='Wykorzystane kupony'))])]
    if op == 'GetReport':
        used = text(b, 'report_id') == 'USED'
        lines = [('string', '%s %s %d' % (code, c['serial'], c['amount'])) for code, c in coupons.items() if c['used'] == used]
        return [('GetReportResult', resp()), ('report_lines', lines)]
    return None

def loyalty_details(tid, login, pan, amount=None, before=None, qty=None, award=None, voucher=None):
    return dict(amount=amount, operator_code=login, tid=tid, trx_datetime=datetime.datetime.now().replace(microsecond=0),
                points_before_trx=before, points_qty=qty, points_award=award, pan=pan, STAN=next_stan(), voucher=voucher,
                card_details=dict(client_group=1, expiration_date=datetime.datetime(2030, 12, 31), balance=cards.get(pan, 0)) if pan else None)

def loyalty_op(op, b):
    tid, login, trx, pan = text(b, 'tid'), num(b, 'login') or 0, text(b, 'trx_uuid'), text(b, 'pan')
    if op == 'ConnectionTest':
        return [('ConnectionTestResult', resp()), ('trx_details', loyalty_details(tid, login, None))]
    if op in ('AddPoints', 'CorrectPoints'):
        before = cards.get(pan, 0)
        delta = num(b, 'manual_points') if op == 'AddPoints' else -(num(b, 'points_redeemed') or 0)
        if delta is None:
            delta = (num(b, 'amount') or 0) // 100
        if before + delta < 0:
            return [(op + 'Result', resp('GENERAL_SYSTEM_ERROR', 'Za mało punktów')), ('trx_details', None)]
        cards[pan] = before + delta
        loyalty_trx[trx] = (pan, delta)
        return [(op + 'Result', resp()), ('trx_details', loyalty_details(tid, login, pan, num(b, 'amount'), before, delta))]
    if op == 'GetCardDetails':
        if pan not in cards:
            return [('GetCardDetailsResult', resp('TRANSACTION_NOT_FOUND', 'Nieznana karta')), ('trx_details', None)]
        return [('GetCardDetailsResult', resp()), ('trx_details', loyalty_details(tid, login, pan))]
    if op == 'AwardRedemption':
        award = next((a for a in AWARDS if a['award_symbol'] == text(b, 'award_symbol')), None)
        before = cards.get(pan, 0)
        if award is None:
            return [('AwardRedemptionResult', resp('TRANSACTION_NOT_FOUND', 'Nieznana nagroda')), ('trx_details', None)]
        cost = award['award_points'] * (num(b, 'award_quantity') or 1)
        if before < cost:
            return [('AwardRedemptionResult', resp('GENERAL_SYSTEM_ERROR', 'Za mało punktów')), ('trx_details', None)]
        cards[pan] = before - cost
        loyalty_trx[trx] = (pan, -cost)
        return [('AwardRedemptionResult', resp()), ('trx_details', loyalty_details(tid, login, pan, None, before, -cost, cost))]
    if op == 'Cancel':
        if trx in loyalty_trx:
            p, delta = loyalty_trx.pop(trx)
            cards[p] -= delta
        return [('CancelResult', resp())]
    if op == 'GetAwardList':
        return [('GetAwardListResult', resp()), ('award_list', [('SAwardList', dict(a)) for a in AWARDS])]
    if op == 'GetReportList':
        return [('GetReportListResult', resp()), ('report_list', [('SReportList', dict(report_id=1, report_type='POINTS', report_name='Stan punktów'))])]
    if op == 'GetReport':
        return [('GetReportResult', resp()), ('report_lines', [('string', '%s %d' % (p, pts)) for p, pts in cards.items()])]
    return None

def evoucher_op(op, b):
    tid, login, trx = text(b, 'tid'), num(b, 'login') or 0, text(b, 'trx_uuid')
    now = datetime.datetime.now().replace(microsecond=0)
    if op == 'ConnectionTest':
        return [('ConnectionTestResult', resp()), ('trx_details', dict(response_code='OK', voucher=None, operator_code=login,
                payment_method='PAYMENT_CASH', STAN=0, tid=tid, trx_datetime=now))]
    if op == 'IssueVoucher':
        product = ev_stock.get(text(b, 'barcode'))
        if product is None:
            return [('IssueVoucherResult', resp('UNKNOWN_PRODUCT_CODE', 'Nieznany produkt'))]
        reserved = sum(1 for items in ev_open.values() for code, _ in items if code == text(b, 'barcode'))
        if product['stock'] - reserved <= 0:
            return [('IssueVoucherResult', resp('PRODUCT_OUT_OF_STOCK', 'Brak produktu'))]
        ev_open.setdefault(trx, []).append((text(b, 'barcode'), text(b, 'payment_method')))
        return [('IssueVoucherResult', resp())]
    if op == 'Confirm':
        items = ev_open.pop(trx, None)
        if not items:
            return [('ConfirmResult', resp('TRANSACTION_NOT_FOUND', 'Brak transakcji')), ('trx_details', None)]
        key = terminals.get(tid)
        if key is None:
            return [('ConfirmResult', resp('PREPAID_KEY_NOT_DOWNLOADED', 'Terminal bez klucza')), ('trx_details', None)]
        details = []
        for code, method in items:
            p = ev_stock[code]
            p['stock'] -= 1
            ev_sold.append((tid, code, now))
            charge = ''.join(random.choice('0123456789') for _ in range(14)).encode() + b'\x80'
            charge += b'\0' * (-len(charge) % 8)
            details.append(('STrxDetails', dict(response_code='OK', voucher=dict(denomination=p['denomination'], charge_code=tdes_ecb(key, charge).hex().upper(),
                            coupon_name=p['name'], serial_number='EV%08d' % next_stan(), exhibitor_name='Operator', charge_instruction='Wpisz kod doładowania',
                            validity_date=now + datetime.timedelta(days=365)), operator_code=login, payment_method=method or 'PAYMENT_CASH',
                            STAN=stan[0], tid=tid, trx_datetime=now)))
        return [('ConfirmResult', resp()), ('trx_details', details)]
    if op == 'Cancel':
        ev_open.pop(trx, None)
        return [('CancelResult', resp())]
    if op == 'GetReportList':
        return [('GetReportListResult', resp()), ('report_list', [('SReportList', dict(report_id=1, report_type='SALES', report_name='Sprzedaż e-voucherów'))])]
    if op == 'GetReport':
        lines = [('string', '%s %s %s' % (t, c, d.strftime('%Y-%m-%d %H:%M'))) for t, c, d in ev_sold if t == tid]
        if not lines:
            return [('GetReportResult', resp('EMPTY_REPORT', 'Pusty raport')), ('report_lines', None)]
        return [('GetReportResult', resp()), ('report_lines', lines)]
    return None

def certissue(b):
    tid = text(b, 'tid')
    pkcs10 = base64.b64decode(text(b, 'pkcs10'))
    mac = base64.b64decode(text(b, 'mac'))
    if mac != fnv_mac(tid, hashlib.sha256(pkcs10).digest()):
        raise ValueError('Nieprawidłowy MAC żądania')
    csr = os.path.join(WORK, 'req_%s.pem' % tid)
    with open(csr, 'wb') as f:
        b64 = b''.join(pkcs10.split(b'-----')[2].split())
        f.write(b'-----BEGIN CERTIFICATE REQUEST-----\n' + b'\n'.join(b64[i:i + 64] for i in range(0, len(b64), 64)) + b'\n-----END CERTIFICATE REQUEST-----\n')
    cert = openssl('x509', '-req', '-in', csr, '-CA', CA_CRT, '-CAkey', CA_KEY, '-CAcreateserial', '-days', '365', '-outform', 'DER')
    pub = openssl('req', '-in', csr, '-pubkey', '-noout')
    pubfile = os.path.join(WORK, 'pub_%s.pem' % tid)
    with open(pubfile, 'wb') as f:
        f.write(pub)
    key = os.urandom(16)
    terminals[tid] = key
    tmpkey = bytes(ord(c) for c in tid[:8]) + bytes((~ord(c)) & 0xFF for c in tid[:8])
    ev_key = tdes_ecb(tmpkey, key)
    ev_key_enc = openssl('pkeyutl', '-encrypt', '-pubin', '-inkey', pubfile, '-pkeyopt', 'rsa_padding_mode:pkcs1', data=ev_key)
    result = dict(tid=tid, oid='OID%s' % tid, client_auth_cert=cert, server_auth_cert=CA_DER, ev_key_enc=ev_key_enc)
    return envelope('<GetCryptDataResponse xmlns="http://tempuri.org/"><GetCryptDataResult xmlns:a="%s">%s</GetCryptDataResult></GetCryptDataResponse>'
                    % (DATA_NS, ''.join(el('a:' + k, v) for k, v in result.items())))

SERVICES = {'/coupons': coupons_op, '/loyalty': loyalty_op, '/evoucher': evoucher_op}

class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        data = self.rfile.read(int(self.headers.get('Content-Length', 0)))
        try:
            env = ET.fromstring(data)
            body = next(e for e in env if e.tag.endswith('}Body'))[0]
            op = body.tag.split('}')[-1]
            with lock:
                if self.path.rstrip('/') == '/certissue':
                    out = certissue(body)
                else:
                    members = SERVICES[self.path.rstrip('/')](op, body)
                    if members is None:
                        raise KeyError('Nieobsługiwana operacja ' + op)
                    out = reply(op, members)
            code = 200
        except Exception as ex:
            out = envelope('<s:Fault><faultcode>s:Server</faultcode><faultstring>%s</faultstring></s:Fault>' % esc(ex))
            code = 500
        self.send_response(code)
        self.send_header('Content-Type', 'text/xml; charset=utf-8')
        self.send_header('Content-Length', str(len(out)))
        self.end_headers()
        self.wfile.write(out)

    def log_message(self, fmt, *args):
        sys.stderr.write('%s %s\n' % (self.path, fmt % args))

if __name__ == '__main__':
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 18300
    ThreadingHTTPServer(('127.0.0.1', port), Handler).serve_forever()
