#!/usr/bin/env python3
# Plain stand-in for the maker's web server, which cannot be had: it serves the version file that
# CheckVersionUtil reads (.../documents/fbackup/version.xml, element LATEST_RELEASE_VERSION) and takes
# the usage data that CollectUserStatisticDataUtil sends (.../documents/product/submit_usage_data?...),
# appending each query line to a log file. The program's addresses stay as they are: it is reached
# as an HTTP proxy (http_proxy=http://127.0.0.1:PORT), so requests arrive with the absolute URL.
#
#   python3 vendor_web.py PORT USAGE_LOG [LATEST_RELEASE_VERSION]
#
# The version comes from the third argument, else from the environment variable MIRITIX_LATEST_VERSION.
import os
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import urlsplit


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        if url.path == "/documents/fbackup/version.xml":
            body = ("<?xml version=\"1.0\"?>\n<VERSION><LATEST_RELEASE_VERSION>%s</LATEST_RELEASE_VERSION></VERSION>\n"
                    % VERSION).encode()
            self.reply(200, "text/xml", body)
        elif url.path == "/documents/product/submit_usage_data":
            with open(USAGE_LOG, "a") as f:
                f.write(url.query + "\n")
            self.reply(200, "text/plain", b"OK")
        else:
            self.reply(404, "text/plain", b"Not found")

    def reply(self, status, content_type, body):
        self.send_response(status)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == "__main__":
    PORT, USAGE_LOG = int(sys.argv[1]), sys.argv[2]
    VERSION = sys.argv[3] if len(sys.argv) > 3 else os.environ["MIRITIX_LATEST_VERSION"]
    HTTPServer(("127.0.0.1", PORT), Handler).serve_forever()
