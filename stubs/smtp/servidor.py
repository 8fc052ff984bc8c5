#!/usr/bin/python3
# Stands in for the mail server that EnvioSMTP names (smtp.gmail.com:587), which can't be reached from here:
# an SMTP server on 127.0.0.1 (Debian's python3-aiosmtpd) that offers STARTTLS and then AUTH (any login is
# accepted), as SmtpClient asks, and keeps each message it receives as a .eml file in the folder given.
# Its certificate (cert.pem, for 127.0.0.1) and key are made with openssl in that folder when absent;
# Mono must trust it: HOME=<folder> cert-sync --user <folder>/cert.pem, and run the caller with that HOME.
# Usage: /usr/bin/python3 stubs/smtp/servidor.py PASTA [PORTA]   (PORTA defaults to 2525; stop with Ctrl-C)
import os, ssl, subprocess, sys, time, warnings
from aiosmtpd.controller import Controller
from aiosmtpd.smtp import AuthResult

pasta = os.path.abspath(sys.argv[1])
porta = int(sys.argv[2]) if len(sys.argv) > 2 else 2525
cert, chave = os.path.join(pasta, "cert.pem"), os.path.join(pasta, "chave.pem")
os.makedirs(pasta, exist_ok=True)
if not os.path.exists(cert):
    subprocess.run(["openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-days", "100", "-subj", "/CN=127.0.0.1",
                    "-addext", "subjectAltName=IP:127.0.0.1", "-keyout", chave, "-out", cert],
                   check=True, stderr=subprocess.DEVNULL)


class Guarda:
    async def handle_DATA(self, server, session, envelope):
        nome = os.path.join(pasta, "%d-%d.eml" % (time.time_ns(), os.getpid()))
        with open(nome + ".tmp", "wb") as f:
            f.write(envelope.original_content)
        os.rename(nome + ".tmp", nome)
        return "250 OK"


contexto = ssl.create_default_context(ssl.Purpose.CLIENT_AUTH)
contexto.load_cert_chain(cert, chave)
# Mono's SmtpClient asks SslStream for SslProtocols.Default (TLS 1.0), whose MD5-SHA1 signature OpenSSL 3 refuses
# unless the security level is 0.
warnings.simplefilter("ignore", DeprecationWarning)
contexto.minimum_version = ssl.TLSVersion.TLSv1
contexto.set_ciphers("DEFAULT:@SECLEVEL=0")
servidor = Controller(Guarda(), hostname="127.0.0.1", port=porta, tls_context=contexto, require_starttls=True,
                      authenticator=lambda *a: AuthResult(success=True), auth_required=True)
servidor.start()
print("SMTP em 127.0.0.1:%d, mensagens em %s" % (porta, pasta), flush=True)
try:
    while True:
        time.sleep(3600)
except KeyboardInterrupt:
    servidor.stop()
