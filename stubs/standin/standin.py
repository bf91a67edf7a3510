#!/usr/bin/env python3
"""
STAND-IN for three outside servers the library talks to, none of which can be had here:
QQ's sign-in service (ptlogin2.qq.com and its subdomains, graph.qq.com, wiki.connect.qq.com,
qzs.qzone.qq.com), the game's web API (any other host) and the update list
(service.example/qqfightupdate/...). Test data only; it never calls any real host.

It is an HTTP proxy on 127.0.0.1. It answers absolute-form requests (GET http://host/path) and
CONNECT host:443, after which it speaks TLS with a certificate for that host, made on demand by
openssl and signed by the local CA in the cert dir (ca.crt, ca.key), and reads the inner requests.
Every reply carries Connection: close.

Usage: standin.py --data FILE --certs DIR [--port N] [--port-file FILE]
  --port 0 (the default) takes a free port; the port is printed and written to --port-file.

Data file (JSON):
  {"accounts": {"10001": {"nick": "Tester"}},
   "updates": "<xml text of the update list>",
   "game": {"<key>": <body>, ...}}
A game key is the full URL, or the path+query without its leading "/", or a prefix of either
(the longest prefix wins). A body is a string (sent as is) or JSON; {"seq": [b1, b2, ...]}
answers b1, then b2, ..., the last one repeating.

Control (host standin.control, through the proxy):
  POST http://standin.control/data      JSON body replaces the data
  GET  http://standin.control/requests  JSON list of the URLs requested so far, in order
  POST http://standin.control/reset     clears that list
"""
import argparse
import json
import os
import re
import secrets
import socket
import ssl
import subprocess
import sys
import threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

LOCK = threading.Lock()
STATE = {"data": {}, "requests": [], "seq": {}}
CERT_LOCK = threading.Lock()
CERT_DIR = ""
CONTEXTS = {}

SIGNIN_HOSTS = ("ptlogin2.qq.com", "graph.qq.com", "wiki.connect.qq.com", "qzs.qzone.qq.com")
WIKI_TITLE = "QQ登录WiKi百科Connect"  # the text QZoneLoginWeb.WapDoSetp3 looks for


def tls_context(host):
    """A server TLS context for host, its certificate made once and cached."""
    with CERT_LOCK:
        if host in CONTEXTS:
            return CONTEXTS[host]
        key, csr, crt, ext = (os.path.join(CERT_DIR, host + s) for s in (".key", ".csr", ".crt", ".ext"))
        if not os.path.exists(crt):
            with open(ext, "w") as f:
                f.write("subjectAltName=DNS:%s\nbasicConstraints=CA:FALSE\n"
                        "keyUsage=digitalSignature,keyEncipherment\nextendedKeyUsage=serverAuth\n" % host)
            quiet = {"stdout": subprocess.DEVNULL, "stderr": subprocess.DEVNULL, "check": True}
            subprocess.run(["openssl", "req", "-new", "-newkey", "rsa:2048", "-nodes", "-keyout", key,
                            "-out", csr, "-subj", "/CN=" + host], **quiet)
            subprocess.run(["openssl", "x509", "-req", "-in", csr, "-CA", os.path.join(CERT_DIR, "ca.crt"),
                            "-CAkey", os.path.join(CERT_DIR, "ca.key"), "-set_serial", "0x" + secrets.token_hex(8),
                            "-days", "30", "-sha256", "-extfile", ext, "-out", crt], **quiet)
        ctx = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
        ctx.load_cert_chain(crt, key)
        CONTEXTS[host] = ctx
        return ctx


def cookie(name, value):
    return ("Set-Cookie", "%s=%s; Domain=ptlogin2.qq.com; Path=/" % (name, value))


def page(title):
    return ('<!DOCTYPE html><html><head><meta charset="utf-8"><title>%s</title></head>'
            '<body>%s</body></html>' % (title, title))


def first(query, name):
    return query.get(name, [""])[0]


def uin_salt(uin):
    """The account as 8 big-endian bytes written \\xNN, as the check reply carries it."""
    try:
        number = int(uin)
    except ValueError:
        number = 0
    return "".join("\\x%02x" % b for b in (number % 2 ** 64).to_bytes(8, "big"))


def signin(method, host, path, query, form, cookie_header):
    """(status, body, content type, extra headers) for the sign-in hosts."""
    accounts = STATE["data"].get("accounts") or {}
    q = parse_qs(query, keep_blank_values=True)
    if path.endswith("/xlogin") or path.endswith("/check_sig"):
        headers = [cookie("pt_login_sig", "standin_login_sig")]
        uin = first(q, "uin")
        if path.endswith("/check_sig") and uin in accounts:
            # the next URL of a successful login: the session cookies GetLocation reads
            for name, value in (("p_skey", "standin_pskey_" + uin), ("skey", "standin_skey_" + uin),
                                ("uin", "o" + uin), ("p_uin", "o" + uin), ("ptui_loginuin", uin),
                                ("pt4_token", "standin_pt4token"), ("qrsig", "standin_qrsig")):
                headers.append(cookie(name, value))
        return 200, page("ptlogin2"), "text/html", headers
    if path == "/check":
        # fields, unquoted: code, vcode, salt, verifysession, randsalt, ptdrvs, sid
        uin = first(q, "uin")
        if uin in accounts:
            body = "ptui_checkVC(0,!ABC,%s,standin_verifysession,2,standin_ptdrvs,standin_sid)" % uin_salt(uin)
        else:
            body = "ptui_checkVC(1,,%s,,0,,)" % uin_salt("0")
        return 200, body, "application/javascript", []
    if path == "/login":
        # fields, unquoted: code, 0, next URL, 0, message, nick
        uin = first(q, "u")
        if uin in accounts:
            nick = str((accounts[uin] or {}).get("nick", ""))
            next_url = ("https://ptlogin2.qq.com/check_sig?pttype=1&uin=%s&service=login"
                        "&nodirect=0&ptsigx=standin&daid=5" % uin)
            body = "ptuiCB(0,0,%s,0,login ok, %s)" % (next_url, nick)
        else:
            body = "ptuiCB(10009,0,,0,account does not exist, )"
        return 200, body, "application/javascript", []
    if host == "graph.qq.com" and path == "/oauth2.0/authorize" and method == "POST":
        # only with the session cookies check_sig set, sent in the Cookie header
        jar = dict(p.strip().split("=", 1) for p in cookie_header.split(";") if "=" in p)
        uin = jar.get("uin", "")[1:]
        if uin not in accounts or jar.get("p_skey") != "standin_pskey_" + uin:
            return 403, "not signed in", "text/plain", []
        redirect = first(parse_qs(form, keep_blank_values=True), "redirect_uri")
        if not redirect:
            return 400, "no redirect_uri", "text/plain", []
        location = redirect + ("&" if "?" in redirect else "?") + "code=standin_code"
        return 302, "", "text/html", [("Location", location)]
    if host == "wiki.connect.qq.com":
        return 200, page(WIKI_TITLE), "text/html", []
    return 200, page("ok"), "text/html", []


def game(url, path_query):
    """(status, body, content type) for the game's web API, looked up in data["game"]."""
    table = STATE["data"].get("game") or {}
    key = None
    if url in table:
        key = url
    elif path_query in table:
        key = path_query
    else:
        prefixes = [k for k in table if url.startswith(k) or path_query.startswith(k)]
        if prefixes:
            key = max(prefixes, key=len)
    if key is None:
        return 404, "no stand-in answer for " + url, "text/plain"
    body = table[key]
    if isinstance(body, dict) and list(body) == ["seq"] and body["seq"]:
        with LOCK:
            n = STATE["seq"].get(key, 0)
            STATE["seq"][key] = n + 1
        body = body["seq"][min(n, len(body["seq"]) - 1)]
    if not isinstance(body, str):
        return 200, json.dumps(body), "application/json"
    if body.startswith("<"):
        return 200, body, "text/xml"
    try:
        json.loads(body)
        return 200, body, "application/json"
    except ValueError:
        return 200, body, "text/plain"


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"
    tunnel = None  # inside a CONNECT tunnel: the host (with ":port" unless 443)

    def log_message(self, *args):
        pass

    def do_CONNECT(self):
        self.close_connection = True
        host, _, port = self.path.lower().partition(":")
        if not re.fullmatch(r"[a-z0-9.-]+", host) or not re.fullmatch(r"[0-9]*", port):
            self.reply(400, "bad CONNECT target")
            return
        ctx = tls_context(host)
        self.wfile.write(b"HTTP/1.1 200 Connection established\r\n\r\n")
        try:
            tls = ctx.wrap_socket(self.connection, server_side=True)
        except (ssl.SSLError, OSError):
            return
        inner = Handler.__new__(Handler)
        inner.tunnel = host if port in ("", "443") else host + ":" + port
        try:
            Handler.__init__(inner, tls, self.client_address, self.server)
        except (ssl.SSLError, OSError):
            pass
        finally:
            try:
                tls.shutdown(socket.SHUT_WR)
            except OSError:
                pass
            tls.close()

    def do_GET(self):
        self.close_connection = True
        length = int(self.headers.get("Content-Length") or 0)
        form = self.rfile.read(length).decode("utf-8", "replace") if length else ""
        if self.tunnel:
            url = "https://" + self.tunnel + self.path
        elif self.path.startswith(("http://", "https://")):
            url = self.path
        else:
            url = "http://" + self.headers.get("Host", "") + self.path
        parts = urlsplit(url)
        host = (parts.hostname or "").lower()
        path_query = parts.path + ("?" + parts.query if parts.query else "")
        if host == "standin.control":
            self.control(parts.path, form)
            return
        with LOCK:
            STATE["requests"].append(url)
        if host == "service.example" and parts.path.startswith("/qqfightupdate/"):
            self.reply(200, STATE["data"].get("updates", ""), "text/xml")
        elif host in SIGNIN_HOSTS or host.endswith(".ptlogin2.qq.com"):
            status, body, ctype, headers = signin(self.command, host, parts.path, parts.query, form,
                                                   self.headers.get("Cookie", ""))
            self.reply(status, body, ctype, headers)
        else:
            status, body, ctype = game(url, path_query[1:] if path_query.startswith("/") else path_query)
            self.reply(status, body, ctype)

    do_POST = do_GET

    def control(self, path, body):
        if self.command == "POST" and path == "/data":
            try:
                data = json.loads(body)
            except ValueError as e:
                self.reply(400, "bad JSON: %s" % e)
                return
            if not isinstance(data, dict):
                self.reply(400, "data must be a JSON object")
                return
            with LOCK:
                STATE["data"] = data
                STATE["seq"] = {}
            self.reply(200, "ok")
        elif self.command == "GET" and path == "/requests":
            with LOCK:
                self.reply(200, json.dumps(STATE["requests"]), "application/json")
        elif self.command == "POST" and path == "/reset":
            with LOCK:
                STATE["requests"] = []
            self.reply(200, "ok")
        else:
            self.reply(404, "unknown control request")

    def reply(self, status, body, ctype="text/plain", headers=()):
        data = body.encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", ctype + "; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.send_header("Connection", "close")
        self.send_header("Proxy-Connection", "close")
        for name, value in headers:
            self.send_header(name, value)
        self.end_headers()
        self.wfile.write(data)
        self.wfile.flush()


def main():
    global CERT_DIR
    parser = argparse.ArgumentParser(description="Stand-in for the sign-in service, game API and update list.")
    parser.add_argument("--data", required=True)
    parser.add_argument("--certs", required=True, help="folder holding ca.crt and ca.key")
    parser.add_argument("--port", type=int, default=0)
    parser.add_argument("--port-file")
    args = parser.parse_args()
    CERT_DIR = args.certs
    with open(args.data, encoding="utf-8") as f:
        STATE["data"] = json.load(f)
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    server.daemon_threads = True
    port = server.server_address[1]
    print(port, flush=True)
    if args.port_file:
        with open(args.port_file + ".tmp", "w") as f:
            f.write("%d\n" % port)
        os.replace(args.port_file + ".tmp", args.port_file)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == "__main__":
    sys.exit(main())
