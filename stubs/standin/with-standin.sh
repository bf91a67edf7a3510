#!/bin/bash
# Usage: with-standin.sh DATAFILE COMMAND [ARGS...]
# Runs COMMAND with the stand-in server (standin.py: QQ sign-in, game web API, update list) as its
# http and https proxy. In a throwaway folder it makes a CA with openssl, trusts it for Mono
# (cert-sync --user under XDG_CONFIG_HOME=<folder>/config), starts standin.py on a free port with
# DATAFILE, exports http_proxy/https_proxy/HTTP_PROXY/HTTPS_PROXY and XDG_CONFIG_HOME, runs
# COMMAND, then stops the server, removes the folder and exits with COMMAND's status.
set -eu

if [ $# -lt 2 ]; then
    echo "usage: $0 DATAFILE COMMAND [ARGS...]" >&2
    exit 2
fi
data=$1
shift
here=$(cd "$(dirname "$0")" && pwd)
dir=$(mktemp -d)
pid=""

cleanup() {
    if [ -n "$pid" ]; then
        kill "$pid" 2>/dev/null || true
        wait "$pid" 2>/dev/null || true
    fi
    rm -rf "$dir"
}
trap cleanup EXIT

openssl req -x509 -newkey rsa:2048 -nodes -keyout "$dir/ca.key" -out "$dir/ca.crt" -days 30 \
    -subj "/CN=Stand-in test CA" \
    -addext "basicConstraints=critical,CA:TRUE" -addext "keyUsage=critical,keyCertSign,cRLSign" \
    </dev/null >/dev/null 2>&1
mkdir -p "$dir/config"
XDG_CONFIG_HOME="$dir/config" cert-sync --user "$dir/ca.crt" </dev/null >/dev/null

python3 "$here/standin.py" --port 0 --port-file "$dir/port" --data "$data" --certs "$dir" \
    </dev/null >/dev/null &
pid=$!
for _ in $(seq 100); do
    [ -s "$dir/port" ] && break
    if ! kill -0 "$pid" 2>/dev/null; then
        echo "with-standin.sh: standin.py did not start" >&2
        exit 1
    fi
    sleep 0.1
done
if [ ! -s "$dir/port" ]; then
    echo "with-standin.sh: standin.py did not report its port" >&2
    exit 1
fi

proxy="http://127.0.0.1:$(cat "$dir/port")"
export http_proxy=$proxy https_proxy=$proxy HTTP_PROXY=$proxy HTTPS_PROXY=$proxy
export XDG_CONFIG_HOME="$dir/config"

set +e
"$@"
status=$?
set -e
exit $status
