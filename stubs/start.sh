#!/bin/sh
# Starts the program under Mono from its output folder (after `dotnet build src`), beside two
# stand-in units on 127.0.0.2 and 127.0.0.3 (password "rainbow"), and stops them when the program
# ends. Where no opt.inf exists yet, it first writes one that points the search at this machine:
# broadcast 127.255.255.255 and interface "lo".
#   stubs/start.sh [--update-server FOLDER]
# With --update-server, the camera database update check reaches the stand-in update server,
# serving FOLDER's dbv and cameras.mdb; without it, a closed loopback port.
set -e
here="$(cd "$(dirname "$0")" && pwd)"
out="$here/../src/bin/Debug/net48"
cd "$out"
[ -f opt.inf ] || printf 'CC:C8:D7:02:02:00\n127.255.255.255\n0\n1.0.0\n\nlo\nFalse\n' > opt.inf
./rainbowfield --password rainbow 127.0.0.2 127.0.0.3 &
pids=$!
proxy=http://127.0.0.1:9/
if [ "$1" = "--update-server" ]; then
    python3 "$here/update_server.py" "$2" 8123 > update_server.log &
    pids="$pids $!"
    until grep -q listening update_server.log; do sleep 0.2; done
    proxy=http://127.0.0.1:8123/
fi
trap 'kill $pids' EXIT
MONO_HELP_VIEWER=xchm http_proxy=$proxy MONO_IOMAP=all LD_PRELOAD="$out/libttyshim.so" mono RainbowConfigurator.exe
