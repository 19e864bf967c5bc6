#!/usr/bin/python3
# SMTP stand-in for the mail server that SPM.Web's password recovery names (smtp.gmail.com:587, SSL, a login):
# Debian's python3-aiosmtpd on 127.0.0.1 with STARTTLS (the certificate start.sh makes) and AUTH that accepts any
# login; each message is written as a file to the mail folder.
# Usage: smtp.py HOST PORT CERT KEY MAILDIR PIDFILE (the pid is written once the port is bound)
import os, ssl, sys, threading, time
from aiosmtpd.controller import Controller
from aiosmtpd.smtp import AuthResult

host, port, cert, key, maildir, pidfile = sys.argv[1:7]
os.makedirs(maildir, exist_ok=True)


class SaveToFolder:
    async def handle_DATA(self, server, session, envelope):
        name = os.path.join(maildir, '%d.eml' % time.time_ns())
        with open(name + '.tmp', 'wb') as f:
            f.write(envelope.original_content)
        os.rename(name + '.tmp', name)
        return '250 OK'


tls = ssl.create_default_context(ssl.Purpose.CLIENT_AUTH)
tls.load_cert_chain(cert, key)
tls.minimum_version = ssl.TLSVersion.TLSv1  # Mono's SmtpClient speaks TLS 1.0 only
tls.set_ciphers('DEFAULT:@SECLEVEL=0')
Controller(SaveToFolder(), hostname=host, port=int(port), tls_context=tls, require_starttls=True,
           authenticator=lambda *args: AuthResult(success=True)).start()
with open(pidfile, 'w') as f:
    f.write(str(os.getpid()))
threading.Event().wait()
