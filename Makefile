OUT = src/bin/Debug/net48
PORT = 8765

build:
	dotnet build src/Data.csproj
	gcc -shared -fPIC -o $(OUT)/libuser32.so stubs/win32.c
	gcc -shared -fPIC -o $(OUT)/libshell32.so stubs/win32.c

test: build
	xvfb-run -a dotnet test tests/Tests.csproj

run: build
	python3 stubs/catalog.py $(PORT) & pid=$$!; sleep 1; http_proxy=http://127.0.0.1:$(PORT) mono $(OUT)/Data.exe; kill $$pid
