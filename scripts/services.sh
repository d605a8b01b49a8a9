# Builds the project and starts or stops its services; sourced by start-site.sh, test.sh and example.sh.
ROOT=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)
RUN="$ROOT/run"
SQL_PORT=1433
GATEWAY_PORT=8091
FASTCGI_PORT=9000
SITE_URL=http://127.0.0.1:8080
MERCHANT=M100001=5EC4A697141C8CE45509EF485EE7D4B1
mkdir -p "$RUN"

build_all() {
    # tests builds Site.csproj and the toolkit through its references.
    for project in stubs/SqlServerStandIn stubs/GatewayStandIn examples/MerchantExample tests; do
        dotnet build "$ROOT/$project" -c Release --nologo -v quiet || return 1
    done
}

wait_port() {
    for _ in $(seq 1 90); do
        (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null && return 0
        sleep 1
    done
    echo "nothing answers on 127.0.0.1:$1; see $RUN" >&2
    return 1
}

start_sql() {
    dotnet "$ROOT/stubs/SqlServerStandIn/bin/Release/net10.0/SqlServerStandIn.dll" "$SQL_PORT" "$ROOT/db/Tradelicence_Old.sql" > "$RUN/sql.log" 2>&1 &
    echo $! > "$RUN/sql.pid"
    STARTED="sql $STARTED"
    wait_port "$SQL_PORT"
}

start_gateway() {
    dotnet "$ROOT/stubs/GatewayStandIn/bin/Release/net10.0/GatewayStandIn.dll" "$GATEWAY_PORT" "$MERCHANT" > "$RUN/gateway.log" 2>&1 &
    echo $! > "$RUN/gateway.pid"
    STARTED="gateway $STARTED"
    wait_port "$GATEWAY_PORT"
}

start_site() {
    rm -rf "$ROOT/site/ErrLogDetails"
    MONO_IOMAP=all fastcgi-mono-server4 "/applications=/:$ROOT/site/" "/socket=tcp:127.0.0.1:$FASTCGI_PORT" > "$RUN/fastcgi.log" 2>&1 &
    echo $! > "$RUN/fastcgi.pid"
    STARTED="fastcgi $STARTED"
    nginx -p "$ROOT/" -c "$ROOT/nginx/nginx.conf" > "$RUN/nginx.log" 2>&1 &
    echo $! > "$RUN/nginx-master.pid"
    STARTED="nginx-master $STARTED"
    wait_port "$FASTCGI_PORT" && wait_port 8080
}

# Stops only what this script started, newest first.
stop_all() {
    for name in $STARTED; do
        if [ -f "$RUN/$name.pid" ]; then
            kill "$(cat "$RUN/$name.pid")" 2>/dev/null
            rm -f "$RUN/$name.pid"
        fi
    done
}
