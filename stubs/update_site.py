#!/usr/bin/env python3
"""Stand-in for the update site www.dallevik.example (see README): an HTTP server on 127.0.0.1
that serves the files of a folder by the request's URL path. The program reaches it as its proxy
(http_proxy=http://127.0.0.1:PORT), so requests come with absolute URLs.
Usage: update_site.py FOLDER [PORT]"""
import functools
import http.server
import sys
import urllib.parse


class Handler(http.server.SimpleHTTPRequestHandler):
    def translate_path(self, path):
        return super().translate_path(urllib.parse.urlsplit(path).path)


if __name__ == '__main__':
    port = int(sys.argv[2]) if len(sys.argv) > 2 else 8080
    handler = functools.partial(Handler, directory=sys.argv[1])
    http.server.ThreadingHTTPServer(('127.0.0.1', port), handler).serve_forever()
