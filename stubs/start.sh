#!/bin/sh
# Starts the program under Mono from its output folder (after `dotnet build src`), beside two
# stand-in units on 127.0.0.2 and 127.0.0.3 (password "rainbow"), and stops the units when the
# program ends. Where no opt.inf exists yet, it first writes one that points the search at this
# machine: broadcast 127.255.255.255 and interface "lo".
set -e
out="$(cd "$(dirname "$0")/../src/bin/Debug/net48" && pwd)"
cd "$out"
[ -f opt.inf ] || printf 'CC:C8:D7:02:02:00\n127.255.255.255\n0\n1.0.0\n\nlo\nFalse\n' > opt.inf
./rainbowfield --password rainbow 127.0.0.2 127.0.0.3 &
units=$!
trap 'kill $units' EXIT
http_proxy=http://127.0.0.1:9/ MONO_IOMAP=all LD_PRELOAD="$out/libttyshim.so" mono RainbowConfigurator.exe
