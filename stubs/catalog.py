# 替身: 目录服务器 catalog.example; 用法 python3 stubs/catalog.py PORT [FOLDER]
# 在 127.0.0.1:PORT 上送出 FOLDER (默认 stubs/catalog) 中以请求路径最后一段为名的文件, 没有则 404
import http.server, os, sys
folder = sys.argv[2] if len(sys.argv) > 2 else os.path.join(os.path.dirname(__file__), "catalog")
class Handler(http.server.SimpleHTTPRequestHandler):
    def translate_path(self, path):
        return os.path.join(folder, path.rsplit("/", 1)[-1])
    def list_directory(self, path):
        self.send_error(404)
http.server.ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
