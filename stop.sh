#!/bin/bash
# Stops what start.sh started (same RUN_DIR) and waits until it has ended.
ROOT=$(cd "$(dirname "$0")" && pwd)
RUN=${RUN_DIR:-$ROOT/run}
for p in nginx fastcgi sql; do
  [ -f "$RUN/$p.pid" ] || continue
  pid=$(cat "$RUN/$p.pid"); kill $pid 2>/dev/null
  for i in $(seq 1 50); do kill -0 $pid 2>/dev/null || break; sleep 0.2; done
  kill -9 $pid 2>/dev/null  # a hung server may ignore the first signal
  rm -f "$RUN/$p.pid"
done
true
