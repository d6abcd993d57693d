#!/usr/bin/env python3
# Stand-in for the update server of Prima Nota Updater: python3's http.server on 127.0.0.1 serving
# version.txt ("VERSION!...") and versions/VERSION.zip, a release made at start: the stand-in
# application (App.cs, built with mcs as "Prima Nota.exe") and a file in a subfolder.
# Usage: server.py VERSION PORT [SECONDS]; SECONDS holds each zip download that long before it starts.
import functools, http.server, os, subprocess, sys, tempfile, time, zipfile

version, port = sys.argv[1], int(sys.argv[2])
hold = float(sys.argv[3]) if len(sys.argv) > 3 else 0
root = tempfile.mkdtemp()


class Handler(http.server.SimpleHTTPRequestHandler):
    def do_GET(self):
        if self.path.endswith('.zip'):
            time.sleep(hold)
        super().do_GET()


server = http.server.HTTPServer(('127.0.0.1', port), functools.partial(Handler, directory=root))
exe = os.path.join(root, 'Prima Nota.exe')
subprocess.run(['mcs', '-out:' + exe, os.path.join(os.path.dirname(os.path.abspath(__file__)), 'App.cs')], check=True)
os.mkdir(os.path.join(root, 'versions'))
with zipfile.ZipFile(os.path.join(root, 'versions', version + '.zip'), 'w') as release:
    release.write(exe, 'Prima Nota.exe')
    release.writestr('Dati/Leggimi.txt', 'Prima Nota ' + version + '\n')
os.remove(exe)
with open(os.path.join(root, 'version.txt'), 'w') as f:
    f.write(version + '!Aggiornamento di prova\n')
print('http://127.0.0.1:%d/' % port, flush=True)
server.serve_forever()
