#!/usr/bin/python3
"""Stand-in for the mail provider's SMTP server, where CorreoController sends.

Listens on 127.0.0.1:587 with STARTTLS (a self-signed certificate for localhost, made on the first
start), accepts any login in place of the provider's sign-in, and writes each message into the
Maildir stubs/maildir. Runs with Debian's python3-aiosmtpd; ./run.sh starts it.
"""
import os
import ssl
import subprocess
import time

from aiosmtpd.controller import Controller
from aiosmtpd.handlers import Mailbox
from aiosmtpd.smtp import AuthResult

here = os.path.dirname(os.path.abspath(__file__))
cert, key = os.path.join(here, "localhost.crt"), os.path.join(here, "localhost.key")
if not os.path.exists(cert):
    subprocess.run(["openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-days", "3650",
                    "-subj", "/CN=localhost", "-addext", "subjectAltName=DNS:localhost",
                    "-keyout", key, "-out", cert], check=True, capture_output=True)
tls = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
tls.minimum_version = ssl.TLSVersion.TLSv1
tls.set_ciphers("DEFAULT:@SECLEVEL=0")  # Mono's TLS cannot finish a handshake under OpenSSL 3's defaults
tls.load_cert_chain(cert, key)

Controller(Mailbox(os.path.join(here, "maildir")),
           hostname="127.0.0.1", port=587, tls_context=tls, require_starttls=True,
           authenticator=lambda *login: AuthResult(success=True)).start()
while True:
    time.sleep(3600)
