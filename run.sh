#!/usr/bin/env bash
# ./run.sh start | stop | test
# start: installs what is missing, starts PostgreSQL, creates the databases, builds, starts one Mono
# FastCGI server per app and nginx in front of them, and waits until each site answers.
set -euo pipefail
cd "$(dirname "$0")"
raiz=$PWD
estado=$raiz/.run
# folder:site port:page that answers once the app is up; its FastCGI server listens on port + 1000
apps="001_ClienteWebFotos:8081:Mostrar.aspx 002_ServicioWebFotos:8082:ServWebFotos.asmx 003_ServicioWebNotas:8083:ServWebNotas.asmx"

parar() {
    local f
    for f in "$estado"/*.pid; do
        [ -e "$f" ] || continue
        local pid
        pid=$(cat "$f")
        kill "$pid" 2>/dev/null || true
        for _ in $(seq 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.2; done
        kill -9 "$pid" 2>/dev/null || true
        rm -f "$f"
    done
}

como_postgres() { runuser -u postgres -- "$@"; }

# database, whose login role and password carry the same name (see the app's Web.config), and its schema
crear_bd() {
    [ -n "$(como_postgres psql -tAc "SELECT 1 FROM pg_database WHERE datname = '$1'")" ] && return
    [ -n "$(como_postgres psql -tAc "SELECT 1 FROM pg_roles WHERE rolname = '$1'")" ] ||
        como_postgres psql -qc "CREATE ROLE $1 LOGIN PASSWORD '$1'"
    como_postgres createdb -O "$1" "$1"
    PGPASSWORD=$1 psql -q -v ON_ERROR_STOP=1 -h localhost -U "$1" -d "$1" -f "$2"
}

iniciar() {
    local faltan="" p
    for p in mono-fastcgi-server4 nginx-light postgresql curl; do
        dpkg -s "$p" >/dev/null 2>&1 || faltan="$faltan $p"
    done
    if [ -n "$faltan" ]; then
        apt-get update
        DEBIAN_FRONTEND=noninteractive apt-get install -y $faltan
    fi

    local version puerto_pg
    read -r version _ puerto_pg _ < <(pg_lsclusters -h)
    if ! pg_lsclusters -h | grep -q online; then
        # the cluster is down, so a socket lock left by a server that was killed (a machine restored
        # from a snapshot) is stale; PostgreSQL refuses to start while its pid belongs to another process
        rm -f /var/run/postgresql/.s.PGSQL.$puerto_pg.lock
        pg_ctlcluster "$version" main start
    fi
    crear_bd fotos 002_ServicioWebFotos/src/App_Data/fotos.sql
    crear_bd notas_alumnos 003_ServicioWebNotas/src/App_Data/notas_alumnos.sql

    dotnet build ServiciosWeb.slnx -nologo -v q

    mkdir -p "$estado"
    parar
    local app dir puerto pagina
    for app in $apps; do
        IFS=: read -r dir puerto pagina <<< "$app"
        nohup fastcgi-mono-server4 --applications=/:"$raiz/$dir/src" --socket=tcp:127.0.0.1:$((puerto + 1000)) \
            > "$estado/$dir.log" 2>&1 &
        echo $! > "$estado/$dir.pid"
    done
    nginx -p "$raiz/" -c "$raiz/nginx.conf" -e "$estado/nginx-error.log"

    for app in $apps; do
        IFS=: read -r dir puerto pagina <<< "$app"
        for _ in $(seq 120); do
            curl -sf -o /dev/null "http://localhost:$puerto/$pagina" && echo "$dir: http://localhost:$puerto/$pagina" && continue 2
            sleep 1
        done
        echo "$dir does not answer at http://localhost:$puerto/$pagina; see $estado/$dir.log" >&2
        exit 1
    done
}

case "${1:-}" in
    start) iniciar ;;
    stop) parar ;;
    test) iniciar; dotnet test tests/ServiciosWeb.Tests.csproj --no-build ;;
    *) echo "usage: $0 start | stop | test" >&2; exit 2 ;;
esac
