#!/bin/bash
# Stops what start.sh started (same RUN_DIR).
ROOT=$(cd "$(dirname "$0")" && pwd)
RUN=${RUN_DIR:-$ROOT/run}
[ -f "$RUN/nginx.pid" ] && kill $(cat "$RUN/nginx.pid") 2>/dev/null
for p in fastcgi sql; do [ -f "$RUN/$p.pid" ] && kill $(cat "$RUN/$p.pid") 2>/dev/null; rm -f "$RUN/$p.pid"; done
true
